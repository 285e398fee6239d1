using System;

namespace Talretix.VideoId
{
    /// <summary>
    /// Fixed product and version strings.
    /// </summary>
    public static class ReleaseInfo
    {
        public const string ProductName = "Talretix Video Matching";
        public const string Version = "1.0.5.0";
        public const string Copyright = "Copyright © Talretix 2010";
        public const string Company = "Talretix";
    }
}
