namespace Talretix.VideoId.UI
{
    /// <summary>
    /// 扫描设置，包含路径和搜索模式文件
    /// </summary>
    public class ScannerSettings
    {
        /// <summary>
        /// 根文件
        /// </summary>
        public string RootPath;
        /// <summary>
        /// 是否要递归查找
        /// </summary>
        public bool Recursive;
        /// <summary>
        /// 搜索模式　类似 *.mp4
        /// </summary>
        public string SearchPattern;

        /// <summary>
        /// Values are stored as passed, with no null or pattern check; the fields stay public and
        /// writable afterwards.
        /// </summary>
        public ScannerSettings(string rootPath,bool recursive,string searchPattern)
        {
            this.RootPath = rootPath;
            this.Recursive = recursive;
            this.SearchPattern = searchPattern;
        }
    }
}
