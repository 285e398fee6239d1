/*
 * Decodes a video file through a DirectShow graph of source filter, RGB24 sample grabber and null
 * renderer, passing each decoded frame's buffer to a callback. Grab builds the graph, seeks to the
 * requested range, runs it without a reference clock and polls until the stream ends. Meanwhile
 * BufferCB forwards each frame to the delegate stored for that run. GetVideoStreamInfo builds the
 * same graph without running it to read frame rate, size and duration, and GrabFrame combines both
 * to capture one bitmap. Each call creates and releases its own graph.
 */
using System;
using System.Runtime.InteropServices;
using DirectShowLib;
using System.Drawing;

namespace Talretix.VideoId
{
    public class FrameGrabber : ISampleGrabberCB
    {
        /// <summary>
        /// HRESULT that WaitForCompletion returns when its timeout expires before the graph
        /// finishes.
        /// </summary>
        const int E_ABORT = unchecked((int)0x80004004);

        /// <summary>
        /// Converts milliseconds to DirectShow's 100-nanosecond units; 1500 ms becomes 15000000.
        /// </summary>
        const long msMult = 10000;
        ProcessFrameDelegate processFrame;
        /// <summary>
        /// Counts frames of the current Grab and is reset when it starts.
        /// </summary>
        int frameIndex;

        /// <summary>
        /// Called for every frame because SetCallback selects the buffer callback. The frame index
        /// passed on is zero-based, and the last argument is the index given to the constructor.
        /// </summary>
        public int BufferCB(double SampleTime, IntPtr pBuffer, int BufferLen)
        {
            frameIndex++;

            if (processFrame != null)
                processFrame(pBuffer, BufferLen, frameIndex - 1, SampleTime, index);

            return 0;
        }
        /// <summary>
        /// The sample callback is not selected by SetCallback, so it only returns 0.
        /// </summary>
        public int SampleCB(double SampleTime, IMediaSample pSample)
        {
            return 0;
        }

        /// <summary>
        /// Turns a failing HRESULT into an exception with the given message and DirectShow's error
        /// as inner exception.
        /// </summary>
        void CheckHResult(int HResult, string errorMessage)
        {
            try
            {
                DsError.ThrowExceptionForHR(HResult);
            }
            catch (Exception ex)
            {
                throw new Exception(errorMessage, ex);
            }
        }
        void ConfigureSampleGrabber(ISampleGrabber sampleGrabber)
        {
            // Requiring RGB24 video makes the upstream connection deliver 24-bit pixel buffers of
            // any frame size.
            AMMediaType mt = new AMMediaType();
            mt.majorType = MediaType.Video;
            mt.subType = MediaSubType.RGB24;
            mt.formatType = FormatType.VideoInfo;

            try
            {
                CheckHResult(sampleGrabber.SetMediaType(mt), "Failed to set media type.");
            }
            finally
            {
                // The media type is freed even when SetMediaType fails.
                DsUtils.FreeAMMediaType(mt);
                mt = null;
            }

            // Mode 1 selects BufferCB, which receives a copy of each frame's buffer.
            CheckHResult(sampleGrabber.SetCallback(this, 1), "Failed to set callback.");
        }
        /// <summary>
        /// Fetches pins one at a time while Next returns S_OK and returns the first one with the
        /// requested direction; throws if none matches.
        /// </summary>
        IPin GetPin(IBaseFilter filter, bool input)
        {
            IEnumPins pinsEnum;
            CheckHResult(filter.EnumPins(out pinsEnum), "Failed to enum pins.");

            IPin[] pins = new IPin[1];

            while (pinsEnum.Next(1, pins, IntPtr.Zero) == 0)
            {
                if (pins[0] != null)
                {
                    PinDirection dir;
                    CheckHResult(pins[0].QueryDirection(out dir), "Failed to get pin's direction.");

                    if (dir == PinDirection.Input && input ||
                        dir == PinDirection.Output && !input)
                        return pins[0];
                }
            }

            throw new Exception("Failed to find pin.");
        }
        public IPin GetInPin(IBaseFilter filter)
        {
            return GetPin(filter, true);
        }
        public IPin GetOutPin(IBaseFilter filter)
        {
            return GetPin(filter, false);
        }
        void ConfigureFilters(IGraphBuilder graph, ISampleGrabber sampleGrabber, string fileName)
        {
            ICaptureGraphBuilder2 captureGraphBuilder = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();
            CheckHResult(captureGraphBuilder.SetFiltergraph(graph), "Failed to initialize capture graph builder.");
            
            IBaseFilter fileSource;
            CheckHResult(graph.AddSourceFilter(fileName, "Source", out fileSource), "Failed to add source filter.");

            IBaseFilter sampleGrabberFilter = (IBaseFilter)sampleGrabber;
            CheckHResult(graph.AddFilter(sampleGrabberFilter, "SampleGrabber"), "Failed to add sample grabber filter.");

            IBaseFilter nullRenderer = (IBaseFilter)new NullRenderer();
            CheckHResult(graph.AddFilter(nullRenderer, "NullRenderer"), "Failed to add null renderer.");

            // The source is first connected without a media type; if that fails, the video stream
            // is requested explicitly.
            try
            {
                CheckHResult(captureGraphBuilder.RenderStream(null, null, fileSource, null, sampleGrabberFilter), "Failed to connect filters.");
            }
            catch
            {
                CheckHResult(captureGraphBuilder.RenderStream(null, MediaType.Video, fileSource, null, sampleGrabberFilter), "Failed to connect filters.");
            }

            // The grabber's output goes to the null renderer, so frames are decoded but never
            // displayed.
            CheckHResult(captureGraphBuilder.RenderStream(null, null, sampleGrabberFilter, null, nullRenderer), "Failed to connect filters.");
        }

