// Stand-in for the DirectShowLib package (DirectShow through COM), which this machine and its
// package registries do not have. It holds only the types and members that FrameGrabber uses,
// and hands the decoding to ffprobe and ffmpeg (Debian package ffmpeg) in child processes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace DirectShowLib
{
    public enum PinDirection
    {
        Input,
        Output
    }

    public enum EventCode
    {
        Complete = 1
    }

    [Flags]
    public enum AMSeekingSeekingFlags
    {
        NoPositioning = 0,
        AbsolutePositioning = 1
    }

    public static class MediaType
    {
        public static readonly Guid Video = new Guid("7d806d24-05d2-4cb6-a869-defc53be2460");
    }

    public static class MediaSubType
    {
        public static readonly Guid RGB24 = new Guid("a1fe7add-fe43-4a81-bf64-b8807a4c1c7f");
    }

    public static class FormatType
    {
        public static readonly Guid VideoInfo = new Guid("7d389892-d8df-4cae-a1a6-d632ff53ea6e");
    }

    public class AMMediaType
    {
        public Guid majorType;
        public Guid subType;
        public Guid formatType;
        public IntPtr formatPtr;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BitmapInfoHeader
    {
        public int Width;
        public int Height;
    }

    /// <summary>
    /// AvgTimePerFrame is in 100-ns units.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VideoInfoHeader
    {
        public long AvgTimePerFrame;
        public BitmapInfoHeader BmiHeader;
    }

    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
                throw new COMException("The DirectShow call failed.", hr);
        }
    }

    public static class DsUtils
    {
        public static void FreeAMMediaType(AMMediaType mediaType)
        {
            if (mediaType.formatPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(mediaType.formatPtr);
                mediaType.formatPtr = IntPtr.Zero;
            }
        }
    }

    public interface IMediaSample
    {
    }

    public interface ISampleGrabberCB
    {
        int SampleCB(double SampleTime, IMediaSample pSample);
        int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen);
    }

    public interface IPin
    {
        int QueryDirection(out PinDirection pPinDir);
    }

    public interface IEnumPins
    {
        int Next(int cPins, IPin[] ppPins, IntPtr pcFetched);
    }

    public interface IBaseFilter
    {
        int EnumPins(out IEnumPins ppEnum);
    }

    public interface ISampleGrabber
    {
        int SetMediaType(AMMediaType pmt);
        int GetConnectedMediaType(AMMediaType pmt);
        int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback);
    }

    public interface IGraphBuilder
    {
        int AddFilter(IBaseFilter pFilter, string pName);
        int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter);
    }

    public interface ICaptureGraphBuilder2
    {
        int SetFiltergraph(IGraphBuilder pfg);
        int RenderStream(Guid? pinCategory, Guid? mediaType, IBaseFilter pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer);
    }

    public interface IMediaFilter
    {
        int SetSyncSource(object pClock);
    }

    public interface IMediaControl
    {
        int Run();
        int StopWhenReady();
    }

    public interface IMediaEvent
    {
        int WaitForCompletion(int msTimeout, out EventCode pEvCode);
    }

    public interface IMediaSeeking
    {
        int GetDuration(out long pDuration);
        int SetPositions(long pCurrent, AMSeekingSeekingFlags dwCurrentFlags, long pStop, AMSeekingSeekingFlags dwStopFlags);
    }

    static class HResult
    {
        public const int S_OK = 0;
        public const int E_ABORT = unchecked((int)0x80004004);
        public const int E_FAIL = unchecked((int)0x80004005);
    }

    class Pin : IPin
    {
        readonly PinDirection direction;

        public Pin(PinDirection direction)
        {
            this.direction = direction;
        }

        public int QueryDirection(out PinDirection pPinDir)
        {
            pPinDir = direction;
            return HResult.S_OK;
        }
    }

    /// <summary>
    /// Gives a filter's pins one after another; Next returns 1 (S_FALSE) once they run out.
    /// </summary>
    class PinEnumerator : IEnumPins
    {
        readonly PinDirection[] directions;
        int next;

        public PinEnumerator(params PinDirection[] directions)
        {
            this.directions = directions;
        }

        /// <summary>
        /// pcFetched is ignored here, whereas DirectShow writes the number of pins fetched through
        /// it when it is not null; only the return value tells a full fetch (S_OK) from a short one
        /// (1).
        /// </summary>
        public int Next(int cPins, IPin[] ppPins, IntPtr pcFetched)
        {
            int fetched = 0;
            while (fetched < cPins && next < directions.Length)
                ppPins[fetched++] = new Pin(directions[next++]);
            return fetched == cPins ? HResult.S_OK : 1;
        }
    }

    /// <summary>
    /// The first video stream of a file as ffprobe describes it; Duration is in 100-ns units.
    /// </summary>
    class VideoStream
    {
        public string FileName;
        public int Width, Height;
        public double FrameRate;
        public long Duration;

        static double ParseRate(string rate)
        {
            string[] parts = rate.Split('/');
            double denominator = parts.Length == 2 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 1;
            return denominator > 0 ? double.Parse(parts[0], CultureInfo.InvariantCulture) / denominator : 0;
        }

        /// <summary>
        /// Returns null when the file has no video stream that ffprobe can read.
        /// </summary>
        public static VideoStream Probe(string fileName)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("ffprobe", string.Format(
                "-v error -select_streams v:0 -show_entries stream=width,height,avg_frame_rate,r_frame_rate,duration:format=duration -of default=noprint_wrappers=1 \"{0}\"",
                fileName));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            // The stream's entries come before the format's, so a stream duration wins over the
            // container's; "N/A" entries are skipped.
            Dictionary<string, string> values = new Dictionary<string, string>();
            using (Process probe = Process.Start(startInfo))
            {
                probe.ErrorDataReceived += delegate { };
                probe.BeginErrorReadLine();
                string line;
                while ((line = probe.StandardOutput.ReadLine()) != null)
                {
                    string[] pair = line.Split(new char[] { '=' }, 2);
                    if (pair.Length == 2 && pair[1] != "N/A" && !values.ContainsKey(pair[0]))
                        values[pair[0]] = pair[1];
                }
                probe.WaitForExit();
            }

            if (!values.ContainsKey("width") || !values.ContainsKey("height") || !values.ContainsKey("duration"))
                return null;

            VideoStream stream = new VideoStream();
            stream.FileName = fileName;
            stream.Width = int.Parse(values["width"], CultureInfo.InvariantCulture);
            stream.Height = int.Parse(values["height"], CultureInfo.InvariantCulture);
            stream.FrameRate = values.ContainsKey("avg_frame_rate") ? ParseRate(values["avg_frame_rate"]) : 0;
            if (stream.FrameRate <= 0 && values.ContainsKey("r_frame_rate"))
                stream.FrameRate = ParseRate(values["r_frame_rate"]);
            stream.Duration = (long)(double.Parse(values["duration"], CultureInfo.InvariantCulture) * 10000000);
            return stream.FrameRate > 0 ? stream : null;
        }
    }

    class SourceFilter : IBaseFilter
    {
        public readonly string FileName;

        public SourceFilter(string fileName)
        {
            FileName = fileName;
        }

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(PinDirection.Output);
            return HResult.S_OK;
        }
    }

    public class NullRenderer : IBaseFilter
    {
        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(PinDirection.Input);
            return HResult.S_OK;
        }
    }

    /// <summary>
    /// Delivers RGB24 frames only; Stream is the video stream that RenderStream connected.
    /// </summary>
    public class SampleGrabber : ISampleGrabber, IBaseFilter
    {
        internal VideoStream Stream;
        internal ISampleGrabberCB Callback;

        public int EnumPins(out IEnumPins ppEnum)
        {
            ppEnum = new PinEnumerator(PinDirection.Input, PinDirection.Output);
            return HResult.S_OK;
        }

        public int SetMediaType(AMMediaType pmt)
        {
            // Anything but video RGB24 is refused with E_FAIL here, whereas DirectShow's sample
            // grabber accepts any media type in this call and applies it to later connections.
            return pmt.majorType == MediaType.Video && pmt.subType == MediaSubType.RGB24 ? HResult.S_OK : HResult.E_FAIL;
        }

        /// <summary>
        /// Puts a VideoInfoHeader at formatPtr, which DsUtils.FreeAMMediaType frees.
        /// </summary>
        public int GetConnectedMediaType(AMMediaType pmt)
        {
            if (Stream == null)
                return HResult.E_FAIL;

            // The format block holds only AvgTimePerFrame and the bitmap size, because this stub's
            // VideoInfoHeader lacks the rectangles, bit rates and other bitmap header fields of
            // DirectShow's VIDEOINFOHEADER.
            VideoInfoHeader header = new VideoInfoHeader();
            header.AvgTimePerFrame = (long)Math.Round(10000000 / Stream.FrameRate);
            header.BmiHeader.Width = Stream.Width;
            header.BmiHeader.Height = Stream.Height;

            pmt.majorType = MediaType.Video;
            pmt.subType = MediaSubType.RGB24;
            pmt.formatType = FormatType.VideoInfo;
            pmt.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(VideoInfoHeader)));
            Marshal.StructureToPtr(header, pmt.formatPtr, false);
            return HResult.S_OK;
        }

        /// <summary>
        /// WhichMethodToCallback is ignored: frames always go to BufferCB and never to SampleCB,
        /// whereas DirectShow calls SampleCB for 0 and BufferCB for 1.
        /// </summary>
        public int SetCallback(ISampleGrabberCB pCallback, int WhichMethodToCallback)
        {
            Callback = pCallback;
            return HResult.S_OK;
        }
    }

    public class CaptureGraphBuilder2 : ICaptureGraphBuilder2
    {
        /// <summary>
        /// The graph is ignored here, whereas DirectShow's builder keeps it and adds filters to it;
        /// RenderStream here links filters by their types alone.
        /// </summary>
        public int SetFiltergraph(IGraphBuilder pfg)
        {
            return HResult.S_OK;
        }

        /// <summary>
        /// Connects a source to a sample grabber when the file has a video stream, and a sample
        /// grabber to a null renderer.
        /// </summary>
        public int RenderStream(Guid? pinCategory, Guid? mediaType, IBaseFilter pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer)
        {
            // Pin category, media type and compressor are ignored, and nothing is added to a
            // graph. A source paired with a sample grabber only probes the file, and a grabber
            // paired with a null renderer only has its types checked.
            SourceFilter source = pSource as SourceFilter;
            SampleGrabber grabber = pfRenderer as SampleGrabber;
            if (source != null && grabber != null)
            {
                grabber.Stream = VideoStream.Probe(source.FileName);
                return grabber.Stream != null ? HResult.S_OK : HResult.E_FAIL;
            }
            return pSource is SampleGrabber && pfRenderer is NullRenderer ? HResult.S_OK : HResult.E_FAIL;
        }
    }

    /// <summary>
    /// Runs ffmpeg over the connected stream between the set positions and hands each frame to the
    /// sample grabber's callback on the thread that calls WaitForCompletion.
    /// </summary>
    public class FilterGraph : IGraphBuilder, IMediaFilter, IMediaControl, IMediaEvent, IMediaSeeking
    {
        static readonly Regex ptsTimeRegex = new Regex(@"pts_time:\s*(-?[0-9.]+)");

        SampleGrabber grabber;
        long start, stop = -1;
        Process decoder;
        byte[] frame, sample;
        Queue<double> frameTimes = new Queue<double>();
        bool frameTimesEnded;

        public int AddFilter(IBaseFilter pFilter, string pName)
        {
            // Only a sample grabber is remembered (the last one added), and the name and any other
            // filter are dropped, unlike DirectShow, which puts every added filter into the graph.
            if (pFilter is SampleGrabber)
                grabber = (SampleGrabber)pFilter;
            return HResult.S_OK;
        }

        public int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter)
        {
            ppFilter = File.Exists(lpcwstrFileName) ? new SourceFilter(lpcwstrFileName) : null;
            return ppFilter != null ? HResult.S_OK : HResult.E_FAIL;
        }

        /// <summary>
        /// There is no clock: frames always arrive as fast as ffmpeg decodes them.
        /// </summary>
        public int SetSyncSource(object pClock)
        {
            return HResult.S_OK;
        }

        public int GetDuration(out long pDuration)
        {
            pDuration = grabber != null && grabber.Stream != null ? grabber.Stream.Duration : 0;
            return grabber != null && grabber.Stream != null ? HResult.S_OK : HResult.E_FAIL;
        }

        public int SetPositions(long pCurrent, AMSeekingSeekingFlags dwCurrentFlags, long pStop, AMSeekingSeekingFlags dwStopFlags)
        {
            if ((dwCurrentFlags & AMSeekingSeekingFlags.AbsolutePositioning) != 0)
                start = pCurrent;
            // A stop without AbsolutePositioning is cleared to -1, which means decoding runs to
            // the end, whereas DirectShow's NoPositioning leaves the stop position unchanged.
            stop = (dwStopFlags & AMSeekingSeekingFlags.AbsolutePositioning) != 0 ? pStop : -1;
            return HResult.S_OK;
        }

        static string Seconds(long referenceTime)
        {
            return (referenceTime / 10000000.0).ToString("0.0######", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A stop equal to the start asks for the one frame at that time; showinfo reports each
        /// frame's time on stderr, counted from the start position.
        /// </summary>
        public int Run()
        {
            if (grabber == null || grabber.Stream == null)
                return HResult.E_FAIL;

            string range = stop < 0 ? "" : stop > start ? "-t " + Seconds(stop - start) : "-frames:v 1";
            ProcessStartInfo startInfo = new ProcessStartInfo("ffmpeg", string.Format(
                "-hide_banner -nostdin -nostats -ss {0} -i \"{1}\" -map 0:v:0 {2} -vf showinfo -fps_mode passthrough -f rawvideo -pix_fmt bgr24 pipe:1",
                Seconds(start), grabber.Stream.FileName, range));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            // One buffer for ffmpeg's rows and one for the callback's, reused for every frame.
            frame = new byte[grabber.Stream.Width * 3 * grabber.Stream.Height];
            sample = new byte[((grabber.Stream.Width * 3 + 3) & ~3) * grabber.Stream.Height];

            decoder = new Process();
            decoder.StartInfo = startInfo;
            decoder.ErrorDataReceived += new DataReceivedEventHandler(decoder_ErrorDataReceived);
            decoder.Start();
            decoder.BeginErrorReadLine();
            return HResult.S_OK;
        }

        void decoder_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            lock (frameTimes)
            {
                Match ptsTime = e.Data != null ? ptsTimeRegex.Match(e.Data) : null;
                if (e.Data == null)
                    frameTimesEnded = true;
                else if (ptsTime.Success)
                    frameTimes.Enqueue(double.Parse(ptsTime.Groups[1].Value, CultureInfo.InvariantCulture));
                Monitor.PulseAll(frameTimes);
            }
        }

        double NextFrameTime()
        {
            lock (frameTimes)
            {
                while (frameTimes.Count == 0 && !frameTimesEnded)
                    Monitor.Wait(frameTimes);
                return start / 10000000.0 + frameTimes.Dequeue();
            }
        }

        /// <summary>
        /// Returns E_ABORT when the time runs out with frames left, and S_OK at the end of the
        /// range. ffmpeg writes rows top-down and unpadded; the callback gets them bottom-up, each
        /// padded to 4 bytes.
        /// </summary>
        public int WaitForCompletion(int msTimeout, out EventCode pEvCode)
        {
            pEvCode = EventCode.Complete;
            if (decoder == null)
                return HResult.E_FAIL;

            int rowLength = grabber.Stream.Width * 3;
            int stride = (rowLength + 3) & ~3;
            Stream output = decoder.StandardOutput.BaseStream;

            Stopwatch watch = Stopwatch.StartNew();
            // A negative timeout returns E_ABORT at once here, unlike DirectShow, where INFINITE
            // (-1) waits for completion. The time is also checked only between frames, so a
            // blocked read or a slow callback can overrun it.
            while (watch.ElapsedMilliseconds < msTimeout)
            {
                int read = 0, count = 1;
                while (read < frame.Length && (count = output.Read(frame, read, frame.Length - read)) > 0)
                    read += count;
                if (read < frame.Length)
                {
                    decoder.WaitForExit();
                    return HResult.S_OK;
                }

                for (int row = 0; row < grabber.Stream.Height; row++)
                    Buffer.BlockCopy(frame, row * rowLength, sample, (grabber.Stream.Height - 1 - row) * stride, rowLength);

                double time = NextFrameTime();
                GCHandle handle = GCHandle.Alloc(sample, GCHandleType.Pinned);
                try
                {
                    if (grabber.Callback != null)
                        grabber.Callback.BufferCB(time, handle.AddrOfPinnedObject(), sample.Length);
                }
                finally
                {
                    handle.Free();
                }
            }
            return HResult.E_ABORT;
        }

        public int StopWhenReady()
        {
            // ffmpeg is killed outright and dropped, so WaitForCompletion returns E_FAIL until Run
            // starts a new one; DirectShow's StopWhenReady pauses the graph to cue data before
            // stopping it.
            if (decoder != null)
            {
                if (!decoder.HasExited)
                    decoder.Kill();
                decoder.Dispose();
                decoder = null;
            }
            return HResult.S_OK;
        }
    }
}
