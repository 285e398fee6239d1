/*
 * Read-only options for one indexing run, extending the scan settings.
 */
namespace Talretix.VideoId.UI
{
	public class IndexerSettings : ScannerSettings
	{
		/// <summary>
		/// Comma-separated list; the indexer trims, lowercases and dot-prefixes each entry before
		/// matching file extensions.
		/// </summary>
		public readonly string VideoExtensions;
		public readonly bool Overwrite;
		public readonly double FrameEventIntervalS;

		public IndexerSettings(string rootPath, bool recursive, string searchPattern, string videoExtensions, bool overwrite, double frameEventIntervalS) :
			base(rootPath, recursive, searchPattern)
		{
			VideoExtensions = videoExtensions;
			Overwrite = overwrite;
			FrameEventIntervalS = frameEventIntervalS;
		}
	}
}
