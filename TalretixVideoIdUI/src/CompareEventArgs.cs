/*
 * Packages one comparison's outcome as an event payload: two file names and a CompareResult, all
 * fixed at construction because every field is readonly.
 */
using System;

namespace Talretix.VideoId.UI
{
    public class CompareEventArgs : EventArgs
    {
        public readonly string FileName1;
        public readonly string FileName2;
        public readonly CompareResult CompareResult;
        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public readonly int Progress;

        public CompareEventArgs(string fileName1,string fileName2,CompareResult compareResult,int progress)
        {
            this.FileName1 = fileName1;
            this.FileName2 = fileName2;
            CompareResult = compareResult;
            this.Progress = progress;
        }
    }
}
