/*
 * Drives the main window as a user would. It starts the local update server and shows MainForm,
 * then waits for the update offer and the downloaded package to appear in the log. It then enters
 * a folder on the Index tab and starts indexing. LogContains scans the third column of the log
 * list, and Ui.PumpUntil keeps window messages flowing so that background work reported through
 * the form can arrive.
 */
using System.IO;
using System.Windows.Forms;
using Talretix.VideoId.UI;
using Xunit;

namespace Talretix.VideoId.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Matches by prefix, because logged lines such as the download message continue past the
        /// given text.
        /// </summary>
        static bool LogContains(ListView log, string text)
        {
            foreach (ListViewItem item in log.Items)
                if (item.SubItems[2].Text.StartsWith(text))
                    return true;
            return false;
        }

        [Fact]
        public void TheWindowLogsTheOfferedUpdateAndIndexesAFolderFromTheIndexTab()
        {
            string folder = Videos.NewFolder();
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            // The only video lies in a subfolder, and the final assertion expects its .vID file to
            // be written there.
            File.Copy(Videos.Cut, Path.Combine(folder, "sub", "cut.mp4"));

            // The tests' App.config enables updates at this port.
            using (new UpdateServer(18731))
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(ReleaseInfo.ProductName, form.Text);
                ListView log = Ui.Find<ListView>(form, "listView");
                // The download line is awaited first, and the offer line is then checked without
                // waiting.
                Ui.PumpUntil(() => LogContains(log, "Update package downloaded to "), "no update package was logged");
                Assert.True(LogContains(log, "Update 1.1.0.0 is available: Faster indexing of long videos."));

                Ui.Find<TextBox>(form, "indexFolderTextBox").Text = folder;
                Ui.Find<Button>(form, "indexStartButton").PerformClick();
                Ui.PumpUntil(() => LogContains(log, "Indexing completed."), "indexing did not complete");
                // Once indexing has finished, the start button is enabled again.
                Assert.True(Ui.Find<Button>(form, "indexStartButton").Enabled);
                Assert.Equal(4, VideoInfo.Load(Path.Combine(folder, "sub", "cut.mp4.vID")).GetIdentityCount());
            }
        }
    }
}
