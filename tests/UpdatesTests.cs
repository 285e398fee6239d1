/*
 * Tests the update client library. One test round-trips the updates configuration section through
 * a temporary config file. The other queries a locally started update server for the latest update
 * by product, version and type, looks updates up by id and downloads a package. UpdateSettings is
 * built from UpdatesSection for reading, and LoadSettings with Configuration.Save writes settings
 * back.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Talretix.Updates.Client;
using Talretix.Updates.Client.Configuration;
using Xunit;
using WS = Talretix.Updates.Client.UpdateWS;

namespace Talretix.VideoId.Tests
{
    public class UpdatesTests
    {
        /// <summary>
        /// Maps the given file as the exe config, so sections are read from it rather than from the
        /// test host's own config.
        /// </summary>
        static Configuration OpenConfig(string fileName)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = fileName;
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }

        [Fact]
        public void SettingsAreReadFromTheUpdatesSectionAndWrittenBack()
        {
            string fileName = Path.Combine(Videos.NewFolder(), "app.config");
            // The section's type name points at the client assembly, so ConfigurationManager can
            // build an UpdatesSection from it.
            File.WriteAllText(fileName,
                "<configuration><configSections>" +
                "<section name=\"updates\" type=\"Talretix.Updates.Client.Configuration.UpdatesSection, TalretixUpdatesClient\" />" +
                "</configSections>" +
                "<updates enabled=\"true\" url=\"http://127.0.0.1:8731/UpdateService.asmx\" allowedTypes=\"Private, Beta, Private,Public\" userName=\"tester\" />" +
                "</configuration>");

            UpdateSettings settings = new UpdateSettings(UpdatesSection.Get(OpenConfig(fileName)));
            Assert.True(settings.Enabled);
            Assert.Equal("http://127.0.0.1:8731/UpdateService.asmx", settings.Url);
            // The unknown name is skipped and the repeated one kept once, in the order given.
            Assert.Equal(new[] { UpdateType.Private, UpdateType.Public }, settings.AllowedTypes);
            Assert.Equal("tester", settings.UserName);
            // The Url setter rejects text that is not a URL.
            Assert.Throws<ArgumentException>(() => settings.Url = "not a url");

            Configuration config = OpenConfig(fileName);
            // The password is set only here and read back below.
            UpdatesSection.Get(config).LoadSettings(new UpdateSettings(false, "http://127.0.0.1:9000/u.asmx", new[] { UpdateType.Public, UpdateType.Private }, "user", "secret"));
            config.Save();

            // Reopening the file shows that the values were saved to disk.
            UpdateSettings reread = new UpdateSettings(UpdatesSection.Get(OpenConfig(fileName)));
            Assert.False(reread.Enabled);
            Assert.Equal("http://127.0.0.1:9000/u.asmx", reread.Url);
            // The order is kept as given, with Public before Private.
            Assert.Equal(new[] { UpdateType.Public, UpdateType.Private }, reread.AllowedTypes);
            Assert.Equal("user", reread.UserName);
            Assert.Equal("secret", reread.Password);
        }

        [Fact]
        public void UpdatesAreOfferedByRuleAndTypeAndTheirPackagesDownloaded()
        {
            using (UpdateServer server = new UpdateServer(UpdateServer.FreePort()))
            {
                UpdateWebService service = new UpdateWebService();
                // Points the client at the service path on the local server.
                service.Url = server.Address + "UpdateService.asmx";
                // The program's assembly carries version 1.0.5.0 from ReleaseInfo.
                Assembly program = typeof(Talretix.VideoId.UI.MainForm).Assembly;

                WS.UpdateInfo update = service.GetLatestUpdateInfo(ReleaseInfo.ProductName, program, Util.CreateUpdateWSUpdateTypes(new[] { UpdateType.Public }));
                Assert.Equal("video-matching-1.1.0.0", update.Id);
                Assert.Equal("1.1.0.0", VersionInfoClient.WSVersionToString(update.Version));

                // Both rules hold 1.0.5.0; with both types allowed the higher version wins.
                update = service.GetLatestUpdateInfo(ReleaseInfo.ProductName, program, WS.UpdateType.Public, WS.UpdateType.Private);
                Assert.Equal("video-matching-1.2.0.0", update.Id);

                // For 1.1.0.0 only the rule of the private update holds.
                WS.UpdateRequest request = new WS.UpdateRequest();
                request.ProductId = ReleaseInfo.ProductName;
                // The request is built by hand so that it can claim client version 1.1.0.0.
                request.ClientVersion = new VersionInfoClient(1, 1, 0, 0).ToWSVersionInfo();
                request.AllowedTypes = new[] { WS.UpdateType.Public };
                Assert.Null(service.GetLatestUpdateInfo(request));
                // An unknown product gets no update, even with Private allowed.
                request.ProductId = "Another Product";
                request.AllowedTypes = new[] { WS.UpdateType.Private };
                Assert.Null(service.GetLatestUpdateInfo(request));

                WS.UpdateInfo byId = service.GetUpdateInfo("video-matching-1.1.0.0");
                Assert.Equal(WS.UpdateType.Public, byId.Type);
                Assert.Equal("Faster indexing of long videos.", byId.Description);
                // An unknown id gives null rather than an exception.
                Assert.Null(service.GetUpdateInfo("no-such-update"));

                // Converts the service's update info to the client's own type, including its type
                // and version.
                WSUpdateInfo clientInfo = WSUpdateInfo.Create(byId);
                Assert.Equal(UpdateType.Public, clientInfo.Type);
                Assert.Equal(1, clientInfo.Version.Minor);

                string packageFileName = service.DownloadUpdatePackage(byId);
                // The package is saved in the temp folder under a name built from the update.
                Assert.Equal(Path.Combine(Path.GetFullPath(Path.GetTempPath()), "TalretixVideoMatching-1.1.0.0.zip"), packageFileName);
                Assert.Equal(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalretixVideoMatching-1.1.0.0.zip")), File.ReadAllBytes(packageFileName));
                // The size in the update info matches the length of the downloaded file.
                Assert.Equal(byId.Size, new FileInfo(packageFileName).Length);

                byId.Uri = server.Address;
                // With Uri set to the bare server address, the download throws a plain Exception
                // with this message.
                Assert.Equal("Update package URI is invalid.", Assert.Throws<Exception>(() => service.DownloadUpdatePackage(byId)).Message);
            }
        }
    }
}
