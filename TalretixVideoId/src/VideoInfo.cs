/*
 * Keeps a video's stream details and a list of identities, and moves them to and from a file
 * beside the video through XmlSerializer. Get either loads that file or builds a new instance
 * whose stream details come from FrameGrabber. Load reads a given file, and Save writes back to
 * whichever path Get or Load recorded.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Talretix.VideoId
{
    /// <summary>
    /// A video's fingerprint file, saved with XmlSerializer at the video's path plus ".vID".
    /// </summary>
    public class VideoInfo
    {
        public const string FileExtension = ".vID";

        /// <summary>
        /// Path of the fingerprint file. XmlSerializer skips private fields, so Load sets it again
        /// after deserializing.
        /// </summary>
        string fileName;

        public VideoStreamInfo VideoStreamInfo;
        public List<VideoIdentityContainer> Identities = new List<VideoIdentityContainer>();

        /// <summary>
        /// Loads the video's fingerprint file where it exists, else starts a new one.
        /// </summary>
        public static VideoInfo Get(string videoFileName)
        {
            string vIdFileName = videoFileName + FileExtension;
            if (File.Exists(vIdFileName))
                return Load(vIdFileName);

            VideoInfo videoInfo = new VideoInfo();
            videoInfo.fileName = vIdFileName;
            // Get does not write anything, so the file exists only after Save is called.
            videoInfo.VideoStreamInfo = new FrameGrabber().GetVideoStreamInfo(videoFileName);
            return videoInfo;
        }
        public static VideoInfo Load(string vIdFileName)
        {
            using (FileStream stream = File.OpenRead(vIdFileName))
            {
                VideoInfo videoInfo = (VideoInfo)new XmlSerializer(typeof(VideoInfo)).Deserialize(stream);
                videoInfo.fileName = vIdFileName;
                return videoInfo;
            }
        }
        public void Save()
        {
            // File.Create replaces any existing file. Save needs fileName, and within this class
            // only Get and Load set it.
            using (FileStream stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(VideoInfo)).Serialize(stream, this);
            }
        }

        public int GetIdentityCount()
        {
            return Identities.Count;
        }
        public VideoIdentity GetIdentity(int n)
        {
            return Identities[n].Identity;
        }
        public void AddIdentity(VideoIdentity identity)
        {
            Identities.Add(new VideoIdentityContainer(identity));
        }
        public void RemoveAllIdentities()
        {
            Identities.Clear();
        }
    }
}
