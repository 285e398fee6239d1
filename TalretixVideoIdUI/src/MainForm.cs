/*
 * Runs the main window. The Index tab hands a folder and its options to a MainAndSampleIdsIndexer,
 * and the handlers pass the indexer's events to the UI thread with Invoke to update labels and the
 * progress bar. The Match tab's control writes to the same log. On load, an update check may run
 * on a background thread and report its result only through the log.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talretix.Updates.Client;
using Talretix.Updates.Client.Configuration;

namespace Talretix.VideoId.UI
{
	public partial class MainForm : Form
	{
		#region Initialization

		/// <summary>
		/// Main identities take a value every 0.2 s, so a 60 s sample gives Comparer 300 values to
		/// compare (it needs at least 200).
		/// </summary>
		private const double mainFrameIntervalS = 0.2;
		private const double sampleDurationS = 60;
		/// <summary>
		/// A comma-separated list of extensions, handed to IndexerSettings together with the "*"
		/// name pattern.
		/// </summary>
		private const string videoExtensions = "avi, mpg, mpeg, mp4, m4v, mkv, mov, wmv, asf, flv, webm, ts, vob, 3gp, ogv";

		/// <summary>
		/// One indexer is created per form, and every click on Start reuses it.
		/// </summary>
		private MainAndSampleIdsIndexer indexer = new MainAndSampleIdsIndexer(mainFrameIntervalS, sampleDurationS);

		public MainForm()
		{
			InitializeComponent();

			Text = ReleaseInfo.ProductName;
			// Gives the matcher control the same log that indexing and the update check write to.
			matcherControl.LogControl = logControl;

			indexer.Directory += new DirectoryEventHandler(indexer_Directory);
			indexer.File += new FileEventHandler(indexer_File);
			indexer.Frame += new FrameEventHandler(indexer_Frame);
			indexer.Error += new ErrorEventHandler(indexer_Error);
			indexer.Completed += new EventHandler(indexer_Completed);
		}

		#endregion

		#region Indexer event handling (foreground thread)

		private void SetIndexDirectoryLabelText(string text)
		{
			indexDirectoryLabel.Text = text;
		}

		private void SetIndexFileLabelText(string text)
		{
			indexFileLabel.Text = text;
		}

		private void SetIndexProgress(int value)
		{
			indexProgressBar.Value = value;
		}

		private void HandleFrameEventArgs(FrameEventArgs e)
		{
			// Position is in seconds and the duration in milliseconds.
			if (e.VideoStreamInfo.DurationMs > 0)
			{
				// Multiplying by 100000 turns seconds into hundredths of the duration in
				// milliseconds. For example, position 30 s in a 120000 ms video gives 30 * 100000
				// / 120000 = 25 percent. Math.Min keeps the value at 100 or below when the
				// position runs past the duration.
				SetIndexProgress(Math.Min(100, (int)(e.Position * 100000 / e.VideoStreamInfo.DurationMs)));
			}
		}

		/// <summary>
		/// Returns the Index tab to its idle state. It runs after the indexer completes and also
		/// directly after Stop.
		/// </summary>
		private void HandleIndexerCompleted()
		{
			indexDirectoryLabel.Text = "";
			indexFileLabel.Text = "";
			indexProgressBar.Value = 0;
			indexStartButton.Enabled = true;
			indexStopButton.Enabled = false;
		}

		#endregion

		#region Indexer event handling (background thread)

		private void indexer_Directory(object sender, DirectoryEventArgs e)
		{
			// Invoke blocks the indexer's thread until the label is set on the UI thread.
			Invoke(new SetLabelTextDelegate(SetIndexDirectoryLabelText), e.DirectoryName);
		}

		private void indexer_File(object sender, FileEventArgs e)
		{
			Invoke(new SetLabelTextDelegate(SetIndexFileLabelText), Path.GetFileName(e.FileName));
			Invoke(new SetProgressDelegate(SetIndexProgress), 0);
		}

		private void indexer_Frame(object sender, FrameEventArgs e)
		{
			Invoke(new FrameEventArgsHandler(HandleFrameEventArgs), e);
		}

		private void indexer_Error(object sender, ErrorEventArgs e)
		{
			// LogControl.Add moves the entry to the UI thread itself, so this handler needs no
			// Invoke.
			logControl.Add(LogEntryCategory.Error, e.Exception.ToString(), null);
		}

		private void indexer_Completed(object sender, EventArgs e)
		{
			logControl.Add(LogEntryCategory.Information, "Indexing completed.", null);

			Invoke(new SimpleDelegate(HandleIndexerCompleted));
		}

		#endregion

		#region Events (foreground thread)

		private void indexSelectFolderButton_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				indexFolderTextBox.Text = folderBrowserDialog.SelectedPath;
			}
		}

		private void indexStartButton_Click(object sender, EventArgs e)
		{
			logControl.Add(LogEntryCategory.Information, "Indexing started.", null);

			indexStartButton.Enabled = false;
			indexStopButton.Enabled = true;

			// The last argument converts the indexer's frame event interval from milliseconds to
			// seconds.
			indexer.Start(new IndexerSettings(
				indexFolderTextBox.Text,
				indexRecursiveCheckBox.Checked,
				"*",
				videoExtensions,
				overwriteCheckBox.Checked,
				MainAndSampleIdsIndexer.FrameEventIntervalMs / 1000.0));
		}

		private void indexStopButton_Click(object sender, EventArgs e)
		{
			// Resets the Index tab as soon as Stop returns, using the same method that the
			// Completed handler invokes.
			indexer.Stop();

			logControl.Add(LogEntryCategory.Information, "Indexing stopped.", null);

			HandleIndexerCompleted();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// The check runs only when the exe's configuration has an updates section that is
			// enabled; a missing section skips it.
			UpdatesSection updatesSection = UpdatesSection.Get(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None));
			if (updatesSection != null && updatesSection.Enabled)
			{
				Thread updateThread = new Thread(CheckForUpdate);
				updateThread.IsBackground = true;
				// The section is passed as the thread's argument and cast back inside
				// CheckForUpdate.
				updateThread.Start(updatesSection);
			}
		}

		#endregion

		#region Updates (background thread)

		private void CheckForUpdate(object updatesSection)
		{
			try
			{
				UpdateSettings settings = new UpdateSettings((UpdatesSection)updatesSection);

				UpdateWebService updateWebService = new UpdateWebService();
				updateWebService.Url = settings.Url;
				// Credentials are set only for a non-empty user name, and a null password becomes
				// an empty one.
				if (!string.IsNullOrEmpty(settings.UserName))
				{
					updateWebService.Credentials = new NetworkCredential(settings.UserName, settings.Password ?? "");
				}

				// Sends the product name, the executing assembly and the allowed types converted
				// for the web service. A null result skips both log entries.
				Talretix.Updates.Client.UpdateWS.UpdateInfo update = updateWebService.GetLatestUpdateInfo(
					ReleaseInfo.ProductName,
					Assembly.GetExecutingAssembly(),
					Util.CreateUpdateWSUpdateTypes(settings.AllowedTypes));

				if (update != null)
				{
					logControl.Add(LogEntryCategory.Information, string.Format(
						"Update {0} is available: {1}",
						VersionInfoClient.WSVersionToString(update.Version),
						update.Description), null);

					// The package is downloaded on this background thread, and the path it returns
					// is logged.
					logControl.Add(LogEntryCategory.Information, "Update package downloaded to " + updateWebService.DownloadUpdatePackage(update), null);
				}
			}
			catch (Exception ex)
			{
				// An exception that escaped this thread would end the process, so every failure is
				// caught and only its message is logged.
				logControl.Add(LogEntryCategory.Error, "Update check failed: " + ex.Message, null);
			}
		}

		#endregion
	}
}
