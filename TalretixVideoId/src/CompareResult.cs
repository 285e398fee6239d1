/*
 * Pairs whether the first input was the main video with the found Match, or null.
 */
namespace Talretix.VideoId
{
    public class CompareResult
    {
        public readonly bool MainIsFirst;
        public readonly Match Match;

        public CompareResult(bool mainIsFirst, Match match)
        {
            MainIsFirst = mainIsFirst;
            Match = match;
        }
    }
}
