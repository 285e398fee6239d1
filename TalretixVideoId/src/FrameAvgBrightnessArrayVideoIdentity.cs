/*
 * Builds a video fingerprint from the average brightness of every FrameInterval-th frame. A
 * Configure method sets the file, spacing and time range. Calculate then grabs frames through
 * FrameGrabber, and ProcessFrame appends one value per kept frame, padding gaps with -1. Finally
 * the list is frozen into Values. Main identities cover the whole file at a coarse interval;
 * samples cover a short range at every frame.
 */
using System;
using System.Collections.Generic;

namespace Talretix.VideoId
{
    public class FrameAvgBrightnessArrayVideoIdentity: FrameBasedVideoIdentity
    {
        long startMs, stopMs;

        VideoStreamInfo videoStreamInfo;
        public double StartS, StopS;
        public int FrameInterval;
        List<double> values = new List<double>();
        public double[] Values;

        bool isMain;
        public bool IsMain { get { return isMain; } }

        int prevUsedActualFrameIndex;
        /// <summary>
        /// Positions become frame numbers counted from the first grabbed frame, so kept values stay
        /// on a fixed grid even when frames drop.
        /// </summary>
        void ProcessFrame(IntPtr pBuffer, int bufferLength, int frameIndex, double position, int partIndex)
        {
            if (frameIndex == 0)
                StartS = position;
            StopS = position;

            int actualFrameIndex = (int)Math.Round((position - StartS) * videoStreamInfo.FrameRate);

            if (actualFrameIndex % FrameInterval == 0) // assuming frame rate is constant
            {
                // Example: interval 5, previous kept frame 10 and current frame 25 give 15 / 5 - 1
                // = 2 placeholders, for frames 15 and 20.
                int lostFrameCount = (actualFrameIndex - prevUsedActualFrameIndex) / FrameInterval - 1;
                for(int i = 0; i < lostFrameCount; i ++)
                    values.Add(-1);

                values.Add(FrameProcessing.GetAvgBrightness(pBuffer, bufferLength));
                prevUsedActualFrameIndex = actualFrameIndex;
            }

            // Every grabbed frame, kept or not, is passed on to OnFrame.
            OnFrame(videoStreamInfo, pBuffer, bufferLength, frameIndex, position, partIndex);
        }

        protected override void Calculate()
        {
            FrameGrabber fg = new FrameGrabber();
            videoStreamInfo = fg.GetVideoStreamInfo(fileName);

            StartS = StopS = 0;
            values.Clear();

            // Configure truncates, so an interval shorter than one frame gives 0, which becomes 1
            // here.
            if (FrameInterval <= 0)
                FrameInterval = 1;
            // A negative start, which ConfigureForSample can produce near the file's start, is
            // clamped to 0. A stop before the start collapses to the start, and a stop at or past
            // the end becomes -1, meaning run to the end.
            if (startMs < 0)
                startMs = 0;
            else if (startMs >= videoStreamInfo.DurationMs)
                throw new InvalidOperationException("Start time cannot be greater than duration.");
            if (stopMs >= 0)
            {
                if (stopMs < startMs)
                    stopMs = startMs;
                else if (stopMs >= videoStreamInfo.DurationMs)
                    stopMs = -1;
            }
                
            fg.Grab(fileName, startMs, stopMs, ProcessFrame);

            Values = values.ToArray();
        }
        public void Configure(string fileName, long frameIntervalMs, long startMs, long stopMs)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("fileName");

            // Only the range 0 to -1, the whole file, marks the identity as main.
            isMain = startMs == 0 && stopMs == -1;

            FrameGrabber fg = new FrameGrabber();
            videoStreamInfo = fg.GetVideoStreamInfo(fileName);

            // Milliseconds become a truncated frame count; 200 ms at 25 fps gives 5.
            FrameInterval = (int)(frameIntervalMs / 1000.0 * videoStreamInfo.FrameRate);
            this.startMs = startMs;
            this.stopMs = stopMs;
        }
        public void Configure(string fileName, long frameIntervalMs)
        {
            Configure(fileName, frameIntervalMs, 0L, -1L);
        }
        /// <summary>
        /// Covers the whole file. Frames are grabbed as one part, whatever partCount says.
        /// </summary>
        public void Configure(string fileName, long frameIntervalMs, long frameEventIntervalMs, int partCount)
        {
            Configure(fileName, frameIntervalMs, 0L, -1L);
            this.frameEventIntervalMs = frameEventIntervalMs;
        }
        public void ConfigureForSample(string fileName, double positionBetween0And1, long sampleDurationMs)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("fileName");

            FrameGrabber fg = new FrameGrabber();
            videoStreamInfo = fg.GetVideoStreamInfo(fileName);

            FrameInterval = 1;
            // The range is centred on the position: 600000 ms, 0.5 and 10000 ms give 295000 to
            // 305000 ms.
            startMs = (long)(videoStreamInfo.DurationMs * positionBetween0And1 - sampleDurationMs * 0.5);
            stopMs = startMs + sampleDurationMs;
        }
        /// <summary>
        /// Sample sampleIndex of sampleCount is centred at (sampleIndex + 1) / (sampleCount + 1) of
        /// the duration, so three samples sit at a quarter, a half and three quarters.
        /// </summary>
        public void ConfigureForSample(string fileName, long sampleDurationMs, int sampleIndex, int sampleCount, long frameEventIntervalMs, int partCount)
        {
            ConfigureForSample(fileName, (sampleIndex + 1) / (double)(sampleCount + 1), sampleDurationMs);
            this.frameEventIntervalMs = frameEventIntervalMs;
        }
    }
}
