/*
 * Serves one request per instance over an accepted socket: the constructor stores the command, the
 * argument string, the session and the POST body, and HandleConnection does all the work before
 * closing. HandleConnection reads gid and cp, splits the arguments on '&', and treats the fifth
 * token as the requested hash path. It stores any posted password in the session, then sends the
 * request to the share list, the thumbnail handler or the generic GET handler. The generic GET
 * handler resolves the hash through the XML database, enforces the share password, keeps sub paths
 * inside the share, and then streams a file or builds a paged XML listing. Every response goes
 * through one of the header writers followed by SendToBrowser. In RCS mode the header is preceded
 * by a 15-character length prefix, and the socket is left open while an event is raised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Ralvobex.ContentSharing.Localization;
using System.Collections;

namespace Sylelor.ContentSharing.PWSLibrary
{
    #region Class HTTP
    /// <summary>
    /// HTTP Class
    /// </summary>
    public class WebServer
    {
        #region private member variables
        
        /// <summary>
        /// Shared application shell instance, used for configuration properties, MIME lookup,
        /// hash-to-path resolution and thumbnails.
        /// </summary>
        Shell.AppShell _appShell = Shell.AppShell.GetAppShellInstance();

        /// <summary>
        /// Physical path of the server's own files. Fallback thumbnail images are looked up in the
        /// server cache under this root joined with an image file name.
        /// </summary>
        string sMyWebServerRoot;
        /// <summary>
        /// Every status line starts with this version string, and callers pass status codes with a
        /// leading space, so "HTTP/1.1" plus " 200 OK" forms the full line.
        /// </summary>
        private string sHttpVersion = "HTTP/1.1";
        private byte[] bReceive = new byte[1024];
        /// <summary>
        /// Every send and the final shutdown in CloseSocket go through this socket; in RCS mode it
        /// is not closed by this class.
        /// </summary>
        private Socket mySocket;
        private string myUserName;
        private string myDeviceName;
        /// <summary>
        /// Set by ProcessCommand_GetF to the hash plus sub path, with forward slashes, and handed
        /// to the HTML parser as its navigation URL.
        /// </summary>
        private string navigationUrl = "";
        /// <summary>
        /// Selects "attachment" rather than a bare filename in Content-Disposition. It is set for
        /// GETD? requests and for POSTed requests to a secure file after the password matched.
        /// </summary>
        private bool isRequiredDownloadHeader = false;
        private bool isZaprClient = false;
        /// <summary>
        /// The command holds the protocol token such as "GET?" or "GETD?"; args holds the rest of
        /// the request line, which is split on '&amp;'.
        /// </summary>
        private string command = "";
        private string args = "";
        /// <summary>
        /// The arguments split on '&amp;'. Indexes 0 to 3 are fixed parameters copied into every
        /// generated link, and index 4 is the URL-decoded hash path, e.g. "rootHash/sub/file.jpg".
        /// </summary>
        private string[] tokensUrl = null;
        /// <summary>
        /// Passed to ConvertToRecords, where true appends "2" and false appends "0" to each record.
        /// </summary>
        private bool isFolderPrivate = false;
        /// <summary>
        /// Static, so it is shared by every WebServer instance; ListFiles copies it into
        /// isFolderPrivate.
        /// </summary>
        private static bool isSecurityNull = false;
        /// <summary>
        /// Language code used for template cache keys, localized strings and the XSLT language of
        /// the XML pages.
        /// </summary>
        private string lang = "";
        /// <summary>
        /// HTTP method of the request, compared case-insensitively with "post" when deciding
        /// whether a secure file is sent as an attachment.
        /// </summary>
        private string _actionMethod = "";
        /// <summary>
        /// The first four tokens of the request joined with '&amp;', e.g. "a&amp;b&amp;c&amp;d".
        /// Every GETF?, GET?, GETD? and GETTHUMB? link this class generates starts with it, so
        /// navigation keeps those parameters.
        /// </summary>
        private string urlFixedParams = "";
        #endregion

        /// <summary>
        /// The constructor resets the backing field to false; nothing in this class reads it.
        /// </summary>
        public bool IsShowAllShare
        {
            get { return _isShowAllShare; }
            set { _isShowAllShare = value; }
        }

        /// <summary>
        /// Request session supplying the cookie state for Set-Cookie and the map from root hash to
        /// entered password. Every header writer dereferences it, so it must not be null.
        /// </summary>
        private PWSession _session = null;

        /// <summary>
        /// Raw POST body. SetSecurityPassword searches it for "SecurityPassword=", so it is
        /// expected to be non-null when a request is handled.
        /// </summary>
        private string _postParams = null;

        private bool _isShowAllShare = false;

        /// <summary>
        /// Byte offset to resume a download from, with -1 meaning the whole file. A non-negative
        /// value turns the file header into 206 Partial Content and makes the file stream seek
        /// before reading.
        /// </summary>
        private long posResume = -1;

        /// <summary>
        /// Owner whose shares, groups and memberships are looked up in the XML database. It must be
        /// set before HandleConnection, because ParseGroupID and every share lookup read it.
        /// </summary>
        public int UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// Raised in RCS mode instead of closing the socket.
        /// </summary>
        public event ReceiveKeepAliveTimerResetHandler ReceiveKeepAliveTimerResetComplete;

        /// <summary>
        /// Only stores request state; nothing is sent here. An exception from the app shell is
        /// logged and swallowed, which leaves the remaining fields at their defaults.
        /// </summary>
        public WebServer(Socket s, string message, string protocol, string lang, long posResume, PWSession session, string actionMethod, string postParams)
        {
            try
            {
                mySocket = s;
                sMyWebServerRoot = _appShell.GetPropertyValue(Common.Library.SylelorPhysicalPath);
                myUserName = _appShell.GetPropertyValue(Common.Library.SylelorUserName);
                myDeviceName = _appShell.GetPropertyValue(Common.Library.SylelorUserDeviceName);

                command = protocol; args = message;
                this.lang = lang; _session = session;
                this._actionMethod = actionMethod; this._postParams = postParams;
                this._isShowAllShare = false;

                // Only GETD? keeps the resume offset. For example GETD? with posResume 4000 yields
                // a 206 response starting at byte 4000, while GET? with the same value sends the
                // whole file.
                if (command.Equals("GETD?") )
                {
                    this.posResume = posResume;
                }
                else
                {
                    this.posResume = -1;
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer:" + ex.ToString());
            }
        }

        /// <summary>
        /// Get mime type accoring to file extension name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetMimeType(string fileName)
        {
            try
            {
                
                // Suffixes are compared case-sensitively, so "a.html" gives text/html but "A.HTML"
                // falls through to application/octet-stream.
                if (fileName.EndsWith(".htm") || fileName.EndsWith(".html"))
                {
                    return "text/html";
                }
                if (fileName.EndsWith(".jpg") || fileName.EndsWith(".jpeg"))
                {
                    return "image/jpeg";
                }
                if (fileName.EndsWith(".gif"))
                {
                    return "image/gif";
                }
                if (fileName.EndsWith(".txt"))
                {
                    return "text/plain";
                }
                if (fileName.EndsWith(".pdf"))
                {
                    return "application/pdf";
                }
                return "application/octet-stream";
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GetMimeType:" + ex.ToString());
                return "application/octet-stream";
            }
        }

        /// <summary>
        /// This function takes header and sends it to the client browser 
        /// </summary>
        /// <param name="sHttpVersion"></param>
        /// <param name="sMIMEHeader"></param>
        /// <param name="iTotBytes"></param>
        /// <param name="sStatusCode"></param>
        private void SendHeader(string sHttpVersion, string sMIMEHeader, long iTotBytes, string sStatusCode)
        {
            try
            {
                // Clearing the offset here means a later call to the five-argument overload on
                // this instance sends a full 200 response with a plain Content-Length.
                posResume = -1; // download from beginning

                // if Mime type is not provided set default to text/html
                StringBuilder sBuffer = new StringBuilder();

                // This line carries the blank line that ends the header block, so it is appended
                // after all other headers and after the RCS length prefix is computed.
                string contentLengh = "Content-Length: " + iTotBytes + "\r\n\r\n";

                // An empty MIME type becomes text/html; error paths pass "" so their text bodies
                // go out as HTML.
                if (sMIMEHeader.Length == 0)
                {
                    sMIMEHeader = "text/html";
                }
                sBuffer.Append(sHttpVersion);
                sBuffer.Append(sStatusCode + "\r\n");
                sBuffer.Append("Server: MyWebServer-b\r\n");
                sBuffer.Append("Content-Type: " + sMIMEHeader + "\r\n");

                // Set-Cookie is written only when the session cookie changed, and
                // isWriteCookieHeader(false) is called after the header is appended.
                if (_session.Cookie.Changed)
                {
                    sBuffer.Append("Set-Cookie: " + _session.Cookie.GetSetCookieHeader() + "\r\n");
                    sBuffer.Append("Cache-Control: private\r\n");
                    _session.isWriteCookieHeader(false);
                }
                sBuffer.Append("P3P: CP=\"CAO PSA OUR\"\r\n");
                sBuffer.Append("Accept-Ranges: bytes\r\n");
                sBuffer.Append("Pragma: no-cache \r\n");

                #region RCS Mode Connection Interpret
                // In RCS mode a length prefix goes out before the header. It is the body byte
                // count plus the UTF-8 size of the headers so far plus the Content-Length line,
                // written in decimal and padded with 'x' to 15 characters. Example: a 5-byte body,
                // 180 header bytes and "Content-Length: 5\r\n\r\n" (21 characters) give 206, sent
                // as "206xxxxxxxxxxxx". The prefix does not count itself.
                if (PWSServerHost.InRCSMode)
                {
                    // Appended before the length is measured so that its bytes are included in the
                    // prefix.
                    sBuffer.Append("Connection: closed \r\n");

                    long streamLength = iTotBytes; //stream contentlength
                    streamLength += Encoding.UTF8.GetByteCount(sBuffer.ToString());
                    streamLength += contentLengh.Length;
                    string packetLength = Convert.ToString(streamLength);
                    // Pads by appending 'x' until the string is 15 characters long; a number that
                    // already has 15 or more digits is sent unchanged.
                    for (; packetLength.Length < 15; packetLength += "x") ;
                    SendToBrowser(Encoding.UTF8.GetBytes(packetLength));
                }
                #endregion
                sBuffer.Append(contentLengh);

                // Send to the browser
                byte[] sBufferByte = Encoding.UTF8.GetBytes(sBuffer.ToString());
                // The header bytes follow the RCS prefix, if any, on the same socket, and the
                // caller sends the body next.
                SendToBrowser(sBufferByte);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-SendHeader:" + ex.ToString());
            }
        }

        /// <summary>
        /// This function takes header plus the file name sent as Content-Disposition.
        /// </summary>
        /// <param name="sHttpVersion"></param>
        /// <param name="sMIMEHeader"></param>
        /// <param name="iTotBytes"></param>
        /// <param name="sStatusCode"></param>
        /// <param name="fileName"></param>
        private void SendHeader(string sHttpVersion, string sMIMEHeader, long iTotBytes, string sStatusCode, string fileName)
        {
            try
            {
                // Any non-negative resume offset overrides the status the caller passed, so the
                // file path always passes " 200 OK" and lets this decide.
                if (posResume >= 0)
                {
                    sStatusCode = " 206 Partial Content";
                }

                StringBuilder sBuffer = new StringBuilder();

                string contentLengh = "Content-Length: " + iTotBytes + "\r\n\r\n";
                // iTotBytes is the full file length here. Example: a 10000-byte file resumed at
                // 4000 gives "Content-Range: bytes 4000-9999/10000" and Content-Length 6000.
                if (posResume >= 0)
                {
                    contentLengh = "Content-Range: bytes " + posResume + "-" + (iTotBytes - 1) +
                        "/" + iTotBytes +
                        "\r\nContent-Length: " + (iTotBytes - posResume) + "\r\n\r\n";
                }

                if (sMIMEHeader.Length == 0)
                {
                    sMIMEHeader = "text/html";
                }

                sBuffer.Append(sHttpVersion);
                sBuffer.Append(sStatusCode + "\r\n");
                sBuffer.Append("Server: MyWebServer-b\r\n");
                sBuffer.Append("Content-Type: ");
                sBuffer.Append(sMIMEHeader + "\r\n");
                if (_session.Cookie.Changed)
                {
                    sBuffer.Append("Set-Cookie: " + _session.Cookie.GetSetCookieHeader() + "\r\n");
                    sBuffer.Append("Cache-Control: private\r\n");
                    _session.isWriteCookieHeader(false);
                }

                sBuffer.Append("P3P: CP=\"CAO PSA OUR\"\r\n");
                sBuffer.Append("Accept-Ranges: bytes\r\n");
                sBuffer.Append("Pragma: no-cache \r\n");

                // The file name is URL-encoded and each '+' produced for a space is replaced by
                // %20, so "my file.txt" goes out as "my%20file.txt". Attachment is requested only
                // when the download flag is set.
                if (isRequiredDownloadHeader)
                {
                    sBuffer.Append("Content-Disposition: attachment; filename=\"" + System.Web.HttpUtility.UrlEncode(fileName).Replace("+","%20") + "\"\r\n");
                }
                else
                {
                    sBuffer.Append("Content-Disposition: filename=\"" + System.Web.HttpUtility.UrlEncode(fileName).Replace("+", "%20") + "\"\r\n");
                }

                #region RCS Mode Connection Interpret
                if (PWSServerHost.InRCSMode)
                {
                    sBuffer.Append("Connection: closed \r\n");

                    // When resuming, the body counted in the RCS prefix is the remaining bytes
                    // rather than the whole file, matching the Content-Length written below.
                    long headerLength = posResume >= 0 ? iTotBytes - posResume : iTotBytes; //stream contentlength
                    headerLength += Encoding.UTF8.GetByteCount(sBuffer.ToString()); //Headers
                    headerLength += contentLengh.Length;

                    string packetLength = Convert.ToString(headerLength);
                    for (; packetLength.Length < 15; packetLength += "x") ;
                    SendToBrowser(Encoding.UTF8.GetBytes(packetLength));
                }
                #endregion

                sBuffer.Append(contentLengh);

                byte[] sBufferByte = Encoding.UTF8.GetBytes(sBuffer.ToString());
                // Header bytes only; the caller streams the file body with SendToBrowser after
                // this returns.
                SendToBrowser(sBufferByte);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-SendHeader:" + ex.ToString());
            }
        }

        /// <summary>
        /// This function takes header1 to redirect browser.
        /// </summary>
        /// <param name="sHttpVersion"></param>
        /// <param name="sStatusCode"></param>
        /// <param name="sRedirectUrl"></param>
        private void SendRedirectHead(string sHttpVersion, string sStatusCode, string sRedirectUrl)
        {
            // Builds a 302-style header with an empty body and a Location header. In RCS mode the
            // prefix counts only the headers and the Content-Length line, since no body follows.
            try
            {
                StringBuilder sBuffer = new StringBuilder();

                // A zero length tells the client that nothing follows the header block.
                string contentLengh = "Content-Length: 0\r\n\r\n";
                string sMIMEHeader = "text/html";

                sBuffer.Append(sHttpVersion);
                sBuffer.Append(sStatusCode + "\r\n");
                sBuffer.Append("Server: MyWebServer-b\r\n");
                sBuffer.Append("Content-Type: " + sMIMEHeader + "\r\n");
                if (_session.Cookie.Changed)
                {
                    sBuffer.Append("Set-Cookie: " + _session.Cookie.GetSetCookieHeader() + "\r\n");
                    sBuffer.Append("Cache-Control: private\r\n");
                    _session.isWriteCookieHeader(false);
                }
                sBuffer.Append("P3P: CP=\"CAO PSA OUR\"\r\n");
                sBuffer.Append("Accept-Ranges: bytes\r\n");
                sBuffer.Append("Pragma: no-cache \r\n");
                // The redirect target is written exactly as given, with no encoding.
                sBuffer.Append("Location: " + sRedirectUrl + " \r\n");

                #region RCS Mode Connection Interpret
                if (PWSServerHost.InRCSMode)
                {
                    sBuffer.Append("Connection: closed \r\n");

                    long headerLength = Encoding.UTF8.GetByteCount(sBuffer.ToString());
                    headerLength += contentLengh.Length;

                    string packetLength = Convert.ToString(headerLength);
                    for (; packetLength.Length < 15; packetLength += "x") ;
                    SendToBrowser(Encoding.UTF8.GetBytes(packetLength));
                }
                #endregion
                sBuffer.Append(contentLengh);

                byte[] sBufferByte = Encoding.UTF8.GetBytes(sBuffer.ToString());
                SendToBrowser(sBufferByte);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-SendRedirectHead:" + ex.ToString());
            }
        }

        /// <summary>
        /// this function takes string for input and sends it to the client browser
        /// </summary>
        /// <param name="sData"></param>
        /// <returns></returns>
        private void SendToBrowser(String sData)
        {
            // Encodes the text as UTF-8 and hands it to the byte overload; the overload's byte
            // count is discarded.
            try
            {
                SendToBrowser(Encoding.UTF8.GetBytes(sData));
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-SendToBrowser:" + ex.ToString());
            }
        }

        /// <summary>
        /// this function takes byte array and sends it to the client browser
        /// </summary>
        /// <param name="bSendData"></param>
        /// <returns></returns>
        private int SendToBrowser(Byte[] bSendData)
        {
            // Sends the array in chunks of at most 4096 bytes and returns how many bytes the
            // socket accepted. Example: 10000 bytes go out as 4096, 4096 and then 1808, returning
            // 10000. An empty array makes a single zero-length send and returns 0. A socket that
            // stops reporting Connected ends the loop early, and the partial count is returned.
            int iRes = 0;
            int numBytes = bSendData.Length;
            int iTotBytes = 0;
            int sum = 0;
            int packetLength = 4096; //4k packet length
            // A short array is sent in one call, e.g. 300 bytes gives a 300-byte chunk instead of
            // asking for 4096.
            packetLength = packetLength > numBytes ? numBytes : packetLength;

            try
            {

                do
                {
                    if (mySocket.Connected)
                    {
                        // The send starts at the running offset, so each chunk continues where the
                        // previous one ended.
                        iRes = mySocket.Send(bSendData, iTotBytes, packetLength, SocketFlags.None);

                        if (iRes == -1)
                        {
                            Common.TraceLog.WriteToTrace("Socket Send Error :" + mySocket.Connected + "\tSocket cannot Send Packet");
                            break;
                        }
                        iTotBytes += iRes;
                        sum += iRes;

                        // Shrinks the final chunk to what remains, so the send never reads past
                        // the end of the array.
                        if (packetLength > numBytes - sum)
                        {
                            packetLength = numBytes - sum;
                        }
                    }
                } while (sum < numBytes && mySocket.Connected);
            }
            catch (SocketException socketEx)
            {
                Common.TraceLog.WriteForPWS("In SendToBrowser(Byte[] bSendData) Exception:" + socketEx.ErrorCode + "\t" + socketEx.Message + "\t" + socketEx.StackTrace);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("In SendToBrowser(Byte[] bSendData) Exception:" + ex.Message + "\t" + ex.StackTrace);
            }

            // Exceptions are logged rather than rethrown, so callers learn about a failed send
            // only through a short or zero count; the file streaming loop uses a zero count to
            // stop.
            return sum;
        }

        /// <summary>
        /// Exposes the request session; the security checks read entered passwords from it by root
        /// hash.
        /// </summary>
        public PWSession Session{
            get{
                return this._session;
            }
        }

        /// <summary>
        /// Saves a password posted by the password form under the root hash of the request, which
        /// is the text of token 4 before its first '/'. Example: token "h1/sub/a.jpg" and body
        /// "SecurityPassword=pw1&amp;go=1" store "pw1" under "h1". The value is stored as it
        /// appears in the body, without URL decoding, and the security checks compare it with the
        /// share's password later in the same request.
        /// </summary>
        private void SetSecurityPassword()
        {
            string tempArgs = "";
            if (tokensUrl[4].IndexOf("/") > -1)
            {
                tempArgs = tokensUrl[4].Substring(0, tokensUrl[4].IndexOf("/"));
            }
            else
            {
                tempArgs = tokensUrl[4];
            }

            int indexPassword = _postParams.IndexOf("SecurityPassword=");
            if (indexPassword > -1)
            {
                int indexOfPassword = _postParams.IndexOf('&', indexPassword);
                if (indexOfPassword > -1)
                {
                    // The start offset skips the field name; the length runs to the '&', so
                    // "SecurityPassword=pw1&x" yields "pw1".
                    string passvalue = _postParams.Substring(indexPassword + "SecurityPassword=".Length, indexOfPassword - indexPassword - "SecurityPassword=".Length);
                    _session.Add(tempArgs, passvalue);
                }
                else
                {
                    // With no following '&' the value runs to the end of the trimmed body.
                    _session.Add(tempArgs, _postParams.Trim().Substring(indexPassword + "SecurityPassword=".Length));
                }
            }
        }

        /// <summary>
        /// The owner's ID backing the UserID property.
        /// </summary>
        private int userID;
        /// <summary>
        /// Group whose shares are listed. ParseUrlParams sets it from gid: -1 means no group, and
        /// -2 is kept without a membership check.
        /// </summary>
        private int groupID;
        /// <summary>
        /// One-based page number parsed from cp, defaulting to 1.
        /// </summary>
        private int requestPage;
        /// <summary>
        /// Main processing block of httprequest
        /// </summary>
        public void HandleConnection()
        {
            try
            {
                // The CHECKZC? probe is answered with a 5-byte "HELLO" before any argument
                // parsing, so it works with any argument string; the finally block still runs and
                // closes the connection.
                if (command.Equals("CHECKZC?"))
                {
                    SendHeader(sHttpVersion, "", "HELLO".Length, " 200 OK");
                    SendToBrowser("HELLO");
                    return;
                }

                // gid and cp are parsed before dispatch because the list and folder handlers read
                // groupID and requestPage.
                ParseUrlParams();

                // The split needs at least five tokens. Four or fewer throw, which the catch below
                // turns into a redirect to the invalid-link page.
                tokensUrl = args.Split(new char[] { '&' });
                if (tokensUrl.Length <= 4)
                {
                    throw new Exception("Invalid request:");
                }

                // For example args "a&b&c&d&h1/x.jpg" give urlFixedParams "a&b&c&d".
                urlFixedParams = String.Join("&", tokensUrl, 0, 4);

                if (tokensUrl.Length >= 5)
                {
                    // Only the hash path token is decoded, so an encoded '/' inside it becomes a
                    // path separator that the handlers split on.
                    tokensUrl[4] = System.Web.HttpUtility.UrlDecode(tokensUrl[4]);
                }
                // The posted password is stored before dispatch, so the same request that submits
                // the password form can already pass the security check.
                SetSecurityPassword();

                // GET?, GETD? and GETF? share one handler; GETD? differs only by requesting an
                // attachment. A command not listed sends nothing, and the connection is still
                // closed.
                switch (command)
                {
                    case "LISTLINKS?":
                        processCommand_LIST();
                        break;
                    case "GETTHUMB?":
                        processCommand_THUMB();
                        break;
                    case "GET?":
                        processCommand_GenericGET();
                        break;
                    case "GETD?":
                        isRequiredDownloadHeader = true;
                        processCommand_GenericGET();
                        break;
                    case "GETF?":
                        processCommand_GenericGET();
                        break;
                    case "CHECKZC?":
                        SendHeader(sHttpVersion, "", "HELLO".Length, " 200 OK");
                        SendToBrowser("HELLO");
                        break;
                }
            }catch( Exception ex){
                // Reached mainly by parse failures, because the command handlers catch and answer
                // their own errors.
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("WebServer-HandleConnection:" + ex.ToString());
            }finally{
                // Runs on every path, including the early CHECKZC? return. It closes the socket,
                // or in RCS mode only raises the keep-alive event.
                CloseSocket();
            }            
        }

        /// <summary>
        /// Lists the shares of the current user and group for the requested page. The database page
        /// index is zero-based, hence requestPage - 1, and it reports the total item count through
        /// iItemCount. The root hash path and a null share record make the XML generator build a
        /// top-level list with only the root crumb.
        /// </summary>
        private void processCommand_LIST()
        {
            try
            {
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                XmlDataParam xmlParam = new XmlDataParam();
                xmlParam.iPageSize = getDiyPageItems();
                xmlParam.hashPath = Common.Library.default_PWSRoot;
                xmlParam.infoHashCode = null;
                xmlParam.arrInfo = xmlDbInstance.ShareItem_ListGroup(userID, groupID, requestPage - 1, xmlParam.iPageSize, ref xmlParam.iItemCount);
                xmlParam.xslType = "List";
                xmlParam.iCurrentPage = requestPage;
                ZaprGroup_XmlData_Generator(xmlParam);
            }
            catch(Exception ex){
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error in WebServer Class processCommand_LIST: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Scans for the first parameter containing "cp=" anywhere in it and turns the text after
        /// it into a one-based first record. Example: "cp=3" with 6 items per page sets currentPage
        /// to 3 and returns (3-1)*6+1 = 13, while cp of 1 or less returns 1. Without any cp
        /// parameter it returns 1 and leaves currentPage untouched. A non-numeric value throws from
        /// Convert.ToInt32 to the caller.
        /// </summary>
        private int GetStartRecordNumber(string[] requestParams, ref int currentPage)
        {
            int startRecord = 1;
            string tempCurrentPage = "";
            int indexCurrentPage = -1;
            for (int i = 0; i < requestParams.Length; i++)
            {
                if (requestParams[i].IndexOf("cp=") > -1)
                {
                    indexCurrentPage = requestParams[i].IndexOf("cp=");
                    tempCurrentPage = requestParams[i].Substring(indexCurrentPage + 3);
                    currentPage = tempCurrentPage == null ? 1 : Convert.ToInt32(tempCurrentPage);
                    startRecord = currentPage <= 1 ? 1 : (currentPage - 1) * getDiyPageItems() + 1;
                    break;
                }
            }
            return startRecord;
        }

        /// <summary>
        /// Builds the password page for a secure share as an XML page with a single item. When the
        /// requested path is a sub item of the share rather than its root, a one-entry record is
        /// built from the file system for that folder or file; otherwise the share record itself is
        /// shown. The page is sent by ZaprGroup_XmlData_Generator, which keeps the "Password" XSL
        /// type because the item list is not empty.
        /// </summary>
        private void GenerateHTMLData_NeedPasswordCommand(XmlDataParam param, Common.ItemType type, string fullPath)
        {
            try
            {
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                param.iCurrentPage = 1;
                param.iItemCount = 1;
                // A null share record skips the file-system branch and puts a null item into the
                // list.
                if (param.infoHashCode != null && param.infoHashCode.LocalPath != fullPath)
                {
                    System.Collections.Generic.List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo> arrInfo
                        = new System.Collections.Generic.List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo>();

                    if (type == Common.ItemType.Folder)
                    {
                        // A start of 0 means every visible entry qualifies, so the single folder
                        // is added unless it is hidden, in which case the list stays empty and the
                        // page falls back to the "Empty" type.
                        FillFolderInfo(new System.IO.DirectoryInfo[] { new System.IO.DirectoryInfo(fullPath) }, arrInfo, 0, param);
                    }
                    else if (type == Common.ItemType.File)
                    {
                        FillFileInfo(new System.IO.FileInfo[] { new System.IO.FileInfo(fullPath) }, arrInfo, 0, param);
                    }
                    else
                    {
                        // Root and Invalid types have no password page here; throwing sends the
                        // invalid-link redirect from the catch below.
                        throw new Exception("Invalid Link");
                    }
                    param.arrInfo = arrInfo.ToArray();
                }
                else
                {
                    param.arrInfo = new Ralvobex.ContentSharing.XmlDB.ShareItemInfo[] { param.infoHashCode };
                }
                
                ZaprGroup_XmlData_Generator(param);
                
            }
            catch (Exception ex)
            {
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error in WebServer Class GenerateHTMLData_LISTCommand: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Record-string variant of the password page. It loads and DIY-parses the password
        /// template and then sends XML through XmlData_Generator with the "Password" XSL type and
        /// the security flag set. Failures inside answer with the invalid-link redirect.
        /// </summary>
        private void GenerateHTMLData_NeedPasswordCommand(string userKey, string metadata
            , string[] records, string requestedFolderhashCode, string comments)
        {
            try
            {
                string parseErr = "";

                string innerTemplate = null;
                try
                {
                    innerTemplate = GetTemplate("SecurityPasswordTemplate");
                    innerTemplate = ParseDiyTags("OnePageTemplate", innerTemplate);

                    if (parseErr.Length <= 1)
                    {
                        XmlData_Generator(requestedFolderhashCode, records, metadata, "Password", comments, true);
                    }
                }
                catch (Exception ex)
                {
                    SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                    Common.TraceLog.WriteForPWS("Error in WebServer Class GenerateHTMLData_LISTCommand: " + System.Threading.Thread.CurrentThread.Name
                        + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GenerateHTMLData_LISTCommand:" + ex.ToString());
            }
        }

        /// <summary>
        /// Answers a list request as the XML of a PWSLISTDS data set. Each record is split on the
        /// column separator into one row, and a thumbnail is fetched only when column 8 is not "0".
        /// The heading is the configured user name for the root hash and the hash itself otherwise.
        /// Errors send the error text with a 200 status instead of the XML.
        /// </summary>
        private void GenerateXMLData_LISTCommand(string requesterID, string metadata
            , string[] records, string requestedfolderhashCode)
        {
            try
            {
                Common.PWSLISTDS.ListLinksRow row = null;
                Common.PWSLISTDS restDS = new Common.PWSLISTDS();
                string[] columnDetail = null;
                string returnString = "";
                string mimeType = "text/xml";

                try
                {
                    // For the root request the heading is the configured user name; for any other
                    // hash it is the hash itself.
                    restDS.ListLinks.ExtendedProperties.Add("Heading", (requestedfolderhashCode.Equals(Common.Library.default_PWSRoot) ?
                        _appShell.GetPropertyValue(Common.Library.SylelorUserName) : requestedfolderhashCode));

                    restDS.ListLinks.ExtendedProperties.Add("Main Comments", "I am a testing Main Comments....");

                    for (int count = 0; count < records.Length; count++)
                    {
                        //	fullPath	fileName	hashcode	lastModified	createdTime	fileSize	comment	isHavingThumbnail	isFolder
                        columnDetail = records[count].Split(Common.Library.ColumnSplitCharacter.ToCharArray());

                        row = restDS.ListLinks.NewListLinksRow();

                        // Any value other than "0" in column 8 triggers a thumbnail fetch by the
                        // hash in column 1; "0" stores an empty byte array so the column is never
                        // null.
                        if (!(columnDetail[8].Equals("0")))
                        {
                            row["Thumbnail"] = _appShell.GetThumbNail(columnDetail[1], _appShell.GetPropertyValue(Common.Library.SylelorUserName));
                        }
                        else
                        {
                            row["Thumbnail"] = new byte[0];
                        }

                        row["DisplayName"] = columnDetail[2];
                        row["CallbackURL"] = GetCallbackURL(requesterID, columnDetail[1], "");
                        row["FileName"] = GetFileName(columnDetail[0]);
                        row["Comments"] = columnDetail[7];
                        row["FileSize"] = columnDetail[6];
                        // Column 4 holds ticks, e.g. 0 becomes midnight of 1 January year 1,
                        // formatted with the current culture.
                        row["LastModified"] = new DateTime(Convert.ToInt64(columnDetail[4])).ToString();
                        row["Status"] = 1;

                        restDS.ListLinks.AddListLinksRow(row);
                    }

                    returnString = restDS.GetXml();

                    // The Content-Length is the UTF-8 byte count, not the character count, so
                    // non-ASCII file names do not cut the body short.
                    SendHeader(sHttpVersion, mimeType, Encoding.UTF8.GetByteCount(returnString), " 200 OK");
                    SendToBrowser(Encoding.UTF8.GetBytes(returnString));

                }
                catch (Exception ex)
                {
                    string errorInfo = Common.CustomErrors.ListLinkRequestProcessError + ex.Message + "\r\n Stack Trace:" + ex.StackTrace;
                    SendHeader(sHttpVersion, "", Encoding.UTF8.GetByteCount(errorInfo), " 200 OK");
                    SendToBrowser(errorInfo);

                    Common.TraceLog.WriteForPWS("Error in WebServer Class processCommand_LIST: " + System.Threading.Thread.CurrentThread.Name
                        + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GenerateXMLData_LISTCommand:" + ex.ToString());
            }
        }

        /// <summary>
        /// Get PWS call back url
        /// </summary>
        /// <returns>the callback url</returns>
        private string GetCallbackURL(string requesterID, string ItemHashCode, string PWSIPAddress)
        {
            // Joins an address prefix, "GETLINK?", the requester and the item hash. Example:
            // ("u1", "h9", "") gives "GETLINK?u1&h9".
            try
            {
                string returnString = "";
                returnString = PWSIPAddress + "GETLINK?" + requesterID + "&" + ItemHashCode;
                return returnString;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GetCallbackURL:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Retrieve file name from complete path
        /// </summary>
        private string GetFileName(string filePath)
        {
            // Returns the text after the last backslash. Without a backslash, LastIndexOf gives -1
            // and the index becomes 0, so the whole string comes back; "C:\a\b.txt" gives "b.txt"
            // and a trailing backslash gives "".
            try
            {
                int index = filePath.LastIndexOf("\\") + 1;
                if (index > -1)
                {
                    return filePath.Substring(index);
                }
                return "";
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GetFileName:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Generate HTML Data (List Command)
        /// </summary>
        private void GenerateHTMLData_LISTCommand(string userKey, string metadata
            , string[] records, string requestedFolderhashCode, string comments)
        {
            // Renders the HTML list view by filling ListViewTemplate rows into MainTemplate
            // through StartParseProcess and sending the result as text/html. A null result from
            // StartParseProcess makes GetByteCount throw, and the inner catch answers with the
            // invalid-link redirect.
            try
            {
                string parseErr = "";

                string returnData = "";
                string mimeType = "text/html";

                string mainTemplate = null;
                string innerTemplate = null;

                try
                {
                    // Both templates come from the per-language cache and then have the selected
                    // template's DIY keys replaced before parsing.
                    innerTemplate = GetTemplate("ListViewTemplate");
                    innerTemplate = ParseDiyTags("ListViewTemplate", innerTemplate);

                    mainTemplate = GetTemplate("MainTemplate");
                    mainTemplate = ParseDiyTags("MainTemplate", mainTemplate);

                    if (parseErr.Length > 1)
                    {
                        returnData = "Error :" + parseErr;
                    }
                    else
                    {
                        returnData = StartParseProcess(userKey, innerTemplate, metadata, records, mainTemplate, requestedFolderhashCode, comments);
                    }

                    SendHeader(sHttpVersion, mimeType, Encoding.UTF8.GetByteCount(returnData), " 200 OK");
                    SendToBrowser(Encoding.UTF8.GetBytes(returnData));
                }
                catch (Exception ex)
                {
                    SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                    Common.TraceLog.WriteForPWS("Error in WebServer Class GenerateHTMLData_LISTCommand: " + System.Threading.Thread.CurrentThread.Name
                        + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GenerateHTMLData_LISTCommand:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fill data and Replce row template tags, Replce main template tags
        /// </summary>
        private string StartParseProcess(string userKey, string rowTemplate, string metadata
            , string[] records, string mainTemplate, string hashCode, string comments)
        {
            // Configures an HTMLParser with the server's template tags, language, RCS flag and
            // domain, parses the row template and sets page-wide values. When records exist, it
            // renders them with the row template into InnerTemplateData, then fills the main
            // template around them. Any exception is logged and yields null.
            try
            {
                Common.HTMLParser htmlParser = new Common.HTMLParser(PWSServerHost.GetTemplateTags());
                htmlParser.Lang = this.lang;
                htmlParser.inRCSMode = PWSServerHost.InRCSMode;
                htmlParser.DomainURL = _appShell.GetPropertyValue(Common.Library.DomainURL);

                htmlParser.ParseTemplate(rowTemplate);
                htmlParser.SetGlobaltemplateValues(this.myUserName, userKey, metadata, comments, hashCode);
                htmlParser.deviceFriendlyName = myDeviceName;
                htmlParser.NavigationURL = navigationUrl;
                Common.ZaprSettings zaprSetting = Common.ZaprSettings.GetInstance();
                // An iID of -1 means no custom template is selected, and the parser keeps its
                // default style link.
                if (zaprSetting.templateSettings.template.iID != -1)
                {
                    htmlParser.CssStyleLink = zaprSetting.templateSettings.template.StyleLink;
                }
                string innerData;

                // With no records the inner data is never set, so the main template is rendered
                // without rows; displayEmptyPage relies on this with an empty row template.
                if (records.Length > 0)
                {
                    innerData = "";
                    htmlParser.NavigationItemNumber = getDiyPageItems();
                    // Without a custom template getDiyTagValue returns the localized "Template"
                    // string for the key, so the navigation labels still have text.
                    if (!String.IsNullOrEmpty(getDiyTagValue("MainTemplate", "NavigationNextKey")))
                    {
                        htmlParser.NavigationNextHtml = getDiyTagValue("MainTemplate", "NavigationNextKey");
                    }
                    if (!String.IsNullOrEmpty(getDiyTagValue("MainTemplate", "NavigationBackKey")))
                    {
                        htmlParser.NavigationBackHtml = getDiyTagValue("MainTemplate", "NavigationBackKey");
                    }

                    innerData = htmlParser.ReplaceListTemplateTags(userKey, records);
                    htmlParser.InnerTemplateData = innerData;
                }
                string mainDatmainData = htmlParser.ReplaceMainTemplateTags(mainTemplate);
                return mainDatmainData; ;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-StartParseProcess:" + ex.ToString());
                return null;
            }

        }

        /// <summary>
        /// Get File
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <param name="hashCode"></param>
        private void processCommand_GET(string path, string fileName, string hashCode)
        {
            try
            {
                processCommand_GETLINK_HTMLResponseSystemFiles(path, fileName, hashCode);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-processCommand_GET:" + ex.ToString());
            }
        }

        /// <summary>
        /// Get System File action methods
        /// </summary>
        private void processCommand_GETLINK_HTMLResponseSystemFiles(Ralvobex.ContentSharing.XmlDB.ShareItemInfo info, string filePath)
        {
            // Streams a shared file to the client, honouring a resume offset. The download is
            // first counted in the database and reported to plugins, before the existence check. A
            // missing path, or one without any '.', gets the invalid-link redirect. The header
            // carries the full file length so the five-argument SendHeader can compute the range,
            // and 4096-byte reads are sent until the length is reached or a read or send returns
            // nothing.
            FileStream fileStream = null;
            BinaryReader bsReader = null;

            try
            {
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                xmlDbInstance.ShareItem_Stat(info, 0, 1);
                PluginEvent_StatChange(info, 0,1);

                string mimeType = "";
                byte[] readBuffer = new byte[4096];
                int nRead = -1;
                long totalBytesRead = 0;

                // The dot test looks at the whole path, so "C:\docs\README" is rejected while
                // "C:\my.docs\README" passes to the MIME lookup.
                if (!File.Exists(filePath) || filePath.IndexOf(".") < 0)
                {
                    posResume = -1;
                    SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                    return;
                }
                else
                {
                    // The extension including its dot, e.g. ".pdf", goes to the shell's MIME
                    // table. A null result, "0", or anything shorter than two characters becomes
                    // application/octet-stream.
                    mimeType = _appShell.GetMimeType(filePath.Substring(filePath.LastIndexOf(".")));
                    if (mimeType == null || mimeType.Equals("0") || mimeType.Length < 2)
                    {
                        mimeType = "application/octet-stream";
                    }
                    // FileShare.Read lets other readers open the file while it is being sent.
                    fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                    if (posResume >= 0)
                    {
                        // Seeking before the BinaryReader wraps the stream makes the first read
                        // start at the resume offset.
                        fileStream.Seek(posResume, SeekOrigin.Begin);       
                    }  
                    bsReader = new BinaryReader(fileStream);

                    // The full length is used both for the header and as the loop bound. When
                    // resuming, the loop ends when a read at end of file returns an empty array
                    // and its send reports 0 bytes, e.g. 4096 + 1904 bytes for a 10000-byte file
                    // resumed at 4000.
                    long buffer = fileStream.Length;
                    int readingBytes = 0;

                    SendHeader(sHttpVersion, mimeType, buffer, " 200 OK", Path.GetFileName(filePath));
                    do
                    {
                        readBuffer = ReadFile(bsReader, out nRead);
                        readingBytes = SendToBrowser(readBuffer);
                        totalBytesRead += readingBytes;
                    } while (totalBytesRead < buffer && readingBytes > 0);

                    #region Statistics for 'Download' Action
                    // The runtime download counter is raised after the body is sent. When the new
                    // total satisfies IsSpecialNumber, a notification built from the localized
                    // "Notify_Stat_UserDownload" text with that total is pushed into the message
                    // pool.
                    Common.ZaprRuntimeInfo zaprRuntimePageView = Common.ZaprRuntimeInfo.GetInstance();
                    zaprRuntimePageView.stat.increaseDownload();
                    if (Common.ZaprMessageAlgorithm.IsSpecialNumber(zaprRuntimePageView.stat.TotalDownload))
                    {
                        Common.ZaprMsgPool msgPoolInstance = Common.ZaprMsgPool.getInstance();
                        Common.ZaprClientMsg msg = new Common.ZaprClientMsg();

                        msg.Type = -1;
                        msg.IsNotify = true;
                        msg.IsScroll = false;
                        msg.Icon = 1;
                        msg.CreateDateTime = DateTime.Now;
                        msg.ExpireDateTime = DateTime.MaxValue;
                        msg.ContentLink = null;
                        msg.Content = String.Format(local.getString("Message", "Notify_Stat_UserDownload")
                            , zaprRuntimePageView.stat.TotalDownload);
                        msg.Link = Common.Library.GetUserSpaceUrl(myUserName);

                        msgPoolInstance.Push(msg, DateTime.MinValue);
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error: processCommand_GETLINK_HTMLResponseSystemFiles: "
                    + "PWSThread Name: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace
                    + "\t DateTime: " + DateTime.Now.ToString());
            }
            finally
            {
                // Both the stream and the reader are closed on every path, including the early
                // redirect return, because the finally covers the whole method.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (bsReader != null)
                {
                    bsReader.Close();
                }
            }
        }

        private void processCommand_GETLINK_HTMLResponseSystemFiles(string path, string fileName, string hashCode)
        {
        }

        /// <summary>
        /// Process GETTHUMB command(normal file list and one page view)
        /// </summary>
        private void processCommand_THUMB()
        {
            // Serves the icon for a share, a sub item or the root. It parses the hash path and
            // rejects unknown hashes, secure shares without the matching session password, and sub
            // paths leaving the share. It then picks cached or stored thumbnail bytes, generates
            // one for image files, or falls back to a default icon read from the server cache.
            // Every successful response is labeled image/gif, and any failure answers 404 with the
            // error text as body.
            try
            {
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();

                Common.ItemType itemType;

                int index = 4;
                string requestedHashCode = null;
                string subPath = null;
                // Splits at the first '/' into the root hash and a sub path using backslashes,
                // e.g. "h1/a/b.jpg" gives "h1" and "a\b.jpg".
                int slashIndex = tokensUrl[index].IndexOf("/");
                if (slashIndex > -1)
                {
                    requestedHashCode = tokensUrl[index].Substring(0, slashIndex);
                    subPath = tokensUrl[index].Substring(slashIndex + 1).Replace('/', '\\');
                }
                else
                {
                    requestedHashCode = tokensUrl[index];
                    subPath = "";
                }

                Ralvobex.ContentSharing.XmlDB.ShareItemInfo findInfo = null;
                string fullPath = null;
                string lastPart = null;

                if (requestedHashCode == Common.Library.default_PWSRoot)
                {
                    itemType = Common.ItemType.Root;
                }
                else
                {
                    findInfo = xmlDbInstance.ShareItem_GetInfo(userID, groupID, requestedHashCode);
                    if (findInfo == null)
                    {
                        throw new Exception("invalid link");
                    }

                    // A secure share passes only when the session holds, under this root hash, a
                    // string equal to the share's password; the value was stored by
                    // SetSecurityPassword.
                    if (findInfo.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Secure &&
                        (!Session.ContainsKey(requestedHashCode) || !Session[requestedHashCode].Equals(findInfo.Password)))
                    {
                        throw new Exception("invalid link");
                    }

                    if (subPath == null || subPath.Length == 0)
                    {
                        fullPath = findInfo.LocalPath;
                    }
                    else
                    {
                        fullPath = findInfo.LocalPath + "\\" + subPath;
                        // Rejects sub paths that normalize outside the share, e.g. share
                        // "C:\share" with sub path "..\other" resolves to "C:\other" and throws.
                        if (!IsInsideFolder(findInfo.LocalPath, fullPath))
                        {
                            throw new Exception("invalid link");
                        }
                    }
                    lastPart = XmlData_GetFileName(fullPath);

                    // The item type comes from the file system at request time, so a share entry
                    // whose file was removed becomes Invalid and is answered with 404.
                    if (Directory.Exists(fullPath))
                    {
                        itemType = Common.ItemType.Folder;
                    }
                    else if (File.Exists(fullPath))
                    {
                        itemType = Common.ItemType.File;
                    }
                    else
                    {
                        itemType = Common.ItemType.Invalid;
                    }
                }

                //set content type and default image
                byte[] imageData = null;
                // Defaults used unless a branch finds real thumbnail bytes; imageFile names the
                // default icon looked up at the end.
                string mimeType = "image/gif"; //default thumbs are gif    
                string imageFile = Common.ThumbNails.GenericThumbNail;

                switch (itemType)
                {
                    case Common.ItemType.Invalid:
                        throw new Exception("invalid link");

                    case Common.ItemType.File:

                        // The share's own file uses the cache keyed by its hash, then the
                        // thumbnail stored in the database when its size is positive, caching that
                        // for later requests.
                        if (findInfo.LocalPath == fullPath)
                        {
                            imageData = getThumbnailFromServerCache(findInfo.HashCode);
                            if (imageData == null && findInfo.ThumbnailSize > 0)
                            {
                                imageData = findInfo.Thumbnail;
                                PWSServerHost.AddDataToCache(findInfo.HashCode, imageData);
                            }
                        }
                        else
                        {
                            // For a file inside a shared folder, an image extension yields "" and
                            // a real thumbnail is generated and cached under the full path; any
                            // other extension yields a per-type icon name.
                            imageFile = GetDefaultThumbNailByFileType(lastPart);
                            if (imageFile.Equals(""))
                            {

                                imageData = getThumbnailFromServerCache(fullPath);
                                if (imageData == null)
                                {
                                    imageData = Common.ThumbNail.GetThumbNailInstance().GetThumbNailBytes_New(fullPath);
                                    PWSServerHost.AddDataToCache(fullPath, imageData);
                                }
                            }
                        }
                        break;
                    case Common.ItemType.Root:
                        break;
                    case Common.ItemType.Folder:
                        // A shared folder's own icon follows the same cache-then-database order as
                        // a shared file; folders inside it always get the generic folder icon.
                        if (findInfo.LocalPath == fullPath)
                        {
                            imageData = getThumbnailFromServerCache(findInfo.HashCode);
                            if (imageData == null && findInfo.ThumbnailSize > 0)
                            {
                                imageData = findInfo.Thumbnail;
                                PWSServerHost.AddDataToCache(findInfo.HashCode, imageData);
                            }
                        }
                        else
                        {
                            imageFile = Common.ThumbNails.FolderThumbnail;
                        }
                        break;
                }

                // Any branch that found no bytes falls back to the cached copy of the default icon
                // under the web root.
                if (imageData == null)
                {
                    imageData = getThumbnailFromServerCache(sMyWebServerRoot + imageFile);
                }

                SendHeader(sHttpVersion, mimeType, imageData.Length, " 200 OK"
                    , XmlData_GetFileName(fullPath));
                SendToBrowser(imageData);
            }
            catch (Exception ex)
            {
                // The body carries the invalid-link text plus the exception message and stack
                // trace, sent with an empty MIME type that SendHeader turns into text/html.
                string errorInfo = Common.CustomErrors.Invalidlink + ex.Message + "\r\n" + ex.StackTrace;
                SendHeader(sHttpVersion, "", Encoding.UTF8.GetByteCount(errorInfo), " 404 Not Found");
                SendToBrowser(errorInfo);
            }
        }

        /// <summary>
        /// Process GETTHUMB command(normal file list and one page view)
        /// Check the PWSXML db, whether the given hash code exist.
        /// </summary>
        private void processCommand_THUMB_old()
        {
            try
            {
                byte[] imageData = null;
                string folder = "";
                short requestIndex = 4;
                string mimeType = "image/gif"; //default thumbs are gif    
                string imageFile = Common.ThumbNails.GenericThumbNail;
                string fileName = "";
                bool isFile = false;
                bool isFolder = false;
                string[] splitTokensUrl = tokensUrl[4].Split("/".ToCharArray());
                int type = -1;

                try
                {
                    string hashcode = "";
                    try
                    {
                        hashcode = tokensUrl[requestIndex].Substring(0, tokensUrl[requestIndex].IndexOf("/"));
                    }
                    catch (Exception)
                    {
                        hashcode = tokensUrl[requestIndex];
                    }


                    type = _appShell.WhatIs(hashcode);//Checking the hashcode and get what will be the request type.

                    switch (type)
                    {
                        case (int)Shell.AppShell.Message.Unknown:
                            throw new Exception("invalid link");
                        case (int)Shell.AppShell.Message.File:
                            folder = _appShell.PathFromHash(hashcode, myUserName);

                            folder += tokensUrl[requestIndex].IndexOf("/") > -1 ? tokensUrl[requestIndex].Substring(tokensUrl[requestIndex].IndexOf("/") + 1) : "";

                            if (folder.Substring(folder.LastIndexOf("\\") + 1).Equals(""))
                            {
                                fileName = folder.Substring(0, folder.LastIndexOf("\\"));
                            }
                            else
                            {
                                fileName = folder.Substring(folder.LastIndexOf("\\") + 1);
                            }

                            imageData = getThumbnailFromServerCache(hashcode);

                            if (imageData == null)
                            {
                                imageData = _appShell.GetThumbNail(hashcode, myUserName);
                                PWSServerHost.AddDataToCache(hashcode, imageData);
                            }

                            break;

                        case (int)Shell.AppShell.Message.Folder:
                            folder = _appShell.PathFromHash(hashcode, myUserName);

                            fileName = tokensUrl[requestIndex].IndexOf("/") > -1 ? tokensUrl[requestIndex].Substring(tokensUrl[requestIndex].IndexOf("/") + 1) : "";

                            if (string.IsNullOrEmpty(fileName))
                            {
                                imageData = _appShell.GetThumbNail(hashcode, myUserName);
                                PWSServerHost.AddDataToCache(hashcode, imageData);
                            }
                            else
                            {

                                isFolder = isFolderCheck(folder, fileName);
                                isFile = !isFolder;

                                if (isFile)
                                {
                                    imageFile = GetDefaultThumbNailByFileType(fileName);

                                    if (imageFile.Equals(""))
                                    {
                                        folder = folder + "\\" + fileName.Replace("/", "\\");
                                        imageData = getThumbnailFromServerCache(folder);

                                        if (imageData == null)
                                        {
                                            imageData = Common.ThumbNail.GetThumbNailInstance().GetThumbNailBytes_New(folder);
                                            PWSServerHost.AddDataToCache(folder, imageData);
                                        }
                                    }
                                }
                                else
                                {
                                    imageFile = Common.ThumbNails.FolderThumbnail;
                                }
                            }
                            break;

                    }

                    if (imageData == null)
                    {

                        imageData = getThumbnailFromServerCache(sMyWebServerRoot + imageFile);
                    }
                    SendHeader(sHttpVersion, mimeType, imageData.Length, " 200 OK", fileName.Substring(fileName.LastIndexOf("\\") + 1));
                    SendToBrowser(imageData);
                }
                catch (Exception ex)
                {

                    string errorInfo = Common.CustomErrors.Invalidlink + ex.Message + "\r\n" + ex.StackTrace;
                    SendHeader(sHttpVersion, "", Encoding.UTF8.GetByteCount(errorInfo), " 404 Not Found");
                    SendToBrowser(errorInfo);
                    Common.TraceLog.WriteForPWS("Error: processCommand_THUMB: PWSThread Name: " + System.Threading.Thread.CurrentThread.Name
                        + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace + "\t DateTime: " + DateTime.Now.ToString());
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-processCommand_THUMB:" + ex.ToString());
            }
        }

        #region DefaultThumbNails
        /// <summary>
        /// According to file extension name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetDefaultThumbNailByFileType(string fileName)
        {
            // Maps a file name to a default icon name by its extension. Image extensions (jpg,
            // jpeg, gif, bmp, tif, png, in any case) return "", which callers treat as "make a
            // real thumbnail". Others return prefix + extension + suffix, e.g. "a.PDF" uses "pdf".
            // A name without a dot uses the whole lowercased name as the extension, and an
            // exception returns null, which callers comparing with "" treat as a non-image.
            string imageFile;

            try
            {
                string lowerFileName = fileName.Substring(fileName.LastIndexOf(".") + 1);
                lowerFileName = lowerFileName.ToLower();

                switch (lowerFileName)
                {
                    case "jpg":
                    case "gif":
                    case "bmp":
                    case "tif":
                    case "png":
                    case "jpeg":
                        imageFile = "";
                        break;
                    default:
                        imageFile = Common.ThumbNails.ThumbNailPhotoPrefix + lowerFileName + Common.ThumbNails.ThumbNailSuffix;
                        break;
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GetDefaultThumbNailByFileType:" + ex.ToString());
                imageFile = null;
            }

            return imageFile;
        }
        #endregion DefaultThumbNails

        /// <summary>
        /// Read from given BinaryReader designated bytes(4096).
        /// </summary>
        private byte[] ReadFile(BinaryReader bReader, out int bytesRead)
        {
            // Reads up to 4096 bytes. At end of stream ReadBytes returns an empty array, so
            // bytesRead becomes 0. On an exception the buffer stays null and bytesRead is -1.
            int bytesActuallyRead = 4096;
            byte[] buf = null; // file

            try
            {
                buf = bReader.ReadBytes(bytesActuallyRead);
                bytesRead = buf.Length;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ReadFile:" + ex.ToString());
                bytesRead = -1;
            }

            return buf;
        }

        /// <summary>
        /// Process Request of GETF
        /// </summary>
        private void ProcessCommand_GetF()
        {
            // Builds the HTML one-page view of a single item. The root token gets a fixed record
            // naming the device. A token with a sub path is described from the file system. A bare
            // hash is described from the shell's item metadata and its decrypted comment. When a
            // record exists, navigationUrl is set, the page is rendered from OnePageTemplate and
            // sent as text/html; otherwise the invalid-link redirect is sent.
            try
            {
                string hashcode = "";
                int index = 4;
                string requestedHashCode = "";
                string filesMetaData = "";
                string returnString = "";
                string mimeType = "text/html";
                string[] records = null;
                string path = "";
                string currentItem = "";
                string[] commentArray = null;
                string fileName = "";
                string splitCharacter = Common.Library.MetaSplitCharacter;
                string columnSplitCharacter = Common.Library.ColumnSplitCharacter;
                string pwsRoot = Common.Library.default_PWSRoot;
                string diyItem = "";
                try
                {
                    if (tokensUrl[index].Equals(Common.Library.default_PWSRoot))
                    {
                        fileName = myDeviceName;
                        // The root record is assembled from fixed literal fields joined by the
                        // meta and column separators, with the device name in the display-name
                        // column.
                        filesMetaData = "(null)" + splitCharacter + "11" + splitCharacter + "1"
                                        + splitCharacter + "C:\\" + pwsRoot
                                        + columnSplitCharacter + pwsRoot
                                        + columnSplitCharacter + fileName
                                        + columnSplitCharacter + pwsRoot
                                        + columnSplitCharacter + "632828739786474699"
                                        + columnSplitCharacter + "632828739775832935"
                                        + columnSplitCharacter + "0"
                                        + columnSplitCharacter + "(null)"
                                        + columnSplitCharacter + "0"
                                        + columnSplitCharacter + "1"
                                        + columnSplitCharacter + "7"
                                        + columnSplitCharacter + "0";

                        currentItem = fileName + splitCharacter + "11" + splitCharacter + "1";
                        requestedHashCode = tokensUrl[index];
                    }
                    else if (tokensUrl[index].IndexOf("/") > -1)
                    {
                        requestedHashCode = tokensUrl[index].Substring(0, tokensUrl[index].IndexOf("/"));
                        path = _appShell.PathFromHash(requestedHashCode, myUserName);

                        // The text after the first '/' is the sub path; when non-blank it becomes
                        // diyItem with a leading backslash and is later appended to the displayed
                        // name and the navigation URL.
                        string commentTemp = tokensUrl[index].IndexOf("/") > -1 ? tokensUrl[index].Substring(tokensUrl[index].IndexOf("/") + 1) : "";
                        if (!commentTemp.Trim().Equals(""))
                        {
                            diyItem = "\\" + commentTemp;
                        }

                        filesMetaData = GetSharedItemRecordFromSystem(path, commentTemp, requestedHashCode + diyItem.Replace("\\", "/"));

                        // Keeps the last segment of the shared path; when the path ends in a
                        // backslash it keeps the text before that backslash instead, e.g.
                        // "C:\share\" gives "C:\share".
                        path = path.Substring(path.LastIndexOf("\\") + 1).Equals("") ? path.Substring(0, path.LastIndexOf("\\")) : path.Substring(path.LastIndexOf("\\") + 1);
                        path = path + diyItem;
                        currentItem = path + splitCharacter + "8" + splitCharacter + "1";
                    }
                    else
                    {
                        requestedHashCode = tokensUrl[index];
                        path = _appShell.PathFromHash(requestedHashCode, myUserName);
                        path = path.Substring(path.LastIndexOf("\\") + 1).Equals("") ? path.Substring(0, path.LastIndexOf("\\")) : path.Substring(path.LastIndexOf("\\") + 1);

                        filesMetaData = _appShell.ItemFromHash(requestedHashCode, myUserName);
                        fileName = _appShell.CommentFromHash(requestedHashCode, myUserName);

                        // The comment text after the last meta separator is split into columns.
                        // With at least two, the first falls back to the path when it is "(null)",
                        // both are decrypted, and the second becomes the file name. A decryption
                        // failure leaves the columns as they were.
                        fileName = fileName.Substring(fileName.LastIndexOf(splitCharacter) + 1);//the last part
                        commentArray = fileName.Split(columnSplitCharacter.ToCharArray());

                        currentItem = filesMetaData.Substring(0, filesMetaData.LastIndexOf(splitCharacter));

                        if (commentArray != null && commentArray.Length > 1)
                        {
                            commentArray[0] = commentArray[0].Equals("(null)") ? path : commentArray[0];
                            try
                            {
                                commentArray[0] = Common.Library.Decrypt(commentArray[0]);
                                commentArray[1] = Common.Library.Decrypt(commentArray[1]);
                            }
                            catch (Exception)
                            {

                            }
                            fileName = commentArray[1];
                        }
                        else
                        {
                            commentArray = new string[] { path, string.Empty };
                        }

                        // The literal word "Comment" in the current item description is replaced
                        // by the first comment column, which is the decrypted text or the path.
                        currentItem = currentItem.Replace("Comment", commentArray[0]);
                        filesMetaData = filesMetaData.Substring(filesMetaData.LastIndexOf(splitCharacter) + 1);
                    }

                    if (filesMetaData != null && filesMetaData.Length > 0)
                    {
                        this.navigationUrl = requestedHashCode + diyItem.Replace("\\","/");
                        records = new string[] { filesMetaData };
                        // The first four tokens are passed as the sender/receiver info that the
                        // renderer appends after "LISTLINKS?".
                        returnString = GenerateHTML_OnePageItemCommand(String.Join("&", tokensUrl, 0, 4), currentItem.Replace("/", "\\"), records, requestedHashCode, fileName);

                        SendHeader(sHttpVersion, mimeType, Encoding.UTF8.GetByteCount(returnString), " 200 OK");

                        SendToBrowser(Encoding.UTF8.GetBytes(returnString));
                    }
                    else
                    {
                        SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                        Common.TraceLog.WriteToTrace("Item Not Found in processCommand_GETF :" + hashcode + "\t filesMetaData:" + filesMetaData);
                    }
                }
                catch (Exception ex)
                {
                    SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                    Common.TraceLog.WriteForPWS("Error in WebServer Class ProcessCommand_GetF: " + 
                        "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ProcessCommand_GetF:" + ex.ToString());
            }
        }

        /// <summary>
        /// Retrieve Shared Item Record From System File Directory
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <param name="hashCode"></param>
        /// <returns></returns>
        private string GetSharedItemRecordFromSystem(string path, string fileName, string hashCode)
        {
            // Describes one folder or file below a shared path as a single record string. The path
            // is path + "\" + name when the name is not blank, the given hash fills both the path
            // and hash columns, and the entry is converted by ConvertToRecords. Folders get size
            // -1 and directory flag '1'; files get their length, flag '0', and thumbnail size 1
            // only for image extensions.
            Common.SylelorFileInfo zingInfo = new Common.SylelorFileInfo();

            string searchFileName = path + ( fileName.Trim().Length > 0 ? "\\" + fileName : "");

            // An empty name is checked as path + "\", which Directory.Exists accepts, so a bare
            // shared folder is still treated as a folder.
            bool isFolder = isFolderCheck(path, fileName);

            if (isFolder)
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(searchFileName);
                zingInfo.index = 1;
                zingInfo.filePath = hashCode;
                zingInfo.fileHash = hashCode;
                zingInfo.fileName = di.Name;
                DateTime d = di.LastWriteTime;
                zingInfo.lastModified = d.Ticks;
                zingInfo.size = -1;
                zingInfo.isDirectory = '1';
            }
            else
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(searchFileName);
                zingInfo.index = 1;
                zingInfo.filePath = hashCode;
                zingInfo.fileHash = hashCode;
                zingInfo.fileName = fi.Name;
                zingInfo.lastModified = fi.LastWriteTime.Ticks;
                zingInfo.size = fi.Length;
                zingInfo.isDirectory = '0';

                zingInfo.thumbnailSize = GetDefaultThumbNailByFileType(fi.Name) == "" ? 1 : 0;
            }
            string[] records = ConvertToRecords(new Common.SylelorFileInfo[] { zingInfo }, isFolderPrivate);

            // Only one record is built, so the join returns that record unchanged.
            return  String.Join(Common.Library.ColumnSplitCharacter, records);
        }

        #region Process Various Generic GET Requests
        /// <summary>
        /// Process Various Generic GET Requests, including GET, GETD, GETF
        /// </summary>
        private void processCommand_GenericGET()
        {
            // Shared handler of GET?, GETD? and GETF?. It resolves the hash path to a share and a
            // confined local path, classifies it as file, folder or invalid, and gates secure
            // shares on the session password, showing the password page instead when it does not
            // match. Files are streamed, folders become a paged XML list, and the root hash falls
            // through to the share list.
            try
            {
                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                XmlDataParam xmlParam;

                int index = 4;

                Common.ItemType itemType;

                string requestedHashCode, subPath;

                // The path is split at the first '/' into the root hash and a backslash sub path,
                // as in the thumbnail handler, so both resolve links the same way.
                int slashIndex = tokensUrl[index].IndexOf("/");
                if (slashIndex > -1)
                {
                    requestedHashCode = tokensUrl[index].Substring(0, slashIndex);
                    subPath = tokensUrl[index].Substring(slashIndex + 1).Replace('/', '\\');
                }
                else
                {
                    requestedHashCode = tokensUrl[index];
                    subPath = "";
                }

                Ralvobex.ContentSharing.XmlDB.ShareItemInfo findInfo = null;
                string fullPath = null;

                if (requestedHashCode == Common.Library.default_PWSRoot)
                {
                    itemType = Common.ItemType.Root;
                }
                else
                {
                    findInfo = xmlDbInstance.ShareItem_GetInfo(userID, groupID, requestedHashCode);
                    if (findInfo == null)
                    {
                        throw new Exception("invalid link");
                    }

                    if (subPath == null || subPath.Length == 0)
                    {
                        fullPath = findInfo.LocalPath;
                    }
                    else
                    {
                        fullPath = findInfo.LocalPath + "\\" + subPath;
                        // A sub path that normalizes outside the share's folder is answered as an
                        // invalid link before any file-system check.
                        if (!IsInsideFolder(findInfo.LocalPath, fullPath))
                        {
                            throw new Exception("invalid link");
                        }
                    }

                    if (Directory.Exists(fullPath))
                    {
                        itemType = Common.ItemType.Folder;
                    }
                    else if (File.Exists(fullPath))
                    {
                        itemType = Common.ItemType.File;
                    }
                    else
                    {
                        itemType = Common.ItemType.Invalid;
                    }

                    // The type is determined before the password check, so a wrong password on a
                    // missing sub item reaches the password page builder, which then throws for
                    // the Invalid type and redirects.
                    if (findInfo.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Secure)
                    {
                        if (!Session.ContainsKey(requestedHashCode) ||
                            !Session[requestedHashCode].Equals(findInfo.Password))
                        {
                            xmlParam = new XmlDataParam();
                            xmlParam.hashPath = tokensUrl[index];
                            xmlParam.infoHashCode = findInfo;
                            xmlParam.xslType = "Password";
                            xmlParam.iPageSize = getDiyPageItems();
                            // Returning here ensures nothing from a secure share is listed or
                            // streamed until the session holds the matching password.
                            GenerateHTMLData_NeedPasswordCommand(xmlParam, itemType, fullPath);
                            return;
                        }
                        else
                        {
                            if (itemType == Common.ItemType.File)
                            {
                                // A file requested by POST, as the password form does, is sent as
                                // an attachment even for GET?.
                                if (_actionMethod.ToLower().Equals("post"))
                                {
                                    this.isRequiredDownloadHeader = true;
                                }
                            }
                        }
                    }
                }


                switch (itemType)
                {
                    case Common.ItemType.Invalid:
                        throw new Exception("invalid link");
                    case Common.ItemType.File:
                        processCommand_GETLINK_HTMLResponseSystemFiles(findInfo, fullPath);
                        break;
                    case Common.ItemType.Folder:
                        xmlParam = new XmlDataParam();
                        xmlParam.hashPath = tokensUrl[index];
                        xmlParam.infoHashCode = findInfo;
                        xmlParam.xslType = "List";
                        xmlParam.iCurrentPage = requestPage;
                        xmlParam.iPageSize = getDiyPageItems();
                        // ListFiles fills iItemCount with the folder's total entry count as a side
                        // effect, which the XML builder needs for the page count.
                        xmlParam.arrInfo = ListFiles(fullPath, xmlParam);

                        ZaprGroup_XmlData_Generator(xmlParam);
                        break;
                    default:
                        // The Root type, and any other value, shows the list of shares for the
                        // current user and group.
                        processCommand_LIST();
                        break;
                }
            }
            catch (Exception ex)
            {
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error in WebServer Class processCommand_GenericGET: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Obsolote Function
        /// </summary>
        private void processCommand_GenericGET_old()
        {
        }
        #endregion

        /// <summary>
        /// Whether the given part below the shared path is a folder.
        /// </summary>
        private static bool IsInsideFolder(string basePath, string fullPath)
        {
            // Checks whether fullPath normalizes to a location strictly below basePath. Both are
            // expanded with GetFullPath and the root gets one trailing separator, so "C:\share"
            // does not admit "C:\shared\x". The comparison ignores case. A path equal to the base
            // itself, e.g. a sub path ".", returns false.
            string root = Path.GetFullPath(basePath).TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(fullPath);
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private bool isFolderCheck(string pathFromLocalDB, string unknownPart)
        {
            // The parts are joined with a backslash; an empty unknown part tests the base folder
            // itself.
            string fullPath = pathFromLocalDB + "\\" + unknownPart;
            if (Directory.Exists(fullPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Generate HTML of the one page view
        /// </summary>
        private string GenerateHTML_OnePageItemCommand(string senderReceiverInfo, string metadata
            , string[] records, string requestedFolderhashCode, string comments)
        {
            // Loads OnePageTemplate from the per-language cache, applies the selected template's
            // DIY keys and renders the records through ProcessOnePageListView. Exceptions are
            // logged and give null.
            string parseErr = "";
            string templateData = "";
            try
            {
                templateData = GetTemplate("OnePageTemplate");
                templateData = ParseDiyTags("OnePageTemplate", templateData);

                if (parseErr.Length > 1)
                {
                    return "Error :" + parseErr;
                }
                return ProcessOnePageListView(senderReceiverInfo, templateData, metadata, records, requestedFolderhashCode, comments);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GenerateHTML_OnePageItemCommand:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Renders only the page-wide values of a template. It then appends the sender/receiver
        /// info after every "LISTLINKS?" in the result, e.g. "LISTLINKS?" becomes
        /// "LISTLINKS?a&amp;b&amp;c&amp;d". No item rows are filled, and exceptions give null.
        /// </summary>
        private string ProcessSecurityPasswordPageListView(string senderReceiverInfo, string templateData, string requestedFolderhashCode)
        {
            try
            {
                Common.HTMLParser htmlParser = new Common.HTMLParser(PWSServerHost.GetTemplateTags());
                htmlParser.Lang = this.lang;
                htmlParser.DomainURL = _appShell.GetPropertyValue(Common.Library.DomainURL);
                htmlParser.inRCSMode = PWSServerHost.InRCSMode;
                htmlParser.ParseTemplate(templateData);
                htmlParser.SetGlobaltemplateValues(myUserName, senderReceiverInfo, "", "", requestedFolderhashCode);
                htmlParser.deviceFriendlyName = myDeviceName;
                htmlParser.NavigationURL = navigationUrl;
                htmlParser.template = htmlParser.template.Replace("LISTLINKS?", "LISTLINKS?" + senderReceiverInfo);
                return htmlParser.template;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ProcessOnePageListView:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Like the password page renderer but for one item: it also applies the custom template's
        /// style link and fills the one-page-view tags from the records.
        /// </summary>
        private string ProcessOnePageListView(string senderReceiverInfo, string templateData, string metadata
            , string[] records, string requestedFolderhashCode, string comments)
        {
            try
            {
                Common.HTMLParser htmlParser = new Common.HTMLParser(PWSServerHost.GetTemplateTags());
                htmlParser.Lang = this.lang;
                htmlParser.DomainURL = _appShell.GetPropertyValue(Common.Library.DomainURL);
                htmlParser.inRCSMode = PWSServerHost.InRCSMode;
                Common.ZaprSettings zaprSetting = Common.ZaprSettings.GetInstance();
                if (zaprSetting.templateSettings.template.iID != -1)
                {
                    htmlParser.CssStyleLink = zaprSetting.templateSettings.template.StyleLink;
                }
                htmlParser.ParseTemplate(templateData);
                htmlParser.SetGlobaltemplateValues(myUserName, senderReceiverInfo, metadata, comments, requestedFolderhashCode);
                htmlParser.deviceFriendlyName = myDeviceName;
                htmlParser.NavigationURL = navigationUrl;
                htmlParser.template = htmlParser.template.Replace("LISTLINKS?", "LISTLINKS?" + senderReceiverInfo);
                string returnData = htmlParser.ReplaceOnePageViewTemplateTags(records);
                return returnData;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ProcessOnePageListView:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// List folders first, then files, of the requested page
        /// </summary>
        private Ralvobex.ContentSharing.XmlDB.ShareItemInfo[] ListFiles(string fullFilePath, XmlDataParam param)
        {
            // Returns one page of a folder's visible entries, folders first, as share-item
            // records. iStart is the one-based position of the page's first entry, e.g. page 2 of
            // 6 gives 7. With 4 folders and 10 files, page 1 holds the 4 folders and files 1 to 2,
            // and page 2 starts at file 3. param.iItemCount ends as folders plus files, minus
            // hidden entries the fill methods met.
            List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo> arrInfo = new List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo>();
            int iStart = (param.iCurrentPage - 1) * param.iPageSize + 1;
            DirectoryInfo dirInfo = new DirectoryInfo(fullFilePath);
            DirectoryInfo[] arrDirInfo = dirInfo.GetDirectories();
            param.iItemCount = arrDirInfo.Length;
            // Folders are filled only when the page starts within them; starting at 7 with 4
            // folders skips this step.
            if (param.iItemCount > 0 && iStart <= param.iItemCount)
            {
                FillFolderInfo(arrDirInfo, arrInfo, iStart, param);
            }
            // Converts the start to a position among files: 7 with 4 folders becomes 3. A page
            // that began among the folders starts files at 0, which takes files from the first
            // one.
            if (iStart >= param.iItemCount)
            {
                iStart -= param.iItemCount;
            }
            else
            {
                iStart = 0;
            }
            param.iItemCount += dirInfo.GetFiles().Length;
            // Files are added only if folders left room, and FillFileInfo stops once the page
            // holds iPageSize entries.
            if (arrInfo.Count < param.iPageSize)
            {
                FileInfo[] arrFileInfo = dirInfo.GetFiles();
                FillFileInfo(arrFileInfo, arrInfo, iStart, param);
            }
            return arrInfo.ToArray();
        }

        /// <summary>
        /// Record-string variant of the folder page. It reads cp from the parameters to compute the
        /// first record, gathers folders then files of an existing folder, and converts them with
        /// ConvertToRecords. It returns null when the path is missing, nothing was gathered, or an
        /// exception occurs. A path given with isFolder false and existing still gathers nothing
        /// and returns null. recCount returns the entry total, or 0 when nothing was gathered.
        /// </summary>
        private string[] ListFiles(string path, bool isFolder, string hashCode, string[] requestParams, ref int recCount, ref int currPage)
        {
            try
            {
                int currentPage = 1;
                int startRecord = 1;
                string tempCurrentPage = "";
                int indexCurrentPage = -1;
                if (requestParams.Length > 0)
                {
                    for (int i = 0; i < requestParams.Length; i++)
                    {
                        if (requestParams[i].IndexOf("cp=") > -1)
                        {
                            indexCurrentPage = requestParams[i].IndexOf("cp=");
                            tempCurrentPage = requestParams[i].Substring(indexCurrentPage + 3);
                            // Same cp parsing as GetStartRecordNumber: cp=3 with 6 items per page
                            // gives first record 13 and sets currPage to 3.
                            currentPage = tempCurrentPage == null ? 1 : Convert.ToInt32(tempCurrentPage);
                            startRecord = currentPage <= 1 ? 1 : (currentPage - 1) * getDiyPageItems() + 1;
                            currPage = currentPage;
                            break;
                        }
                    }
                }

                ArrayList al = new ArrayList();
                if (isFolder && !Directory.Exists(path))
                {
                    return null;
                }
                if (!isFolder && !File.Exists(path))
                {
                    return null;
                }

                if (isFolder)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    recCount = dirInfo.GetDirectories().Length;
                    if (recCount > 0 && startRecord <= recCount)
                    {
                        FillFolderInfo(dirInfo.GetDirectories(), ref al, hashCode, startRecord, ref recCount);
                    }
                    // A start at or past the folder count is shifted into file positions, e.g. 13
                    // with 5 folders becomes 8. Otherwise it is left unchanged, so files are then
                    // taken from that same position among the files.
                    if (startRecord >= recCount)
                    {
                        startRecord -= recCount;
                    }
                    recCount = recCount + dirInfo.GetFiles().Length;
                    if (al.Count < getDiyPageItems())
                    {
                        FileInfo[] files = dirInfo.GetFiles();
                        if (files.Length > 0)
                        {
                            FillFileInfo(files, ref al, hashCode, al.Count, startRecord, ref recCount);
                        }
                        _appShell.ItemFromHash(hashCode, myUserName);
                        // isFolderPrivate is copied from the shared static flag, and
                        // ConvertToRecords then appends its privacy digit to every record.
                        isFolderPrivate = isSecurityNull;
                    }
                }

                Common.SylelorFileInfo[] fileInfos = new Common.SylelorFileInfo[al.Count];
                for (int i = 0; i < al.Count; i++)
                {
                    fileInfos[i] = (Common.SylelorFileInfo)al[i];
                }
                recCount = al.Count < 1 ? 0 : recCount;
                if (fileInfos.Length == 0)
                {
                    return null;
                }
                return ConvertToRecords(fileInfos, isFolderPrivate);
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ListFiles:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Appends visible folders from the iStart-th visible one, counted from 1, as share-item
        /// records until the list holds iPageSize entries. Each hash is the parent hash path plus
        /// "/" plus the folder name, e.g. "h1/a" plus "b" gives "h1/a/b". Hidden folders met before
        /// the page fills are subtracted from param.iItemCount. Errors are logged and leave what
        /// was already added.
        /// </summary>
        private void FillFolderInfo(DirectoryInfo[] arrDirInfo, List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo> arrInfo, int iStart, XmlDataParam param)
        {
            try
            {
                Ralvobex.ContentSharing.XmlDB.ShareItemInfo info;
                int count = 0;
                foreach (DirectoryInfo dir in arrDirInfo)
                {
                    if ((dir.Attributes & FileAttributes.Hidden) == 0)
                    {
                        count++;
                        // Position counts only visible folders, so hidden ones neither occupy a
                        // page slot nor shift later entries.
                        if (count >= iStart)
                        {
                            // Checked before adding, so a list already full from earlier calls
                            // stops at once.
                            if (arrInfo.Count == param.iPageSize)
                            {
                                break;
                            }
                            info = new Ralvobex.ContentSharing.XmlDB.ShareItemInfo();
                            info.UserID = userID;
                            info.GroupID = groupID;
                            info.HashCode = param.hashPath + "/" + dir.Name;
                            info.LocalPath = dir.FullName;
                            info.FileName = dir.Name;
                            info.FileLastModify = dir.LastWriteTime;
                            info.FileSize = 0;
                            info.IsDir = true;
                            arrInfo.Add(info);
                        }
                    }
                    else
                    {
                        param.iItemCount--;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-FillFolderInfo:" + ex.ToString());
            }
        }

        /// <summary>
        /// ArrayList variant producing file-info objects. It adds visible folders from startRecord
        /// until the page size from getDiyPageItems is reached, using the hash plus "/" plus the
        /// name for both path and hash. Folder size is -1 and the directory flag '1', and hidden
        /// folders met before the page fills reduce recCount.
        /// </summary>
        private void FillFolderInfo(DirectoryInfo[] diArr, ref ArrayList al, string hashCode, int startRecord, ref int recCount)
        {
            try
            {
                Common.SylelorFileInfo info;
                short count = 0;
                foreach (DirectoryInfo dir in diArr)
                {
                    if ((dir.Attributes & FileAttributes.Hidden) == 0)
                    {
                        count++;
                        if (count >= startRecord)
                        {
                            if (al.Count == getDiyPageItems())
                            {
                                break;
                            }
                            info = new Common.SylelorFileInfo();
                            info.index += 1;
                            info.filePath = hashCode + "/" + dir.Name;
                            info.fileHash = hashCode + "/" + dir.Name;
                            info.fileName = dir.Name;
                            info.lastModified = dir.LastWriteTime.Ticks;
                            info.size = -1;
                            info.isDirectory = '1';
                            al.Add(info);
                        }
                    }
                    else
                    {
                        recCount = recCount - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-FillFolderInfo:" + ex.ToString());
            }
        }

        /// <summary>
        /// Appends visible files from the iStart-th visible one as share-item records until the
        /// list holds iPageSize entries, and subtracts hidden files met before that from
        /// param.iItemCount. ThumbnailSize is 1 for image extensions and 0 otherwise, which later
        /// decides whether a GETTHUMB icon link is produced.
        /// </summary>
        private void FillFileInfo(FileInfo[] arrFileInfo, List<Ralvobex.ContentSharing.XmlDB.ShareItemInfo> arrInfo, int iStart, XmlDataParam param)
        {
            try
            {
                Ralvobex.ContentSharing.XmlDB.ShareItemInfo info;
                int count = 0;
                foreach (FileInfo file in arrFileInfo)
                {
                    if ((file.Attributes & FileAttributes.Hidden) == 0)
                    {
                        count++;
                        if (count >= iStart)
                        {
                            if (arrInfo.Count == param.iPageSize)
                            {
                                break;
                            }
                            info = new Ralvobex.ContentSharing.XmlDB.ShareItemInfo();
                            info.UserID = userID;
                            info.GroupID = groupID;
                            info.HashCode = param.hashPath + "/" + file.Name;
                            info.LocalPath = file.FullName;
                            info.FileName = file.Name;
                            info.FileLastModify = file.LastWriteTime;
                            info.FileSize = file.Length;
                            info.IsDir = false;
                            if (GetDefaultThumbNailByFileType(file.Name) == "")
                            {
                                info.ThumbnailSize = 1;
                            }
                            else
                            {
                                info.ThumbnailSize = 0;
                            }
                            arrInfo.Add(info);
                        }
                    }
                    else
                    {
                        param.iItemCount--;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-FillFileInfo:" + ex.ToString());
            }
        }

        /// <summary>
        /// ArrayList variant for files. Because it does not break when the page is full, it walks
        /// the whole array, so recCount drops by every hidden file. Each entry's index is shifted
        /// by fileStartIndex, and thumbnail size is 1 only for image extensions.
        /// </summary>
        private void FillFileInfo(FileInfo[] fiArr, ref ArrayList al, string hashCode, int fileStartIndex, int startRecord, ref int recCount)
        {
            try
            {
                short count = 0;
                Common.SylelorFileInfo info;
                foreach (FileInfo file in fiArr)
                {
                    if ((file.Attributes & FileAttributes.Hidden) == 0)
                    {
                        count++;
                        if (count >= startRecord && al.Count != getDiyPageItems())
                        {
                            info = new Common.SylelorFileInfo();
                            info.index += fileStartIndex;
                            info.filePath = hashCode + "/" + file.Name;
                            info.fileHash = hashCode + "/" + file.Name;
                            info.fileName = file.Name;
                            info.lastModified = file.LastWriteTime.Ticks;
                            info.size = file.Length;
                            info.isDirectory = '0';
                            info.thumbnailSize = GetDefaultThumbNailByFileType(file.Name) == "" ? 1 : 0;
                            al.Add(info);
                        }
                    }
                    else
                    {
                        recCount = recCount - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-FillFileInfo:" + ex.ToString());
            }
        }

        /// <summary>
        /// Convert file infos to the record strings used by the templates
        /// </summary>
        private string[] ConvertToRecords(Common.SylelorFileInfo[] zFInfo, bool isFolderPrivate)
        {
            // Serializes file infos into the record strings used by the templates and
            // XmlData_GetItem. Columns are path, hash, "(null)", "(null)", last modified twice,
            // size, "(null)", thumbnail size, directory flag and index. The privacy digit "2" or
            // "0" is appended right after the index with no separator, so index 1 becomes "12" or
            // "10". Records are joined with the record separator and split back apart, and errors
            // give null.
            try
            {
                string columnSplitCharacter = Common.Library.ColumnSplitCharacter;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < zFInfo.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(Common.Library.RecordSplitCharacter);
                    }
                    sb.Append(zFInfo[i].filePath + columnSplitCharacter);
                    sb.Append(zFInfo[i].fileHash + columnSplitCharacter);
                    sb.Append("(null)" + columnSplitCharacter);
                    sb.Append("(null)" + columnSplitCharacter);
                    sb.Append(zFInfo[i].lastModified + columnSplitCharacter);
                    sb.Append(zFInfo[i].lastModified + columnSplitCharacter);
                    sb.Append(zFInfo[i].size + columnSplitCharacter);
                    sb.Append("(null)" + columnSplitCharacter);
                    sb.Append(zFInfo[i].thumbnailSize + columnSplitCharacter);
                    sb.Append(zFInfo[i].isDirectory + columnSplitCharacter);
                    sb.Append(zFInfo[i].index);
                    if (isFolderPrivate)
                    {
                        sb.Append("2");
                    }
                    else
                    {
                        sb.Append("0");
                    }
                }
                // Splitting on the separator's characters turns the joined text back into one
                // string per file info.
                return sb.ToString().Split(Common.Library.RecordSplitCharacter.ToCharArray());
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-ConvertToRecords:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Ends the connection after a request. In RCS mode it raises the keep-alive event if
        /// anyone subscribed and leaves the socket open. Otherwise it shuts down both directions
        /// and closes the socket when it still reports Connected. A socket that already reports
        /// disconnected is not shut down or closed here. Exceptions are logged.
        /// </summary>
        private void CloseSocket()
        {
            try
            {
                if (PWSServerHost.InRCSMode)
                {
                    if (ReceiveKeepAliveTimerResetComplete != null)
                    {
                        ReceiveKeepAliveTimerResetComplete();
                    }
                    return;
                }
                if (mySocket.Connected)
                {
                    mySocket.Shutdown(SocketShutdown.Both);
                    mySocket.Close();
                }
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-CloseSocket:" + ex.ToString());
            }
        }

        /// <summary>
        /// Renders the error page. ErrorTemplate is loaded and DIY-parsed, the literal markers for
        /// error text, user ID and contact ID are replaced, and the main template tags are filled.
        /// The error text is the localized "Template" string for errorText in the request language.
        /// The contact ID is the first four tokens plus "&amp;" and the root hash, so tokensUrl
        /// must hold at least four entries or the join throws and null is returned.
        /// </summary>
        private string GetPWSErrorPage(string errorText, string fileHash)
        {
            try
            {
                string templateData = "";
                string parseErr = "";
                templateData = GetTemplate("ErrorTemplate");
                templateData = ParseDiyTags("ErrorTemplate", templateData);
                Common.HTMLParser htmlParser = new Common.HTMLParser(PWSServerHost.GetTemplateTags());
                htmlParser.Lang = this.lang;
                htmlParser.sylelorUserName = myUserName;
                htmlParser.DomainURL = _appShell.GetPropertyValue(Common.Library.DomainURL);
                htmlParser.inRCSMode = PWSServerHost.InRCSMode;
                Common.ZaprSettings zaprSetting = Common.ZaprSettings.GetInstance();
                if (zaprSetting.templateSettings.template.iID != -1)
                {
                    htmlParser.CssStyleLink = zaprSetting.templateSettings.template.StyleLink;
                }
                htmlParser.SetGlobaltemplateValues(myUserName, String.Join("&", tokensUrl, 0, 4), "", "", fileHash);
                string errorMessage = local.getStringLang("Template", errorText, lang);
                templateData = templateData.Replace("<< VAR_PWSErrorText >>", errorMessage);
                htmlParser.deviceFriendlyName = myDeviceName;
                string senderReceiverInfo = String.Join("&", tokensUrl, 0, 4);
                templateData = templateData.Replace("<< VAR_SylelorUserID >>", myUserName);
                templateData = templateData.Replace("<< VAR_SylelorContactUserID >>", senderReceiverInfo + "&" + Common.Library.default_PWSRoot);
                if (parseErr.Length > 1 && parseErr.IndexOf("not found") > -1)
                {
                    return parseErr;
                }
                string returnData = htmlParser.ReplaceMainTemplateTags(templateData);
                return returnData;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GetPWSErrorPage:" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks up cached bytes by key and returns null on a miss. A cached value that is not a
        /// byte array fails the cast, is logged, and also returns null.
        /// </summary>
        private byte[] getThumbnailFromServerCache(string key)
        {
            object data = null;
            try
            {
                data = PWSServerHost.GetDataFromCache(key);
                if (data == null)
                {
                    return null;
                }
                return (byte[])data;
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("getThumbnailFromServerCache:" + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Get template of the current language, cached by the server host
        /// </summary>
        private string GetTemplate(string key)
        {
            // Caches templates per language under "language:key", e.g. "fr:MainTemplate", so each
            // language loads a template from Common.Templates only once and later calls reuse the
            // cached text.
            object data = null;
            string template = "";
            string cacheKey = lang + ":" + key;
            data = PWSServerHost.GetDataFromCache(cacheKey);
            if (data == null)
            {
                template = Common.Templates.GetTemplate(key, lang);
                PWSServerHost.AddDataToCache(cacheKey, template);
            }
            else
            {
                template = data.ToString();
            }
            return template;
        }

        /// <summary>
        /// Sends the empty-folder page: EmptyTemplate serves as the main template with an empty row
        /// template, so StartParseProcess fills only page-wide values, and the result goes out as
        /// text/html.
        /// </summary>
        private void displayEmptyPage(string userKey, string metaData, string[] records, string hashCode, string comments)
        {
            string templateData = "";
            try
            {
                templateData = GetTemplate("EmptyTemplate");
                templateData = ParseDiyTags("EmptyTemplate", templateData);
                string returnData = StartParseProcess(userKey, string.Empty, metaData, records, templateData, hashCode, comments);
                SendHeader(sHttpVersion, "text/html", Encoding.UTF8.GetByteCount(returnData), " 200 OK");
                SendToBrowser(Encoding.UTF8.GetBytes(returnData));
            }
            catch (Exception ex)
            {
                Common.TraceLog.WriteForPWS("WebServer-GenerateHTML_OnePageItemCommand:" + ex.ToString());
            }
        }

        /// <summary>
        /// Replace the diy tags of the selected template page
        /// </summary>
        private string ParseDiyTags(string pageName, string sHtml)
        {
            // Applies the selected custom template's options for one page to the HTML. Without a
            // custom template (iID -1) the text is returned unchanged. Otherwise each option with
            // a non-blank key replaces every occurrence of that key with its value, in list order,
            // so a later option also acts on text an earlier one inserted. Missing template or
            // page entries leave the text as is.
            Common.ZaprSettings zaprSetting = Common.ZaprSettings.GetInstance();
            if (zaprSetting.templateSettings.template.iID == -1)
            {
                return sHtml;
            }
            string keyName = zaprSetting.templateSettings.template.sKeyName;
            if (zaprSetting.templateSettings.htPageOpts.ContainsKey(keyName))
            {
                Hashtable pageOptions = (Hashtable)zaprSetting.templateSettings.htPageOpts[keyName];
                if (pageOptions.ContainsKey(pageName))
                {
                    List<Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings> options = (List<Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings>)pageOptions[pageName];
                    for (int i = 0; i < options.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(options[i].sKey) && options[i].sKey.Trim().Length > 0)
                        {
                            sHtml = sHtml.Replace(options[i].sKey, options[i].sValue);
                        }
                    }
                }
            }
            return sHtml;
        }

        /// <summary>
        /// Finds a named option value for a page of the selected custom template; when several
        /// options share the name, the last one wins. Without a custom template the localized
        /// "Template" string for the name is returned instead, and a name that is not found gives
        /// "".
        /// </summary>
        private string getDiyTagValue(string pageName, string sKeyName)
        {
            string value = "";
            Common.ZaprSettings zaprSetting = Common.ZaprSettings.GetInstance();
            if (zaprSetting.templateSettings.template.iID == -1)
            {
                return local.getString("Template", sKeyName);
            }
            string keyName = zaprSetting.templateSettings.template.sKeyName;
            if (zaprSetting.templateSettings.htPageOpts.ContainsKey(keyName))
            {
                Hashtable pageOptions = (Hashtable)zaprSetting.templateSettings.htPageOpts[keyName];
                if (pageOptions.ContainsKey(pageName))
                {
                    List<Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings> options = (List<Ralvobex.ContentSharing.ClientTemplate.PageOptionSettings>)pageOptions[pageName];
                    for (int i = 0; i < options.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(options[i].sName) && options[i].sName.Equals(sKeyName))
                        {
                            value = options[i].sValue;
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Items per page: 6 unless the MainTemplate option "NavigationPageNumberKey" has a value.
        /// A value that fails to parse gives 0, because int.TryParse writes 0 to its out argument
        /// on failure.
        /// </summary>
        private int getDiyPageItems()
        {
            int pageItems = 6;
            if (!string.IsNullOrEmpty(getDiyTagValue("MainTemplate", "NavigationPageNumberKey")))
            {
                int.TryParse(getDiyTagValue("MainTemplate", "NavigationPageNumberKey"), out pageItems);
            }
            return pageItems;
        }

        private string XmlData_EncodeHashCode(string hashCode)
        {
            // URL-encodes a hash path before it is appended to a generated link, so '/' and other
            // reserved characters survive in the query.
            return Common.XmlTool.UrlEncode(hashCode);
        }

        /// <summary>
        /// Sends a record-string listing as XML and counts a page view. The metadata is split on
        /// the meta separator: item 0 is the crumb path, item 2 the item count, and item 3, when
        /// exactly four items exist, the current page. No records switches the XSL type to "Empty",
        /// and the root hash drops the crumb path. Errors answer with the invalid-link redirect.
        /// </summary>
        private void XmlData_Generator(string hashPath, string[] records, string metadata, string xslType, string comment, bool isSecurityHash)
        {
            try
            {
                Common.ZaprRuntimeInfo runtimeInfo = Common.ZaprRuntimeInfo.GetInstance();
                runtimeInfo.stat.increasePageView();

                string mimeType = "text/xml";
                string xmlData = "";
                string[] metaItems = metadata.Split(Common.Library.MetaSplitCharacter.ToCharArray());
                int pageItems = getDiyPageItems();
                int itemCount = Convert.ToInt32(metaItems[2]);
                int currentPage = metaItems.Length == 4 ? Convert.ToInt32(metaItems[3]) : 1;
                int totalPage = 1;
                // The integer division already truncates, so the ceiling adds nothing and the next
                // line adds one page for a remainder. For example 13 items at 6 per page give 2 +
                // 1 = 3 pages, 12 give 2, and 0 give 0, which also sets the current page to 0.
                decimal pages = (decimal)(itemCount / pageItems);
                totalPage = Convert.ToInt16(Math.Ceiling(pages));
                totalPage += Convert.ToInt16(itemCount % pageItems > 0 ? 1 : 0);
                if (totalPage == 0)
                {
                    currentPage = 0;
                }
                string crumbPath = metaItems[0];
                if (hashPath == Common.Library.default_PWSRoot)
                {
                    crumbPath = "";
                }
                if (records == null || records.Length == 0)
                {
                    xslType = "Empty";
                }
                // Crumb paths are normalized to backslashes here because XmlData_GetXml splits
                // them on '\'.
                xmlData = XmlData_GetXml(hashPath, records, currentPage, totalPage, crumbPath.Replace("/", "\\"), xslType, comment, isSecurityHash);

                SendHeader(sHttpVersion, mimeType, Encoding.UTF8.GetByteCount(xmlData), " 200 OK");
                SendToBrowser(Encoding.UTF8.GetBytes(xmlData));
            }
            catch (Exception ex)
            {
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error in WebServer.XmlData_Generator: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Assembles the XmlShareInfo for a record-string listing: account and device data, page
        /// numbers, copy and page URLs, breadcrumbs and one item per record. Breadcrumbs are built
        /// from the backslash crumb path against the hash path, and a final root crumb is always
        /// added. When no crumb set the page key, a randomly chosen item's key is used.
        /// </summary>
        private string XmlData_GetXml(string hashPath, string[] records, int currentPage, int totalPage, string crumbPath, string xslType, string comment, bool isSecurityHash)
        {
            Common.XmlShareInfo shareInfo = new Common.XmlShareInfo();
            DateTime now = DateTime.Now;
            // "&cdt=" plus the current time in hexadecimal, appended to links so each generated
            // URL changes from one request to the next.
            string timeParam = String.Format("{0}cdt={1:X}", "&", now.ToBinary());
            Common.ZaprRuntimeInfo runtimeInfo = Common.ZaprRuntimeInfo.GetInstance();
            string langCode = lang.ToLower();
            // The embedded-language code is shown to the XSLT as "en-us".
            if (lang == local.LOCAL_LANG_EMBED_CODE.ToLower())
            {
                langCode = "en-US".ToLower();
            }

            shareInfo.xslType = xslType;
            shareInfo.xslLink = String.Format("viewtemplate.xsl", new object[] { "GETXSLT?", runtimeInfo.user.Template, runtimeInfo.user.CssCode, langCode, runtimeInfo.user.AreaCode });
            shareInfo.account.UserName = myUserName;
            shareInfo.account.NickName = runtimeInfo.user.NickName;
            shareInfo.account.PortraitUrl = XmlData_GetPortraitUrl() + timeParam;
            shareInfo.account.stat.PageView = runtimeInfo.stat.TotalPageView;
            shareInfo.account.stat.Download = runtimeInfo.stat.TotalDownload;
            shareInfo.device.DeviceID = myDeviceName;
            shareInfo.page.PageIndex = currentPage;
            shareInfo.page.PageCount = totalPage;
            shareInfo.page.Comment = comment;
            shareInfo.page.CopyUrl = XmlData_GetCopyUrl(-1, hashPath);
            shareInfo.page.PageUrl = XmlData_GetViewUrl(true, hashPath) + timeParam;

            Common.XmlCrumb crumb;
            string lastCrumbName = "";
            int crumbCount = 0;
            // Example: hash path "h1/a/b" with crumb path "Share\a\b" gives crumbs "Share" to "h1"
            // with index 2, "a" to "h1/a" with index 1, and "b" to "h1/a/b" with index 0. The page
            // key is the encoded last crumb name.
            if (crumbPath.Length > 0)
            {
                string rootHash;
                int slashIndex = hashPath.IndexOf("/");
                // A slash at index 0 is not treated as a separator, so the whole hash path is used
                // as the root hash.
                if (slashIndex > 0)
                {
                    rootHash = hashPath.Substring(0, slashIndex);
                }
                else
                {
                    rootHash = hashPath;
                }
                string[] crumbs = crumbPath.Split("\\".ToCharArray());
                string crumbHashPath = "";
                crumbCount = crumbs.Length;
                for (int i = 0; i < crumbs.Length; i++)
                {
                    if (i == 0)
                    {
                        shareInfo.page.PageKey = System.Web.HttpUtility.UrlEncode(crumbs[crumbCount - 1]);
                        crumbHashPath += rootHash;
                    }
                    else
                    {
                        crumbHashPath = crumbHashPath + "/" + crumbs[i];
                    }
                    crumb = new Common.XmlCrumb();
                    crumb.index = crumbCount - 1 - i;
                    crumb.Name = crumbs[i];
                    crumb.Url = XmlData_GetViewUrl(true, crumbHashPath) + timeParam;
                    shareInfo.page.arrCrumbs.Add(crumb);
                    lastCrumbName = crumb.Name;
                }
            }

            // The root crumb's index follows the others, 3 in the example above, and when crumbs
            // exist its URL carries "&key=" with the encoded last crumb name.
            crumb = new Common.XmlCrumb();
            crumb.index = crumbCount;
            crumb.Name = "";
            crumb.Url = XmlData_GetViewUrl(true, Common.Library.default_PWSRoot) + timeParam;
            if (lastCrumbName.Length > 0)
            {
                crumb.Url = crumb.Url + "&key=" + System.Web.HttpUtility.UrlEncode(lastCrumbName);
            }
            shareInfo.page.arrCrumbs.Add(crumb);

            if (records != null)
            {
                Common.XmlShareItem item;
                for (int i = 0; i < records.Length; i++)
                {
                    item = XmlData_GetItem(records[i], isSecurityHash);
                    if (item != null)
                    {
                        shareInfo.items.Add(item);
                    }
                }
                // Items whose record carries the DIY head hash are skipped and do not count toward
                // this random pick.
                if (shareInfo.page.PageKey.Length == 0 && shareInfo.items.Count > 0)
                {
                    Random random = new Random();
                    int itemIndex = random.Next(shareInfo.items.Count);
                    item = (Common.XmlShareItem)shareInfo.items[itemIndex];
                    shareInfo.page.PageKey = System.Web.HttpUtility.UrlEncode(item.Key);
                }
            }
            return shareInfo.toXml();
        }

        /// <summary>
        /// Resolves a hash path to its local folder and returns the folder's last write time. The
        /// part before the first '/' goes through the shell's hash lookup and the rest is appended
        /// with backslashes. Any exception returns the current time instead.
        /// </summary>
        private DateTime XmlData_GetDirLastModify(string hashPath)
        {
            try
            {
                int slashIndex = hashPath.IndexOf("/");
                string rootHash, subPath;
                if (slashIndex > -1)
                {
                    rootHash = hashPath.Substring(0, slashIndex);
                    subPath = hashPath.Substring(slashIndex + 1);
                }
                else
                {
                    rootHash = hashPath;
                    subPath = "";
                }
                string path = _appShell.PathFromHash(rootHash, myUserName);
                if (subPath.Length > 0)
                {
                    path = path + "\\" + subPath;
                }
                path = path.Replace("/", "\\");
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                return dirInfo.LastWriteTime;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// File counterpart of XmlData_GetDirLastModify, resolved the same way and also returning
        /// the current time on an exception.
        /// </summary>
        private DateTime XmlData_GetFileLastModify(string hashPath)
        {
            try
            {
                int slashIndex = hashPath.IndexOf("/");
                string rootHash, subPath;
                if (slashIndex > -1)
                {
                    rootHash = hashPath.Substring(0, slashIndex);
                    subPath = hashPath.Substring(slashIndex + 1);
                }
                else
                {
                    rootHash = hashPath;
                    subPath = "";
                }
                string path = _appShell.PathFromHash(rootHash, myUserName);
                if (subPath.Length > 0)
                {
                    path = path + "\\" + subPath;
                }
                path = path.Replace("/", "\\");
                FileInfo fileInfo = new FileInfo(path);
                return fileInfo.LastWriteTime;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Turns one record string into an XML share item, or returns null for the DIY head hash.
        /// Columns 0, 2 and 7 are decrypted, and a failure leaves the remaining ones as they were.
        /// Column 9 "1" marks a folder, column 4 holds last-modified ticks, column 6 the size,
        /// column 8 the thumbnail size, and column 11 "2" marks a secure item. "(null)" titles fall
        /// back to the file name and "(null)" descriptions to "".
        /// </summary>
        private Common.XmlShareItem XmlData_GetItem(string sInfo, bool isSecurityHash)
        {
            string[] columns = sInfo.Split(Common.Library.ColumnSplitCharacter.ToCharArray());
            string hashCode = columns[1];
            if (hashCode.Equals(Common.Library.DiyHeadHashcode))
            {
                return null;
            }
            string domainUrl = _appShell.GetPropertyValue(Common.Library.DomainURL);
            long thumbnailSize = 0;
            string fileName = "";
            string fileExt = "";
            try
            {
                columns[0] = Common.Library.Decrypt(columns[0]);
                columns[2] = Common.Library.Decrypt(columns[2]);
                columns[7] = Common.Library.Decrypt(columns[7]);
            }
            catch (Exception)
            {
            }
            if (columns[8].Length > 0)
            {
                thumbnailSize = Convert.ToInt32(columns[8]);
            }
            fileName = XmlData_GetFileName(columns[0]);
            fileExt = XmlData_GetFileExt(fileName);

            Common.XmlShareItem item = new Common.XmlShareItem();
            // Only records with more than eleven columns can mark an item secure; a secure item
            // also makes the file links below use the per-request time.
            if (columns.Length > 11 && !string.IsNullOrEmpty(columns[11]) && columns[11].Equals("2"))
            {
                item.Security = 2;
                isSecurityHash = true;
            }
            else
            {
                item.Security = 0;
            }
            item.LastModify = new DateTime(Convert.ToInt64(columns[4]));
            DateTime now = DateTime.Now;
            string timeParam = String.Format("{0}cdt={1:X}", "&", now.ToBinary());
            if (columns[9] == "1")
            {
                item.FileDateTime = XmlData_GetDirLastModify(hashCode);
                item.isDir = true;
                item.Size = 0;
                // A folder with a stored thumbnail points at GETTHUMB? for its hash; otherwise it
                // gets the domain's folder icon.
                if (thumbnailSize > 0)
                {
                    item.IconUrl = "GETTHUMB?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashCode) + timeParam;
                }
                else
                {
                    item.IconUrl = domainUrl + Common.ThumbNails.FolderThumbnail;
                }
            }
            else
            {
                item.FileDateTime = XmlData_GetFileLastModify(hashCode);
                // For non-secure files the cdt value comes from the file's last write time, so the
                // link stays the same until the file changes; secure files keep the per-request
                // time.
                if (!isSecurityHash)
                {
                    timeParam = String.Format("{0}cdt={1:X}", "&", item.FileDateTime.ToBinary());
                }
                item.isDir = false;
                item.Size = Convert.ToInt64(columns[6]);
                if (fileExt == null)
                {
                    item.IconUrl = "GETTHUMB?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashCode) + timeParam;
                }
                else
                {
                    item.IconUrl = domainUrl + Common.ThumbNails.ThumbNailPhotoPrefix + fileExt + Common.ThumbNails.ThumbNailSuffix;
                }
            }
            item.FileName = fileName;
            item.Title = columns[2];
            if (item.Title == "(null)")
            {
                item.Title = item.FileName;
            }
            item.Description = columns[7];
            if (item.Description == "(null)")
            {
                item.Description = "";
            }
            // The key used for the random page key is the title when it is non-empty, otherwise
            // the file name.
            if (item.Title.Length > 0)
            {
                item.Key = item.Title;
            }
            else
            {
                item.Key = item.FileName;
            }
            item.ViewUrl = XmlData_GetViewUrl(item.isDir, hashCode) + timeParam;
            item.DownloadUrl = XmlData_GetDownloadUrl(item.isDir, hashCode) + timeParam;
            return item;
        }

        /// <summary>
        /// Returns the last segment of a path, preferring backslashes and using '/' only when no
        /// backslash is present. "C:\a\b.txt" gives "b.txt" and "h1/a" gives "a". A trailing
        /// separator returns the text up to and including it, e.g. "h1/a/" stays "h1/a/". A string
        /// with no separator gives "".
        /// </summary>
        private string XmlData_GetFileName(string filePath)
        {
            int index = -1;
            if (filePath.IndexOf("\\") > -1)
            {
                index = filePath.LastIndexOf("\\");
            }
            else if (filePath.IndexOf("/") > -1)
            {
                index = filePath.LastIndexOf("/");
            }
            if (index > -1)
            {
                index++;
                if (!filePath.Substring(index).Equals(""))
                {
                    return filePath.Substring(index);
                }
                return filePath.Substring(0, index);
            }
            return "";
        }

        /// <summary>
        /// Returns the lowercased text after the last '.', e.g. "photo.JPG" gives "jpg". A name
        /// without a dot, and any exception such as a null name, give "".
        /// </summary>
        private string XmlData_GetFileExt(string filename)
        {
            try
            {
                int index = filename.LastIndexOf(".");
                string ext;
                if (index < 0)
                {
                    ext = "";
                }
                else
                {
                    ext = filename.Substring(index + 1);
                }
                return ext.ToLower();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Portrait link: a GETTHUMB? request for the DIY head hash with gid=-2, a group value that
        /// ParseGroupID keeps without a membership check.
        /// </summary>
        private string XmlData_GetPortraitUrl()
        {
            string url = "GETTHUMB?" + urlFixedParams + "&" + XmlData_EncodeHashCode(Common.Library.DiyHeadHashcode) + "&" + String.Format("{0}={1}", "gid", -2);
            return url;
        }

        private string XmlData_GetCopyUrl(int groupID, string hashPath)
        {
            string rootHash, subPath;
            int slashIndex = hashPath.IndexOfAny(new char[] { '\\', '/' });
            if (slashIndex >= 0)
            {
                rootHash = hashPath.Substring(0, slashIndex);
                subPath = hashPath.Substring(slashIndex + 1);
            }
            else
            {
                rootHash = hashPath;
                subPath = "";
            }
            // The folder test resolves the root hash through the shell and checks the joined path
            // on disk, so a sub path that no longer exists is marked "F".
            bool isFolder = isFolderCheck(_appShell.PathFromHash(rootHash, myUserName), subPath);
            string domainUrl = _appShell.GetPropertyValue(Common.Library.DomainURL);
            string copyPath = "";
            if (hashPath != Common.Library.default_PWSRoot)
            {
                string itemPath = rootHash;
                if (isFolder)
                {
                    itemPath += "D";
                }
                else
                {
                    itemPath += "F";
                }
                if (subPath.Length > 0)
                {
                    itemPath = itemPath + "/" + subPath;
                }
                copyPath = itemPath;
            }
            string groupPart = "";
            if (groupID != -1)
            {
                groupPart = String.Format("gid_{0}", groupID);
            }
            string url = String.Format("http://{0}{1}{2}{3}", myUserName, domainUrl.Replace("http://www", ""), groupPart, copyPath);
            return url;
        }

        /// <summary>
        /// Folders are viewed through GETF? and files through GET?. Both carry the four fixed
        /// parameters and the encoded hash path, so the next request arrives with the same first
        /// tokens.
        /// </summary>
        private string XmlData_GetViewUrl(bool bDir, string hashPath)
        {
            string url;
            if (bDir)
            {
                url = "GETF?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath);
            }
            else
            {
                url = "GET?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath);
            }
            return url;
        }

        /// <summary>
        /// Folders have no download form and reuse GETF?; files use GETD?, which makes
        /// HandleConnection request an attachment and lets the constructor keep a resume offset.
        /// </summary>
        private string XmlData_GetDownloadUrl(bool bDir, string hashPath)
        {
            string url;
            if (bDir)
            {
                url = "GETF?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath);
            }
            else
            {
                url = "GETD?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath);
            }
            return url;
        }

        private string XmlData_GetRootUrl()
        {
            // The root hash is appended without URL encoding.
            string url = "GETF?" + urlFixedParams + "&" + Common.Library.default_PWSRoot;
            return url;
        }

        /// <summary>
        /// Sets groupID from a gid value. Empty or non-numeric input gives -1. -2 is kept without a
        /// database check. Any other number is kept only when the database reports the user as
        /// joined to that group, otherwise -1. userID must already be set because the membership
        /// query uses it.
        /// </summary>
        private void ParseGroupID(string value)
        {
            try
            {
                groupID = -1;
                if (value.Length > 0)
                {
                    groupID = int.Parse(value);
                    if (groupID == -2)
                    {
                        return;
                    }
                    Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                    Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo = new Ralvobex.ContentSharing.XmlDB.GroupInfo();
                    groupInfo.GroupID = groupID;
                    groupInfo.UserID = userID;
                    if (xmlDbInstance.Group_IsJoined(groupInfo) == null)
                    {
                        groupID = -1;
                    }
                }
                else
                {
                    groupID = -1;
                }
            }
            catch (Exception)
            {
                groupID = -1;
            }
        }

        /// <summary>
        /// Sets requestPage from a cp value, defaulting to 1 when the value is empty or not an
        /// integer; parsed values are kept as given.
        /// </summary>
        private void ParseRequestPage(string value)
        {
            try
            {
                requestPage = 1;
                if (value.Length > 0)
                {
                    requestPage = int.Parse(value);
                }
            }
            catch (Exception)
            {
                requestPage = 1;
            }
        }

        /// <summary>
        /// Read group id (gid) and current page (cp) from the request
        /// </summary>
        private void ParseUrlParams()
        {
            // Resets group and page, then reads every '&'-separated token as a name and value
            // split at the first '='. Only "gid" and "cp" are used, and a later occurrence
            // overrides an earlier one. Example: "a&b&c&d&h1&gid=3&cp=2" gives page 2 and group 3,
            // provided the user joined group 3.
            groupID = -1;
            requestPage = 1;
            string[] urlParams = args.Split(new char[] { '&' });
            int equalIndex;
            string name, value;
            foreach (string urlParam in urlParams)
            {
                equalIndex = urlParam.IndexOf('=');
                if (equalIndex == -1)
                {
                    name = urlParam;
                    value = "";
                }
                else
                {
                    name = urlParam.Substring(0, equalIndex);
                    value = urlParam.Substring(equalIndex + 1);
                }
                switch (name)
                {
                    case "gid":
                        ParseGroupID(value);
                        break;
                    case "cp":
                        ParseRequestPage(value);
                        break;
                }
            }
        }

        /// <summary>
        /// Notify plugins about changed page view and download statistics
        /// </summary>
        private void PluginEvent_StatChange(Ralvobex.ContentSharing.XmlDB.ShareItemInfo info, int deltaPageview, int deltaDownload)
        {
            // Builds the plugin view of a statistics change and passes it to the plugin host. With
            // a share record, the item's fields are sent, with its page views and downloads raised
            // by the deltas. Without one, a space-level entry is sent: for no group the runtime
            // totals are sent without the deltas, and for a group its stored counts plus the
            // deltas, left at their defaults when the group is not found.
            Ralvobex.ContentSharing.Plugin.Param.ShareInfo shareInfo = new Ralvobex.ContentSharing.Plugin.Param.ShareInfo();
            if (info == null)
            {
                if (groupID == -1)
                {
                    shareInfo.GroupName = local.getString("Form", "Main_Group_MySharingSpace_Name");
                    shareInfo.GroupUrl = Common.Library.GetUserSpaceUrl(myUserName);
                    Common.ZaprRuntimeInfo runtimeInfo = Common.ZaprRuntimeInfo.GetInstance();
                    shareInfo.PageView = runtimeInfo.stat.TotalPageView;
                    shareInfo.Download = runtimeInfo.stat.TotalDownload;
                }
                else
                {
                    Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Group_Info(userID, groupID);
                    if (groupInfo == null)
                    {
                        shareInfo.GroupName = "";
                    }
                    else
                    {
                        shareInfo.GroupName = groupInfo.Name;
                    }
                    shareInfo.GroupUrl = Common.Library.GetGroupSpaceUrl(groupID);
                    if (groupInfo != null)
                    {
                        shareInfo.PageView = groupInfo.PageView + deltaPageview;
                        shareInfo.Download = groupInfo.Download + deltaDownload;
                    }
                }
                shareInfo.UserName = myUserName;
                shareInfo.UserUrl = Common.Library.GetUserSpaceUrl(myUserName);
                shareInfo.Url = Common.Library.GetGroupSpaceUrl(groupID);
                shareInfo.Title = "";
                shareInfo.Description = "";
                shareInfo.Secure = "Public";
                shareInfo.Tag = "";
            }
            else
            {
                // Share records in group -1 are reported under the localized "my sharing space"
                // name and the user's space URL.
                if (info.GroupID == -1)
                {
                    shareInfo.GroupName = local.getString("Form", "Main_Group_MySharingSpace_Name");
                    shareInfo.GroupUrl = Common.Library.GetUserSpaceUrl(myUserName);
                }
                else
                {
                    Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance().Group_Info(userID, info.GroupID);
                    if (groupInfo == null)
                    {
                        shareInfo.GroupName = "";
                    }
                    else
                    {
                        shareInfo.GroupName = groupInfo.Name;
                    }
                    shareInfo.GroupUrl = Common.Library.GetGroupSpaceUrl(info.GroupID);
                }
                shareInfo.UserName = myUserName;
                shareInfo.UserUrl = Common.Library.GetUserSpaceUrl(myUserName);
                shareInfo.Url = info.Url;
                shareInfo.Title = info.Title;
                shareInfo.Description = info.Description;
                if (info.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Secure)
                {
                    shareInfo.Secure = "Secure";
                }
                else
                {
                    shareInfo.Secure = "Public";
                }
                shareInfo.Tag = info.Tags;
                // The deltas are added to the counts read from the record, so plugins see the
                // value after this request.
                shareInfo.PageView = (long)(info.PageView + deltaPageview);
                shareInfo.Download = (long)(info.Download + deltaDownload);
            }
            Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
            pluginHost.OnStatChange(shareInfo);
        }

        /// <summary>
        /// Count the page view and send the xml of the list
        /// </summary>
        private void ZaprGroup_XmlData_Generator(XmlDataParam param)
        {
            // Sends a share-item listing as XML. It first counts a page view and pushes a
            // notification when the new total satisfies IsSpecialNumber. It then records one page
            // view for the share, or for none when the record is null, and informs the plugins. An
            // empty item list switches the XSL type to "Empty", and errors answer with the
            // invalid-link redirect.
            try
            {
                Common.ZaprRuntimeInfo runtimeInfo = Common.ZaprRuntimeInfo.GetInstance();
                runtimeInfo.stat.increasePageView();
                if (Common.ZaprMessageAlgorithm.IsSpecialNumber(runtimeInfo.stat.TotalPageView))
                {
                    Common.ZaprMsgPool msgPoolInstance = Common.ZaprMsgPool.getInstance();
                    Common.ZaprClientMsg msg = new Common.ZaprClientMsg();
                    msg.Type = -1;
                    msg.IsNotify = true;
                    msg.IsScroll = false;
                    msg.Icon = 1;
                    msg.CreateDateTime = DateTime.Now;
                    msg.ExpireDateTime = DateTime.MaxValue;
                    msg.ContentLink = null;
                    msg.Content = String.Format(local.getString("Message", "Notify_Stat_UserPageView")
                        , runtimeInfo.stat.TotalPageView);
                    msg.Link = Common.Library.GetUserSpaceUrl(myUserName);
                    msgPoolInstance.Push(msg, DateTime.MinValue);
                }

                Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
                // The delta pair (1, 0) counts a page view, while the file streaming path passes
                // (0, 1) for a download.
                xmlDbInstance.ShareItem_Stat(param.infoHashCode, 1, 0);
                PluginEvent_StatChange(param.infoHashCode, 1, 0);

                string mimeType = "text/xml";
                string xmlData = "";
                if (param.arrInfo == null || param.arrInfo.Length == 0)
                {
                    param.xslType = "Empty";
                }
                xmlData = ZaprGroup_XmlData_GetXml(param);

                SendHeader(sHttpVersion, mimeType, Encoding.UTF8.GetByteCount(xmlData), " 200 OK");
                SendToBrowser(Encoding.UTF8.GetBytes(xmlData));
            }
            catch (Exception ex)
            {
                SendRedirectHead(sHttpVersion, " 302 Found", Common.CustomErrors.Url_Invalidlink);
                Common.TraceLog.WriteForPWS("Error in WebServer.ZaprGroup_XmlData_Generator: " + System.Threading.Thread.CurrentThread.Name
                    + "\t ErrorMessage: " + ex.Message + "\t" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Assembles the XmlShareInfo for a share-item listing. It sets security and comment from
        /// the share record, the page count, and the page and copy URLs with the group parameter.
        /// Breadcrumbs come from the hash path, and a root crumb named after the current group is
        /// added. When the user belongs to any group, an "all shares" entry and one entry per
        /// group, marked selected when current, are included. Items are converted by
        /// ZaprGroup_XmlData_GetItem.
        /// </summary>
        private string ZaprGroup_XmlData_GetXml(XmlDataParam param)
        {
            bool isSecurity = false;
            if (param.infoHashCode != null)
            {
                isSecurity = param.infoHashCode.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Secure;
            }
            string comment = "";
            if (param.infoHashCode != null)
            {
                comment = param.infoHashCode.Description;
            }

            Ralvobex.ContentSharing.XmlDB.ZaprXmlDB xmlDbInstance = Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
            Common.XmlShareInfo shareInfo = new Common.XmlShareInfo();
            string xslType = "List";
            // Only "Empty" and "Password" are passed through; any other requested type is rendered
            // as "List".
            if (param.xslType == "Empty" || param.xslType == "Password")
            {
                xslType = param.xslType;
            }

            int currentPage = param.iCurrentPage;
            int totalPage = 1;
            // Same page arithmetic as XmlData_Generator: 13 items at 6 per page give 3 pages, and
            // 0 items give 0 pages with current page 0.
            decimal pages = (decimal)(param.iItemCount / param.iPageSize);
            totalPage = Convert.ToInt16(Math.Ceiling(pages));
            totalPage += Convert.ToInt16(param.iItemCount % param.iPageSize > 0 ? 1 : 0);
            if (totalPage == 0)
            {
                currentPage = 0;
            }

            DateTime now = DateTime.Now;
            string timeParam = String.Format("{0}cdt={1:X}", "&", now.ToBinary());
            string groupParam = "";
            if (groupID != -1)
            {
                groupParam = String.Format("{0}{1}={2}", "&", "gid", groupID);
            }

            Common.ZaprRuntimeInfo runtimeInfo = Common.ZaprRuntimeInfo.GetInstance();
            string langCode = lang.ToLower();
            if (lang == local.LOCAL_LANG_EMBED_CODE.ToLower())
            {
                langCode = "en-US".ToLower();
            }

            shareInfo.xslType = xslType;
            shareInfo.xslLink = String.Format("{0}{1}", "GETXSLT?", "viewtemplate.xsl");
            shareInfo.xslt.Lang = langCode;
            shareInfo.xslt.Area = runtimeInfo.user.AreaCode;
            shareInfo.xslt.VTName = runtimeInfo.user.Template;
            shareInfo.xslt.CssClass = runtimeInfo.user.CssCode;
            shareInfo.iconset = "";
            shareInfo.account.UserName = myUserName;
            shareInfo.account.NickName = runtimeInfo.user.NickName;
            shareInfo.account.PortraitUrl = XmlData_GetPortraitUrl() + timeParam;
            shareInfo.account.stat.PageView = runtimeInfo.stat.TotalPageView;
            shareInfo.account.stat.Download = runtimeInfo.stat.TotalDownload;
            shareInfo.device.DeviceID = myDeviceName;
            shareInfo.page.PageIndex = currentPage;
            shareInfo.page.PageCount = totalPage;
            shareInfo.page.Comment = comment;
            shareInfo.page.CopyUrl = XmlData_GetCopyUrl(groupID, param.hashPath);
            shareInfo.page.PageUrl = XmlData_GetViewUrl(true, param.hashPath) + groupParam + timeParam;

            Common.XmlCrumb crumb;
            int crumbCount = 0;
            // Example: "h1/a/b" gives a first crumb named by the share title with index 2, then
            // "a" to "h1/a" with index 1 and "b" to "h1/a/b" with index 0. The page key becomes
            // the encoded "b". Without a share record the first segment gets no crumb, but later
            // indexes stay the same.
            if (param.hashPath.Length > 0 && param.hashPath != Common.Library.default_PWSRoot)
            {
                string crumbHashPath = "";
                string[] crumbs = param.hashPath.Split("/".ToCharArray());
                for (int i = 0; i < crumbs.Length; i++)
                {
                    if (i == 0)
                    {
                        if (param.infoHashCode != null)
                        {
                            crumb = new Common.XmlCrumb();
                            crumb.index = crumbs.Length - i - 1;
                            crumb.Name = param.infoHashCode.Title;
                            crumb.Url = XmlData_GetViewUrl(true, param.infoHashCode.HashCode) + groupParam + timeParam;
                            shareInfo.page.arrCrumbs.Add(crumb);
                        }
                        crumbHashPath += crumbs[0];
                    }
                    else
                    {
                        crumbHashPath = crumbHashPath + "/" + crumbs[i];
                        crumb = new Common.XmlCrumb();
                        crumb.index = crumbs.Length - i - 1;
                        crumb.Name = crumbs[i];
                        crumb.Url = XmlData_GetViewUrl(true, crumbHashPath) + groupParam + timeParam;
                        shareInfo.page.arrCrumbs.Add(crumb);
                    }
                    crumbCount++;
                }
                shareInfo.page.PageKey = System.Web.HttpUtility.UrlEncode(crumbs[crumbs.Length - 1]);
            }

            // The root crumb takes the next index, 3 in the example, and is named after the
            // current group or left blank without one. Its URL is set after adding, which still
            // updates the same object in the list.
            crumb = new Common.XmlCrumb();
            crumb.index = crumbCount++;
            if (groupID == -1)
            {
                crumb.Name = "";
            }
            else
            {
                Ralvobex.ContentSharing.XmlDB.GroupInfo groupInfo = xmlDbInstance.Group_Info(userID, groupID);
                crumb.Name = groupInfo.Name;
            }
            shareInfo.page.arrCrumbs.Add(crumb);
            crumb.Url = XmlData_GetViewUrl(true, Common.Library.default_PWSRoot) + groupParam + timeParam;

            Ralvobex.ContentSharing.XmlDB.GroupInfo[] groups = xmlDbInstance.Group_List(userID);
            if (groups.Length > 0)
            {
                // The entry with group ID -1 stands for the user's own space and links to the root
                // without a gid, so choosing it clears the group.
                Common.XmlGroupItem groupItem = new Common.XmlGroupItem();
                groupItem.GroupID = -1;
                groupItem.Name = "";
                groupItem.Description = "";
                groupItem.JoinDateTime = DateTime.MinValue;
                groupItem.ShareCount = -1;
                groupItem.PageView = -1;
                groupItem.Download = -1;
                groupItem.Url = XmlData_GetRootUrl() + timeParam;
                if (groupID == -1)
                {
                    groupItem.Selected = true;
                }
                else
                {
                    groupItem.Selected = false;
                }
                shareInfo.groups.Add(groupItem);

                foreach (Ralvobex.ContentSharing.XmlDB.GroupInfo group in groups)
                {
                    groupItem = new Common.XmlGroupItem();
                    groupItem.GroupID = group.GroupID;
                    groupItem.Name = group.Name;
                    groupItem.Description = group.Description;
                    groupItem.JoinDateTime = group.JoinDateTime;
                    groupItem.ShareCount = group.ShareCount;
                    groupItem.PageView = group.PageView;
                    groupItem.Download = group.Download;
                    groupItem.Url = XmlData_GetRootUrl() + String.Format("{0}{1}={2}", "&", "gid", group.GroupID) + timeParam;
                    if (groupID == group.GroupID)
                    {
                        groupItem.Selected = true;
                    }
                    else
                    {
                        groupItem.Selected = false;
                    }
                    shareInfo.groups.Add(groupItem);
                }
            }

            if (param.arrInfo != null && param.arrInfo.Length > 0)
            {
                Common.XmlShareItem item;
                string itemHashPath;
                foreach (Ralvobex.ContentSharing.XmlDB.ShareItemInfo info in param.arrInfo)
                {
                    // At the root listing each share keeps its own hash; inside a folder an item's
                    // path is the folder's hash path plus "/" plus its name, e.g. "h1/a" plus
                    // "x.jpg" gives "h1/a/x.jpg".
                    if (param.hashPath == Common.Library.default_PWSRoot)
                    {
                        itemHashPath = info.HashCode;
                    }
                    else
                    {
                        itemHashPath = param.hashPath + "/" + info.FileName;
                    }
                    item = ZaprGroup_XmlData_GetItem(info, itemHashPath, isSecurity);
                    if (item != null)
                    {
                        shareInfo.items.Add(item);
                    }
                }
                if (shareInfo.page.PageKey.Length == 0 && shareInfo.items.Count > 0)
                {
                    Random random = new Random();
                    int itemIndex = random.Next(shareInfo.items.Count);
                    item = (Common.XmlShareItem)shareInfo.items[itemIndex];
                    shareInfo.page.PageKey = System.Web.HttpUtility.UrlEncode(item.Key);
                }
            }
            return shareInfo.toXml();
        }

        /// <summary>
        /// Converts one share-item record into an XML item, or returns null for the DIY head hash.
        /// A secure record marks the item with security 2 and also treats this item's links as
        /// secure. Folders get a GETTHUMB? icon only when a thumbnail size is stored, and files
        /// only when the thumbnail helper recognizes the extension as an image; otherwise the icon
        /// URL is empty. View and download links carry the group parameter and a cdt value.
        /// </summary>
        private Common.XmlShareItem ZaprGroup_XmlData_GetItem(Ralvobex.ContentSharing.XmlDB.ShareItemInfo info, string hashPath, bool isSecurity)
        {
            if (info.HashCode == Common.Library.DiyHeadHashcode)
            {
                return null;
            }
            string fileExt = XmlData_GetFileExt(info.FileName);
            Common.XmlShareItem item = new Common.XmlShareItem();
            if (info.Security == Ralvobex.ContentSharing.XmlDB.ShareItemSecurity.Secure)
            {
                item.Security = 2;
                isSecurity = true;
            }
            else
            {
                item.Security = 0;
            }
            item.LastModify = info.LastModifyDateTime;
            DateTime now = DateTime.Now;
            string timeParam = String.Format("{0}cdt={1:X}", "&", now.ToBinary());
            string groupParam = "";
            if (groupID != -1)
            {
                groupParam = String.Format("{0}{1}={2}", "&", "gid", groupID);
            }
            item.isDir = info.IsDir;
            item.Size = info.FileSize;
            item.FileDateTime = info.FileLastModify;
            if (info.IsDir)
            {
                if (info.ThumbnailSize > 0)
                {
                    item.IconUrl = "GETTHUMB?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath) + groupParam + timeParam;
                }
                else
                {
                    item.IconUrl = "";
                }
            }
            else
            {
                // For non-secure files the cdt value comes from the file's last write time, so the
                // link stays the same until the file changes, while secure items get a new value
                // per request.
                if (!isSecurity)
                {
                    timeParam = String.Format("{0}cdt={1:X}", "&", item.FileDateTime.ToBinary());
                }
                Common.ThumbNail thumbNail = Common.ThumbNail.GetThumbNailInstance();
                if (thumbNail.IsImageFileExt("." + fileExt))
                {
                    item.IconUrl = "GETTHUMB?" + urlFixedParams + "&" + XmlData_EncodeHashCode(hashPath) + groupParam + timeParam;
                }
                else
                {
                    item.IconUrl = "";
                }
            }
            item.FileName = info.FileName;
            item.FileExt = fileExt;
            item.Tag = info.Tags;
            item.Title = info.Title;
            // A missing or empty title falls back to the file name, and the key then uses that
            // title.
            if (item.Title == null || item.Title.Length == 0)
            {
                item.Title = item.FileName;
            }
            item.Description = info.Description;
            if (item.Description == null || item.Description.Length == 0)
            {
                item.Description = "";
            }
            if (item.Title.Length > 0)
            {
                item.Key = item.Title;
            }
            else
            {
                item.Key = item.FileName;
            }
            item.ViewUrl = XmlData_GetViewUrl(item.isDir, hashPath) + groupParam + timeParam;
            item.DownloadUrl = XmlData_GetDownloadUrl(item.isDir, hashPath) + groupParam + timeParam;
            return item;
        }

        /// <summary>
        /// Parameters of the xml list page
        /// </summary>
        public class XmlDataParam
        {
            /// <summary>
            /// Hash path of the page: the raw fifth request token such as "h1/a", or the root hash
            /// for share lists.
            /// </summary>
            public string hashPath;
            /// <summary>
            /// Share record the page belongs to, or null for the list of shares, which makes the
            /// statistics and crumbs treat the page as a space rather than an item.
            /// </summary>
            public Ralvobex.ContentSharing.XmlDB.ShareItemInfo infoHashCode;
            /// <summary>
            /// Items of the current page only; null or empty makes the generator switch to the
            /// "Empty" type.
            /// </summary>
            public Ralvobex.ContentSharing.XmlDB.ShareItemInfo[] arrInfo;
            /// <summary>
            /// Requested XSL type: "List", "Password" or "Empty".
            /// </summary>
            public string xslType;
            /// <summary>
            /// Total number of entries across all pages, used with iPageSize to compute the page
            /// count.
            /// </summary>
            public int iItemCount;
            /// <summary>
            /// One-based page shown; it is replaced by 0 when there are no pages.
            /// </summary>
            public int iCurrentPage;
            /// <summary>
            /// Items per page, taken from getDiyPageItems.
            /// </summary>
            public int iPageSize;
        }

        /// <summary>
        /// Handler type of the event CloseSocket raises in RCS mode instead of closing the socket.
        /// </summary>
        public delegate void ReceiveKeepAliveTimerResetHandler();
    }
}
#endregion
