/*
 * Immutable options for a matching run: the scan settings for the source and target passes, plus
 * the two thresholds passed to every pairwise comparison.
 */
using System;

namespace Talretix.VideoId.UI
{
	public class MatcherSettings
	{
		public readonly ScannerSettings SourceSettings;
		public readonly ScannerSettings TargetSettings;
		public readonly double CorrelationThreshold;
		public readonly double CorrelatorSkipThreshold;
		
		public MatcherSettings(ScannerSettings sourceSettings, ScannerSettings targetSettings, double correlationThreshold, double correlatorSkipThreshold)
		{
			// Only the scan settings are checked; the thresholds are stored without any range
			// check.
			if (sourceSettings == null) throw new ArgumentNullException("sourceSettings");
			if (targetSettings == null) throw new ArgumentNullException("targetSettings");

			SourceSettings = sourceSettings;
			TargetSettings = targetSettings;
			CorrelationThreshold = correlationThreshold;
			CorrelatorSkipThreshold = correlatorSkipThreshold;
		}
	}
}
