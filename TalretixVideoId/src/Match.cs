/*
 * Holds an alignment found by Comparer: the index into the main Values array, the sampling phase
 * within the sample, both positions in seconds, and the correlation.
 */
namespace Talretix.VideoId
{
    public class Match
    {
        public readonly int MainFrameIndex, SampleFrameIndex;
        public readonly double MainTimeS, SampleTimeS;
        public readonly double Correlation;

        public Match(int mainFrameIndex, int sampleFrameIndex, double mainTimeS, double sampleTimeS, double correlation)
        {
            MainFrameIndex = mainFrameIndex;
            SampleFrameIndex = sampleFrameIndex;
            MainTimeS = mainTimeS;
            SampleTimeS = sampleTimeS;
            Correlation = correlation;
        }
    }
}
