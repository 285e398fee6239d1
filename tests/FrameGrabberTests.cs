/*
 * Checks the frame grabber against the generated cut video. Its stream info must give the known
 * rate, size and 60 s length. A frame fetched by a time in milliseconds must carry the level
 * series' brightness in its top and bottom halves. Times past the end must give null, and files
 * that are missing or not video must give a FrameGrabberException.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class FrameGrabberTests
    {
        [Fact]
        public void StreamInfoAndAFrameAtAGivenTimeAreRead()
        {
            FrameGrabber frameGrabber = new FrameGrabber();

            VideoStreamInfo info = frameGrabber.GetVideoStreamInfo(Videos.Cut);
            // The frame rate is a double read from the stream, so it is compared to three decimal
            // places against the integer 10.
            Assert.Equal(Videos.FrameRate, info.FrameRate, 3);
            Assert.Equal(Videos.Width, info.FrameWidth);
            Assert.Equal(Videos.Height, info.FrameHeight);
            // The cut has 600 frames at 10 fps, so 600 / 10 = 60 s, or 60000 ms.
            Assert.Equal(60000, info.DurationMs);

            // 3.7 s into the cut is frame 37 of the cut, frame 267 of the level series. Its top
            // half is brighter than its bottom half.
            byte level = Videos.Levels(1)[267];
            using (Bitmap frame = frameGrabber.GrabFrame(Videos.Cut, 3700))
            {
                Assert.Equal(Videos.Width, frame.Width);
                Assert.Equal(Videos.Height, frame.Height);
                // Pixel (Width - 1, 0) lies in the top half, written at the full level. The ±3
                // band leaves room for rounding between the yuv420p encoding and the bitmap's RGB.
                Assert.InRange(frame.GetPixel(Videos.Width - 1, 0).R, level - 3, level + 3);
                // Pixel (0, Height - 1) lies in the bottom half, written at level / 2 with integer
                // division, so a level of 201 expects about 100.
                Assert.InRange(frame.GetPixel(0, Videos.Height - 1).G, level / 2 - 3, level / 2 + 3);
            }
            // Past the end no frame arrives, so none is returned.
            Assert.Null(frameGrabber.GrabFrame(Videos.Cut, 70000));
        }

        [Fact]
        public void AMissingFileOrOneWithoutVideoGivesFrameGrabberException()
        {
            FrameGrabber frameGrabber = new FrameGrabber();
            string missing = Path.Combine(Videos.NewFolder(), "missing.mp4");
            Assert.Throws<FrameGrabberException>(() => frameGrabber.GetVideoStreamInfo(missing));
            // Grab, given a callback that does nothing, throws the same exception type for the
            // missing file.
            Assert.Throws<FrameGrabberException>(() => frameGrabber.Grab(missing, delegate { }));

            string notAVideo = Path.Combine(Videos.NewFolder(), "notes.mp4");
            // The file has a video extension but text content, and reading its stream info must
            // still fail.
            File.WriteAllText(notAVideo, "not a video");
            Assert.Throws<FrameGrabberException>(() => frameGrabber.GetVideoStreamInfo(notAVideo));
        }
    }
}
