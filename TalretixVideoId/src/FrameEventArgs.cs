using System;

namespace Talretix.VideoId
{
    /// <summary>
    /// Describes a decoded frame; the frame's buffer is not kept, since it is only valid during
    /// the callback.
    /// </summary>
    public class FrameEventArgs : EventArgs
    {
        public readonly VideoStreamInfo VideoStreamInfo;
        public readonly int FrameIndex;
        public readonly double Position;
        public readonly int PartIndex;

        public FrameEventArgs(VideoStreamInfo videoStreamInfo, int frameIndex, double position, int partIndex)
        {
            VideoStreamInfo = videoStreamInfo;
            FrameIndex = frameIndex;
            Position = position;
            PartIndex = partIndex;
        }
    }
}
