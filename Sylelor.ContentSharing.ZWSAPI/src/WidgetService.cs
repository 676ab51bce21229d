/*
 * Sends a batch of plug-in records to the PluginVerify operation and returns the array that the
 * service sends back.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Sylelor.ContentSharing.ZWSAPI.WidgetService
{
    /// <summary>
    /// SOAP client of the widget web service that verifies plug-ins.
    /// </summary>
    [WebServiceBinding(Name = "WidgetServiceSoap", Namespace = "http://tempuri.org/")]
    public class WidgetService : SoapHttpClientProtocol
    {
        public WidgetService()
        {
            Url = "http://www.service.example/webservice/WidgetService.asmx";
        }

        /// <summary>
        /// Document-literal and wrapped: the array is the single child of the request element, and
        /// the first response value is cast back to the same type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/PluginVerify", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PluginVerifyModel[] PluginVerify(PluginVerifyModel[] models)
        {
            object[] results = Invoke("PluginVerify", new object[] { models });
            return (PluginVerifyModel[])results[0];
        }
    }

    /// <summary>
    /// Serialized in the operation's namespace; its public fields become elements.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class PluginVerifyModel
    {
        public string FileName;
        public string Version;
        public string HashCode;
        public bool IsVerified;
    }
}
