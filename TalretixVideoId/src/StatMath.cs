/*
 * Computes the Pearson correlation of two equal-length array prefixes, which scores brightness
 * alignments.
 */
using System;

namespace Talretix.VideoId
{
    public static class StatMath
    {
        static double Average(double[] data, int length)
        {
            double sum = 0;

            for (int i = 0; i < length; i++)
                sum += data[i];

            return sum / length;
        }
        /// <summary>
        /// Divides by length, not length - 1. Correlation divides its covariance the same way, so
        /// the factors cancel.
        /// </summary>
        static double Variance(double[] data, int length, double avg)
        {
            double sum = 0;

            for (int i = 0; i < length; i++)
                sum += ( data[i] - avg ) * ( data[i] - avg );

            return sum / length;
        }
        /// <summary>
        /// Calculates Pearson correlation coefficient [-1; 1]. http://www.intmath.com/Time-series-analysis/3_Correlation.php.
        /// </summary>
        public static double Correlation(double[] dataA, double[] dataB, int length)
        {
            if (dataA == null)
                throw new ArgumentNullException("dataA");
            if (dataB == null)
                throw new ArgumentNullException("dataB");
            // Only the first length entries are read, so callers can pass partly filled arrays.
            if (length <= 0 || dataA.Length < length || dataB.Length < length)
                throw new ArgumentException("Length is invalid.");

            double avgA = Average(dataA, length);
            double avgB = Average(dataB, length);

            double sum = 0;

            for (int i = 0; i < length; i++)
                sum += (dataA[i] - avgA) * (dataB[i] - avgB);

            sum /= length;

            // Example: A = {1, 2, 3} and B = {2, 4, 6} give covariance 4/3 and variances 2/3 and
            // 8/3, so 4/3 / sqrt(16/9) = 1. A constant series gives 0 / 0, which is NaN.
            return sum / Math.Sqrt(Variance(dataA, length, avgA) * Variance(dataB, length, avgB));
        }
    }
}
