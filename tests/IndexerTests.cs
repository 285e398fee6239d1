/*
 * Checks the multi-threaded indexers end to end on copies of the generated videos in fresh
 * temporary folders. The first test runs MainAndSampleIdsIndexer three times through Videos.Index.
 * The first run indexes by extension and writes a .vID file beside each video, the second leaves
 * existing .vID files untouched, and the third, with overwrite set, rewrites them. The second test
 * uses an indexer whose identities each fail on their first run, and checks that every saved
 * identity ran exactly twice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Talretix.VideoId.UI;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class IndexerTests
    {
        [Fact]
        public void VideosAreIndexedBesideThemselvesOnceUnlessOverwriteIsSet()
        {
            string folder = Videos.NewFolder();
            File.Copy(Videos.Main, Path.Combine(folder, "main.mp4"));
            File.Copy(Videos.Cut, Path.Combine(folder, "cut.MP4"));
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a video");
            string mainVId = Path.Combine(folder, "main.mp4.vID");
            string cutVId = Path.Combine(folder, "cut.MP4.vID");

            // With 0.2 and 50, the assertions below expect a main identity taken every second
            // frame (0.2 s × 10 fps) and samples of 500 frames (50 s × 10 fps).
            MainAndSampleIdsIndexer indexer = new MainAndSampleIdsIndexer(0.2, 50);
            List<string> files = new List<string>();
            // The handler collects the names that File reports, and the sorted list must hold
            // exactly the two videos.
            indexer.File += delegate(object sender, FileEventArgs e) { files.Add(Path.GetFileName(e.FileName)); };
            // Extensions are matched without case and with or without their dot.
            Videos.Index(indexer, new IndexerSettings(folder, false, "*", " MP4, .avi", false, 10));

            files.Sort(StringComparer.Ordinal);
            Assert.Equal(new[] { "cut.MP4", "main.mp4" }, files);
            // The .txt file does not pass the extension filter, so no .vID file appears beside it.
            Assert.False(File.Exists(Path.Combine(folder, "notes.txt.vID")));

            // The main identity covers the 120 s with a value every 0.2 s; the three 50 s samples
            // are centred at 30, 60 and 90 s.
            VideoInfo main = VideoInfo.Load(mainVId);
            Assert.Equal(4, main.GetIdentityCount());
            FrameAvgBrightnessArrayVideoIdentity mainId = (FrameAvgBrightnessArrayVideoIdentity)main.GetIdentity(0);
            Assert.Equal(2, mainId.FrameInterval);
            // The 120 s of main at one value per 0.2 s give 120 / 0.2 = 600 values.
            Assert.Equal(600, mainId.Values.Length);
            double[] sampleStarts = new double[3];
            for (int i = 0; i < 3; i++)
            {
                FrameAvgBrightnessArrayVideoIdentity sample = (FrameAvgBrightnessArrayVideoIdentity)main.GetIdentity(i + 1);
                Assert.Equal(1, sample.FrameInterval);
                Assert.Equal(500, sample.Values.Length);
                sampleStarts[i] = sample.StartS;
            }
            // A 50 s sample centred at c starts at c − 25, so 30 gives 5, 60 gives 35 and 90 gives
            // 65.
            Assert.Equal(new[] { 5.0, 35.0, 65.0 }, sampleStarts);
            // The cut is half as long as main but still gets four identities.
            Assert.Equal(4, VideoInfo.Load(cutVId).GetIdentityCount());

            DateTime old = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The old write time serves as a mark: a run that leaves the files alone keeps it, and
            // a rewrite replaces it.
            File.SetLastWriteTimeUtc(mainVId, old);
            File.SetLastWriteTimeUtc(cutVId, old);
            Videos.Index(indexer, new IndexerSettings(folder, false, "*", "mp4", false, 10));
            Assert.Equal(old, File.GetLastWriteTimeUtc(mainVId));
            Assert.Equal(old, File.GetLastWriteTimeUtc(cutVId));

            // With overwrite set, the files are written again and still hold four identities.
            Videos.Index(indexer, new IndexerSettings(folder, false, "*", "mp4", true, 10));
            Assert.NotEqual(old, File.GetLastWriteTimeUtc(mainVId));
            Assert.Equal(4, VideoInfo.Load(mainVId).GetIdentityCount());
        }

        /// <summary>
        /// Its first run for each file fails, as a decoder may while others run beside it.
        /// </summary>
        public class FailingOnceIdentity : VideoIdentity
        {
            /// <summary>
            /// Counts the calls to Calculate since ConfigureIdentities last reset it. The test
            /// reads it back from the saved file to see how many runs took place.
            /// </summary>
            public int Runs;

            protected override void Calculate()
            {
                // The pause lets this run overlap with runs of the other identities on other
                // threads.
                Thread.Sleep(100);
                // Only the first call after a reset throws and the second returns normally, so
                // each identity needs one rerun.
                if (++Runs == 1)
                    throw new InvalidOperationException("decoder busy");
            }
        }

        class FailingOnceIndexer : MultiThreadedIndexer
        {
            /// <summary>
            /// The same three instances serve every file, so their counters are reset for each
            /// file.
            /// </summary>
            readonly FailingOnceIdentity[] identities = { new FailingOnceIdentity(), new FailingOnceIdentity(), new FailingOnceIdentity() };

            public FailingOnceIndexer()
            {
                SetIdentities(identities);
            }

            /// <summary>
            /// Resetting Runs here is what lets both files end with a count of 2, as the test
            /// expects.
            /// </summary>
            protected override void ConfigureIdentities(string fileName)
            {
                foreach (FailingOnceIdentity identity in identities)
                    identity.Runs = 0;
            }
        }

        [Fact]
        public void AFileIsSavedOnlyAfterItsFailedIdentitiesWereRerunOneByOne()
        {
            string folder = Videos.NewFolder();
            File.Copy(Videos.Main, Path.Combine(folder, "main.mp4"));
            File.Copy(Videos.Cut, Path.Combine(folder, "cut.mp4"));

            // One indexer instance handles both files, which depends on the per-file reset.
            Videos.Index(new FailingOnceIndexer(), new IndexerSettings(folder, false, "*", "mp4", false, 10));

            foreach (string name in new string[] { "main.mp4.vID", "cut.mp4.vID" })
            {
                VideoInfo info = VideoInfo.Load(Path.Combine(folder, name));
                Assert.Equal(3, info.GetIdentityCount());
                for (int i = 0; i < 3; i++)
                    Assert.Equal(2, ((FailingOnceIdentity)info.GetIdentity(i)).Runs);
            }
        }
    }
}
