/*
 * Signature receiving each grabbed frame's raw buffer, zero-based index, position in seconds and
 * part index.
 */
using System;

namespace Talretix.VideoId
{
    public delegate void ProcessFrameDelegate(IntPtr pBuffer, int bufferLength, int frameIndex, double position, int partIndex);
}
