/*
 * Exercises the plug-in loaded from fanfou.dll through the host's singleton. It checks the
 * metadata the host exposes, round-trips the plug-in's settings through RalvobexPluginConfig
 * serialization, and drives PluginHost.OnNewShare against a LoopbackServer whose handler,
 * MicroblogApi, plays the microblog API. The share test points the process-wide
 * WebRequest.DefaultWebProxy at the loopback server so the plug-in's HTTP lands there, and it
 * restores the earlier proxy in finally. Because host and plug-in are shared singletons, each test
 * loads the plug-in configuration it relies on before acting.
 */
using System;
using System.Linq;
using System.Net;
using System.Web;
using Ralvobex.ContentSharing.Plugin;
using Ralvobex.ContentSharing.Plugin.Param;
using Ralvobex.ContentSharing.PluginHost;
using Xunit;

namespace Ralvobex.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Single throws if the host lists no fanfou.dll or more than one, so a plug-in missing
        /// from the folder fails every test here at this call.
        /// </summary>
        static RalvobexPlugin Fanfou()
        {
            return PluginHost.GetInstance().GetPluginList().Single(p => p.FileName == "fanfou.dll");
        }

        // The microblog API answers 401 until the Basic credentials come, as such APIs do.
        static string MicroblogApi(LoopbackServer.Request req, HttpListenerResponse resp)
        {
            // A request to the API host without an Authorization header gets a 401 and a Basic
            // challenge with an empty body, so a client that sends credentials only after a
            // challenge retries with them.
            if (req.Url.StartsWith("http://api.fanfou.com/") && req.Authorization == null)
            {
                resp.StatusCode = 401;
                resp.AddHeader("WWW-Authenticate", "Basic realm=\"api\"");
                return "";
            }
            // With credentials any API path gets a minimal status document; every other host gets
            // 404, so only API traffic can succeed.
            if (req.Url.StartsWith("http://api.fanfou.com/")) return "<status/>";
            resp.StatusCode = 404;
            return "";
        }

        [Fact]
        public void HostLoadsFanfouFromPluginFolder()
        {
            RalvobexPlugin plugin = Fanfou();
            Assert.True(plugin.Enable);
            Assert.Equal("fanfou", plugin.Plugin.Name);
            Assert.Equal("Ralvobex", plugin.Plugin.Author);
            // Assert.Same checks that the plug-in holds the singleton host itself, not an equal
            // copy.
            Assert.Same(PluginHost.GetInstance(), plugin.Plugin.Host);
            Assert.NotNull(plugin.Configable.pnlConfig);
            Assert.NotNull(plugin.EvtShareNew);
        }

        [Fact]
        public void SettingsRoundTripThroughPluginConfig()
        {
            IConfigable configable = Fanfou().Configable;
            RalvobexPluginConfig config = new RalvobexPluginConfig();
            config["UserName"] = "reader";
            config["Password"] = "secret";
            // Flags are stored as the strings "True" and "False", and they come back in that same
            // form.
            config["PublicShare"] = "False";
            config["SecureShare"] = "True";
            configable.Load(config);

            RalvobexPluginConfig saved = new RalvobexPluginConfig();
            // Save writes into a fresh config, and that config's serialized text is read into a
            // third one, so the check covers both the plug-in's Save and the Serialize/Deserialize
            // pair.
            configable.Save(saved);
            RalvobexPluginConfig loaded = new RalvobexPluginConfig();
            loaded.Deserialize(saved.Serialize());
            Assert.Equal("reader", loaded["UserName"]);
            Assert.Equal("secret", loaded["Password"]);
            Assert.Equal("False", loaded["PublicShare"]);
            Assert.Equal("True", loaded["SecureShare"]);

            // An empty store gives the plug-in's defaults.
            configable.Load(new RalvobexPluginConfig());
            // Saving into the same object again overwrites the keys set earlier, so the asserts
            // see the defaults: an empty user name, public sharing on and secure sharing off.
            configable.Save(saved);
            Assert.Equal("", saved["UserName"]);
            Assert.Equal("True", saved["PublicShare"]);
            Assert.Equal("False", saved["SecureShare"]);
        }

        [Fact]
        public void NewShareReachesFanfouWhichPostsOnlyWithAnAccount()
        {
            using (LoopbackServer server = new LoopbackServer(MicroblogApi))
            {
                IWebProxy before = WebRequest.DefaultWebProxy;
                // The plug-in's requests now go to the loopback server, which records each one
                // with its full absolute URL.
                WebRequest.DefaultWebProxy = server.Proxy;
                try
                {
                    RalvobexPlugin plugin = Fanfou();
                    ShareInfo info = new ShareInfo();
                    info.Title = "Holiday photos";
                    info.UserUrl = "http://someone.sharing.example";
                    info.Secure = "Public";

                    // An empty config leaves the user name empty, and the assert below shows that
                    // no API request is made then.
                    plugin.Configable.Load(new RalvobexPluginConfig());
                    PluginHost.GetInstance().OnNewShare(info);
                    Assert.Empty(server.Requests.Where(r => r.Url.StartsWith("http://api.fanfou.com/")));

                    RalvobexPluginConfig config = new RalvobexPluginConfig();
                    config["UserName"] = "reader";
                    config["Password"] = "secret";
                    plugin.Configable.Load(config);
                    PluginHost.GetInstance().OnNewShare(info);
                    // The 401 challenge can add an unauthenticated attempt, so the last recorded
                    // request is the one expected to carry the credentials.
                    LoopbackServer.Request post = server.Requests.Last();
                    Assert.Equal("POST", post.Method);
                    Assert.Equal("http://api.fanfou.com/statuses/update.xml", post.Url);
                    // The expected header is "Basic " plus the Base64 of the UTF-8 bytes of
                    // "reader:secret", which is the HTTP Basic form.
                    Assert.Equal("Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("reader:secret")), post.Authorization);
                    // The POST body is form-encoded, so ParseQueryString decodes the status field
                    // before the title and user URL are looked for in it.
                    string status = HttpUtility.ParseQueryString(post.Body)["status"];
                    Assert.Contains("Holiday photos", status);
                    Assert.Contains("http://someone.sharing.example", status);

                    // A secure share is not posted while the plug-in is set not to.
                    int count = server.Requests.Count;
                    // The same ShareInfo is reused with only Secure changed. The count covers all
                    // recorded requests, not just API ones, so it shows that nothing at all was
                    // sent.
                    info.Secure = "Secure";
                    PluginHost.GetInstance().OnNewShare(info);
                    Assert.Equal(count, server.Requests.Count);
                }
                finally
                {
                    WebRequest.DefaultWebProxy = before;
                }
            }
        }
    }
}
