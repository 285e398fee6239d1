/*
 * Event arguments carrying the exception reported by an error event.
 */
using System;

namespace Talretix.VideoId
{
    public class ErrorEventArgs: EventArgs
    {
        public Exception Exception;
        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }
}
