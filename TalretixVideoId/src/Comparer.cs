/*
 * Aligns two videos by correlating brightness series. Compare takes the longer video as main and
 * tries the other's sample identities in turn. FindSample slides each sample over a window of the
 * main series, thinning the sample to the main's spacing and trying every sampling phase. The best
 * Pearson correlation above the threshold becomes the Match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Talretix.VideoId
{
    public static class Comparer
    {
        /// <summary>
        /// Fewest main-spaced points a sample must span before any search is attempted.
        /// </summary>
        const int minPickedValuesLength = 10;

        /// <summary>
        /// Writes one value per line, separated by CR LF.
        /// </summary>
        public static string DebugValues(double[] values)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                    s.Append("\r\n");
                s.Append(values[i]);
            }
            return s.ToString();
        }        
        static Match FindSample(FrameAvgBrightnessArrayVideoIdentity mainId, FrameAvgBrightnessArrayVideoIdentity sampleId, double mainFrameRate, double sampleFrameRate, double correlationThreshold, double correlatorSkipThreshold, double durationDiff)
        {
            // Sample frames per main value. Example: main at 25 fps keeping every 5th frame and
            // sample at 30 fps give 30 * 5 / 25 = 6, so a 1500-value sample yields 250 picks.
            double pickInterval = sampleFrameRate * mainId.FrameInterval / mainFrameRate;
            int pickedValuesLength = (int)(sampleId.Values.Length / pickInterval);
                // this number may come out wrong when sample crosses the video border

            if (pickedValuesLength < minPickedValuesLength) 
                return null;

            double[] mainPicks = new double[pickedValuesLength];
            double[] samplePicks = new double[pickedValuesLength];

            int maxIFrameMain = 0;
            int maxIFrameSample = 0;
            double max = -1;

            // The window in main-value indices runs from 60 s before the sample's start to 60 s
            // plus the duration difference after its stop, clamped to the main array; the loop
            // bound keeps every pick inside it.
            int mainStart = Math.Max((int)((sampleId.StartS - 60) * mainFrameRate / mainId.FrameInterval), 0);
            int mainEnd = Math.Min((int)((sampleId.StopS + durationDiff + 60) * mainFrameRate / mainId.FrameInterval), mainId.Values.Length);
            for (int iFrameMain = mainStart; iFrameMain < mainEnd - pickedValuesLength; iFrameMain++)
            {
                // Each phase shifts the sample picks by one frame, so every alignment of the
                // thinned grid is tried.
                for (int sampleFrameRem = 0; sampleFrameRem < pickInterval; sampleFrameRem++)
                {
                    int iVal = 0;
                    for (int i = 0; i < pickedValuesLength; i++)
                    {
                        double a = mainId.Values[iFrameMain + i];
                        double b = sampleId.Values[(int)(sampleFrameRem + i * pickInterval)];
                        // Negative values mark lost frames; such pairs are skipped and the kept
                        // pairs are packed at the front of the arrays.
                        if (a >= 0 && b >= 0)
                        {
                            mainPicks[iVal] = a;
                            samplePicks[iVal] = b;
                            iVal++;
                        }
                    }

                    // Fewer than 200 usable pairs are never scored, whatever pickedValuesLength
                    // is.
                    if (iVal < 200)     // empirical
                        continue;

                    double corrCoef = StatMath.Correlation(mainPicks, samplePicks, iVal);

                    // A NaN correlation from a flat series fails both tests and is never kept.
                    if (corrCoef > correlationThreshold && corrCoef > max)
                    {
                        maxIFrameMain = iFrameMain;
                        maxIFrameSample = sampleFrameRem;
                        max = corrCoef;
                    }

                    // A correlation below the skip threshold abandons the remaining phases at this
                    // main offset.
                    if (corrCoef < correlatorSkipThreshold)
                        break;
                }
            }

            double mainTimeS = mainId.StartS + maxIFrameMain * mainId.FrameInterval / mainFrameRate;
            double sampleTimeS = sampleId.StartS + maxIFrameSample / sampleFrameRate;

            // max starts at -1 and rises only when a correlation passes the threshold, so null
            // means none did.
            return max > -1 ? new Match(maxIFrameMain, maxIFrameSample, mainTimeS, sampleTimeS, max) : null;
        }

        /// <summary>
        /// Equal durations make ids1 the main. The loop stops at the first sample that yields a
        /// match; the Match is null if none did.
        /// </summary>
        public static CompareResult Compare(MainAndSampleIds ids1, MainAndSampleIds ids2, double correlationThreshold, double correlatorSkipThreshold)
        {
            // find main (longest) video
            bool mainIsIds1 = ids1.DurationMs >= ids2.DurationMs;
            FrameAvgBrightnessArrayVideoIdentity mainId = mainIsIds1 ? ids1.MainId : ids2.MainId;
            ICollection<FrameAvgBrightnessArrayVideoIdentity> sampleIds = mainIsIds1 ? ids2.SampleIds : ids1.SampleIds;
            double mainFrameRate = mainIsIds1 ? ids1.FrameRate : ids2.FrameRate;
            double sampleFrameRate = mainIsIds1 ? ids2.FrameRate : ids1.FrameRate;
            double durationDiff = Math.Abs(ids1.DurationMs - ids2.DurationMs) / 1000.0;

            Match bestMatch = null;
            foreach (FrameAvgBrightnessArrayVideoIdentity sampleId in sampleIds)
            {
                bestMatch = FindSample(mainId, sampleId, mainFrameRate, sampleFrameRate, correlationThreshold, correlatorSkipThreshold, durationDiff);
                if (bestMatch != null)
                    break;
            }
            
            return new CompareResult(mainIsIds1, bestMatch);
        }
    }
}
