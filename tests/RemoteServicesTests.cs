using System;
using System.IO;
using System.Linq;
using System.Net;
using Ralvobex.ContentSharing.Plugin.Param;
using Ralvobex.ContentSharing.PluginHost;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// Runs against the stand-in for the remote services, which the test command starts and
    /// reaches through http_proxy.
    /// </summary>
    public class RemoteServicesTests
    {
        static ZWService SignedIn(string user, string password)
        {
            ZWService ws = new ZWService();
            SecurityHeader header = new SecurityHeader();
            header.UserName = user;
            header.Password = Library.GetSHA1(password);
            header.DeviceID = 1;
            ws.SecurityHeaderValue = header;
            return ws;
        }

        [Fact]
        public void UpdateServiceAnswersTheVersionAndSql()
        {
            Sylelor.ContentSharing.ZWSAPI.UpdateService.UpdateService ws = new Sylelor.ContentSharing.ZWSAPI.UpdateService.UpdateService();
            ZaprVersion version = ws.GetLatestVersions();
            Assert.Equal("1.0.0.0", version.VersionNumber);
            Assert.StartsWith("http://updates.example/", version.UpdateFileUrl);
            Assert.Equal("", ws.getUpdateDBSql("1.0.0.0"));
        }

        [Fact]
        public void SignInChecksThePassword()
        {
            LoginResult right = SignedIn("reader", "secret").AuthenticateUserTest();
            Assert.True(right.sylelorUserID > 0);
            Assert.Equal("reader@mail.example", right.Email);
            Assert.Equal("127.0.0.1", right.RCSIPAddressList.Single());

            Assert.True(SignedIn("reader", "wrong").AuthenticateUserTest().sylelorUserID < 0);
            Assert.ThrowsAny<System.Web.Services.Protocols.SoapException>(() => SignedIn("reader", "wrong").GetContacts(right.sylelorUserID));
        }

        [Fact]
        public void FanfouPostsANewPublicShareAndASecureOneOnlyWhenSetTo()
        {
            RalvobexPlugin fanfou = PluginHost.GetInstance().GetPluginList().Single(p => p.FileName == "fanfou.dll");
            RalvobexPluginConfig config = new RalvobexPluginConfig();
            config["UserName"] = "reader";
            config["Password"] = "secret";
            fanfou.Configable.Load(config);

            string title = "Share " + Guid.NewGuid().ToString("N");
            ShareInfo info = new ShareInfo { Title = title, UserUrl = "http://reader.sharing.example", Secure = "Public" };
            PluginHost.GetInstance().OnNewShare(info);
            Assert.Contains(title, Timeline());

            string secret = "Secret " + Guid.NewGuid().ToString("N");
            PluginHost.GetInstance().OnNewShare(new ShareInfo { Title = secret, UserUrl = "http://reader.sharing.example", Secure = "Secure" });
            Assert.DoesNotContain(secret, Timeline());
            config["SecureShare"] = "True";
            fanfou.Configable.Load(config);
            PluginHost.GetInstance().OnNewShare(new ShareInfo { Title = secret, UserUrl = "http://reader.sharing.example", Secure = "Secure" });
            Assert.Contains(secret, Timeline());
            fanfou.Configable.Load(new RalvobexPluginConfig());
        }

        static string Timeline()
        {
            using (WebClient client = new WebClient())
                return client.DownloadString("http://api.fanfou.com/statuses/user_timeline.xml?id=reader");
        }
    }
}
