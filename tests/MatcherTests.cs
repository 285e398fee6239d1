/*
 * Runs Matcher over a temporary folder holding the three indexed .vID files plus a truncated one.
 * It collects the Compare, Error and Completed events and waits up to two minutes. It then checks
 * the counts of errors and comparisons and the last progress figure. It also checks that no file
 * is paired with itself, that only the cut and main match, once in each direction, and that
 * FindIdPair knows the cut afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Talretix.VideoId.UI;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class MatcherTests
    {
        [Fact]
        public void RelatedVideosMatchNoFileIsComparedWithItselfAndABrokenFileIsReported()
        {
            string folder = Videos.NewFolder();
            foreach (string vId in Directory.GetFiles(Videos.IndexedFolder, "*.vID"))
                File.Copy(vId, Path.Combine(folder, Path.GetFileName(vId)));
            // The XML is cut off, so loading this file fails.
            File.WriteAllText(Path.Combine(folder, "broken.mp4.vID"), "<VideoInfo");

            Matcher matcher = new Matcher();
            List<CompareEventArgs> compares = new List<CompareEventArgs>();
            List<Exception> errors = new List<Exception>();
            ManualResetEvent completed = new ManualResetEvent(false);
            matcher.Compare += delegate(object sender, CompareEventArgs e) { compares.Add(e); };
            matcher.Error += delegate(object sender, ErrorEventArgs e) { errors.Add(e.Exception); };
            matcher.Completed += delegate { completed.Set(); };

            ScannerSettings settings = new ScannerSettings(folder, false, "*");
            // The same scanner settings serve as both source and target, so every file is compared
            // with every other one.
            matcher.Start(new MatcherSettings(settings, settings, 0.9, 0.6));
            Assert.True(completed.WaitOne(TimeSpan.FromMinutes(2)));

            // The broken file fails in both passes; the three others give 3 x 3 pairs less the
            // three of a file with itself. The ninth pair is one of those, so the last report is
            // at 8 of 9 steps.
            Assert.Equal(2, errors.Count);
            Assert.Equal(6, compares.Count);
            // Eight of nine steps give 8 × 100 / 9 = 88.9, and the expected value is 88.
            Assert.Equal(88, compares[5].Progress);
            List<string> matches = new List<string>();
            foreach (CompareEventArgs e in compares)
            {
                Assert.NotEqual(e.FileName1, e.FileName2);
                if (e.CompareResult.Match != null)
                    matches.Add(Path.GetFileName(e.FileName1) + " ~ " + Path.GetFileName(e.FileName2));
            }
            matches.Sort(StringComparer.Ordinal);
            // other.mp4 is built from the seed-2 level series, so it matches neither of the
            // others.
            Assert.Equal(new[] { "cut.mp4.vID ~ main.mp4.vID", "main.mp4.vID ~ cut.mp4.vID" }, matches);
            Assert.NotNull(matcher.FindIdPair(Path.Combine(folder, "cut.mp4.vID")));
        }
    }
}
