/*
 * Scans the source locations and then the target locations on a background thread, caching the
 * main and sample identities of each video info file it finds. It then compares every source file
 * with every target file. The overridden OnCompleted marks the end of each scan pass by flipping
 * the source/target flag and releasing the waiting thread. Compare events carry a percentage
 * progress, and the base Completed notification is raised once matching ends. Only one run is
 * allowed at a time, and Stop aborts and joins the thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Talretix.VideoId.UI
{
	public class Matcher : Scanner
	{
		public event EventHandler ScanCompleted;
		public event EventHandler<CompareEventArgs> Compare;

		private object thisLock = new object();

		private AutoResetEvent passCompletedEvent = new AutoResetEvent(false);
		private MatcherSettings settings;
		private List<string> sourceFileNames = new List<string>();
		private List<string> targetFileNames = new List<string>();
		private bool sourceScan;
		private Thread matchThread;
		/// <summary>
		/// Filled by OnFile and never cleared, so a file seen in an earlier run or pass keeps the
		/// identities it was first loaded with.
		/// </summary>
		private Dictionary<string, MainAndSampleIds> idPairByFileName = new Dictionary<string, MainAndSampleIds>();

		protected virtual void OnScanCompleted()
		{
			if(ScanCompleted != null)
			{
				ScanCompleted(this, EventArgs.Empty);
			}
		}

		protected virtual void OnCompare(string fileName1, string fileName2, CompareResult compareResult, int progress)
		{
			if(Compare != null)
			{
				Compare(this, new CompareEventArgs(fileName1, fileName2, compareResult, progress));
			}
		}

		private void MatchFiles()
		{
			// Skipped same-path pairs are still counted, so progress still reaches 100: with 3
			// sources and 4 targets, the last pair reports 12 * 100 / 12.
			int totalMatchCount = sourceFileNames.Count * targetFileNames.Count;
			int matchCount = 0;

			for (int sourceIndex = 0; sourceIndex < sourceFileNames.Count; sourceIndex++)
			{
				for (int targetIndex = 0; targetIndex < targetFileNames.Count; targetIndex++)
				{
					matchCount++;

					if (sourceFileNames[sourceIndex] != targetFileNames[targetIndex])
					{
						try
						{
							OnCompare(sourceFileNames[sourceIndex],
								targetFileNames[targetIndex],
								Comparer.Compare(idPairByFileName[sourceFileNames[sourceIndex]],
								idPairByFileName[targetFileNames[targetIndex]],
								settings.CorrelationThreshold, settings.CorrelatorSkipThreshold),
								(int)(matchCount * 100.0 / totalMatchCount));
						}
						//Thrown when the match thread is aborted; it is not reported as an error.
						catch (ThreadAbortException)
						{
						}
						catch (Exception e)
						{
							OnError(e);
						}
					}
				}
			}
		}

		private void Match()
		{
			sourceFileNames.Clear();
			targetFileNames.Clear();

			// Must be true before the first pass so that OnFile routes files to the source list;
			// OnCompleted flips it for the target pass.
			sourceScan = true;
			passCompletedEvent.Reset();

			//Start source scan.
			Start(settings.SourceSettings);

			//Scanning.
			passCompletedEvent.WaitOne();

			passCompletedEvent.Reset();

			//Start target scan.
			Start(settings.TargetSettings);

			//Scanning.
			passCompletedEvent.WaitOne();

			//Raise scan event.
			OnScanCompleted();

			//Match the files found in the scans.
			MatchFiles();

			//Notify that matching is finished.
			matchThread = null;
			// The base version is called directly because this class's override only signals the
			// end of a scan pass.
			base.OnCompleted();
		}

		public void Start(MatcherSettings settings)
		{
			if (settings == null) throw new ArgumentNullException("settings");

			lock (thisLock)
			{
				// Checked under the lock so that two concurrent Start calls cannot both create a
				// match thread.
				if (matchThread != null) throw new InvalidOperationException("Matcher is running.");

				this.settings = settings;

				matchThread = new Thread(Match);
				matchThread.Start();
			}
		}

		public void Stop()
		{
			lock (thisLock)
			{
				base.Stop();

				Thread thread = matchThread;
				if (thread != null)
				{
					// Aborting raises ThreadAbortException in Match, which MatchFiles catches
					// silently.
					thread.Abort();
					thread.Join();
					matchThread = null;
				}
			}
		}

		protected override void OnCompleted()
		{
			sourceScan = !sourceScan;
			passCompletedEvent.Set();
		}

		protected override void OnFile(string fileName)
		{
			// Only video info files are handled, compared case-insensitively by lowercasing both
			// sides.
			if (Path.GetExtension(fileName).ToLower() == VideoInfo.FileExtension.ToLower())
			{
				lock (thisLock)
				{
					if (!idPairByFileName.ContainsKey(fileName))
					{
						VideoInfo videoInfo = VideoInfo.Load(fileName);

						//First id is the main id, the others are sample ids.
						List<FrameAvgBrightnessArrayVideoIdentity> sampleIds = new List<FrameAvgBrightnessArrayVideoIdentity>();
						// Index 0 holds the main identity, so samples start at 1; identities of
						// other types are dropped rather than failing the cast.
						for (int n = 1; n < videoInfo.GetIdentityCount(); n++)
						{
							FrameAvgBrightnessArrayVideoIdentity sampleId = videoInfo.GetIdentity(n) as FrameAvgBrightnessArrayVideoIdentity;
							
							if (sampleId != null)
							{
								sampleIds.Add(sampleId);
							}
						}

						idPairByFileName[fileName] = new MainAndSampleIds(
							(FrameAvgBrightnessArrayVideoIdentity)videoInfo.GetIdentity(0),
							sampleIds,
							videoInfo.VideoStreamInfo.DurationMs,
							videoInfo.VideoStreamInfo.FrameRate);
					}

					// A file found in both passes is loaded once but listed on both sides.
					if (sourceScan)
					{
						sourceFileNames.Add(fileName);
					}
					else
					{
						targetFileNames.Add(fileName);
					}
				}

				base.OnFile(fileName);
			}
		}

		public MainAndSampleIds FindIdPair(string fileName)
		{
			lock (thisLock)
			{
				MainAndSampleIds idPair;
				// Leaves null when the file has not been scanned.
				idPairByFileName.TryGetValue(fileName, out idPair);
				return idPair;
			}
		}
	}
}
