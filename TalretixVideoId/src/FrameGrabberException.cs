/*
 * Declares an exception that carries a message and the exception that caused it.
 */
using System;
using DirectShowLib;
using ICSharpCode.SharpZipLib;

namespace Talretix.VideoId {
    public class FrameGrabberException : Exception {
        /// <summary>
        /// Passes both arguments unchanged to the base Exception constructor.
        /// </summary>
        public FrameGrabberException(string message, Exception innerException) : base(message, innerException) { }
    }
}
