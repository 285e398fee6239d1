/*
 * xUnit tests of the brightness fingerprints. Identities are calculated from the shared test
 * videos, and Calculate waits on their Calculated and Error events before the results are read.
 * Comparer must find the cut at its known offset in either argument order and must reject an
 * unrelated video. Other tests feed hand-built value series to Comparer, cover an error and a stop
 * during a calculation, save a VideoInfo beside its video and reload it, and pin
 * StatMath.Correlation to known values and argument errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class FingerprintTests
    {
        static void Calculate(VideoIdentity identity, string fileName)
        {
            // Both events set the same handle, so the wait ends on success or failure alike. The
            // one-minute bound turns a hung calculation into a failed assertion, and the captured
            // error is checked only after the wait.
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            identity.Calculated += delegate { done.Set(); };
            identity.Error += delegate(object sender, ErrorEventArgs e) { error = e.Exception; done.Set(); };
            identity.StartCalculating(fileName);
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(1)));
            Assert.Null(error);
        }

        /// <summary>
        /// A main identity with a value every 0.2 s and three 50 s samples, as the indexer makes them.
        /// </summary>
        static MainAndSampleIds Fingerprint(string fileName, List<double> mainFramePositions)
        {
            FrameAvgBrightnessArrayVideoIdentity main = new FrameAvgBrightnessArrayVideoIdentity();
            main.Configure(fileName, 200, 10000, 1);
            // The list is filled from the calculation's event handler, so the caller reads it only
            // after Calculate has returned.
            main.Frame += delegate(object sender, FrameEventArgs e) { mainFramePositions.Add(e.Position); };
            Calculate(main, fileName);

            List<FrameAvgBrightnessArrayVideoIdentity> samples = new List<FrameAvgBrightnessArrayVideoIdentity>();
            for (int i = 0; i < 3; i++)
            {
                FrameAvgBrightnessArrayVideoIdentity sample = new FrameAvgBrightnessArrayVideoIdentity();
                // Sample i of 3, each configured 50 s long; the first test checks the start times
                // this gives for the 60 s cut.
                sample.ConfigureForSample(fileName, 50000, i, 3, 10000, 1);
                Calculate(sample, fileName);
                samples.Add(sample);
            }

            // Duration and frame rate come from a separate FrameGrabber probe, not from the
            // identities.
            VideoStreamInfo info = new FrameGrabber().GetVideoStreamInfo(fileName);
            return new MainAndSampleIds(main, samples, info.DurationMs, info.FrameRate);
        }

        [Fact]
        public void ACutIsFoundAtItsOffsetInEitherOrderAndAnUnrelatedVideoIsNot()
        {
            List<double> positions = new List<double>();
            MainAndSampleIds main = Fingerprint(Videos.Main, positions);
            MainAndSampleIds cut = Fingerprint(Videos.Cut, new List<double>());
            MainAndSampleIds other = Fingerprint(Videos.Other, new List<double>());

            // 120 s at 10 fps with a value every second frame; the first value is at 0 s.
            Assert.True(main.MainId.IsMain);
            // Worked: 120 s × 10 fps = 1200 frames, halved by an interval of 2, gives the 600
            // values.
            Assert.Equal(2, main.MainId.FrameInterval);
            Assert.Equal(600, main.MainId.Values.Length);
            Assert.Equal(0, main.MainId.StartS);
            // Frame events come at the first frame and then once per 10 s of video.
            Assert.Equal(12, positions.Count);
            // Events at 0, 10, …, 110 s make the 12; the last is compared to one decimal place.
            Assert.Equal(0, positions[0]);
            Assert.Equal(110, positions[11], 1);

            // The 60 s cut has 50 s samples centred at 15, 30 and 45 s; the first is cut to 0 s.
            Assert.Equal(new[] { 0.0, 5.0, 20.0 }, new[] { Start(cut, 0), Start(cut, 1), Start(cut, 2) });

            // MainIsFirst reports that the first argument served as main. MainTimeS minus
            // SampleTimeS must land within 1 s of the known cut offset.
            CompareResult mainFirst = Comparer.Compare(main, cut, 0.9, 0.6);
            Assert.True(mainFirst.MainIsFirst);
            Assert.InRange(mainFirst.Match.MainTimeS - mainFirst.Match.SampleTimeS, Videos.CutOffsetS - 1, Videos.CutOffsetS + 1);

            // Swapping the arguments flips MainIsFirst but must give the same offset, so Match is
            // always expressed in main and sample terms whatever the order.
            CompareResult cutFirst = Comparer.Compare(cut, main, 0.9, 0.6);
            Assert.False(cutFirst.MainIsFirst);
            Assert.InRange(cutFirst.Match.MainTimeS - cutFirst.Match.SampleTimeS, Videos.CutOffsetS - 1, Videos.CutOffsetS + 1);

            // An unrelated video gives a null Match either way round, not a low-scoring one.
            Assert.Null(Comparer.Compare(main, other, 0.9, 0.6).Match);
            Assert.Null(Comparer.Compare(other, cut, 0.9, 0.6).Match);
        }

        static FrameAvgBrightnessArrayVideoIdentity Identity(double[] values, double startS)
        {
            FrameAvgBrightnessArrayVideoIdentity identity = new FrameAvgBrightnessArrayVideoIdentity();
            identity.Values = values;
            identity.FrameInterval = 1;
            identity.StartS = startS;
            // Ten values per second, so 250 values end 25 s after startS; FrameInterval 1 gives
            // one value per frame.
            identity.StopS = startS + values.Length / 10.0;
            return identity;
        }

        [Fact]
        public void DroppedFramesAreLeftOutAndASampleNeedsTwoHundredValues()
        {
            double[] mainValues = new double[1000];
            for (int i = 0; i < mainValues.Length; i++)
                mainValues[i] = Videos.Levels(3)[i];
            // The 100000 ms duration and 10 fps agree with 1000 values at 10 per second; this main
            // carries no samples of its own.
            MainAndSampleIds main = new MainAndSampleIds(Identity(mainValues, 0), new FrameAvgBrightnessArrayVideoIdentity[0], 100000, 10);

            // 250 values from 30 s of the main series, with 40 or 60 of them marked as dropped.
            double[] sampleValues = new double[250];
            // Main values 300 to 549, that is 30 s to 54.9 s, so a correct match lies at MainTimeS
            // 30.
            Array.Copy(mainValues, 300, sampleValues, 0, 250);
            for (int i = 0; i < 40; i++)
                sampleValues[i * 6] = -1;
            FrameAvgBrightnessArrayVideoIdentity sample = Identity(sampleValues, 0);
            // Worked: marking indices 0, 6, …, 234 as -1 drops 40 of the 250 values and leaves
            // 210. A correlation of exactly 1 shows the -1 entries are left out rather than
            // compared.
            Match match = Comparer.Compare(main, new MainAndSampleIds(null, new[] { sample }, 25000, 10), 0.9, 0.6).Match;
            Assert.Equal(30, match.MainTimeS, 6);
            Assert.Equal(1, match.Correlation, 6);

            // Indices 161, 165, …, 237 are odd, so none falls on the even multiples of 6 already
            // marked. That makes 60 dropped and leaves 190 values, below the 200 the test name
            // requires, so Match is null.
            for (int i = 40; i < 60; i++)
                sampleValues[i * 4 + 1] = -1;
            Assert.Null(Comparer.Compare(main, new MainAndSampleIds(null, new[] { sample }, 25000, 10), 0.9, 0.6).Match);
        }

        static double Start(MainAndSampleIds ids, int sample)
        {
            // SampleIds is copied into a list only to index it. For the cut, the expected starts
            // 0, 5 and 20 are the centres 15, 30 and 45 less 25 s, with -10 clipped to 0.
            return new List<FrameAvgBrightnessArrayVideoIdentity>(ids.SampleIds)[sample].StartS;
        }

        [Fact]
        public void ACalculationPastTheEndReportsAnErrorAndAStoppedOneNothing()
        {
            FrameAvgBrightnessArrayVideoIdentity pastTheEnd = new FrameAvgBrightnessArrayVideoIdentity();
            // This configuration is one the test name calls past the end of the 60 s cut. The
            // failure must arrive through the Error event as an InvalidOperationException, not as
            // a throw from StartCalculating.
            pastTheEnd.Configure(Videos.Cut, 200L, 60000L, -1L);
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            pastTheEnd.Error += delegate(object sender, ErrorEventArgs e) { error = e.Exception; done.Set(); };
            pastTheEnd.Calculated += delegate { done.Set(); };
            pastTheEnd.StartCalculating(Videos.Cut);
            Assert.True(done.WaitOne(TimeSpan.FromMinutes(1)));
            Assert.IsType<InvalidOperationException>(error);

            FrameAvgBrightnessArrayVideoIdentity stopped = new FrameAvgBrightnessArrayVideoIdentity();
            stopped.Configure(Videos.Main, 200, 10000, 1);
            bool raised = false;
            ManualResetEvent framed = new ManualResetEvent(false);
            stopped.Error += delegate { raised = true; };
            stopped.Calculated += delegate { raised = true; };
            stopped.Frame += delegate { framed.Set(); };
            stopped.StartCalculating(Videos.Main);
            // The stop comes only after the first Frame event, so the calculation is under way.
            // The 500 ms sleep gives a late Calculated or Error event time to arrive before
            // asserting that neither did.
            Assert.True(framed.WaitOne(TimeSpan.FromMinutes(1)));
            stopped.StopCalculating();
            Thread.Sleep(500);
            Assert.False(raised);
        }

        [Fact]
        public void AVideoInfoIsSavedBesideTheVideoAndLoadedBack()
        {
            string video = Path.Combine(Videos.NewFolder(), "clip.mp4");
            // The test works on a copy in a new folder, so the info file it saves lands beside the
            // copy and not beside the shared video.
            File.Copy(Videos.Cut, video);

            VideoInfo videoInfo = VideoInfo.Get(video);
            Assert.Equal(0, videoInfo.GetIdentityCount());
            FrameAvgBrightnessArrayVideoIdentity identity = new FrameAvgBrightnessArrayVideoIdentity();
            // The -1 among the values checks that a dropped-frame marker survives the round trip.
            identity.Values = new double[] { 12.5, -1, 200 };
            identity.FrameInterval = 3;
            identity.StartS = 1.5;
            identity.StopS = 2.5;
            videoInfo.AddIdentity(identity);
            videoInfo.Save();

            VideoInfo loaded = VideoInfo.Get(video);
            // The info is stored under the video's name plus .vID; loading that path directly and
            // calling Get on the video must agree.
            Assert.Equal(loaded.VideoStreamInfo.DurationMs, VideoInfo.Load(video + ".vID").VideoStreamInfo.DurationMs);
            Assert.Equal(60000, loaded.VideoStreamInfo.DurationMs);
            Assert.Equal(Videos.Width, loaded.VideoStreamInfo.FrameWidth);
            Assert.Equal(1, loaded.GetIdentityCount());
            FrameAvgBrightnessArrayVideoIdentity loadedIdentity = (FrameAvgBrightnessArrayVideoIdentity)loaded.GetIdentity(0);
            Assert.Equal(identity.Values, loadedIdentity.Values);
            Assert.Equal(3, loadedIdentity.FrameInterval);
            Assert.Equal(1.5, loadedIdentity.StartS);
            Assert.Equal(2.5, loadedIdentity.StopS);

            loaded.RemoveAllIdentities();
            Assert.Equal(0, loaded.GetIdentityCount());
        }

        [Fact]
        public void CorrelationOfAKnownPairAndItsArgumentErrors()
        {
            // Deviations -2..2 against -1, -2, 1, 0, 2: covariance 8 over variances 10 and 10.
            // The entries past the length are left out.
            double[] a = { 1, 2, 3, 4, 5, 100 };
            double[] b = { 2, 1, 4, 3, 5, -100 };
            Assert.Equal(0.8, StatMath.Correlation(a, b, 5), 10);
            Assert.Equal(-1, StatMath.Correlation(a, new double[] { 5, 4, 3, 2, 1 }, 5), 10);
            // A constant series has zero variance, so the result is NaN rather than an exception.
            Assert.True(double.IsNaN(StatMath.Correlation(a, new double[] { 7, 7, 7, 7, 7 }, 5)));

            Assert.Throws<ArgumentNullException>(() => StatMath.Correlation(null, b, 5));
            Assert.Throws<ArgumentNullException>(() => StatMath.Correlation(a, null, 5));
            // A length of 0, or an array shorter than the length, is an ArgumentException rather
            // than a NaN or an index error.
            Assert.Throws<ArgumentException>(() => StatMath.Correlation(a, b, 0));
            Assert.Throws<ArgumentException>(() => StatMath.Correlation(a, new double[] { 1, 2 }, 5));
        }
    }
}
