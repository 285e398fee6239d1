/*
 * Wraps the generated SOAP proxy behind IUpdateWebService and passes the lookups, URL, credentials
 * and timeout straight through to it. One extra overload builds an UpdateRequest from a product
 * id, an assembly and the allowed types. DownloadUpdatePackage takes an UpdateInfo returned by
 * those lookups, saves its package into the temp directory and returns the local path.
 */
namespace Talretix.Updates.Client {
    using System.Reflection;
    using System.Net;
    using Talretix.Updates.Client.UpdateWS;
    using System;
    using System.IO;
    
    
    public class UpdateWebService : IUpdateWebService {
        /// <summary>
        /// Created with the instance and protected so subclasses can reach the proxy directly.
        /// </summary>
        protected UpdateWS.Update updateWS = new UpdateWS.Update();

        public UpdateWebService() {
            // Every call goes through the system default web proxy.
            updateWS.Proxy = WebRequest.DefaultWebProxy;
        }

        #region IUpdateWebService interface implementation

        public UpdateWS.UpdateInfo GetUpdateInfo(string id) {
            return updateWS.GetUpdateInfo(id);
        }

        public UpdateWS.UpdateInfo GetLatestUpdateInfo(UpdateWS.UpdateRequest request) {
            return updateWS.GetLatestUpdateInfo(request);
        }

        /// <summary>
        /// When no allowedTypes are given, params passes an empty array, not null.
        /// </summary>
        public UpdateWS.UpdateInfo GetLatestUpdateInfo(string productId, Assembly assembly, params UpdateWS.UpdateType[] allowedTypes) {
            UpdateWS.UpdateRequest request = new UpdateWS.UpdateRequest();
            request.ProductId = productId;
            request.ClientVersion = new VersionInfoClient(assembly).ToWSVersionInfo();
            request.AllowedTypes = allowedTypes;
            return updateWS.GetLatestUpdateInfo(request);
        }

        public string DownloadUpdatePackage(UpdateWS.UpdateInfo update) {
            // Check the input.
            if (update == null) {
                throw new ArgumentNullException();
            }
            string updatePackageUri = update.Uri;
            if (string.IsNullOrEmpty(updatePackageUri)) {
                throw new Exception("Update package URI is invalid.");
            }
            // Search update package name.
            int slashPos = updatePackageUri.LastIndexOf('/');
            if (slashPos == -1) {
                throw new Exception("Update package URI is invalid.");
            }
            WebClient webClient = new WebClient();
            // Check if update server requires authorization.
            if (!string.IsNullOrEmpty(update.UserName)) {
                webClient.Credentials = new NetworkCredential(update.UserName, update.Password ?? "");
            }
            // Path.GetFileName also strips anything up to a path separator left in the name.
            string packageName = Path.GetFileName(updatePackageUri.Substring(slashPos + 1));
            if (string.IsNullOrEmpty(packageName) || packageName == "." || packageName == "..") {
                throw new Exception("Update package URI is invalid.");
            }
            string tempPath = Path.GetFullPath(Path.GetTempPath());
            string fileName = Path.GetFullPath(Path.Combine(tempPath, packageName));
            // GetTempPath ends with a separator, so the directory of a dummy child "x" is the temp
            // directory in the form GetDirectoryName returns. Any name that resolves elsewhere is
            // rejected.
            if (!string.Equals(Path.GetDirectoryName(fileName), Path.GetDirectoryName(Path.Combine(tempPath, "x")), StringComparison.OrdinalIgnoreCase)) {
                throw new Exception("Update package URI is invalid.");
            }
            webClient.DownloadFile(updatePackageUri, fileName);
            return fileName;
        }

        public string Url {
            get { return updateWS.Url; }
            set { updateWS.Url = value; }
        }
        
        public ICredentials Credentials {
            get { return updateWS.Credentials; }
            set { updateWS.Credentials = value; }
        }

        public int Timeout {
            // Passed to the proxy's Timeout, which is in milliseconds.
            set { updateWS.Timeout = value; }
        }

#endregion // IUpdateWebService interface implementation
    }
}
