using System.Collections.Generic;

namespace Talretix.VideoId
{
    /// <summary>
    /// A video's whole-file identity and its sample clips, with the duration in milliseconds and
    /// frame rate that Comparer needs.
    /// </summary>
    public class MainAndSampleIds
    {
        public readonly FrameAvgBrightnessArrayVideoIdentity MainId;
        public readonly ICollection<FrameAvgBrightnessArrayVideoIdentity> SampleIds;
        public readonly long DurationMs;
        public readonly double FrameRate;

        public MainAndSampleIds(FrameAvgBrightnessArrayVideoIdentity mainId, ICollection<FrameAvgBrightnessArrayVideoIdentity> sampleIds, long durationMs, double frameRate)
        {
            MainId = mainId;
            SampleIds = sampleIds;
            DurationMs = durationMs;
            FrameRate = frameRate;
        }
    }
}
