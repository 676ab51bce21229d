using System.Web.Services;
using System.Web.Services.Protocols;
using Sylelor.ContentSharing.Common;

namespace Sylelor.ContentSharing.ZWSAPI.UpdateService
{
    /// <summary>
    /// SOAP client of the update service: the newest program version, and the SQL that brings a
    /// local database of an older version up to date.
    /// </summary>
    [WebServiceBinding(Name = "UpdateServiceSoap", Namespace = Ns)]
    public class UpdateService : SoapHttpClientProtocol
    {
        public const string Ns = "http://tempuri.org/";

        public UpdateService()
        {
            Url = "http://updates.example/WebService/UpdateService.asmx";
        }

        [SoapDocumentMethod(Ns + "GetLatestVersions", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public ZaprVersion GetLatestVersions()
        {
            return (ZaprVersion)Invoke("GetLatestVersions", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "getUpdateDBSql", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string getUpdateDBSql(string version)
        {
            return (string)Invoke("getUpdateDBSql", new object[] { version })[0];
        }
    }
}

namespace Sylelor.ContentSharing.ZWSAPI.ZWSAutoUpdate
{
    /// <summary>
    /// SOAP client of the auto-update endpoint; the program creates it but calls no method.
    /// </summary>
    [WebServiceBinding(Name = "UpdateServiceSoap", Namespace = "http://tempuri.org/")]
    public class UpdateService : SoapHttpClientProtocol
    {
    }
}
