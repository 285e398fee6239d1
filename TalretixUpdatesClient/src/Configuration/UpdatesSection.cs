/*
 * Maps the "updates" configuration section to typed properties and converts it to and from
 * UpdateSettings. The allowed update types are kept in configuration as one comma-separated
 * string. ParseAllowedUpdateTypes turns that string into an array, and LoadSettings writes an
 * array back in the same form, so the two round-trip. Get fetches the section from an opened
 * Configuration.
 */
namespace Talretix.Updates.Client.Configuration {
    using System.Configuration;
    using System;
    using System.Collections.Generic;

    public class UpdatesSection : ConfigurationSection {
        public const string Name = "updates";

        private const string enabledElementName = "enabled";
        private const string urlElementName = "url";
        private const string allowedTypesElementName = "allowedTypes";
        private const string checkIntervalElementName = "checkInterval";
        private const string userNameElementName = "userName";
        private const string passwordElementName = "password";

        [ConfigurationProperty(enabledElementName, IsRequired=true)]
        public bool Enabled {
            get { return (bool)base[enabledElementName]; }
            // Each setter discards any exception from the base indexer, so a refused write leaves
            // the earlier value in place without notice.
            set { try { base[enabledElementName] = value; } catch { } }
        }

        [ConfigurationProperty(urlElementName, IsRequired=true)]
        public string Url {
            get { return (string)base[urlElementName]; }
            set { try { base[urlElementName] = value; } catch { } }
        }
        
        [ConfigurationProperty(allowedTypesElementName, IsRequired=true)]
        public string AllowedTypes {
            get { return (string)base[allowedTypesElementName]; }
            set { try { base[allowedTypesElementName] = value; } catch { } }
        }
        
        /// <summary>
        /// When the attribute is absent the getter returns 30000.
        /// </summary>
        [ConfigurationProperty(checkIntervalElementName, IsRequired=false, DefaultValue=30000)]
        public int CheckInterval {
            get { return (int)base[checkIntervalElementName]; }
            set { try { base[checkIntervalElementName] = value; } catch { } }
        }

        [ConfigurationProperty(userNameElementName, IsRequired=false)]
        public string UserName {
            get { return (string)base[userNameElementName]; }
            set { try { base[userNameElementName] = value; } catch { } }
        }

        [ConfigurationProperty(passwordElementName, IsRequired=false)]
        public string Password {
            get { return (string)base[passwordElementName]; }
            set { try { base[passwordElementName] = value; } catch { } }
        }

        /// <summary>
        /// Splits on commas, trims each piece and parses it ignoring case. Pieces that are empty or
        /// name no enum member are skipped, and duplicates are kept. For "X, ,y", where X and y
        /// name enum members, the empty middle piece fails Enum.Parse and is dropped, leaving two
        /// entries. A null or empty string yields an empty array.
        /// </summary>
        public UpdateType[] ParseAllowedUpdateTypes() {
            List<UpdateType> types = new List<UpdateType>();

            // Split string.
            if (!string.IsNullOrEmpty(AllowedTypes)) {
                string[] strTypes = AllowedTypes.Split(',');
                
                // Parse update types.
                foreach (string strType in strTypes) {
                    try {
                        types.Add((UpdateType)Enum.Parse(typeof(UpdateType), strType.Trim(), true));
                    }
                    catch { }
                }
            }
            return types.ToArray();
        }

        public static UpdatesSection Get(Configuration config) {
            // GetSection returns null when the section is absent, and a section of another type
            // makes the cast throw.
            return (UpdatesSection)config.GetSection(Name);
        }

        /// <summary>
        /// Null settings leave the section unchanged. Allowed types are joined with ", ", which
        /// ParseAllowedUpdateTypes trims off again, so two types give "A, B".
        /// </summary>
        public void LoadSettings(UpdateSettings settings) {
            if (settings == null) {
                return;
            }
            this.Enabled = settings.Enabled;
            this.Url = settings.Url;
            this.AllowedTypes = "";
            foreach (UpdateType updateType in settings.AllowedTypes) {
                if (this.AllowedTypes != string.Empty) {
                    this.AllowedTypes += ", ";
                }
                this.AllowedTypes += updateType.ToString();
            }
            this.UserName = settings.UserName;
            this.Password = settings.Password;
        }
    }
}