        /// <summary>
        /// Grabs frames from a given file. If a video contains multiple video streams, only the first one is handled.
        /// </summary>
        public void Grab(string fileName, long startPos, long stopPos, ProcessFrameDelegate processFrame)
        {
            IGraphBuilder graph = null;
            ISampleGrabber sampleGrabber = null;
            IMediaFilter mediaFilter = null;
            IMediaControl mediaControl = null;
            IMediaEvent mediaEvent = null;
            IMediaSeeking mediaSeeking = null;

            try
            {
                if (string.IsNullOrEmpty(fileName))
                    throw new ArgumentException("fileName");

                // BufferCB reads these fields, so a second Grab running on the same instance would
                // replace them.
                this.processFrame = processFrame;
                this.frameIndex = 0;

                graph = (IGraphBuilder)new FilterGraph();

                sampleGrabber = (ISampleGrabber)new SampleGrabber();
                ConfigureSampleGrabber(sampleGrabber);

                ConfigureFilters(graph, sampleGrabber, fileName);

                mediaSeeking = (IMediaSeeking)graph;
                mediaFilter = (IMediaFilter)graph;

                // Without a reference clock the graph decodes as fast as it can instead of at
                // playback speed.
                CheckHResult(mediaFilter.SetSyncSource(null), "Failed to set sync source.");
                // The start is always absolute; a negative stop leaves the stop position unset, so
                // the stream plays to its end.
                CheckHResult(mediaSeeking.SetPositions(startPos * msMult, AMSeekingSeekingFlags.AbsolutePositioning, stopPos >= 0 ? stopPos * msMult : 0, stopPos >= 0 ? AMSeekingSeekingFlags.AbsolutePositioning : AMSeekingSeekingFlags.NoPositioning), "Failed to set positions.");

                mediaControl = (IMediaControl)graph;
                CheckHResult(mediaControl.Run(), "Failed to run.");

                mediaEvent = (IMediaEvent)graph;
                EventCode evCode;
                int hr;
                // Polls in 100 ms slices, repeating only while the wait times out.
                do
                {
                    hr = mediaEvent.WaitForCompletion(100, out evCode);
                }
                while (hr == E_ABORT);
            }
            catch (System.Threading.ThreadAbortException)
            {
                // this was requested by the user, ignore
            }
            catch (Exception ex)
            {
                // Any other failure, including COM errors during setup, surfaces as
                // FrameGrabberException with the cause inside.
                throw new FrameGrabberException("Failed to grab frames.", ex);
            }
            finally
            {
                // Runs after success, failure or abort. It stops the graph, ignoring errors from
                // stopping, then releases the grabber and graph COM objects.
                mediaEvent = null;

                if (mediaControl != null)
                {
                    try
                    {
                        mediaControl.StopWhenReady();
                    }
                    catch { }

                    mediaControl = null;
                }

                mediaSeeking = null;
                mediaFilter = null;

                if (sampleGrabber != null)
                {
                    if (Marshal.IsComObject(sampleGrabber))
                        Marshal.ReleaseComObject(sampleGrabber);
                    sampleGrabber = null;
                }

                if (graph != null)
                {
                    if (Marshal.IsComObject(graph))
                        Marshal.ReleaseComObject(graph);
                    graph = null;
                }
            }
        }
        /// <summary>
        /// Grabs frames from a given file. If a video contains multiple video streams, only the first one is handled.
        /// </summary>
        public void Grab(string fileName, ProcessFrameDelegate processFrame)
        {
            Grab(fileName, 0, -1, processFrame);
        }

