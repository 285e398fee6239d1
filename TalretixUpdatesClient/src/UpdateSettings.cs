/*
 * Holds update client settings, built directly or from an UpdatesSection. The Url setter accepts
 * only strings that System.Uri can parse and wraps any failure in ArgumentException. AllowedTypes
 * is stored deduplicated and handed out as a copy, so callers cannot change the stored array
 * through the getter.
 */
namespace Talretix.Updates.Client {
    using Talretix.Updates.Client.Configuration;
    using System;
    using System.Collections.Generic;

    public class UpdateSettings {
        public bool Enabled;

        private string url;
        public string Url {
            get { return url; }
            // new Uri accepts only absolute URIs, so a relative path or null also ends in
            // ArgumentException, and url keeps its old value.
            set {
                try {
                    new Uri(value);
                    url = value;
                }
                catch (Exception ex) {
                    throw new ArgumentException("URL is invalid.", ex);
                }
            }
        }

        private UpdateType[] allowedTypes;
        public UpdateType[] AllowedTypes {
            // Returns a fresh copy on every read.
            get { UpdateType[] types = new UpdateType[allowedTypes.Length]; allowedTypes.CopyTo(types, 0); return types; }
            // Keeps the first occurrence of each type in order, so [A, B, A] becomes [A, B]. Null
            // becomes an empty array, so the getter always has an array to copy.
            set {
                // Remove duplicated types.
                if (value != null) {
                    List<UpdateType> avaiableTypes = new List<UpdateType>();
                    foreach (UpdateType currentType in value) {
                        if (avaiableTypes.IndexOf(currentType) == -1) {
                            avaiableTypes.Add(currentType);
                        }
                    }
                    allowedTypes = avaiableTypes.ToArray();
                }
                else {
                    allowedTypes = new UpdateType[] { };
                }
            }
        }
        
        public string UserName;
        public string Password;

        /// <summary>
        /// Url stays null here; only the other constructors send it through the validating setter.
        /// </summary>
        public UpdateSettings() {
            this.Enabled = false;
            this.allowedTypes = new UpdateType[] { };
        }

        public UpdateSettings(bool enabled, string url, UpdateType[] allowedTypes) {
            this.Enabled = enabled;
            this.Url = url;
            this.AllowedTypes = allowedTypes;
        }

        public UpdateSettings(bool enabled, string url, UpdateType[] allowedTypes, string userName, string password)
            : this(enabled, url, allowedTypes) {
            this.UserName = userName;
            this.Password = password;
        }

        /// <summary>
        /// Reading from configuration throws ArgumentException if the configured Url is not an
        /// absolute URI.
        /// </summary>
        public UpdateSettings(UpdatesSection configSection) {
            if (configSection == null) {
                throw new ArgumentNullException("configSection");
            }
            this.Enabled = configSection.Enabled;
            this.Url = configSection.Url;
            this.AllowedTypes = configSection.ParseAllowedUpdateTypes();
            this.UserName = configSection.UserName;
            this.Password = configSection.Password;
        }
    }
}
