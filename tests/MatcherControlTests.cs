/*
 * Exercises MatcherControl hosted in a plain form. The first pass matches the indexed folder
 * against itself, then checks the source list and the target times for the cut. The second pass is
 * started again through the back button, with the cut's .vID as the only source and five copies of
 * main's .vID as targets. It checks that matches arriving while their source is selected appear in
 * the target list. Finished and Ui.PumpUntil let the test wait on the UI thread without blocking
 * the control's updates.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Talretix.VideoId.UI;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class MatcherControlTests
    {
        [Fact]
        public void TheMatchScreenListsSourcesWithMatchesAndTheTimesOfTheSelectedOne()
        {
            using (Form form = new Form())
            {
                MatcherControl control = new MatcherControl();
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
                form.Show();
                bool finished = false;
                control.Finished += delegate { finished = true; };

                Ui.Find<RadioButton>(control, "srcFolderRadioButton").Checked = true;
                Ui.Find<TextBox>(control, "srcFolderTextBox").Text = Videos.IndexedFolder;
                Ui.Find<RadioButton>(control, "dstFolderRadioButton").Checked = true;
                // Ticking this copies the source folder into the target folder box, as the next
                // assertion checks.
                Ui.Find<CheckBox>(control, "useSourceAsTargetCheckBox").Checked = true;
                Assert.Equal(Videos.IndexedFolder, Ui.Find<TextBox>(control, "dstFolderTextBox").Text);
                Ui.Find<Button>(control, "startButton").PerformClick();
                Ui.PumpUntil(() => finished, "matching did not finish");

                ListView sources = Ui.Find<ListView>(control, "sourceListView");
                Assert.Equal(2, sources.Items.Count);
                // The test does not rely on the row order, so it picks the cut's row by name.
                ListViewItem cut = sources.Items[0].Text == "cut.mp4" ? sources.Items[0] : sources.Items[1];
                Assert.Equal("cut.mp4", cut.Text);
                // The second column holds the match count (only main), and the third holds the
                // folder.
                Assert.Equal("1", cut.SubItems[1].Text);
                Assert.Equal(Videos.IndexedFolder, cut.SubItems[2].Text);

                // The cut starts at 0 s where the main video is at 23 s.
                cut.Selected = true;
                ListView targets = Ui.Find<ListView>(control, "targetListView");
                // Selecting the source fills the targets list later, so the test pumps until a row
                // appears.
                Ui.PumpUntil(() => targets.Items.Count > 0, "no target was listed");
                Assert.Equal(1, targets.Items.Count);
                Assert.Equal("main.mp4", targets.Items[0].Text);
                Assert.Equal("00:00:00", targets.Items[0].SubItems[1].Text);
                // The cut begins at main's frame 230, and at 10 fps that is 23 s. The listed time
                // must fall within 1 s of it.
                Assert.InRange(TimeSpan.Parse(targets.Items[0].SubItems[2].Text).TotalSeconds, Videos.CutOffsetS - 1, Videos.CutOffsetS + 1);

                // A match that arrives while its source is selected is listed at once.
                string folder = Videos.NewFolder();
                for (int i = 1; i <= 5; i++)
                    File.Copy(Path.Combine(Videos.IndexedFolder, "main.mp4.vID"), Path.Combine(folder, "main" + i + ".mp4.vID"));
                Ui.Find<Button>(control, "backButton").PerformClick();
                Ui.Find<RadioButton>(control, "srcFileRadioButton").Checked = true;
                Ui.Find<TextBox>(control, "srcFileTextBox").Text = Path.Combine(Videos.IndexedFolder, "cut.mp4.vID");
                Ui.Find<CheckBox>(control, "useSourceAsTargetCheckBox").Checked = false;
                Ui.Find<TextBox>(control, "dstFolderTextBox").Text = folder;
                finished = false;
                Ui.Find<Button>(control, "startButton").PerformClick();
                // The assignment inside the condition selects the row as soon as it appears, so
                // later matches arrive while it is selected.
                Ui.PumpUntil(() => sources.Items.Count == 1 && (sources.Items[0].Selected = true), "no source was listed");
                Ui.PumpUntil(() => finished, "matching did not finish");
                // All five copies match and are listed for the selected source.
                Assert.Equal("5", sources.Items[0].SubItems[1].Text);
                Assert.Equal(5, targets.Items.Count);
            }
        }
    }
}
