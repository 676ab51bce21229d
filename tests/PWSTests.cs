/*
 * Runs the program's web server inside the test process and talks to it over raw TCP, so status
 * lines, headers and bytes are checked exactly as a visitor would receive them. xUnit builds one
 * PWSFixture for the whole PWSTests class and shares it, so every test sees the same shares,
 * server and handler lists. Send writes one request per connection and parses the reply; Get wraps
 * it in the command query layout, and Type and Names read the XML answers. A separate class checks
 * a relay probe against a local TcpListener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Ralvobex.ContentSharing.XmlDB;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.PWSLibrary;
using Sylelor.ContentSharing.Shell;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// The program's web server, started as PWSStatusHandler.PWS_Thread starts it, on loopback,
    /// with a public folder, a public file and a secure folder shared through AppShell and XmlDB.
    /// </summary>
    public class PWSFixture : IDisposable
    {
        /// <summary>
        /// Both the shares and the server use this user id, and the counter test reads share info
        /// back through it.
        /// </summary>
        public const int UserID = 15;
        /// <summary>
        /// Stored on the public file share after it is created; the thumbnail test expects exactly
        /// these bytes back.
        /// </summary>
        public static readonly byte[] StoredThumbnail = { 0x47, 0x49, 0x46, 0x38, 1, 2, 3 };
        public readonly PWSServerHost Server;
        public readonly string Address;
        public readonly string Root;
        public ShareItemInfo Folder, File, Secure, SecureFile;
        /// <summary>
        /// Filled from the server's handler callbacks, each add under a lock on its own list; the
        /// peer command test polls their counts.
        /// </summary>
        public readonly List<string> Zings = new List<string>(), Replies = new List<string>(), Dies = new List<string>();

        public PWSFixture()
        {
            ZaprSettings settings = TestEnvironment.Settings();
            AppShell shell = TestEnvironment.Shell();
            // A fresh folder name per fixture keeps files from an earlier run out of the listings.
            Root = Path.Combine(TestEnvironment.AppData, "pws-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "album", "sub"));
            System.IO.File.WriteAllText(Path.Combine(Root, "album", "sub", "inner.txt"), "inner");
            System.IO.File.WriteAllText(Path.Combine(Root, "album", "a.mp3"), "tune");
            // A real 300 by 200 PNG gives the server an image from which to make a thumbnail.
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(300, 200))
                image.Save(Path.Combine(Root, "album", "b.png"), System.Drawing.Imaging.ImageFormat.Png);
            // Five text files plus a.mp3, b.png and sub give eight visible entries, which the
            // listing test expects to be split over two pages.
            for (int i = 1; i <= 5; i++)
                System.IO.File.WriteAllText(Path.Combine(Root, "album", "f" + i + ".txt"), "file " + i);
            // Marked hidden so the listing test can check that such entries are left out.
            System.IO.File.WriteAllText(Path.Combine(Root, "album", ".hidden"), "secret");
            System.IO.File.SetAttributes(Path.Combine(Root, "album", ".hidden"), FileAttributes.Hidden);
            System.IO.File.WriteAllText(Path.Combine(Root, "report.txt"), "0123456789");
            Directory.CreateDirectory(Path.Combine(Root, "private"));
            System.IO.File.WriteAllText(Path.Combine(Root, "private", "p.txt"), "hush");
            System.IO.File.WriteAllText(Path.Combine(Root, "private1.txt"), "whisper");
            // Placed in AppData, one level above Root, as the target of a path that climbs out of
            // the album share: album/../../outside.txt resolves from Root/album to
            // AppData/outside.txt.
            System.IO.File.WriteAllText(Path.Combine(TestEnvironment.AppData, "outside.txt"), "outside");

            // The owner5 and laptop values reappear as the owner and device fields of every test
            // request URL.
            shell.SetPropertyValue(Library.SylelorPhysicalPath, Root);
            shell.SetPropertyValue(Library.SylelorUserName, "owner5");
            shell.SetPropertyValue(Library.SylelorUserDeviceName, "laptop");
            shell.SetPropertyValue(Library.DomainURL, "http://www.portal.example/");

            ZaprXmlDB db = TestEnvironment.XmlDB();
            // Four shares under MySharing, two public and two secure with the same password; the
            // root listing test expects exactly these four names.
            Folder = Share(db, Path.Combine(Root, "album"), ShareItemSecurity.Public, null);
            File = Share(db, Path.Combine(Root, "report.txt"), ShareItemSecurity.Public, null);
            Secure = Share(db, Path.Combine(Root, "private"), ShareItemSecurity.Secure, "letmein");
            SecureFile = Share(db, Path.Combine(Root, "private1.txt"), ShareItemSecurity.Secure, "letmein");
            // The thumbnail is written onto the share record already added above.
            File.Thumbnail = StoredThumbnail;
            db.ShareItem_SetThumbnail(File);

            settings.PortNumber = -1;
            Server = new PWSServerHost(new ObjectIPInfo { IPAddress = "127.0.0.1" });
            Server.UserID = UserID;
            string started = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            // The address from the startup event, host and port, is the only place the tests learn
            // where the server listens.
            Server.PWSStartupComplete += address => { started = address; ready.Set(); };
            // Signalling on failure too keeps the wait below from running its full ten seconds;
            // Address then stays null and the assertion after it fails.
            Server.PWSStartupFail += (message, code) => ready.Set();
            // The peer command test expects ZING to reach this handler, while HC and ZINGREPLY
            // both reach the zing-reply handler.
            Server.SetHCHandler(p => { lock (Zings) Zings.Add(p); });
            Server.SetDieHandler(p => { lock (Dies) Dies.Add(p); });
            Server.SetZingReplyHandler(p => { lock (Replies) Replies.Add(p); });
            Server.SetRCSList(new string[0]);
            // Start runs on a background thread so the constructor can wait, up to ten seconds,
            // for one of the two startup events.
            new Thread(Server.Start) { IsBackground = true }.Start();
            Assert.True(ready.WaitOne(10000));
            Address = started;
            Assert.NotNull(Address);
        }

        /// <summary>
        /// Prepare must report success before the security and password are set and the record is
        /// added; the returned info is where the tests take hash codes from.
        /// </summary>
        ShareItemInfo Share(ZaprXmlDB db, string path, ShareItemSecurity security, string password)
        {
            ShareItemInfo info = new ShareItemInfo { UserID = UserID, GroupID = (int)ZaprXmlDB.GroupID.MySharing, LocalPath = path };
            Assert.Equal(ZaprXmlDB.ShareItemPrepareResult.Successed, db.ShareItem_Prepare(info));
            info.Security = security;
            info.Password = password;
            Assert.True(db.ShareItem_New(info));
            return info;
        }

        public int Port
        {
            get { return int.Parse(Address.Substring(Address.IndexOf(':') + 1)); }
        }

        public void Dispose()
        {
            Server.StopPWS();
        }
    }

    public class PWSTests : IClassFixture<PWSFixture>
    {
        readonly PWSFixture pws;

        public PWSTests(PWSFixture fixture)
        {
            pws = fixture;
        }

        /// <summary>
        /// Holds a parsed reply: the status line, headers looked up without regard to case, and the
        /// body as raw bytes so binary answers compare exactly.
        /// </summary>
        class Answer
        {
            public string Status = "";
            public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public byte[] Body = new byte[0];
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        /// <summary>
        /// Opens one connection per request and reads until the server closes it. If the connection
        /// stays open, the five-second receive timeout raises an IOException, which is swallowed so
        /// whatever arrived is still parsed.
        /// </summary>
        Answer Send(string request)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", pws.Port))
            {
                NetworkStream stream = client.GetStream();
                byte[] bytes = Encoding.UTF8.GetBytes(request);
                stream.Write(bytes, 0, bytes.Length);
                client.ReceiveTimeout = 5000;
                MemoryStream all = new MemoryStream();
                byte[] buffer = new byte[8192];
                int n;
                try
                {
                    while ((n = stream.Read(buffer, 0, buffer.Length)) > 0) all.Write(buffer, 0, n);
                }
                catch (IOException)
                {
                }
                byte[] data = all.ToArray();
                string raw = Encoding.UTF8.GetString(data);
                // The first blank line ends the header block; without one, as when the server
                // drops the connection unanswered, the answer keeps an empty Status.
                int end = raw.IndexOf("\r\n\r\n");
                Answer answer = new Answer();
                if (end < 0) return answer;
                string[] lines = raw.Substring(0, end).Split(new[] { "\r\n" }, StringSplitOptions.None);
                answer.Status = lines[0];
                foreach (string line in lines.Skip(1))
                {
                    int colon = line.IndexOf(':');
                    // Lines without a name before the colon are skipped, and a repeated header
                    // keeps its last value.
                    if (colon > 0) answer.Headers[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
                }
                // The body offset is counted in bytes of the header text plus the four-byte
                // separator; a reply of just "HTTP/1.1 200 OK" and the blank line gives 15 + 4 =
                // 19, so its body starts at byte 19.
                int headerBytes = Encoding.UTF8.GetByteCount(raw.Substring(0, end + 4));
                answer.Body = data.Skip(headerBytes).ToArray();
                return answer;
            }
        }

        /// <summary>
        /// Builds the command URL as COMMAND?visitor&amp;device&amp;owner5&amp;laptop&amp;target;
        /// each extra header must end with CRLF, and the final CRLF closes the header block.
        /// </summary>
        Answer Get(string command, string target, string extra = "")
        {
            return Send("GET /" + command + "?visitor&device&owner5&laptop&" + target + " HTTP/1.1\r\nHost: 127.0.0.1\r\n" + extra + "\r\n");
        }

        /// <summary>
        /// Reads the type attribute of the root share element; a reply that is not XML makes
        /// LoadXml throw.
        /// </summary>
        static string Type(Answer a)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(a.Text);
            return doc.SelectSingleNode("/share/@type").Value;
        }

        /// <summary>
        /// Collects the filename attribute of every item element at any depth, in document order.
        /// </summary>
        static string[] Names(Answer a)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(a.Text);
            return doc.SelectNodes("//item/@filename").Cast<XmlNode>().Select(n => n.Value).ToArray();
        }

        [Fact]
        public void CheckAnswersHelloAndAnOverlongRequestIsRefused()
        {
            // CHECKZC is expected to answer 200 with the plain body HELLO.
            Answer a = Get("CHECKZC", "x");
            Assert.Contains("200", a.Status);
            Assert.Equal("HELLO", a.Text);

            // A header of pBytesMax characters pushes the request past the server's limit, and the
            // reply is expected to carry no header block at all.
            Answer tooLong = Get("CHECKZC", "x", "X-Pad: " + new string('x', PWSServerHost.pBytesMax) + "\r\n");
            Assert.Equal("", tooLong.Status);

            // A visitor that connects and sends nothing does not hold up the next one.
            using (new TcpClient("127.0.0.1", pws.Port))
                Assert.Equal("HELLO", Get("CHECKZC", "x").Text);
        }

        [Fact]
        public void ListingsOfTheSharesAndOfAFolderPageByPage()
        {
            // Sorted before comparing because the order of the listing is not asserted.
            string[] shares = Names(Get("LISTLINKS", Library.default_PWSRoot));
            Assert.Equal(new[] { "album", "private", "private1.txt", "report.txt" }, shares.OrderBy(n => n));

            Answer first = Get("GETF", pws.Folder.HashCode);
            Assert.Contains("200", first.Status);
            Assert.Equal("List", Type(first));
            string[] page1 = Names(first);
            // cp=2 asks for the second page; the first page is expected to be full and both pages
            // together to hold all eight visible entries.
            string[] page2 = Names(Get("GETF", pws.Folder.HashCode + "&cp=2"));
            Assert.Equal(Templates.PRIVATE_PAGE_ITEM_NUMBER, page1.Length);
            string[] all = page1.Concat(page2).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "a.mp3", "b.png", "f1.txt", "f2.txt", "f3.txt", "f4.txt", "f5.txt", "sub" }, all);
            Assert.DoesNotContain(".hidden", all);

            // A path after the hash, separated by a slash, lists a subfolder of the shared folder.
            Assert.Contains("inner.txt", Names(Get("GETF", pws.Folder.HashCode + "/sub")));
        }

        [Fact]
        public void FilesComeWithTheirMimeTypeAndDownloadsHonourRange()
        {
            Answer file = Get("GET", pws.File.HashCode);
            Assert.Contains("200", file.Status);
            Assert.Equal("0123456789", file.Text);
            Assert.Equal("text/plain", file.Headers["Content-Type"]);

            Answer inFolder = Get("GETF", pws.Folder.HashCode + "/a.mp3");
            Assert.Equal("audio/mpeg", inFolder.Headers["Content-Type"]);
            Assert.Equal("tune", inFolder.Text);

            Answer download = Get("GETD", pws.File.HashCode);
            Assert.StartsWith("attachment", download.Headers["Content-Disposition"]);
            Assert.Equal("0123456789", download.Text);

            // An open-ended range from byte 4 of the ten-byte file gives 206, bytes 4-9/10 and the
            // last six characters, 456789.
            Answer part = Get("GETD", pws.File.HashCode, "Range: bytes=4-\r\n");
            Assert.Contains("206", part.Status);
            Assert.Equal("bytes 4-9/10", part.Headers["Content-Range"]);
            Assert.Equal("456789", part.Text);
        }

        [Fact]
        public void ThumbnailsStoredOrMadeFromAnImage()
        {
            // The stored bytes come back unchanged, while the PNG in the folder gets a thumbnail
            // made on request, whose first two bytes are checked against a fixed prefix.
            Answer stored = Get("GETTHUMB", pws.File.HashCode);
            Assert.Contains("200", stored.Status);
            Assert.Equal(PWSFixture.StoredThumbnail, stored.Body);

            Answer made = Get("GETTHUMB", pws.Folder.HashCode + "/b.png");
            Assert.Contains("200", made.Status);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, made.Body.Take(2).ToArray());
        }

        [Fact]
        public void ASecureShareOpensWithItsPasswordForTheSessionAndASecureFileComesUnderItsName()
        {
            // Without a password or a session, the secure share answers with the password form
            // type.
            Assert.Equal("Password", Type(Get("GETF", pws.Secure.HashCode)));

            string target = "POST /GETF?visitor&device&owner5&laptop&" + pws.Secure.HashCode + " HTTP/1.1\r\nHost: 127.0.0.1\r\n";
            // The Content-Length counts the form body: SecurityPassword= is 17 characters, so
            // guess makes 22 and letmein makes 24.
            Answer wrong = Send(target + "Content-Length: 22\r\n\r\nSecurityPassword=guess");
            Assert.Equal("Password", Type(wrong));

            Answer right = Send(target + "Content-Length: 24\r\n\r\nSecurityPassword=letmein");
            Assert.Equal("List", Type(right));
            Assert.Contains("p.txt", Names(right));
            // Only the name=value part of Set-Cookie is kept, to be sent back as a Cookie header.
            string cookie = right.Headers["Set-Cookie"].Split(';')[0];
            Assert.StartsWith(PWSServerHost.SESSION_NAME + "=", cookie);

            Assert.Equal("List", Type(Get("GETF", pws.Secure.HashCode, "Cookie: " + cookie + "\r\n")));
            // The failed attempt also received a cookie, but that session is expected not to open
            // the share.
            Assert.Equal("Password", Type(Get("GETF", pws.Secure.HashCode, "Cookie: " + wrong.Headers["Set-Cookie"].Split(';')[0] + "\r\n")));

            // A single file comes, once its password is posted, under its own name.
            Answer file = Send("POST /GETF?visitor&device&owner5&laptop&" + pws.SecureFile.HashCode + " HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Length: 24\r\n\r\nSecurityPassword=letmein");
            // The file's content is the body itself, not a listing.
            Assert.Equal("whisper", file.Text);
            Assert.EndsWith("filename=\"private1.txt\"", file.Headers["Content-Disposition"]);
        }

        [Fact]
        public void ViewsAndDownloadsAreCounted()
        {
            ZaprXmlDB db = TestEnvironment.XmlDB();
            ZaprRuntimeInfo runtime = ZaprRuntimeInfo.GetInstance();
            int group = (int)ZaprXmlDB.GroupID.MySharing;
            // Counters are read before the requests because other tests in this class also hit
            // these shares, so only the increase is asserted.
            int views = db.ShareItem_GetInfo(PWSFixture.UserID, group, pws.Folder.HashCode).PageView;
            int downloads = db.ShareItem_GetInfo(PWSFixture.UserID, group, pws.File.HashCode).Download;
            long totalViews = runtime.stat.TotalPageView, totalDownloads = runtime.stat.TotalDownload;

            // One folder listing should add one page view and one file fetch should add one
            // download, both on the share and in the runtime totals.
            Get("GETF", pws.Folder.HashCode);
            Get("GET", pws.File.HashCode);

            Assert.Equal(views + 1, db.ShareItem_GetInfo(PWSFixture.UserID, group, pws.Folder.HashCode).PageView);
            Assert.Equal(downloads + 1, db.ShareItem_GetInfo(PWSFixture.UserID, group, pws.File.HashCode).Download);
            Assert.Equal(totalViews + 1, runtime.stat.TotalPageView);
            Assert.Equal(totalDownloads + 1, runtime.stat.TotalDownload);
        }

        [Fact]
        public void UnknownHashesAndPathsLeavingTheShareAreRedirected()
        {
            // Three cases, each redirected to the invalid-link URL: an unknown hash, a path
            // climbing from the album share to AppData, and a path from the album share up to
            // Root, even though report.txt is itself shared.
            foreach (Answer a in new[] { Get("GETF", "NOSUCHHASH"), Get("GETF", pws.Folder.HashCode + "/../../outside.txt"), Get("GET", pws.Folder.HashCode + "/../report.txt") })
            {
                Assert.Contains("302", a.Status);
                Assert.Equal(CustomErrors.Url_Invalidlink, a.Headers["Location"]);
            }
        }

        [Fact]
        public void PeerCommandsReachTheirHandlers()
        {
            string target = "http://" + pws.Address + "/";
            // Each message hands the part after the question mark to a handler; the numbers at the
            // end tell the four apart.
            new RequestGenerator(target, "ZING?ann&laptop&owner5&laptop&1", 3000).SendSms();
            new RequestGenerator(target, "HC?ann&laptop&owner5&laptop&2", 3000).SendSms();
            new RequestGenerator(target, "ZINGREPLY?ann&laptop&owner5&laptop&3", 3000).SendSms();
            new RequestGenerator(target, "DIE?ann&laptop&owner5&laptop&4", 3000).SendSms();
            DateTime until = DateTime.Now.AddSeconds(15);
            while (DateTime.Now < until && (pws.Zings.Count < 1 || pws.Replies.Count < 2 || pws.Dies.Count < 1)) Thread.Sleep(100);
            Assert.Equal(new[] { "ann&laptop&owner5&laptop&1" }, pws.Zings);
            // The two replies may arrive in either order, so they are sorted before comparing.
            Assert.Equal(new[] { "ann&laptop&owner5&laptop&2", "ann&laptop&owner5&laptop&3" }, pws.Replies.OrderBy(r => r));
            Assert.Equal(new[] { "ann&laptop&owner5&laptop&4" }, pws.Dies);
        }
    }
}

namespace Ralvobex.Tests
{
    public class RelayProbeTests
    {
        [Fact]
        public void ARelayAnswersOnlyWhileItListens()
        {
            // Port 0 gives a free loopback port, which is read back to build a host:port address.
            System.Net.Sockets.TcpListener relay = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            relay.Start();
            string address = "127.0.0.1:" + ((System.Net.IPEndPoint)relay.LocalEndpoint).Port;
            // While the listener is open both checks succeed; after Stop the same address fails,
            // and an empty address fails too.
            Assert.True(new Sylelor.ContentSharing.Networking.QuickestRcsServer(address).isRCSAlive(false));
            Assert.True(new Sylelor.ContentSharing.Networking.QuickestRcsServer().PingHost(address));
            relay.Stop();
            Assert.False(new Sylelor.ContentSharing.Networking.QuickestRcsServer(address).isRCSAlive(false));
            Assert.False(new Sylelor.ContentSharing.Networking.QuickestRcsServer("").isRCSAlive(true));
        }
    }
}
