using System;
using System.Threading;

namespace Talretix.VideoId
{
    /// <summary>
    /// Base of the identities that are calculated from a video file on a background thread.
    /// Subclasses are saved with XmlSerializer, so this class keeps no public state.
    /// </summary>
    public abstract class VideoIdentity
    {
        public event ErrorEventHandler Error;
        public event EventHandler Calculated;

        protected string fileName;
        Thread thread;

        protected abstract void Calculate();

        void CalculateAndNotify()
        {
            try
            {
                Calculate();
            }
            catch (ThreadAbortException)
            {
                // StopCalculating was called; neither event is raised.
                return;
            }
            catch (Exception ex)
            {
                if (Error != null)
                    Error(this, new ErrorEventArgs(ex));
                return;
            }

            if (Calculated != null)
                Calculated(this, EventArgs.Empty);
        }

        public void StartCalculating(string fileName)
        {
            this.fileName = fileName;
            thread = new Thread(CalculateAndNotify);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Aborts the calculation and waits for its thread to end.
        /// </summary>
        public void StopCalculating()
        {
            Thread t = thread;
            if (t != null)
            {
                t.Abort();
                t.Join();
            }
        }
    }
}
