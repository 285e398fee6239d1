/*
 * Holds a four-part version as major, minor, build and revision; built empty, every part stays
 * zero until it is set.
 */
namespace Talretix.Updates.Client {
    public class VersionInfo {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }

        public VersionInfo() {
        }

        public VersionInfo(int major, int minor, int build, int revision) {
            this.Major = major;
            this.Minor = minor;
            this.Build = build;
            this.Revision = revision;
        }
    }
}
