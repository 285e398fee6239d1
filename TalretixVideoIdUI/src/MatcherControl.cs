/*
 * Takes a source and a target, each either one file or a folder, from the start panel, runs the
 * matcher on them and shows the results on the progress panel. The matcher's events call Invoke,
 * so label, progress bar and list updates run on the control's thread. Each matched source file
 * gets one row in sourceListView, found through a dictionary keyed by full path. The row's Tag
 * holds the list of its matches, which fills targetListView when that row is selected. GoToStart
 * resets this state, and scanCompleted decides whether finishing keeps the results on screen or
 * returns to the start panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Talretix.VideoId.UI
{
	public partial class MatcherControl : UserControl
	{
		#region Initialization

		/// <summary>
		/// One matcher instance is reused for every run, and its handlers are subscribed once in
		/// the constructor.
		/// </summary>
		private Matcher matcher = new Matcher();
		/// <summary>
		/// Keyed by the full source path (e.FileName1), so later matches for the same source update
		/// one row instead of adding another. GoToStart clears it.
		/// </summary>
		private Dictionary<string, ListViewItem> itemBySourceFileName = new Dictionary<string, ListViewItem>();

		public MatcherControl()
		{
			InitializeComponent();

			// Reads the threshold with invariant culture. A missing or unparsable value, or one
			// whose absolute value is above 1, falls back to 0.9; for example "1.5" becomes 0.9,
			// while "-0.8" is kept.
			if (
				!double.TryParse(
					ConfigurationSettings.AppSettings["correlationThreshold"],
					NumberStyles.Any,
					CultureInfo.InvariantCulture,
					out correlationThreshold)
				||
				Math.Abs(correlationThreshold) > 1)
			{
				correlationThreshold = 0.9;
			}

			// Same rule as above, with 0.9 replaced by a default of 0.6.
			if (
				!double.TryParse(
					ConfigurationSettings.AppSettings["correlatorSkipThreshold"],
					NumberStyles.Any,
					CultureInfo.InvariantCulture,
					out correlatorSkipThreshold)
				||
				Math.Abs(correlatorSkipThreshold) > 1)
			{
				correlatorSkipThreshold = 0.6;
			}

			matcher.Directory += new DirectoryEventHandler(matcher_Directory);
			matcher.File += new FileEventHandler(matcher_File);
			matcher.Error += new ErrorEventHandler(matcher_Error);
			matcher.ScanCompleted += new EventHandler(matcher_ScanCompleted);
			matcher.Compare += new EventHandler<CompareEventArgs>(matcher_Compare);
			matcher.Completed += new EventHandler(matcher_Completed);

			// Shows the start panel, puts stopButton in front of backButton (both sit at the same
			// spot) and shows the caption labels.
			GoToStart();
		}

		#endregion

		#region Matcher event handling (foreground thread)

		private void SetDirectoryLabelText(string text)
		{
			directoryLabel.Text = text;
		}

		private void SetFileLabelText(string text)
		{
			fileLabel.Text = text;
		}

		/// <summary>
		/// Does nothing when no LogControl has been assigned.
		/// </summary>
		private void AddLog(LogEntryCategory category, string message)
		{
			if (LogControl != null)
			{
				LogControl.Add(category, message, null);
			}
		}

		private void PrepareProgressBarForScanning()
		{
			progressBar.Style = ProgressBarStyle.Marquee;
			progressBar.Value = 0;
		}

		/// <summary>
		/// Blocks style so that HandleCompareEventArgs can set Value from e.Progress. Maximum is
		/// left at its default of 100, so the progress must stay within 0 to 100.
		/// </summary>
		private void PrepareProgressBarForMatching()
		{
			progressBar.Style = ProgressBarStyle.Blocks;
			progressBar.Value = 0;
		}

		/// <summary>
		/// Only results with a non-null Match change the lists. The first match for a source
		/// creates its row with the count "1" and its directory. Later matches set the count to
		/// Count + 1 before the new match is added.
		/// </summary>
		private void HandleCompareEventArgs(CompareEventArgs e)
		{
			progressBar.Value = e.Progress;

			if (e.CompareResult.Match != null)
			{
				List<MatchItemData> matchesPerFile;
				ListViewItem item;
				if (!itemBySourceFileName.TryGetValue(e.FileName1, out item))
				{
					matchesPerFile = new List<MatchItemData>();
					string fileName = Path.GetFileName(e.FileName1);
					// The shown name drops the last VideoInfo.FileExtension.Length characters.
					// listView_DoubleClick later rebuilds the path from this text and the folder
					// column.
					item = sourceListView.Items.Add(fileName.Remove(fileName.Length - VideoInfo.FileExtension.Length));
					item.Tag = matchesPerFile;
					item.SubItems.Add("1");
					item.SubItems.Add(Path.GetDirectoryName(e.FileName1));
					itemBySourceFileName[e.FileName1] = item;
				}
				else
				{
					matchesPerFile = (List<MatchItemData>)item.Tag;
					item.SubItems[1].Text = (matchesPerFile.Count + 1).ToString();
				}

				double sourceTimeS, targetTimeS;
				// One offset is always 0 and the other is the positive gap. For example, MainTimeS
				// 30 and SampleTimeS 10 with MainIsFirst give source 20 and target 0, and without
				// MainIsFirst give source 0 and target 20.
				if (e.CompareResult.Match.MainTimeS > e.CompareResult.Match.SampleTimeS)
				{
					sourceTimeS = e.CompareResult.MainIsFirst ? e.CompareResult.Match.MainTimeS - e.CompareResult.Match.SampleTimeS : 0;
					targetTimeS = e.CompareResult.MainIsFirst ? 0 : e.CompareResult.Match.MainTimeS - e.CompareResult.Match.SampleTimeS;
				}
				else
				{
					sourceTimeS = e.CompareResult.MainIsFirst ? 0 : e.CompareResult.Match.SampleTimeS - e.CompareResult.Match.MainTimeS;
					targetTimeS = e.CompareResult.MainIsFirst ? e.CompareResult.Match.SampleTimeS - e.CompareResult.Match.MainTimeS : 0;
				}

				matchesPerFile.Add(new MatchItemData(e.FileName2, sourceTimeS, targetTimeS));

				// Rebuilds the target list so that new matches for the selected source show up at
				// once.
				if (sourceListView.SelectedItems.Count == 1)
				{
					sourceListView_SelectedIndexChanged(sourceListView, EventArgs.Empty);
				}
			}
		}

		private void HandleScanCompleted()
		{
			scanCompleted = true;

			folderCaptionLabel.Visible = fileCaptionLabel.Visible = false;
			directoryLabel.Text = "";
			fileLabel.Text = "";
			// The height changes of +30 here, +29 in HandleMatcherCompleted and -59 in
			// backButton_Click add up to zero and must stay balanced.
			targetListView.Height += 30;

			PrepareProgressBarForMatching();
		}

		#endregion

		#region Matcher event handling (background thread)

		private void matcher_Directory(object sender, DirectoryEventArgs e)
		{
			// Clears the file label so it never shows a file from the previous directory.
			Invoke(new SetLabelTextDelegate(SetDirectoryLabelText), e.DirectoryName);
			Invoke(new SetLabelTextDelegate(SetFileLabelText), "");
		}

		private void matcher_File(object sender, FileEventArgs e)
		{
			Invoke(new SetLabelTextDelegate(SetFileLabelText), e.FileName != null ? Path.GetFileName(e.FileName) : "");
		}

		private void matcher_Error(object sender, ErrorEventArgs e)
		{
			AddLog(LogEntryCategory.Error, e.Exception.ToString());
		}

		private void matcher_ScanCompleted(object sender, EventArgs e)
		{
			Invoke(new SimpleDelegate(HandleScanCompleted));
		}

		private void matcher_Compare(object sender, CompareEventArgs e)
		{
			Invoke(new CompareEventArgsHandler(HandleCompareEventArgs), e);
		}

		/// <summary>
		/// Called from matcher_Completed and stopButton_Click. After a finished scan it keeps the
		/// results and brings backButton in front of stopButton. Otherwise it discards the partial
		/// run through GoToStart. Either way, Finished is raised.
		/// </summary>
		private void HandleMatcherCompleted()
		{
			if (scanCompleted)
			{
				targetListView.Height += 29;
				progressBar.Value = 0;
				backButton.BringToFront();
			}
			else
			{
				GoToStart();
			}

			OnFinished();
		}

		private void matcher_Completed(object sender, EventArgs e)
		{
			AddLog(LogEntryCategory.Information, "Matching completed.");

			Invoke(new SimpleDelegate(HandleMatcherCompleted));
		}

		#endregion

		#region Events (foreground thread)

		#region Controls

		/// <summary>
		/// Only the selected input group is enabled. CheckedChanged also fires when a radio button
		/// becomes unchecked, which is why dst needs only the one handler on dstFileRadioButton.
		/// </summary>
		private void srcRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			srcFileTextBox.Enabled = srcSelectFileButton.Enabled = (srcFileRadioButton.Checked);
			srcFolderTextBox.Enabled = srcSelectFolderButton.Enabled = srcRecursiveCheckBox.Enabled = (srcFolderRadioButton.Checked);

			UpdateUseSourceAsTargetCheckBox();
			UpdateStartButton();
		}

		private void dstRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			dstFileTextBox.Enabled = dstSelectFileButton.Enabled = (dstFileRadioButton.Checked);
			dstFolderTextBox.Enabled = dstSelectFolderButton.Enabled = dstRecursiveCheckBox.Enabled = (dstFolderRadioButton.Checked);

			UpdateUseSourceAsTargetCheckBox();
			UpdateStartButton();
		}

		/// <summary>
		/// Enabled only when the chosen source and target paths exist on disk. This is checked
		/// again on every text or radio change and on Load.
		/// </summary>
		private void UpdateStartButton()
		{
			startButton.Enabled =
				(
					(srcFileRadioButton.Checked && File.Exists(srcFileTextBox.Text))
					||
					(srcFolderRadioButton.Checked && Directory.Exists(srcFolderTextBox.Text))
				)
				&&
				(
					(dstFileRadioButton.Checked && File.Exists(dstFileTextBox.Text))
					||
					(dstFolderRadioButton.Checked && Directory.Exists(dstFolderTextBox.Text))
				);
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// While "use source as target" is active, the target folder follows every edit of the
			// source folder.
			if (sender == srcFolderTextBox && useSourceAsTargetCheckBox.Enabled && useSourceAsTargetCheckBox.Checked)
			{
				dstFolderTextBox.Text = srcFolderTextBox.Text;
			}
			UpdateStartButton();
		}

		private void selectFileButton_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				(sender == srcSelectFileButton ? srcFileTextBox : dstFileTextBox).Text = openFileDialog.FileName;
			}
		}

		private void selectFolderButton_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				(sender == srcSelectFolderButton ? srcFolderTextBox : dstFolderTextBox).Text = folderBrowserDialog.SelectedPath;
			}
		}

		private void startButton_Click(object sender, EventArgs e)
		{
			scanCompleted = false;

			AddLog(LogEntryCategory.Information, "Matching started.");

			PrepareProgressBarForScanning();
			progressPanel.BringToFront();

			// A single file becomes its directory, scanned without recursion, with the file name
			// as the pattern. A folder uses the pattern "*" and its recursive checkbox.
			matcher.Start(new MatcherSettings(
				srcFileRadioButton.Checked ? new ScannerSettings(Path.GetDirectoryName(srcFileTextBox.Text), false, Path.GetFileName(srcFileTextBox.Text)) : new ScannerSettings(srcFolderTextBox.Text, srcRecursiveCheckBox.Checked, "*"),
				dstFileRadioButton.Checked ? new ScannerSettings(Path.GetDirectoryName(dstFileTextBox.Text), false, Path.GetFileName(dstFileTextBox.Text)) : new ScannerSettings(dstFolderTextBox.Text, dstRecursiveCheckBox.Checked, "*"),
				correlationThreshold,
				correlatorSkipThreshold));

			OnStarted();
		}

		private void stopButton_Click(object sender, EventArgs e)
		{
			AddLog(LogEntryCategory.Information, "Matching stopped.");

			// Invoke from the control's own thread runs the handler at once, so the UI is reset
			// before matcher.Stop is called.
			Invoke(new SimpleDelegate(HandleMatcherCompleted));

			matcher.Stop();
		}

		/// <summary>
		/// Keeps three fraction digits of TimeSpan's text. For example, 83.25 s gives
		/// "00:01:23.2500000", which becomes "00:01:23.250". A value of 60 s has no fraction and
		/// stays "00:01:00".
		/// </summary>
		private string SecondsToString(double seconds)
		{
			string timeSpan = new TimeSpan((long)(seconds * TimeSpan.TicksPerSecond)).ToString();
			int index = timeSpan.LastIndexOf('.');
			return index > -1 ? timeSpan.Remove(index + 4) : timeSpan;
		}

		private void sourceListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			targetListView.Items.Clear();
			if (sourceListView.SelectedItems.Count == 1)
			{
				List<MatchItemData> matchesPerFile = (List<MatchItemData>)sourceListView.SelectedItems[0].Tag;
				foreach (MatchItemData data in matchesPerFile)
				{
					string fileName = Path.GetFileName(data.TargetFileName);
					ListViewItem item = targetListView.Items.Add(fileName.Remove(fileName.Length - VideoInfo.FileExtension.Length));
					// The target time is kept in Tag so that a double-click can open the file at
					// that offset.
					item.Tag = data.TargetTimeS;
					item.SubItems.Add(SecondsToString(data.SourceTimeS));
					item.SubItems.Add(SecondsToString(data.TargetTimeS));
					item.SubItems.Add(Path.GetDirectoryName(data.TargetFileName));
				}
			}
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			targetListView.Height -= 59;
			GoToStart();
		}

		private void OpenFile(string fileName, double timeS)
		{
			try
			{
				// Passes the time in milliseconds, so 12.5 s becomes "/start 12500". Any exception
				// from the launch is ignored.
				Process.Start(fileName, String.Format(
					"/start {0}",
					(long)(timeS * 1000)));
			}
			catch
			{
			}
		}

		private void listView_DoubleClick(object sender, EventArgs e)
		{
			ListView listView = (ListView)sender;
			if (listView.SelectedItems.Count == 1)
			{
				// Folder text is taken from column 2 in the source list and column 3 in the target
				// list. Source files open at 0 s.
				OpenFile(
					Path.Combine(
						listView.SelectedItems[0].SubItems[listView == sourceListView ? 2 : 3].Text,
						listView.SelectedItems[0].Text),
					listView == sourceListView ? 0 : (double)listView.SelectedItems[0].Tag);
			}
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Both lists share one menu, and SourceControl tells which list it was opened on.
			ListView listView = (ListView)listViewContextMenuStrip.SourceControl;
			listView_DoubleClick(listView, EventArgs.Empty);
		}

		private void goToFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListView listView = (ListView)listViewContextMenuStrip.SourceControl;
			try
			{
				Process.Start(listView.SelectedItems[0].SubItems[listView == sourceListView ? 2 : 3].Text);
			}
			catch
			{
			}
		}

		private void listViewContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			ListView listView = (ListView)listViewContextMenuStrip.SourceControl;
			// Requiring exactly one selected row also covers goToFolder, which reads
			// SelectedItems[0].
			openToolStripMenuItem.Enabled = goToFolderToolStripMenuItem.Enabled = (listView.SelectedItems.Count == 1);
		}

		private void UpdateUseSourceAsTargetCheckBox()
		{
			// The option only applies when both sides are in folder mode. When it is on, the
			// source folder is copied into the target.
			useSourceAsTargetCheckBox.Enabled = srcFolderRadioButton.Checked && dstFolderRadioButton.Checked;
			if (useSourceAsTargetCheckBox.Enabled && useSourceAsTargetCheckBox.Checked)
			{
				dstFolderTextBox.Text = srcFolderTextBox.Text;
			}
		}

		private void useSourceAsTargetCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The target folder can be edited only in folder mode with the checkbox cleared.
			dstFolderTextBox.Enabled = dstSelectFolderButton.Enabled = dstFolderRadioButton.Checked && !useSourceAsTargetCheckBox.Checked;
			if (useSourceAsTargetCheckBox.Checked)
			{
				dstFolderTextBox.Text = srcFolderTextBox.Text;
			}
			UpdateStartButton();
		}

		private void MatcherControl_Load(object sender, EventArgs e)
		{
			UpdateStartButton();
		}

		#endregion

		#region Controlling

		public event EventHandler Started;

		public event EventHandler Finished;

		protected virtual void OnStarted()
		{
			if (Started != null)
			{
				Started(this, EventArgs.Empty);
			}
		}

		protected virtual void OnFinished()
		{
			if (Finished != null)
			{
				Finished(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Miscellaneous

		/// <summary>
		/// Empties the dictionary and both lists so the next run starts clean, and puts stopButton
		/// back in front for that run.
		/// </summary>
		private void GoToStart()
		{
			itemBySourceFileName.Clear();
			sourceListView.Items.Clear();
			targetListView.Items.Clear();

			startPanel.BringToFront();
			stopButton.BringToFront();

			folderCaptionLabel.Visible = fileCaptionLabel.Visible = true;
		}

		#endregion

		#region Fields

		public LogControl LogControl;

		/// <summary>
		/// Set to false by startButton_Click and to true by HandleScanCompleted.
		/// HandleMatcherCompleted uses it to choose its path.
		/// </summary>
		private bool scanCompleted;

		private double correlationThreshold;

		private double correlatorSkipThreshold;

		#endregion

		#endregion
	}
}
