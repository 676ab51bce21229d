// Stand-in for the program's remote services, which cannot be reached from this machine: the
// central web service (ZWService), the update services, the widget service, the RCS list, the
// web-template host, the portal pages and the microblog API of the fanfou plug-in, plus an RCS
// relay on loopback port 80. The program reaches it through http_proxy=http://127.0.0.1:PORT, so
// every request arrives here with its original URL. It speaks the SOAP of the program's own
// proxies, keeps what it is told in memory and answers from it; accounts, server groups, web
// templates and the update answer come from data.xml beside it. Nothing is sent anywhere:
// notification e-mails and invitations are recorded.
//
// Usage: mono RemoteServices.exe [port] [data.xml]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Sylelor.ContentSharing.ZWSAPI.WidgetService;

namespace RemoteServices
{
    public class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8880;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml");
            Services services = new Services(XDocument.Load(data));
            Relay relay = new Relay();
            relay.Start(args.Length > 2 ? int.Parse(args[2]) : 80);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Console.WriteLine("Remote services stand-in on port " + port);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => services.Handle(ctx));
            }
        }
    }

    class Account
    {
        public int ID;
        public string Name, Password, Email, DisplayName, OfflineMessage = "", Area, Template = "", CssKey = "";
        public bool RCSMode;
        // The relays that the service lists to the account ("relays", separated by spaces).
        public object[] Relays;
        public Dictionary<int, string> Devices = new Dictionary<int, string>();
        public Dictionary<string, string[]> Items = new Dictionary<string, string[]>();
        public List<Shareinfo> GroupShares = new List<Shareinfo>();
        public List<int> Contacts = new List<int>();
        public Dictionary<int, ContactStatus> ContactStatuses = new Dictionary<int, ContactStatus>();
        public Dictionary<int, string> NickNames = new Dictionary<int, string>();
        public Dictionary<int, DateTime> JoinedGroups = new Dictionary<int, DateTime>();
        public List<MessageModel> Messages = new List<MessageModel>();
        public DateTime KeepAlive = DateTime.MinValue;
        // The device that signed in last and its web server's address ("ip:port", or "").
        public int Device;
        public string Address = "";
        public long PageView, Download;
    }

    public class Services
    {
        const string Ns = "http://tempuri.org/";
        readonly XDocument data;
        readonly object sync = new object();
        readonly List<Account> accounts = new List<Account>();
        int nextDevice = 100, nextMessage = 1;
        public readonly List<string> Mails = new List<string>();
        public readonly List<string> Statuses = new List<string>();

        public Services(XDocument data)
        {
            this.data = data;
            int id = 1;
            // A new account uses the first template until it picks one.
            string firstTemplate = (string)data.Root.Elements("template").Select(t => t.Attribute("name")).FirstOrDefault() ?? "";
            foreach (XElement a in data.Root.Elements("account"))
            {
                Account account = new Account
                {
                    ID = id++,
                    Name = (string)a.Attribute("name"),
                    Password = (string)a.Attribute("password"),
                    Email = (string)a.Attribute("email"),
                    DisplayName = (string)a.Attribute("displayName") ?? "",
                    Area = (string)a.Attribute("area") ?? "en",
                    RCSMode = (bool?)a.Attribute("rcs") ?? false,
                    Relays = ((string)a.Attribute("relays") ?? "127.0.0.1").Split(' '),
                    Template = firstTemplate
                };
                foreach (XElement d in a.Elements("device")) account.Devices[(int)d.Attribute("id")] = (string)d.Attribute("name");
                accounts.Add(account);
            }
        }

        public void Handle(HttpListenerContext ctx)
        {
            try
            {
                Uri url = new Uri(ctx.Request.RawUrl.StartsWith("http") ? ctx.Request.RawUrl : "http://" + ctx.Request.Headers["Host"] + ctx.Request.RawUrl);
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                string path = url.AbsolutePath.ToLower();
                if (path.EndsWith("/zwservice.asmx")) Soap(ctx, typeof(ZWService), body, true);
                else if (path.EndsWith("/updateservice.asmx")) Soap(ctx, typeof(Sylelor.ContentSharing.ZWSAPI.UpdateService.UpdateService), body, false);
                else if (path.EndsWith("/widgetservice.asmx")) Soap(ctx, typeof(WidgetService), body, false);
                else if (url.Host == "api.fanfou.com") Microblog(ctx, url, body);
                else if (path.EndsWith("/rcslist.xml")) Reply(ctx, 200, "text/xml", Encoding.UTF8.GetBytes("<RCSList><Location><Server>127.0.0.1</Server></Location></RCSList>"));
                else if (path.EndsWith("/getwebtemplatefile.aspx")) Reply(ctx, 200, "application/zip", TemplatePackage(HttpUtility.ParseQueryString(url.Query)["templateNameKey"]));
                else if (path.EndsWith("/getwebtemplatepageview.aspx")) Page(ctx, "Template " + HttpUtility.ParseQueryString(url.Query)["templateNameKey"] + ", page " + HttpUtility.ParseQueryString(url.Query)["pageKey"]);
                else Page(ctx, url.Host + url.AbsolutePath);
            }
            catch (Exception e)
            {
                Console.WriteLine("stand-in: " + e.Message);
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                string fault = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                    + "<faultcode>soap:Server</faultcode><faultstring>" + SecurityElement(inner.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
                try { Reply(ctx, 500, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(fault)); } catch (Exception) { }
            }
        }

        static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text ?? "");
        }

        static void Reply(HttpListenerContext ctx, int status, string type, byte[] bytes)
        {
            ctx.Response.KeepAlive = false;
            // The program sends here as to its proxy, and Mono reads this header, not Connection,
            // to know that a proxy's connection ends; else it sends again on the closing one.
            ctx.Response.Headers["Proxy-Connection"] = "close";
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static void Page(HttpListenerContext ctx, string title)
        {
            Reply(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<html><head><title>" + HttpUtility.HtmlEncode(title) + "</title></head><body><h1>" + HttpUtility.HtmlEncode(title) + "</h1></body></html>"));
        }

        // ---------- SOAP ----------

        void Soap(HttpListenerContext ctx, Type proxy, string body, bool headers)
        {
            XDocument request = XDocument.Parse(body);
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XElement call = request.Root.Element(soap + "Body").Elements().First();
            MethodInfo method = proxy.GetMethod(call.Name.LocalName);
            object[] args = method.GetParameters().Select(p => Read(call.Element(XName.Get(p.Name, Ns)), p.ParameterType)).ToArray();
            XElement header = request.Root.Element(soap + "Header");
            SecurityHeader security = header == null || header.Element(XName.Get("SecurityHeader", Ns)) == null ? null
                : (SecurityHeader)Read(header.Element(XName.Get("SecurityHeader", Ns)), typeof(SecurityHeader));
            ImportedContactEmailList imported = header == null || header.Element(XName.Get("ImportedContactEmailList", Ns)) == null ? null
                : (ImportedContactEmailList)Read(header.Element(XName.Get("ImportedContactEmailList", Ns)), typeof(ImportedContactEmailList));

            object result;
            lock (sync) result = Invoke(method.Name, args, security, imported);

            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            if (headers)
            {
                xml.Append("<soap:Header><CustomHeader xmlns=\"" + Ns + "\"><serverCurrentTime>" + DateTime.Now.Ticks + "</serverCurrentTime></CustomHeader></soap:Header>");
            }
            xml.Append("<soap:Body><" + method.Name + "Response xmlns=\"" + Ns + "\">");
            if (method.ReturnType != typeof(void) && result != null) xml.Append(Write(result, method.ReturnType, method.Name + "Result"));
            xml.Append("</" + method.Name + "Response></soap:Body></soap:Envelope>");
            Reply(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml.ToString()));
        }

        static object Read(XElement e, Type type)
        {
            if (e == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            XmlSerializer s = new XmlSerializer(type, new XmlRootAttribute(e.Name.LocalName) { Namespace = e.Name.NamespaceName });
            using (XmlReader r = e.CreateReader()) return s.Deserialize(r);
        }

        static string Write(object value, Type type, string name)
        {
            XmlSerializer s = new XmlSerializer(type, new XmlRootAttribute(name) { Namespace = Ns });
            StringWriter w = new StringWriter();
            using (XmlWriter x = XmlWriter.Create(w, new XmlWriterSettings { OmitXmlDeclaration = true })) s.Serialize(x, value);
            return w.ToString();
        }

        Account Caller(SecurityHeader h)
        {
            if (h == null) return null;
            return accounts.FirstOrDefault(a => string.Equals(a.Name, h.UserName, StringComparison.OrdinalIgnoreCase) && Library.GetSHA1(a.Password) == h.Password);
        }

        Account ByID(int id)
        {
            return accounts.FirstOrDefault(a => a.ID == id);
        }

        UserContact ContactOf(Account owner, Account c)
        {
            UserContact u = new UserContact();
            u.sylelorContactUserID = c.ID;
            u.userName = c.Name;
            u.emailAddress = c.Email;
            string nick;
            u.nickName = owner.NickNames.TryGetValue(c.ID, out nick) ? nick : c.DisplayName;
            u.PublicIPAddress = c.Address;
            u.PvtIPAddress = c.Address;
            u.currentStatus = owner.ContactStatuses[c.ID];
            u.isRegistered = true;
            u.keepAliveTime = c.KeepAlive;
            u.deviceID = c.Devices.ContainsKey(c.Device) ? c.Device : c.Devices.Keys.FirstOrDefault();
            u.deviceFriendlyName = c.Devices.ContainsKey(u.deviceID) ? c.Devices[u.deviceID] : "";
            return u;
        }

        XElement Group(int id)
        {
            return data.Root.Elements("group").FirstOrDefault(g => (int)g.Attribute("id") == id);
        }

        void Notify(Account to, int type, int subType, string param, string fullTitle)
        {
            to.Messages.Add(new MessageModel
            {
                MsgID = nextMessage++, MsgType = type, MsgSubType = subType, MsgLang = "all", MsgParam = param,
                MsgShortTitle = fullTitle, MsgFullTitle = fullTitle, MsgContent = "", MsgBehavior = "11",
                CreateDateTime = DateTime.Now, ExpireDateTime = DateTime.Now.AddDays(7)
            });
        }

        object Invoke(string method, object[] a, SecurityHeader h, ImportedContactEmailList imported)
        {
            switch (method)
            {
                case "GetLatestVersions":
                    XElement v = data.Root.Element("update");
                    return new ZaprVersion { VersionNumber = (string)v.Attribute("version"), UpdateFileUrl = (string)v.Attribute("url"), CreateDate = DateTime.Today, Message = "" };
                case "getUpdateDBSql":
                    return (string)data.Root.Element("update").Attribute("sql") ?? "";
                case "PluginVerify":
                    // A verification service: nothing is verified here.
                    foreach (PluginVerifyModel m in (PluginVerifyModel[])a[0] ?? new PluginVerifyModel[0]) m.IsVerified = false;
                    return a[0];
            }

            Account me = Caller(h);
            if (method == "AuthenticateUserTest")
            {
                if (me == null) return new LoginResult { sylelorUserID = -1, sylelorUserName = "", RCSIPAddress = "", PublicIPAddress = "", RCSIPAddressList = new object[0] };
                int device = h.DeviceID;
                bool known = me.Devices.ContainsKey(device);
                if (!known) device = nextDevice++;
                return new LoginResult
                {
                    sylelorUserID = me.ID, sylelorUserName = me.Name, Email = me.Email, displayName = me.DisplayName,
                    isDeviceRegistered = known, deviceID = device, deviceFriendlyName = known ? me.Devices[device] : "",
                    IsRCSMode = me.RCSMode, RCSIPAddress = "127.0.0.1", PublicIPAddress = "127.0.0.1",
                    RCSIPAddressList = me.Relays, sylelorUserArea = me.Area, expireDate = DateTime.MaxValue
                };
            }
            if (me == null) throw new UnauthorizedAccessException("The user name or password is wrong.");

            switch (method)
            {
                case "CheckDeviceCanLogin_r":
                    return 1;
                case "UpdateDeviceName_r":
                    // Sent at each sign-in with the device's web server address.
                    me.Devices[(int)a[1]] = (string)a[2];
                    me.Device = (int)a[1];
                    me.Address = (string)a[4] ?? "";
                    me.KeepAlive = DateTime.Now;
                    return 1;
                case "LogOut":
                    me.KeepAlive = DateTime.MinValue;
                    me.Address = "";
                    me.PageView += (long)a[2];
                    me.Download += (long)a[3];
                    return true;
                case "KeepAliveUserSessionEx":
                    KeepAliveInfo info = (KeepAliveInfo)a[0];
                    me.KeepAlive = DateTime.Now;
                    me.PageView += info.PageView;
                    me.Download += info.Download;
                    return new KeepAliveModel { IsAlive = true, MsgCount = me.Messages.Count(m => m.CreateDateTime > info.Start) };
                case "GetStatDate":
                    return new StatData { TotalPageView = me.PageView, TotalDownload = me.Download, TotalLastTime = DateTime.Now, RecentTime = DateTime.Now };
                case "GetContacts":
                    return me.Contacts.Select(id => ContactOf(me, ByID(id))).ToArray();
                case "AddContact":
                    Account other = accounts.FirstOrDefault(x => string.Equals(x.Email, (string)a[2], StringComparison.OrdinalIgnoreCase)
                        || string.Equals(x.Name, (string)a[2], StringComparison.OrdinalIgnoreCase));
                    if (other == null)
                    {
                        // An address of nobody here is a contact to invite; an unknown user name
                        // is answered with an empty contact, which the client reports.
                        bool isAddress = ((string)a[2]).Contains("@");
                        if (isAddress) Mails.Add("invitation to " + a[2] + " from " + me.Name);
                        return new[] { new UserContact { emailAddress = isAddress ? (string)a[2] : "", userName = "", nickName = (string)a[2],
                            PublicIPAddress = "", PvtIPAddress = "", deviceFriendlyName = "", currentStatus = ContactStatus.Pending } };
                    }
                    if (!me.Contacts.Contains(other.ID)) me.Contacts.Add(other.ID);
                    me.ContactStatuses[other.ID] = ContactStatus.Allowed;
                    if (!other.Contacts.Contains(me.ID))
                    {
                        other.Contacts.Add(me.ID);
                        other.ContactStatuses[me.ID] = ContactStatus.Pending;
                        Notify(other, 1, 2, me.Name, me.Name);
                    }
                    return new[] { ContactOf(me, other) };
                case "UpdateContact":
                    int cid = (int)a[1];
                    if (!me.Contacts.Contains(cid)) return 0;
                    if ((ContactStatus)a[2] == ContactStatus.DELETE)
                    {
                        me.Contacts.Remove(cid);
                        me.ContactStatuses.Remove(cid);
                    }
                    else me.NickNames[cid] = (string)a[3];
                    return 1;
                case "InviteImportedContacts":
                    foreach (object mail in imported.emailList ?? new object[0]) Mails.Add("invitation to " + mail + " from " + imported.username);
                    return null;
                case "GetRCSs":
                    return new[] { "127.0.0.1" };
                case "GetRCSIPList":
                    return new object[] { "127.0.0.1" };
                case "GetRCSIP":
                    return "127.0.0.1";
                case "GetMessage":
                    return me.Messages.Where(m => m.CreateDateTime > (DateTime)a[1]).ToArray();
                case "Message_New":
                    MessageModel msg = (MessageModel)a[0];
                    foreach (int id in me.Contacts)
                    {
                        Account to = ByID(id);
                        Notify(to, msg.MsgType, msg.MsgSubType, msg.MsgParam, msg.MsgFullTitle);
                    }
                    return true;
                case "SendEmailNotificationLangPassword":
                    Mails.Add("notification to " + a[1] + " from " + a[0] + ": " + a[3]);
                    return true;
                case "SaveUserItems":
                    me.Items[(string)a[0]] = new[] { (string)a[1], a[2].ToString(), (string)a[3], (string)a[4] };
                    return true;
                case "DeleteUserItems":
                    return me.Items.Remove((string)a[0]);
                case "UpdateAllShareInfo":
                    me.GroupShares = (((UserPCShareinfo)a[0]).ShareInfos ?? new Shareinfo[0]).ToList();
                    return true;
                case "GroupShare_New":
                case "GroupShare_Modify":
                    foreach (Shareinfo s in ((UserPCShareinfo)a[0]).ShareInfos ?? new Shareinfo[0])
                    {
                        me.GroupShares.RemoveAll(x => x.Hash == s.Hash && x.GroupID == s.GroupID);
                        me.GroupShares.Add(s);
                    }
                    return true;
                case "GroupShare_Delete":
                    foreach (Shareinfo s in ((UserPCShareinfo)a[0]).ShareInfos ?? new Shareinfo[0])
                        me.GroupShares.RemoveAll(x => x.Hash == s.Hash && x.GroupID == s.GroupID);
                    return true;
                case "Group_List":
                    return data.Root.Elements("group").Where(g => string.Equals((string)g.Attribute("lang"), (string)a[2], StringComparison.OrdinalIgnoreCase))
                        .Select(g => new GroupModel { GroupID = (int)g.Attribute("id"), GroupName = (string)g.Attribute("name"), GroupDesc = (string)g.Attribute("description") }).ToArray();
                case "GetJoinedGroup":
                    return me.JoinedGroups.Select(j => new GroupMember
                    {
                        GroupID = j.Key, GroupLang = (string)Group(j.Key).Attribute("lang"), GroupName = (string)Group(j.Key).Attribute("name"),
                        GroupDesc = (string)Group(j.Key).Attribute("description"), JoinDateTime = j.Value, GroupIcon = "", GroupIconSet = "",
                        MemberCount = me.GroupShares.Count(s => s.GroupID == j.Key)
                    }).ToArray();
                case "Group_Join":
                    if (Group((int)a[1]) == null || me.JoinedGroups.ContainsKey((int)a[1])) return false;
                    me.JoinedGroups[(int)a[1]] = DateTime.Now;
                    return true;
                case "Group_Quit":
                    return me.JoinedGroups.Remove((int)a[1]);
                case "GetUserDisplayName":
                    return me.DisplayName;
                case "SetUserDisplayName":
                    me.DisplayName = (string)a[0];
                    return true;
                case "GetUserOfflineMessage":
                    return me.OfflineMessage;
                case "SetUserOfflineMessage":
                    me.OfflineMessage = (string)a[0];
                    return true;
                case "GetWebTemplates":
                    return data.Root.Elements("template").Select(t => Template(t, me)).ToArray();
                case "GetWebTemplatePageDetails":
                    XElement page = data.Root.Elements("template").Where(t => (string)t.Attribute("name") == (string)a[0])
                        .SelectMany(t => t.Elements("page")).FirstOrDefault(p => (string)p.Attribute("name") == (string)a[1]);
                    return page == null ? new WebTemplatePageOption[0] : page.Elements("option").Select((o, i) => new WebTemplatePageOption
                    {
                        keyword = (string)o.Attribute("keyword"), name = (string)o.Attribute("name"), displayName = (string)o.Attribute("name"),
                        htmlValue = (string)o.Attribute("value"), orderNo = i + 1, optionType = PageOptionType.Text
                    }).ToArray();
                case "SetUserWebTemplate":
                    me.Template = (string)a[0];
                    me.CssKey = (string)a[1];
                    return true;
            }
            throw new NotSupportedException(method);
        }

        static WebTemplateNode Template(XElement t, Account me)
        {
            string name = (string)t.Attribute("name");
            CssStyle css = new CssStyle { StyleKey = name + "-default", StyleName = "Default", HrefLink = "http://www.templates.example/css/" + name + ".css" };
            return new WebTemplateNode
            {
                templateNodeId = (int)t.Attribute("id"), templateNodeName = name, templateLanguageNodeName = name,
                IsSelect = me.Template == name,
                webTemplateStyleLink = new WebTemplateStyleLink { StyleLinkId = "style", DefaultStyle = css, Styles = new[] { css } },
                pages = t.Elements("page").Select(p => new WebTemplatePage { name = (string)p.Attribute("name"), displayName = (string)p.Attribute("name") }).ToArray()
            };
        }

        byte[] TemplatePackage(string name)
        {
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                XElement t = data.Root.Elements("template").FirstOrDefault(x => (string)x.Attribute("name") == name);
                // One folder a language, one page a template page, as the program reads them.
                foreach (XElement p in t == null ? new XElement[0] : t.Elements("page"))
                {
                    using (StreamWriter w = new StreamWriter(archive.CreateEntry("en-us/" + (string)p.Attribute("name") + ".html").Open()))
                        w.Write((string)p.Element("html"));
                }
            }
            return zip.ToArray();
        }

        // ---------- microblog ----------

        void Microblog(HttpListenerContext ctx, Uri url, string body)
        {
            string auth = ctx.Request.Headers["Authorization"];
            string[] credentials = auth != null && auth.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2) : null;
            bool known = credentials != null && data.Root.Elements("microblog").Any(m => (string)m.Attribute("user") == credentials[0] && (string)m.Attribute("password") == credentials[1]);
            // Only /statuses/update.xml is handled as its own call: every other path on this host
            // falls to the branch below, whatever it asks for.
            if (url.AbsolutePath == "/statuses/update.xml")
            {
                if (!known)
                {
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"api\"");
                    Reply(ctx, 401, "text/plain", new byte[0]);
                    return;
                }
                string status = HttpUtility.ParseQueryString(body)["status"];
                lock (Statuses) Statuses.Add(credentials[0] + ": " + status);
                // The answer holds only a status element with its text. The public fanfou API
                // answers a status update with the full status instead, including its id, creation
                // time and posting user.
                Reply(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<status><text>" + HttpUtility.HtmlEncode(status) + "</text></status>"));
            }
            else
            {
                // The statuses posted so far, for a reader.
                StringBuilder xml = new StringBuilder("<statuses>");
                // Every other path gets one list of all statuses posted here so far, by any
                // account, each text headed by the poster's name, and credentials are not checked.
                // The public fanfou API answers each read path, such as a timeline, with its own
                // selection of full status objects.
                lock (Statuses) foreach (string s in Statuses) xml.Append("<status><text>" + HttpUtility.HtmlEncode(s) + "</text></status>");
                Reply(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(xml.Append("</statuses>").ToString()));
            }
        }
    }
}
