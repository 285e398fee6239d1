using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Talretix.VideoId
{
    /// <summary>
    /// Works on the RGB24 buffers of the sample grabber: bottom-up rows, each padded to 4 bytes.
    /// </summary>
    public static class FrameProcessing
    {
        /// <summary>
        /// Mean of the buffer's bytes.
        /// </summary>
        public static double GetAvgBrightness(IntPtr pBuffer, int bufferLength)
        {
            byte[] buffer = new byte[bufferLength];
            Marshal.Copy(pBuffer, buffer, 0, bufferLength);

            long sum = 0;
            for (int i = 0; i < bufferLength; i++)
                sum += buffer[i];

            return (double)sum / bufferLength;
        }
        public static Bitmap CreateBitmap(int width, int height, IntPtr pBuffer, int bufferLength)
        {
            int stride = (width * 3 + 3) & ~3;
            byte[] buffer = new byte[bufferLength];
            Marshal.Copy(pBuffer, buffer, 0, bufferLength);

            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                // The last row of the buffer is the top row of the picture.
                for (int y = 0; y < height; y++)
                    Marshal.Copy(buffer, (height - 1 - y) * stride, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width * 3);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
