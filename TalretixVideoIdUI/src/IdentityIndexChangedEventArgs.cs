/*
 * Event payload carrying one integer index, fixed at construction and stored without a range
 * check.
 */
using System;

namespace Talretix.VideoId.UI
{
    public class IdentityIndexChangedEventArgs : EventArgs
    {
        public readonly int Index;

        public IdentityIndexChangedEventArgs(int index)
        {
            this.Index = index;
        }
    }
}
