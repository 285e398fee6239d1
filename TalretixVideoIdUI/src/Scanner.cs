using System;
using System.IO;
using System.Threading;

namespace Talretix.VideoId.UI
{
	/// <summary>
	/// Walks a folder on a background thread and reports its folders and files. An error in one
	/// file or folder is reported and the walk goes on.
	/// </summary>
	public class Scanner : IScanNotifier
	{
		public event DirectoryEventHandler Directory;
		public event FileEventHandler File;
		public event ErrorEventHandler Error;
		public event EventHandler Completed;

		private Thread scanThread;

		#region Event senders

		protected virtual void OnDirectory(string directoryName)
		{
			if (Directory != null)
			{
				Directory(this, new DirectoryEventArgs(directoryName));
			}
		}

		protected virtual void OnFile(string fileName)
		{
			if (File != null)
			{
				File(this, new FileEventArgs(fileName));
			}
		}

		protected virtual void OnError(Exception exception)
		{
			if (Error != null)
			{
				Error(this, new ErrorEventArgs(exception));
			}
		}

		protected virtual void OnCompleted()
		{
			if (Completed != null)
			{
				Completed(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Scanning

		private void Scan(string directoryName, ScannerSettings settings)
		{
			try
			{
				OnDirectory(directoryName);

				foreach (string fileName in System.IO.Directory.GetFiles(directoryName, settings.SearchPattern))
				{
					try
					{
						OnFile(fileName);
					}
					//Thrown when the scan thread is aborted; it is not reported as an error.
					catch (ThreadAbortException)
					{
					}
					catch (Exception e)
					{
						OnError(e);
					}
				}

				if (settings.Recursive)
				{
					foreach (string subdirectoryName in System.IO.Directory.GetDirectories(directoryName))
					{
						Scan(subdirectoryName, settings);
					}
				}
			}
			catch (ThreadAbortException)
			{
			}
			catch (Exception e)
			{
				OnError(e);
			}
		}

		#endregion

		#region Start and Stop

		/// <summary>
		/// Starts a walk without waiting for or stopping an earlier one.
		/// </summary>
		public void Start(ScannerSettings settings)
		{
			if (settings == null) throw new ArgumentNullException("settings");

			scanThread = new Thread(delegate()
			{
				Scan(settings.RootPath, settings);
				OnCompleted();
			});
			scanThread.IsBackground = true;
			scanThread.Start();
		}

		/// <summary>
		/// Aborts the walk and waits for it to end.
		/// </summary>
		public void Stop()
		{
			Thread thread = scanThread;
			if (thread != null)
			{
				thread.Abort();
				thread.Join();
			}
		}

		#endregion
	}
}
