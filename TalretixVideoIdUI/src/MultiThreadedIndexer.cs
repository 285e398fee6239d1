using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace Talretix.VideoId.UI
{
	public abstract class MultiThreadedIndexer : Scanner
	{
		private IndexerSettings settings;
		private List<string> videoExtensions = new List<string>();
		private int incompleteIdCount;
		private AutoResetEvent readyEvent = new AutoResetEvent(false);
		private AutoResetEvent singleReadyEvent = new AutoResetEvent(false);
		private string currentFileName;
		private ICollection<VideoIdentity> identities;
		private volatile bool errorHandled;
		private object thisLock = new object();

		protected abstract void ConfigureIdentities(string fileName);

		public MultiThreadedIndexer()
		{
		}

		#region Event handlers

		#region identity

		/// <summary>
		/// Runs on its own thread so the failing identity's Error handler returns before every
		/// identity is stopped; the pause gives stopped work time to end before the one-by-one
		/// rerun.
		/// </summary>
		private void SwitchToSinglethreadedCalculation()
		{
			StopCalculating();
			Thread.Sleep(1000);
			StartSinglethreadedCalculation();
		}

		private void identity_Error(object sender, ErrorEventArgs e)
		{
			// Only the first Error of a file triggers the fallback; later errors from other
			// identities are ignored.
			if (!errorHandled)
			{
				errorHandled = true;
				new Thread(SwitchToSinglethreadedCalculation).Start();
			}
		}

		private void identity_Calculated(object sender, EventArgs e)
		{
			// The last identity to finish releases the thread waiting in OnFile, or during the
			// fallback the fallback thread; with 4 identities the fourth Calculated call brings the
			// count to 0.
			if (Interlocked.Decrement(ref incompleteIdCount) == 0)
			{
				(errorHandled ? singleReadyEvent : readyEvent).Set();
			}
		}

		#endregion

		#endregion

		#region Methods

		#region identities

		protected void SetIdentities(ICollection<VideoIdentity> identities)
		{
			this.identities = identities;

			if (identities != null)
			{
				//Subscribe to events.
				foreach (VideoIdentity identity in identities)
				{
					if (identity != null)
					{
						identity.Error += new ErrorEventHandler(identity_Error);
						identity.Calculated += new EventHandler(identity_Calculated);
					}
				}
			}
		}

		#endregion

		#region StartMultithreadedCalculation

		private void StartMultithreadedCalculation(string fileName)
		{
			// Must be set before any identity starts, or an early Calculated could decrement a
			// stale count.
			incompleteIdCount = identities.Count;

			foreach (VideoIdentity identity in identities)
			{
				if (identity != null)
				{
					identity.StartCalculating(fileName);
				}
			}
		}

		#endregion

		#region StartSinglethreadedCalculation

		/// <summary>
		/// Fallback path: starts each identity only after the previous one has signalled on
		/// singleReadyEvent with a count of 1 per identity, then releases OnFile.
		/// </summary>
		private void StartSinglethreadedCalculation()
		{
			string fileName = currentFileName;

			foreach (VideoIdentity identity in identities)
			{
				if (identity != null)
				{
					incompleteIdCount = 1;
					identity.StartCalculating(fileName);
					singleReadyEvent.WaitOne();
				}
			}
			readyEvent.Set();
		}

		#endregion

		#region OnFile

		protected override void OnFile(string fileName)
		{
			if (videoExtensions.Contains(Path.GetExtension(fileName).ToLower()))
			{
				base.OnFile(fileName);

				//Load VideoInfo from disk.
				VideoInfo videoInfo = VideoInfo.Get(fileName);

				// Videos that already hold all 4 identities are skipped unless Overwrite is set.
				if (settings.Overwrite || videoInfo.GetIdentityCount() != MainAndSampleIdsIndexer.IdentityCount)
				{
					if(settings.Overwrite)
					{
						videoInfo.RemoveAllIdentities();
					}

					ConfigureIdentities(fileName);

					if (identities != null)
					{
						// Cleared before starting so a signal left from an earlier file cannot
						// release the wait early.
						readyEvent.Reset();
						errorHandled = false;
						currentFileName = fileName;
						StartMultithreadedCalculation(fileName);
					}

					//Wait for the calculation of all identities to finish.
					readyEvent.WaitOne();

					//Add calculated identities to videoInfo object.
					foreach (VideoIdentity identity in identities)
					{
						videoInfo.AddIdentity(identity);
					}

					//Store.
					videoInfo.Save();
				}
			}
		}

		#endregion

		#region Start

		public void Start(IndexerSettings settings)
		{
			if (settings == null) throw new ArgumentNullException("settings");

			lock (thisLock)
			{
				this.settings = settings;

				// Extensions are normalised to lower case with a leading dot to match
				// Path.GetExtension; " MP4, avi" gives ".mp4" and ".avi", and blank entries are
				// dropped.
				videoExtensions.Clear();
				if (!string.IsNullOrEmpty(settings.VideoExtensions))
				{
					string[] extensions = settings.VideoExtensions.Split(new char[] { ',' });
					foreach (string extension in extensions)
					{
						if (extension != null)
						{
							string ext = extension.Trim().ToLower();
							if (ext != "")
							{
								if (!ext.StartsWith("."))
								{
									ext = "." + ext;
								}

								videoExtensions.Add(ext);
							}
						}
					}
				}

				base.Start(settings);
			}
		}

		#endregion

		#region Stop

		private void StopCalculating()
		{
			if (identities != null)
			{
				foreach (VideoIdentity identity in identities)
				{
					if (identity != null)
					{
						identity.StopCalculating();
					}
				}
			}
		}

		public void Stop()
		{
			lock (thisLock)
			{
				StopCalculating();
				base.Stop();
			}
		}

		#endregion

		#endregion
	}
}
