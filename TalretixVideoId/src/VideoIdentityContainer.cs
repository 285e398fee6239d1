/*
 * Stores a video identity for XML as its serialized XML plus its assembly-qualified type name, and
 * recreates the object on demand.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace Talretix.VideoId
{
    public class VideoIdentityContainer
    {
        string typeName;
        XmlDocument xml;
        VideoIdentity identity;

        /// <summary>
        /// Changing TypeName or Xml drops the cached object, so the next Identity read deserializes
        /// again.
        /// </summary>
        public string TypeName { get { return typeName; } set { if (value != typeName) { typeName = value; identity = null; } } }
        public XmlDocument Xml { get { return xml; } set { if (value != xml) { xml = value; identity = null; } } }
        /// <summary>
        /// Excluded from serialization, so only TypeName and Xml are written; the object is rebuilt
        /// lazily from them.
        /// </summary>
        [XmlIgnore]
        public VideoIdentity Identity
        {
            get
            {
                if (identity == null && Xml != null)
                {
                    // TypeName must resolve through Type.GetType, which the assembly-qualified
                    // name written by the setter allows.
                    XmlSerializer xs = new XmlSerializer(Type.GetType(TypeName));
                    identity = (VideoIdentity)xs.Deserialize(new StringReader(Xml.OuterXml));
                }
                return identity;
            }
            set
            {
                identity = value;
                // Setting an identity serializes it at once; setting null clears both the XML and
                // the type name.
                if (identity != null)
                {
                    XmlSerializer xs = new XmlSerializer(identity.GetType());
                    StringWriter sw = new StringWriter();
                    xs.Serialize(sw, identity);

                    xml = new XmlDocument();
                    xml.LoadXml(sw.ToString());
                    typeName = identity.GetType().AssemblyQualifiedName;
                }
                else
                {
                    xml = null;
                    typeName = null;
                }
            }
        }

        public VideoIdentityContainer()
        {
        }
        public VideoIdentityContainer(VideoIdentity identity)
        {
            Identity = identity;
        }
    }
}
