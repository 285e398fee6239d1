/*
 * Describes one update by identifier, version, public or private type, description, URI, size, and
 * a user name and password.
 */
namespace Talretix.Updates.Client {
    public class UpdateInfo {
        public string Id { get; set; }
        public VersionInfo Version { get; set; }
        public UpdateType Type { get; set; }
        public string Description { get; set; }
        public string Uri { get; set; }
        public long Size { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
