namespace Talretix.VideoId.UI
{
	/// <summary>
	/// One match of a source file: the target's fingerprint file and where the match starts in
	/// each video, in seconds.
	/// </summary>
	public class MatchItemData
	{
		public readonly string TargetFileName;
		public readonly double SourceTimeS;
		public readonly double TargetTimeS;

		public MatchItemData(string targetFileName, double sourceTimeS, double targetTimeS)
		{
			this.TargetFileName = targetFileName;
			this.SourceTimeS = sourceTimeS;
			this.TargetTimeS = targetTimeS;
		}
	}
}
