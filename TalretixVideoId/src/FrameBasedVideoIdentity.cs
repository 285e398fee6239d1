using System;

namespace Talretix.VideoId
{
    /// <summary>
    /// Identity calculated frame by frame, which reports its progress through the Frame event.
    /// </summary>
    public abstract class FrameBasedVideoIdentity : VideoIdentity
    {
        public event FrameEventHandler Frame;

        /// <summary>
        /// Minimum distance between two Frame events in the video's time; 0 raises one for every
        /// frame.
        /// </summary>
        protected long frameEventIntervalMs;
        double lastFrameEventPosition;

        protected void OnFrame(VideoStreamInfo videoStreamInfo, IntPtr pBuffer, int bufferLength, int frameIndex, double position, int partIndex)
        {
            // The first frame of a run always raises the event.
            if (frameEventIntervalMs > 0 && frameIndex > 0 && position - lastFrameEventPosition < frameEventIntervalMs / 1000.0)
                return;
            lastFrameEventPosition = position;

            if (Frame != null)
                Frame(this, new FrameEventArgs(videoStreamInfo, frameIndex, position, partIndex));
        }
    }
}
