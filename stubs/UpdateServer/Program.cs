// Stand-in for the update web service, which this machine does not have: it answers the two
// SOAP calls that the update client makes (GetUpdateInfo and GetLatestUpdateInfo) from a data file
// of update infos and update rules, and serves the package files that sit beside that file.
//
//   mono UpdateServer.exe http://127.0.0.1:8731/ updates.xml
//
// An update's Uri may be relative; it is then resolved against the address that was asked.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Talretix.Updates.Client.UpdateWS;

namespace Talretix.Updates.Server
{
    [XmlRoot(Namespace = Program.Namespace)]
    [XmlType(Namespace = Program.Namespace)]
    public class UpdateData
    {
        public UpdateInfo[] Updates = new UpdateInfo[0];
        public UpdateRule[] Rules = new UpdateRule[0];
    }

    class Program
    {
        public const string Namespace = "http://talretix.name/";
        const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        static string dataFileName;

        static void Main(string[] args) {
            if (args.Length != 2) {
                Console.Error.WriteLine("Usage: UpdateServer.exe http://127.0.0.1:PORT/ DATA_FILE");
                Environment.Exit(2);
            }
            dataFileName = Path.GetFullPath(args[1]);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);

            while (true) {
                HttpListenerContext context = listener.GetContext();
                try {
                    if (context.Request.HttpMethod == "POST") {
                        AnswerSoapCall(context);
                    }
                    else {
                        SendPackage(context);
                    }
                }
                catch (Exception ex) {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void SendPackage(HttpListenerContext context) {
            string fileName = Path.Combine(Path.GetDirectoryName(dataFileName), Path.GetFileName(context.Request.Url.AbsolutePath));
            if (!File.Exists(fileName)) {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] package = File.ReadAllBytes(fileName);
            context.Response.ContentType = "application/octet-stream";
            context.Response.OutputStream.Write(package, 0, package.Length);
        }

        /// <summary>
        /// The data file is read for each call, so that an edit takes effect at once.
        /// </summary>
        static void AnswerSoapCall(HttpListenerContext context) {
            UpdateData data;
            using (FileStream stream = File.OpenRead(dataFileName)) {
                data = (UpdateData)new XmlSerializer(typeof(UpdateData)).Deserialize(stream);
            }

            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlNamespaceManager namespaces = new XmlNamespaceManager(request.NameTable);
            namespaces.AddNamespace("soap", SoapNamespace);
            namespaces.AddNamespace("u", Namespace);
            XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", namespaces);

            UpdateInfo result;
            if (call.LocalName == "GetUpdateInfo") {
                XmlNode id = call.SelectSingleNode("u:id", namespaces);
                result = FindUpdate(data, id != null ? id.InnerText : null);
            }
            else if (call.LocalName == "GetLatestUpdateInfo") {
                XmlSerializer requestSerializer = new XmlSerializer(typeof(UpdateRequest), new XmlRootAttribute("request") { Namespace = Namespace });
                result = FindLatestUpdate(data, (UpdateRequest)requestSerializer.Deserialize(new XmlNodeReader(call.SelectSingleNode("u:request", namespaces))));
            }
            else {
                throw new InvalidOperationException("Unknown call " + call.LocalName + ".");
            }

            if (result != null && !string.IsNullOrEmpty(result.Uri)) {
                result.Uri = new Uri(context.Request.Url, result.Uri).ToString();
            }

            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("Body", SoapNamespace);
                writer.WriteStartElement(call.LocalName + "Response", Namespace);
                // No result element at all means null at the client.
                if (result != null) {
                    new XmlSerializer(typeof(UpdateInfo), new XmlRootAttribute(call.LocalName + "Result") { Namespace = Namespace }).Serialize(writer, result);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        static UpdateInfo FindUpdate(UpdateData data, string id) {
            foreach (UpdateInfo update in data.Updates) {
                if (update.Id == id) {
                    return update;
                }
            }
            return null;
        }

        static Version ToVersion(VersionInfo version) {
            return new Version(version.Major, version.Minor, version.Build, version.Revision);
        }

        /// <summary>
        /// A bound that is not given leaves that side of the interval open; both bounds belong to
        /// it.
        /// </summary>
        static bool Holds(VersionInterval interval, VersionInfo version) {
            return interval == null ||
                (interval.MinVersion == null || ToVersion(interval.MinVersion) <= ToVersion(version)) &&
                (interval.MaxVersion == null || ToVersion(version) <= ToVersion(interval.MaxVersion));
        }

        /// <summary>
        /// Of the updates whose rule names the product and holds the client's version, and whose
        /// type is allowed, the one with the highest version.
        /// </summary>
        static UpdateInfo FindLatestUpdate(UpdateData data, UpdateRequest request) {
            UpdateInfo latest = null;
            foreach (UpdateRule rule in data.Rules) {
                if (rule.ProductId != request.ProductId || request.ClientVersion == null || !Holds(rule.VersionInterval, request.ClientVersion)) {
                    continue;
                }
                UpdateInfo update = FindUpdate(data, rule.UpdateId);
                if (update != null && request.AllowedTypes != null && Array.IndexOf(request.AllowedTypes, update.Type) >= 0 &&
                    (latest == null || ToVersion(update.Version) > ToVersion(latest.Version))) {
                    latest = update;
                }
            }
            return latest;
        }
    }
}