        /// <summary>
        /// Gets duration in 100-nanosecond units.
        /// </summary>
        long GetDuration(IMediaSeeking mediaSeeking)
        {
            long duration;
            CheckHResult(mediaSeeking.GetDuration(out duration), "Failed to get duration.");
            return duration;
        }
        /// <summary>
        /// Reads the format the grabber negotiated once connected; anything but VideoInfo is
        /// rejected. AvgTimePerFrame is in 100 ns units, so 400000 gives 10000000 / 400000 = 25
        /// fps. The duration is converted to milliseconds.
        /// </summary>
        VideoStreamInfo GetVideoStreamInfo(ISampleGrabber sampleGrabber, IMediaSeeking mediaSeeking)
        {
            AMMediaType mediaType = new AMMediaType();
            try
            {
                sampleGrabber.GetConnectedMediaType(mediaType);

                if (mediaType.formatType != FormatType.VideoInfo || mediaType.formatPtr == IntPtr.Zero)
                    throw new Exception("Incorrect format type.");

                VideoInfoHeader header = (VideoInfoHeader)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader));
                return new VideoStreamInfo(10000000.0 / header.AvgTimePerFrame, header.BmiHeader.Width, header.BmiHeader.Height, GetDuration(mediaSeeking) / msMult);
            }
            finally
            {
                DsUtils.FreeAMMediaType(mediaType);
                mediaType = null;
            }
        }
        /// <summary>
        /// Builds and connects a graph only to query it. The graph is never run and is released
        /// before returning, and failures are wrapped in FrameGrabberException.
        /// </summary>
        public VideoStreamInfo GetVideoStreamInfo(string fileName)
        {
            IGraphBuilder graph = null;
            ISampleGrabber sampleGrabber = null;
            IMediaSeeking mediaSeeking = null;

            try
            {
                if (string.IsNullOrEmpty(fileName))
                    throw new ArgumentException("fileName");

                graph = (IGraphBuilder)new FilterGraph();

                sampleGrabber = (ISampleGrabber)new SampleGrabber();
                ConfigureSampleGrabber(sampleGrabber);

                ConfigureFilters(graph, sampleGrabber, fileName);

                mediaSeeking = (IMediaSeeking)graph;

                return GetVideoStreamInfo(sampleGrabber, mediaSeeking);
            }
            catch (Exception ex)
            {
                throw new FrameGrabberException("Failed to get video stream info.", ex);
            }
            finally
            {
                mediaSeeking = null;

                if (sampleGrabber != null)
                {
                    if (Marshal.IsComObject(sampleGrabber))
                        Marshal.ReleaseComObject(sampleGrabber);
                    sampleGrabber = null;
                }

                if (graph != null)
                {
                    if (Marshal.IsComObject(graph))
                        Marshal.ReleaseComObject(graph);
                    graph = null;
                }
            }
        }

        public FrameGrabber()
        {
        }
        /// <summary>
        /// This index reaches every callback as its part index.
        /// </summary>
        public FrameGrabber(int index)
        {
            this.index = index;
        }

        VideoStreamInfo streamInfo;
        Bitmap bitmap;
        int index;
        /// <summary>
        /// Replaces the held bitmap with the newest frame and disposes the previous one, so only
        /// the last frame of a grab survives. It needs streamInfo to be set first.
        /// </summary>
        void ExtractFrame(IntPtr pBuffer, int bufferLength, int frameIndex, double position, int index)
        {
            if (this.bitmap != null)
                this.bitmap.Dispose();
            this.bitmap = FrameProcessing.CreateBitmap(streamInfo.FrameWidth, streamInfo.FrameHeight, pBuffer, bufferLength);
        }
        public Bitmap GrabFrame(string fileName, long pos)
        {
            streamInfo = GetVideoStreamInfo(fileName);
            // Start and stop are the same position, so only the frame or frames at that time
            // arrive and the last one stays in the bitmap; with none, null is returned.
            bitmap = null;
            // The field was cleared just before, so a bitmap returned by an earlier call is not
            // disposed by this grab.
            Grab(fileName, pos, pos, ExtractFrame);
            return bitmap;
        }
    }
}
