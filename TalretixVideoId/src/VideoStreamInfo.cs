namespace Talretix.VideoId
{
    /// <summary>
    /// Frame rate in frames per second, frame size in pixels and duration in milliseconds. It is
    /// saved inside fingerprint files, so its members stay public and settable.
    /// </summary>
    public class VideoStreamInfo
    {
        public double FrameRate;
        public int FrameWidth, FrameHeight;
        public long DurationMs;

        public VideoStreamInfo()
        {
        }
        public VideoStreamInfo(double frameRate, int frameWidth, int frameHeight, long durationMs)
        {
            FrameRate = frameRate;
            FrameWidth = frameWidth;
            FrameHeight = frameHeight;
            DurationMs = durationMs;
        }
    }
}
