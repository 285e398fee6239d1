/*
 * Computes four brightness-based identities per video file: one main identity sampled at a fixed
 * frame interval and three sample identities of a fixed duration. The constructor creates the
 * identities, forwards their Frame events with this indexer as sender, and hands them to the base
 * indexer. For each file it reindexes, the base indexer calls ConfigureIdentities and then starts
 * the calculation.
 */
using System;

namespace Talretix.VideoId.UI
{
	public class MainAndSampleIdsIndexer : MultiThreadedIndexer
	{
		public event FrameEventHandler Frame;

		/// <summary>
		/// Number of parts a video is divided into for video identity calculations.
		/// </summary>
		public static int PartCount = Environment.ProcessorCount;

		/// <summary>
		/// Number of identities calculated for each video: one main identity and three sample identities.
		/// </summary>
		public const int IdentityCount = 4;

		/// <summary>
		/// Interval of the Frame events raised by the identities.
		/// </summary>
		public const long FrameEventIntervalMs = 10000L;

		public readonly double MainFrameIntervalS;
		public readonly double SampleDurationS;

		private FrameAvgBrightnessArrayVideoIdentity[] identities;

		public MainAndSampleIdsIndexer(double mainFrameIntervalS, double sampleDurationS)
		{
			identities = new FrameAvgBrightnessArrayVideoIdentity[]
			{
				new FrameAvgBrightnessArrayVideoIdentity(),
				new FrameAvgBrightnessArrayVideoIdentity(),
				new FrameAvgBrightnessArrayVideoIdentity(),
				new FrameAvgBrightnessArrayVideoIdentity()
			};

			// The identities are built first, so invalid arguments throw before any Frame handlers
			// are attached.
			if (mainFrameIntervalS <= 0) throw new ArgumentOutOfRangeException("mainFrameIntervalS");
			if (sampleDurationS <= 0) throw new ArgumentOutOfRangeException("sampleDurationS");

			MainFrameIntervalS = mainFrameIntervalS;
			SampleDurationS = sampleDurationS;

			foreach (FrameBasedVideoIdentity identity in identities)
			{
				identity.Frame += new FrameEventHandler(identity_Frame);
			}

			SetIdentities(identities);
		}

		#region Event senders

		private void identity_Frame(object sender, FrameEventArgs e)
		{
			if (Frame != null)
			{
				Frame(this, e);
			}
		}

		#endregion

		#region ConfigureIdentities

		protected override void ConfigureIdentities(string fileName)
		{
			// Seconds are truncated to milliseconds: 0.5 s gives 500, and 0.0004 s gives 0.
			identities[0].Configure(fileName, (long)(MainFrameIntervalS * 1000), FrameEventIntervalMs, PartCount);
			// Indices 0, 1 and 2 select three samples out of IdentityCount - 1 = 3; the base
			// OnFile reindexes a file unless it already holds exactly IdentityCount identities.
			identities[1].ConfigureForSample(fileName, (long)(SampleDurationS * 1000), 0, IdentityCount - 1, FrameEventIntervalMs, PartCount);
			identities[2].ConfigureForSample(fileName, (long)(SampleDurationS * 1000), 1, IdentityCount - 1, FrameEventIntervalMs, PartCount);
			identities[3].ConfigureForSample(fileName, (long)(SampleDurationS * 1000), 2, IdentityCount - 1, FrameEventIntervalMs, PartCount);
		}

		#endregion
	}
}
