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
        static SecurityHeader Header(string user, string password)
        {
            SecurityHeader header = new SecurityHeader();
            header.UserName = user;
            header.Password = Library.GetSHA1(password);
            header.DeviceID = 1;
            return header;
        }


        [Fact]
        public void UpdateServiceAnswersTheVersionAndSql()
        {
            string sql;
            // The out parameter receives the update SQL. The empty string means the served data
            // carries no SQL, which is the case ProgramTests changes.
            ZaprVersion version = EvteNix.Program.GetLatestVersion(out sql);
            Assert.Equal("1.0.0.0", version.VersionNumber);
            Assert.StartsWith("http://updates.example/", version.UpdateFileUrl);
            Assert.Equal("", sql);
        }

        [Fact]
        public void SignInChecksThePassword()
        {
            TestEnvironment.Shell();
            // The header is set through the singleton before each call, so the same ws object
            // sends whichever header was set last.
            ZWService ws = EvteNix.Global.SingleInstance.GetZWSInstance();
            EvteNix.Global.SingleInstance.SetSecurityHeaderValue(Header("reader", "secret"));
            LoginResult right = ws.AuthenticateUserTest();
            Assert.True(right.sylelorUserID > 0);
            Assert.Equal("reader@mail.example", right.Email);
            Assert.Equal("127.0.0.1", right.RCSIPAddressList.Single());

            EvteNix.Global.SingleInstance.SetSecurityHeaderValue(Header("reader", "wrong"));
            // A wrong password gives a negative user ID instead of an exception, while GetContacts
            // under the same header raises a SoapException.
            Assert.True(ws.AuthenticateUserTest().sylelorUserID < 0);
            Assert.ThrowsAny<System.Web.Services.Protocols.SoapException>(() => ws.GetContacts(right.sylelorUserID));
        }

        [Fact]
        public void FanfouPostsANewPublicShareAndASecureOneOnlyWhenSetTo()
        {
            RalvobexPlugin fanfou = PluginHost.GetInstance().GetPluginList().Single(p => p.FileName == "fanfou.dll");
            RalvobexPluginConfig config = new RalvobexPluginConfig();
            config["UserName"] = "reader";
            config["Password"] = "secret";
            fanfou.Configable.Load(config);

            // A fresh GUID in the title makes this post identifiable in a timeline that keeps the
            // posts of earlier runs.
            string title = "Share " + Guid.NewGuid().ToString("N");
            ShareInfo info = new ShareInfo { Title = title, UserUrl = "http://reader.sharing.example", Secure = "Public" };
            PluginHost.GetInstance().OnNewShare(info);
            Assert.Contains(title, Timeline());

            string secret = "Secret " + Guid.NewGuid().ToString("N");
            PluginHost.GetInstance().OnNewShare(new ShareInfo { Title = secret, UserUrl = "http://reader.sharing.example", Secure = "Secure" });
            Assert.DoesNotContain(secret, Timeline());
            // The same config object is changed and loaded again, so the plug-in keeps the account
            // and now also posts secure shares.
            config["SecureShare"] = "True";
            fanfou.Configable.Load(config);
            PluginHost.GetInstance().OnNewShare(new ShareInfo { Title = secret, UserUrl = "http://reader.sharing.example", Secure = "Secure" });
            Assert.Contains(secret, Timeline());
            // Loading an empty config puts the shared plug-in back to its defaults, with no
            // account.
            fanfou.Configable.Load(new RalvobexPluginConfig());
        }

        static string Timeline()
        {
            using (WebClient client = new WebClient())
                return client.DownloadString("http://api.fanfou.com/statuses/user_timeline.xml?id=reader");
        }
    }
}
