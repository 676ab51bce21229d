/*
 * Calls the SOAP client classes ZWService and UpdateService against a LoopbackServer whose handler
 * wraps a fixed body, and optionally a header, in a SOAP 1.1 envelope. Each test sets the client's
 * Proxy to the loopback server, so the request still names the service's configured URL. It then
 * checks the typed result parsed from the envelope and the recorded request: its URL, SOAPAction
 * and body.
 */
using System.Net;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Xunit;

namespace Ralvobex.Tests
{
    public class ProxyTests
    {
        /// <summary>
        /// {0} takes an optional soap:Header element and {1} the body content; string.Format
        /// inserts both unescaped.
        /// </summary>
        const string Envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">{0}<soap:Body>{1}</soap:Body></soap:Envelope>";

        static string Soap(HttpListenerResponse resp, string header, string body)
        {
            // The response is marked text/xml in UTF-8, the content type a SOAP 1.1 client
            // expects.
            resp.ContentType = "text/xml; charset=utf-8";
            return string.Format(Envelope, header, body);
        }

        [Fact]
        public void ZWServiceCallCarriesTheSecurityHeaderAndReturnsTheTypedResult()
        {
            using (LoopbackServer server = new LoopbackServer((req, resp) => Soap(resp,
                "<soap:Header><CustomHeader xmlns=\"http://tempuri.org/\"><serverCurrentTime>635000000000000000</serverCurrentTime></CustomHeader></soap:Header>",
                "<AuthenticateUserTestResponse xmlns=\"http://tempuri.org/\"><AuthenticateUserTestResult>" +
                "<sylelorUserID>42</sylelorUserID><sylelorUserName>reader</sylelorUserName><isDeviceRegistered>true</isDeviceRegistered>" +
                "<displayName>Reader</displayName><IsRCSMode>false</IsRCSMode><deviceID>3</deviceID>" +
                "<RCSIPAddressList><anyType xmlns:q1=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=\"q1:string\">127.0.0.1</anyType></RCSIPAddressList>" +
                "</AuthenticateUserTestResult></AuthenticateUserTestResponse>")))
            {
                ZWService ws = new ZWService();
                ws.Proxy = server.Proxy;
                SecurityHeader header = new SecurityHeader();
                header.UserName = "reader";
                // The password travels as its SHA-1 digest from Library.GetSHA1, and the body
                // assert below looks for that same digest, not the plain text.
                header.Password = Library.GetSHA1("secret");
                header.DeviceID = 3;
                // The assigned header is written into the outgoing envelope, and the body asserts
                // below find its user name and digest there.
                ws.SecurityHeaderValue = header;

                LoginResult result = ws.AuthenticateUserTest();
                Assert.Equal(42, result.sylelorUserID);
                Assert.Equal("Reader", result.displayName);
                Assert.True(result.isDeviceRegistered);
                // The list items are xsi-typed anyType elements, so the string-typed one comes
                // back as a string.
                Assert.Equal("127.0.0.1", result.RCSIPAddressList[0]);
                // The response's CustomHeader is read into CustomHeaderValue, so the server time
                // arrives along with the result.
                Assert.Equal(635000000000000000L, ws.CustomHeaderValue.serverCurrentTime);

                LoopbackServer.Request req0 = server.Requests[0];
                Assert.Equal("http://www.service.example/webservice/ZWService.asmx", req0.Url);
                // The SOAPAction is quoted and is formed from the tempuri.org namespace plus the
                // method name.
                Assert.Equal("\"http://tempuri.org/AuthenticateUserTest\"", req0.SoapAction);
                Assert.Contains("<UserName>reader</UserName>", req0.Body);
                Assert.Contains(Library.GetSHA1("secret"), req0.Body);
            }
        }

        [Fact]
        public void UpdateServiceGivesTheLatestVersion()
        {
            using (LoopbackServer server = new LoopbackServer((req, resp) => Soap(resp, "",
                "<GetLatestVersionsResponse xmlns=\"http://tempuri.org/\"><GetLatestVersionsResult>" +
                "<VersionNumber>2.1.0.0</VersionNumber><UpdateFileUrl>http://updates.example/setup.exe</UpdateFileUrl>" +
                "</GetLatestVersionsResult></GetLatestVersionsResponse>")))
            {
                // The class is written with its namespace because the class and its namespace
                // share the name UpdateService.
                Sylelor.ContentSharing.ZWSAPI.UpdateService.UpdateService ws = new Sylelor.ContentSharing.ZWSAPI.UpdateService.UpdateService();
                ws.Proxy = server.Proxy;
                ZaprVersion version = ws.GetLatestVersions();
                Assert.Equal("2.1.0.0", version.VersionNumber);
                Assert.Equal("http://updates.example/setup.exe", version.UpdateFileUrl);
                Assert.Equal("\"http://tempuri.org/GetLatestVersions\"", server.Requests[0].SoapAction);
            }
        }
    }
}
