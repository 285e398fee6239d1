/*
 * Abstracts the update web service client as two update-info lookups plus the endpoint URL,
 * credentials and a write-only timeout.
 */
namespace Talretix.Updates.Client {
    using System.Net;
    using Talretix.Updates.Client.UpdateWS;

    public interface IUpdateWebService {
        UpdateWS.UpdateInfo GetUpdateInfo(string id);
        UpdateWS.UpdateInfo GetLatestUpdateInfo(UpdateWS.UpdateRequest request);
        string Url { get; set; }
        ICredentials Credentials { get; set; }
        int Timeout { set; }
    }
}
