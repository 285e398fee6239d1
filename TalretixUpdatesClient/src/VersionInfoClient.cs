/*
 * Converts a four-part version (Major, Minor, Build, Revision, held in the base VersionInfo) to
 * and from other forms: an assembly's version, a dotted string and the web-service VersionInfo
 * type. Each constructor fills the four fields from its source. The methods turn those fields back
 * into text or a new web-service object, and WSVersionToString formats a web-service value without
 * building a client object.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

namespace Talretix.Updates.Client
{
    [XmlTypeAttribute(Namespace = "http://talretix.name/")]
    public class VersionInfoClient : VersionInfo
    {
        #region Constructors

        public VersionInfoClient() : base() { }

        public VersionInfoClient(int major, int minor, int build, int revision)
            : base(major, minor, build, revision)
        {
        }

        public VersionInfoClient(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new ArgumentNullException("assembly");
            }
            Version v = assembly.GetName().Version;
            Major = v.Major;
            Minor = v.Minor;
            Build = v.Build;
            Revision = v.Revision;
        }

        public VersionInfoClient(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                throw new ArgumentException("Version string cannot be null or empty.");
            }
            string[] nums = s.Split('.');
            int iMajor = 0, iMinor = 0, iBuild = 0, iRevision = 0;
            if ((nums.Length == 4) &&
                (int.TryParse(nums[0], out iMajor)) &&
                (int.TryParse(nums[1], out iMinor)) &&
                (int.TryParse(nums[2], out iBuild)) &&
                (int.TryParse(nums[3], out iRevision)) )
            {
                Major = iMajor;
                Minor = iMinor;
                Build = iBuild;
                Revision = iRevision;
            }
            else
            {
                throw new ArgumentException("Version string is invalid.");
            }
        }

        public VersionInfoClient(UpdateWS.VersionInfo wsVersion)
        {
            if (wsVersion == null) throw new ArgumentNullException();
            Major = wsVersion.Major;
            Minor = wsVersion.Minor;
            Build = wsVersion.Build;
            Revision = wsVersion.Revision;
        }

        #endregion

        public string ToStringOmittingRevision()
        {
            return string.Format("{0}.{1}.{2}", Major, Minor, Build);
        }

        /// <summary>
        /// Builds a new web-service object each call, so later changes to this instance do not
        /// reach it.
        /// </summary>
        public UpdateWS.VersionInfo ToWSVersionInfo()
        {
            UpdateWS.VersionInfo returnVal = new UpdateWS.VersionInfo();
            returnVal.Major = Major;
            returnVal.Minor = Minor;
            returnVal.Build = Build;
            returnVal.Revision = Revision;
            return returnVal;
        }

        public static string WSVersionToString(UpdateWS.VersionInfo version)
        {
            if (version == null) throw new ArgumentNullException();
            return string.Format(
                "{0}.{1}.{2}.{3}", 
                version.Major, 
                version.Minor, 
                version.Build, 
                version.Revision);
        }
    }
}
