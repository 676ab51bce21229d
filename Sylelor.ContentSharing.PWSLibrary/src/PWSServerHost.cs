/*
 * Hosts a small request server that either listens on a local TCP port obtained through UPnP or,
 * in RCS mode, holds outbound sockets open to an RCS endpoint and receives forwarded requests on
 * them. Start chooses the mode from inRCSMode, which SetRCSProperties sets, and queues HandleGUI
 * or Connect2RCSServer on the thread pool. It then blocks on connectDone until the listener or
 * main connection is up or startup has failed, and afterwards on threadsTerminated until StopPWS
 * runs. Each request is URL-decoded, split on NUL characters, checked against pCommandRegex and
 * split by ParseRequest. Commands found in PWSProtocols.PWSCommandsList go to ProcessSms and the
 * registered InformMe handlers; every other command goes to ProcessClient, which serves it through
 * a WebServer whose session is kept in the HttpRuntime cache. PWSState, pTableConnections,
 * pNumPermConns and htPWSCache are static, so every thread and instance shares them.
 */
#region -namespace includes-
using Microsoft.Win32;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Caching;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.Networking.UPnP;
using Sylelor.ContentSharing.Shell;
using Ralvobex.ContentSharing.Localization;
#endregion

namespace Sylelor.ContentSharing.PWSLibrary
{
	public class PWSServerHost  
    	{
        /// <summary>
        /// Instance lock that serializes updates to isConnRequestInProcess and pNumPermConns
        /// through ConnRequestInProcess and IncrementConnection.
        /// </summary>
        private object SyncRoot = new object();
        public static Hashtable htThreads = new Hashtable();
        /// <summary>
        /// Shared server status. The loops in Connect2RCSServer, HandleGUI and
        /// SendKeepAliveMessageToRCS run until it becomes STOPPED, which StopPWS sets first thing.
        /// </summary>
        public static PWSStatus PWSState = PWSStatus.UNKNOWN;
        private int PWSPort;
        private bool isStarted;
        private Socket ss;
        /// <summary>
        /// Maps a socket's GetHashCode value to its Connection wrapper. AddConnection,
        /// RemoveConnection, isMainConnectionBykey, CloseConnections and GetConnection lock its
        /// SyncRoot while using it.
        /// </summary>
        public static Hashtable pTableConnections = CollectionsUtil.CreateCaseInsensitiveHashtable();
        /// <summary>
        /// Number of live RCS connections, kept by IncrementConnection as entries are added to and
        /// removed from pTableConnections. Connect2RCSServer reads it to decide when to report
        /// ONLINE or OFFLINE and how many secondary connections to open, up to 5.
        /// </summary>
        public static int pNumPermConns = 0;
        /// <summary>
        /// Set to true before a connection attempt is queued (in Start and on RCSConnect) and back
        /// to false once Connect2RCSServer has registered or failed. While it is true, the
        /// reconnect loop starts no further secondary connections.
        /// </summary>
        private static bool isConnRequestInProcess = false;
        /// <summary>
        /// A line matches when it starts with ZAPRGET, GET or POST, then a space, a path of word
        /// characters and slashes, a '?', at least three groups of word characters, hyphens or
        /// parentheses each ending in '&amp;', and at least one more character. "GET
        /// /list?a&amp;b&amp;c&amp;x" matches; "GET /list?a&amp;b" does not.
        /// </summary>
        public static Regex pCommandRegex = new Regex(@"^(ZAPRGET|GET|POST)\s[\w/]+\?([\w\-\(\)]+&){3}.+",RegexOptions.Compiled);
        /// <summary>
        /// Size of the receive buffer for a directly accepted request and the most bytes
        /// GetClientRequest accepts before it throws.
        /// </summary>
        public static int pBytesMax = 4096;
        /// <summary>
        /// Static key/value store. CacheMimeTypes fills it with extension-to-type pairs, and
        /// AddDataToCache stores any other value in it. Every constructor call replaces it with an
        /// empty table.
        /// </summary>
        private static Hashtable htPWSCache;
        /// <summary>
        /// Start waits on this. It is set when the main RCS connection succeeds or is abandoned,
        /// and when the local listener is bound or its startup fails.
        /// </summary>
        private static ManualResetEvent connectDone = new ManualResetEvent(false);
        /// <summary>
        /// Start blocks on this after startup completes; StopPWS sets it in its finally block,
        /// which lets Start return.
        /// </summary>
        private static ManualResetEvent threadsTerminated = new ManualResetEvent(false);
        /// <summary>
        /// Sliding expiration for sessions stored by ProcessClient: a session unused for one minute
        /// drops out of the cache.
        /// </summary>
        private TimeSpan SessionTime = TimeSpan.FromMinutes(1);
        public static string SESSION_NAME = "PWSSessionID";
        /// <summary>
        /// Interval in milliseconds (60000, one minute) between the keep-alive thread's checks.
        /// </summary>
        private static int REFRESH_PERIOD = 60000;
        /// <summary>
        /// Created on the first getUpnpPort call and reused for every renewal after that.
        /// </summary>
        private UPnPPort newUPnPPort = null;
        private ObjectIPInfo _IPInfo;
        public bool IsShowAllShare;
        public static Hashtable templateTags = null;
        /// <summary>
        /// Set by SetRCSProperties. RegisterNewConnectionInRCS passes it to IPAddress.Parse, so it
        /// must hold a literal address.
        /// </summary>
        internal static string RCSIPAddress;
        /// <summary>
        /// A value of 0 makes RegisterNewConnectionInRCS connect on port 80.
        /// </summary>
        internal static int RCSPort;
        #region -PWSServerHost()-
        /// <summary>
        /// Resets shared static state: htPWSCache becomes a fresh empty table, so CacheMimeTypes
        /// loads again, and the connection count returns to zero. Because inRCSMode is cleared
        /// here, SetRCSProperties must be called after construction and before Start to get RCS
        /// mode.
        /// </summary>
        public PWSServerHost(ObjectIPInfo objectIPInfo) 
        {
            try
            {
                htPWSCache = new Hashtable();
                _IPInfo = objectIPInfo;
                inRCSMode = false;
                // Both events are reset so that Start on this instance waits for new signals even
                // if an earlier instance left them set.
                connectDone.Reset();
                threadsTerminated.Reset();
                pNumPermConns = 0;

            }
            catch(Exception e)
            {
                TraceLog.WriteForPWS("PWSServerHost-PWSServerHost:" + e.ToString());
            }
        }
        #endregion

        #region -getSingSessionCache() -
        private System.Web.Caching.Cache SessionCache;
        /// <summary>
        /// Fetches the process-wide HttpRuntime.Cache the first time it is needed. ProcessClient
        /// stores sessions in it, keyed by cookie value.
        /// </summary>
        private System.Web.Caching.Cache getSingSessionCache()
        {
            if (SessionCache == null) 
            {
                SessionCache = System.Web.HttpRuntime.Cache;
            }
            return SessionCache;
        }
        #endregion

        #region -getUpnpPort() -
        /// <summary>
        /// The first call builds a UPnPPort from the IP info and asks it for a port. Later calls
        /// renew the existing mapping and ask again. Any exception becomes -1, which HandleGUI
        /// reports as a UPnP failure; that includes calling with false before any call with true,
        /// since newUPnPPort is still null then. Values below -1 are also possible, and HandleGUI
        /// flips their sign.
        /// </summary>
        private int getUpnpPort(bool isFirstTime)
        {
            try
            {
                if (isFirstTime)
                {
                    newUPnPPort = new UPnPPort(_IPInfo);
                    return newUPnPPort.GetUPnPPort();                    
                }
                else
                {
                    newUPnPPort.RenewUPnP();
                    return newUPnPPort.GetUPnPPort();
                }
            }
            catch(Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-getUpnpPort:" + ee.ToString());
                return -1;
            }          
        }
        #endregion

        #region- get and Set of UserID-
        /// <summary>
        /// Copied onto each WebServer that ProcessClient creates.
        /// </summary>
        private int userID;
        /// <summary>
        ///  UserId property
        /// </summary>
        public int UserID
        {
            get
            { return userID; }

            set
            { userID = value;}
        }
        #endregion

        #region-Calls from which classes-
        /// <summary>
        /// Replaces the static RCSList with a new ArrayList that holds the given strings in order.
        /// Every instance shares this list.
        /// </summary>
        public void SetRCSList(string[] value)
        {
            RCSList = new ArrayList();
            foreach (string str in value)
            {
                RCSList.Add(str);
            }
        }
        internal static ArrayList RCSList;
        #endregion
        /// <summary>
        /// Returns the static list itself rather than a copy, so changes made by the caller show up
        /// in RCSList.
        /// </summary>
        public ArrayList GetRCSList()
        {
            return RCSList;
        }

        /// <summary>
        /// ProcessSms calls the handler stored here for "ZING?". "HC?" goes to the handler set by
        /// SetZingReplyHandler instead.
        /// </summary>
        public void SetHCHandler(InformMe ime)
        {
            HC_ZINGReceivedHandler = (InformMe)ime;

        }
        /// <summary>
        /// ProcessSms calls this handler for "DIE?".
        /// </summary>
        public void SetDieHandler(InformMe m_DieReceive)
        {
            DIEReceivedHandler = (InformMe)m_DieReceive;

        }
        /// <summary>
        /// ProcessSms calls this handler for "ZINGREPLY?", "ZAPRAC?" and "HC?".
        /// </summary>
        public void SetZingReplyHandler(InformMe ZingReplyRecieved)
        {
            ZINGReplyRecievedHandler = (InformMe)ZingReplyRecieved;

        }
        /// <summary>
        /// These stay null until their setters run. If ProcessSms calls one that is still null, the
        /// resulting NullReferenceException is caught and logged there.
        /// </summary>
        private InformMe HC_ZINGReceivedHandler;
        private InformMe DIEReceivedHandler;
        private InformMe ZINGReplyRecievedHandler;

        /// <summary>
        /// Builds the tag table once and returns the same instance on every later call. The table
        /// is case-insensitive, so "&lt;&lt; var_filename &gt;&gt;" finds the same entry as
        /// "&lt;&lt; VAR_FileName &gt;&gt;". Values are stored as strings. Hashtable.Add throws on
        /// a duplicate key, so each tag may appear only once in the list.
        /// </summary>
        public static Hashtable GetTemplateTags()
        {
            if (templateTags == null)
            {
                templateTags = CollectionsUtil.CreateCaseInsensitiveHashtable();
                templateTags.Add("<< VAR_Thumbnail >>", "-1");
                templateTags.Add("<< VAR_CallBackUrl >>", "-1");
                templateTags.Add("<< VAR_DisplayName >>", "2");
                templateTags.Add("<< VAR_Comments >>", "7");
                templateTags.Add("<< VAR_FileName >>", "0");
                templateTags.Add("<< VAR_FileSize >>", "6");
                templateTags.Add("<< VAR_LastModified >>", "4");
                templateTags.Add("<< VAR_ListData >>", "-1");
                templateTags.Add("<< VAR_Heading >>", "-1");
                templateTags.Add("<< VAR_MainComments >>", "-1");
                templateTags.Add("<< VAR_SylelorUserID >>", "-1");
                templateTags.Add("<< VAR_Navigation >>", "-1");
                templateTags.Add("<< VAR_BreadCrumb >>", "-1");
                templateTags.Add("<< VAR_SylelorContactUserID >>", "-1");
                templateTags.Add("<< VAR_DownloadUrl >>", "-1");
                templateTags.Add("<< VAR_CopyURL >>", "-1");
                templateTags.Add("<< VAR_DeviceFriendlyName >>", "-1");
                templateTags.Add("<< VAR_DomainURL >>", "-1");
                templateTags.Add("<< VAR_PWSErrorText >>", "-1");
                templateTags.Add("<< VAR_LogoLink >>", "-1");
                templateTags.Add("<< VAR_cssClass >>", "-1");
                templateTags.Add("<< VAR_Security >>", "11");
                templateTags.Add("<< VAR_SecurityPasswordUrl >>", "-1");
                templateTags.Add("<< VAR_MetaKeywords >>","-1");
                templateTags.Add("<< VAR_MetaDescription >>","-1");
                templateTags.Add("<< VAR_HrefTarget >>","-1");
                templateTags.Add("<< CssStyleHrefTarget >>", "-1");
            }
            return templateTags;
        }
        #region-SendKeepAlive message to RCS-
        /// <summary>
        /// Started by StartKeepAliveThread in RCS mode and aborted by StopPWS.
        /// </summary>
        private Thread keepAliveThread;
        private DateTime restartPWSTimestamp = DateTime.Now;

        /// <summary>
        /// Refreshed by RCSCheck messages, "RCSKA?" commands and a successful reconnection.
        /// Connect2RCSServer reports OFFLINE only once this value is at least three minutes old.
        /// </summary>
        private DateTime lastReplytime;
        /// <summary>
        /// Updated only by RCSCheckHead messages and by StartKeepAliveThread. The keep-alive thread
        /// drops every connection once this value is four minutes old.
        /// </summary>
        private DateTime lastMainConnectionAlivetime;
        #region -public event PWSStartupCompleteHandler PWSStartupComplete-
        /// <summary>
        /// Raised with "address:port" of the bound listener, or of the RCS endpoint when the main
        /// RCS connection comes up.
        /// </summary>
        public event PWSStartupCompleteHandler PWSStartupComplete;
        public delegate void PWSStartupCompleteHandler(string PWSIPAddress);
        #endregion
        #region -public event PWSStartupFailHandler -
        /// <summary>
        /// Raised with a message and a code: the socket error code, PWSPort (-1) for "UpNpError",
        /// or 0 for "RCS died".
        /// </summary>
        public event PWSStartupFailHandler PWSStartupFail;
        public delegate void PWSStartupFailHandler(string errMessage,int SocketErrorCode);
        #endregion
        #region -public event PWSServerExceptionHandler -
        /// <summary>
        /// Raised by HandleGUI when it fails while not stopped, and by DelayThead_RestartPWS with
        /// RESTARTING.
        /// </summary>
        public event PWSServerExceptionHandler PWSServerException;
        public delegate void PWSServerExceptionHandler(string message, PWSStatus PWSState);
        #endregion
        #region -public event RCSReconnectionHandler -
        /// <summary>
        /// Receives OFFLINE or ONLINE from Connect2RCSServer as the RCS connections are lost or
        /// restored.
        /// </summary>
        public event RCSReconnectionHandler RCSConnectionStatus;
        public delegate void RCSReconnectionHandler(PWSStatus PWSState);
        #endregion

        public static bool InRCSMode
        {
            get
            {
                return inRCSMode;
            }
        }
        /// <summary>
        /// Splits the value at its first colon. The part before it becomes RCSIPAddress and the
        /// rest is converted to RCSPort, so a value ending in ":8080" gives port 8080. Without a
        /// colon the port is 0. If the port text is not numeric, Convert throws and the error is
        /// logged; RCSIPAddress has already changed by then, while RCSPort and lastReplytime keep
        /// their old values.
        /// </summary>
        public void SetRCSProperties(string ipAddress, bool RCSMode)
        {
            try
            {
                inRCSMode = RCSMode;
                if (ipAddress.IndexOf(":") > -1)
                {
                    RCSIPAddress = ipAddress.Substring(0, ipAddress.IndexOf(":"));
                    RCSPort = Convert.ToInt32(ipAddress.Substring(ipAddress.IndexOf(":") + 1));
                }
                else
                {
                    RCSIPAddress = ipAddress;
                    RCSPort = 0;
                }
                // Setting the reply time one minute ahead delays the first possible OFFLINE
                // report. After a call at minute 0, Connect2RCSServer can report OFFLINE only from
                // minute 4, unless a reply arrives in between.
                lastReplytime = DateTime.Now.AddMinutes(1);
            }
            catch (Exception e)
            {
                TraceLog.WriteForPWS("PWSServerHost-SetRCSProperties:" + e.ToString());
            }
        }
        private static bool inRCSMode = false;
        #region -Connect2RCSServer-
        /// <summary>
        /// Serializes raising PWSStartupFail when a main connection finds RCS unreachable.
        /// </summary>
        private object pwsFailedObj = new object();
        /// <summary>
        /// Lets only one thread at a time run the loop that tops up secondary connections, so two
        /// connections that drop together do not both spawn a full set.
        /// </summary>
        private object pwsSendNewConnObj = new object();
        private void ConnRequestInProcess(bool connectionReqInProcess)
        {
            lock (SyncRoot)
            {
                isConnRequestInProcess = connectionReqInProcess;
            }
        }
        /// <summary>
        /// This method will send the user information to RCS and initiates a socket connection and authenticates into RCS
        /// if a) pNumPermConns= 1 : First time connection to RCS-> connectTODone eventhandle get signaled
        ///    b) pNumPermConns > 1 : add or re-established connection to RCS-> i will just create a socket and add to RCS socket list. if re-connected to RCS after
        ///                         lost connection eventhandle will be signaled.
        /// </summary>
        public void Connect2RCSServer(object isMainConnection)
        {
            // isMainConnection is typed object because Start also queues this method as a
            // WaitCallback with a boxed true; it must be a boxed bool for the casts below. One
            // Receive fills at most these 8192 bytes, and each filled buffer is parsed on its own.
            byte[] bytes = new byte[8192];
            Socket s = null;
            int bytesReceived = 0;
            // RegisterNewConnectionInRCS changes this to ONLINE once the socket connects.
            PWSState = PWSStatus.CONNECTING;
            try
            {
                try
                {
                    s = RegisterNewConnectionInRCS(((bool)isMainConnection));
                    TraceLog.WriteForPWS("RegisterNewConnectionInRCS Socket Object:" + s + "\tpNumPermConns=" + pNumPermConns + "\tisMainConn=" + ((bool)isMainConnection));
                    // When registration fails: if other connections remain, the thread just exits.
                    // A secondary connection with none left reports OFFLINE only if a handler is
                    // set, the server is not stopped and lastReplytime is at least three minutes
                    // old. A failed main connection still sets connectDone so that Start stops
                    // waiting.
                    if (s == null)
                    {
                        // Clearing the flag lets the reconnect loop in other threads spawn
                        // connections again.
                        ConnRequestInProcess(false);
                        TraceLog.WriteForPWS("Can't Create New Connection with RCS: isMainConnection=" + isMainConnection);

                        if (pNumPermConns > 0)
                        {
                            TraceLog.WriteForPWS("********RegisterNewConnectionFailed, Socket is null and pNumPermConns:" + pNumPermConns);
                            return;
                        }
                        else if ((RCSConnectionStatus != null) && (PWSState != PWSStatus.STOPPED) && (lastReplytime.AddMinutes(3) <= DateTime.Now) && (!(bool)isMainConnection))
                        {
                            TraceLog.WriteForPWS("Change Status to Offline .11111: " + pNumPermConns);
                            RCSConnectionStatus(PWSStatus.OFFLINE);
                            return;
                        }
                        else if ((bool)isMainConnection)
                        {
                            TraceLog.WriteForPWS("Main Connection and can't restart RCS.222222222: " + pNumPermConns);
                            connectDone.Set();
                            return;
                        }
                        else
                            return;
                    }
                    else
                    {
                        // The main connection releases Start. A secondary connection made while
                        // the count is zero means connectivity has come back, so the reply time is
                        // refreshed and ONLINE is reported.
                        if ((bool)isMainConnection)
                        {
                            connectDone.Set();
                        }
                        else if (pNumPermConns == 0)
                        {
                            if (RCSConnectionStatus != null)
                            {
                                TraceLog.WriteForPWS("Re-Connected to RCS.333333333: " + pNumPermConns);
                                lastReplytime = DateTime.Now;
                                RCSConnectionStatus(PWSStatus.ONLINE);
                            }

                        }

                        // The key is the socket's hash code. Later RemoveConnection calls look it
                        // up with the same s.GetHashCode(), so the socket and its key stay paired
                        // for the socket's lifetime.
                        AddConnection(s.GetHashCode(), s, (bool)isMainConnection);
                        ConnRequestInProcess(false);
                    }

                }
                catch (Exception ee)
                {
                    TraceLog.WriteForPWS("Exception register/Add new Connection-Connect2RCSServer" + ee.ToString() + ee.Source + ee.StackTrace);
                    TraceLog.WriteForPWS("Socket=" + s + "\tpNumConn=" + pNumPermConns + "\tisMainConn=" + isMainConnection + "\tisConnRequestInProcess=" + isConnRequestInProcess);
                }
                // Any exception from Receive counts as 0 bytes, which takes the same path as a
                // connection closed by the peer.
                do
                {
                    try
                    {
                        try
                        {
                            bytesReceived = s.Receive(bytes, SocketFlags.None);
                        }
                        catch (Exception)
                        {
                            bytesReceived = 0;
                        }
                        if (bytesReceived > 0)
                        {
                            ThreadStart tStart = null;
                            string command, args;
                            string fileData = "";

                            // The chunk is UTF-8 decoded and URL-decoded as a whole before
                            // splitting, so several requests that arrive together are separated by
                            // NUL characters.
                            string message = Encoding.UTF8.GetString(bytes, 0, bytesReceived);
                            string messageD0 = HttpUtility.UrlDecode(message);
                            string[] RCSMessage = messageD0.Split(new char[] { '\0' });
                            for (int i = 0; i < RCSMessage.Length; i++)
                            {
                                if ((!RCSMessage[i].Trim().Equals("\0")) && (!RCSMessage[i].Trim().Equals("")))
                                {
                                    Match m = pCommandRegex.Match(RCSMessage[i]);
                                    if (m.Success)
                                    {
                                        // Language, resume position and cookie are always read
                                        // from the first piece, RCSMessage[0], even when the
                                        // current piece is a later one.
                                        local.parseAcceptLanguage(RCSMessage[0]);

                                        string messageToProcess = RCSMessage[i];
                                        // Cutting at " HTTP/1." keeps only the request line, so
                                        // "GET /list?a&b&c&d HTTP/1.1" followed by headers becomes
                                        // "GET /list?a&b&c&d". A piece without that marker is kept
                                        // whole, headers included.
                                        int idx = messageToProcess.IndexOf(" HTTP/1.");
                                        if (idx != -1)
                                            messageToProcess = messageToProcess.Substring(0, idx);
                                        // Because the regex is anchored at the start, this is
                                        // always ZAPRGET, GET or POST.
                                        string action = messageToProcess.Substring(0, messageToProcess.IndexOf(" "));
                                        if (action.ToLower().Equals("post"))
                                            fileData = messageD0.Substring(messageD0.IndexOf("\r\n\r\n") + "\r\n\r\n".Length);
                                        ParseRequest(messageToProcess, out command, out args);
                                        // Protocol commands go to ProcessSms on a background
                                        // thread. Every other command goes to ProcessRCSMessages
                                        // together with this socket, so the reply travels back
                                        // over this RCS connection.
                                        if (PWSProtocols.PWSCommandsList.IndexOf(command) > -1)
                                        {
                                            if (tStart == null)
                                                tStart = new System.Threading.ThreadStart(() => ProcessSms(command, args));
                                            new Thread(tStart) { IsBackground = true }.Start();

                                        }
                                        else
                                        {
                                            MessageParams mobj = new MessageParams(args, s, false, command, local.parseAcceptLanguage(RCSMessage[0]), ParseResumePos(RCSMessage[0]), ParseRequestCookie(RCSMessage[0]), action, fileData);
                                            new Thread(new System.Threading.ThreadStart(() => ProcessRCSMessages(mobj)))
                                                { IsBackground = true }.Start();
                                        }
                                    }
                                    else if (RCSMessage[i].IndexOf("RCSConnect") > -1)
                                    {
                                        MessageParams mobj = new MessageParams("RCSConnect", s, false, "ZAPRGET NEWCONN?", null);
                                        new Thread(new System.Threading.ThreadStart(() => ProcessRCSMessages(mobj)))
                                            { IsBackground = true }.Start();

                                    }
                                    else if (RCSMessage[i].IndexOf("RCSCheck") > -1)
                                    {
                                        // "RCSCheckHead" also contains "RCSCheck", so it reaches
                                        // this branch too. It additionally refreshes the
                                        // main-connection time that the keep-alive thread watches.
                                        if (RCSMessage[i].IndexOf("RCSCheckHead") > -1)
                                        {
                                            lastMainConnectionAlivetime = DateTime.Now;
                                        }
                                        lastReplytime = DateTime.Now;

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Zero bytes means this connection is gone. Unless the server is
                            // stopping, its table entry is removed first, so pNumPermConns
                            // reflects the loss before RCS is probed with isRCSAlive.
                            if (PWSState != PWSStatus.STOPPED)
                            {
                                QuickestRcsServer aliverRCSServer = new QuickestRcsServer(RCSIPAddress);
                                RemoveConnection(s.GetHashCode());
                                bool isRCSAlive = aliverRCSServer.isRCSAlive(false);
                                if (isRCSAlive)
                                {
                                    // If RCS still answers, a lost main connection is replaced
                                    // first by a new main-connection thread, which gets a 300 ms
                                    // head start before secondary connections are topped up.
                                    Thread.Sleep(200);
                                    if (((bool)isMainConnection))
                                    {
                                        //create main connection
                                        ThreadStart main2RCSThread = null;
                                        if (main2RCSThread == null)
                                            main2RCSThread = new System.Threading.ThreadStart(() => Connect2RCSServer(true));

                                        new Thread(main2RCSThread) { IsBackground = true }.Start();
                                        Thread.Sleep(300);
                                    }
                                    lock (pwsSendNewConnObj)
                                    {
                                        int spawned = 0;
                                        // Spawns threads until the live count plus the threads
                                        // just started reaches 5, or a request is in flight. With
                                        // 2 live connections it starts up to 3, one second apart.
                                        // A spawned thread that connects during a pause raises
                                        // pNumPermConns, so fewer threads may be started.
                                        while (pNumPermConns + spawned < 5 && isConnRequestInProcess != true)
                                        {
                                            // start threads to create secondary connections in RCS and restore normalcy
                                            ThreadStart second2RCSThread = null;
                                            if (second2RCSThread == null)
                                                second2RCSThread = new System.Threading.ThreadStart(() => Connect2RCSServer(false));

                                            new Thread(second2RCSThread) { IsBackground = true }.Start();
                                            spawned++;


                                            Thread.Sleep(1000);
                                        }
                                    }
                                }
                                else
                                {
                                    lock (pwsFailedObj)
                                    {
                                        // When RCS is unreachable, only a lost main connection
                                        // reports startup failure; a secondary connection just
                                        // ends its thread.
                                        if (((bool)isMainConnection))
                                        {
                                            if (PWSStartupFail != null)
                                                PWSStartupFail("RCS died", 0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the server is stopping, the count is forced to zero and no
                                // reconnection is attempted.
                                pNumPermConns = 0;
                            }

                            try
                            {
                                s.Close();
                            }
                            catch (Exception)
                            {
                            }
                            // This thread's loop ends after a closed connection; any replacement
                            // runs on the threads started above.
                            break;
                        }
                    }
                    catch (Exception ee)
                    {
                        // Other errors inside the loop are logged, and receiving continues while
                        // the server is not STOPPED.
                        TraceLog.WriteForPWS("Exception in do while of Connect2RCSServer" + ee.ToString() + ee.Source + ee.StackTrace);
                        if (s != null)
                            continue;
                    }
                } while ((PWSState != PWSStatus.STOPPED));
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-Connect2RCSServer:" + ee.ToString());
            }
        }

        /// <summary>
        /// Splits the text on spaces and looks at the first token. RCSConnect marks a connection
        /// request as in progress and opens one more connection on a background thread; any other
        /// text is served by ProcessClient on the calling thread.
        /// </summary>
        private void ProcessRCSMessages(object message)
        {
            string[] splitMessage = null;
            {
                splitMessage = null;
                MessageParams param = (MessageParams)message;
                try
                {
                    splitMessage = param.message.Split(new char[] { ' ' });
                    switch (splitMessage[0])
                    {
                        case "RCSConnect":
                            ConnRequestInProcess(true);
                            ThreadStart tStart = null;
                            if (tStart == null)
                                tStart = new System.Threading.ThreadStart(() => Connect2RCSServer(param.isMainSocket));
                            new Thread(tStart) { IsBackground = true }.Start();

                            break;
                        default:
                            ProcessClient(param);
                            break;
                    }
                }
                catch (Exception ee)
                {
                    TraceLog.WriteForPWS("Exception in ProcessRCSMessages:" + ee.ToString());
                }
            }
        }
        /// <summary>
        /// Opens a blocking IPv4 TCP connection to RCSIPAddress, on RCSPort or port 80 when it is
        /// 0, then sends the registration line. A SocketException returns null. Other exceptions
        /// are logged and s is returned as it stands: null if IPAddress.Parse failed, but a
        /// connected socket if, for example, a PWSStartupComplete handler threw.
        /// </summary>
        public Socket RegisterNewConnectionInRCS(bool isMainConnection)
        {
            Socket s = null;
            try
            {
                IPAddress ipAdd = IPAddress.Parse(RCSIPAddress);
                IPEndPoint ipE = new IPEndPoint(ipAdd, RCSPort > 0 ? RCSPort : 80);

                s = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                s.Blocking = true;
                s.Connect(ipE);

                if (isMainConnection)
                {

                    // The main connection registers with "ZAPRGET NEWHEADCONN?" and secondary ones
                    // with "ZAPRGET NEWCONN?". GetZCUserInfoTokenForRCS appends the user
                    // information to either.
                    SendClientInformation(s, "ZAPRGET NEWHEADCONN?");
                }
                else
                {
                    SendClientInformation(s, "ZAPRGET NEWCONN?");
                }
                // Only the main connection raises PWSStartupComplete, but any connected socket
                // sets the state to ONLINE.
                if (s.Connected && s.RemoteEndPoint != null)
                {
                    if (PWSStartupComplete != null)
                    {
                        if (isMainConnection)
                            PWSStartupComplete(ipE.Address.ToString() + ":" + ipE.Port.ToString());
                    }
                    PWSState = PWSStatus.ONLINE;
                }
            }
            catch (SocketException ex)
            {
                TraceLog.WriteForPWS("Exception in trying to RegisterNewConnectionInRCS:" + ex.Message);
                s = null;
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("Exception in RegisterNewConnectionInRCS:" + ee.ToString());
            }
            return s;
        }
        /// <summary>
        /// Send errors are logged and not rethrown, so RegisterNewConnectionInRCS still returns the
        /// socket even if registration was not sent.
        /// </summary>
        private void SendClientInformation(Socket sender, String message)
        {
            try
            {
                byte[] msg = Encoding.UTF8.GetBytes(GetZCUserInfoTokenForRCS(message));
                sender.Send(msg);
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-SendClientInformation:" + ee.ToString());
            }
        }
        /// <summary>
        /// Appends user name, "&amp;", device name and CRLF to the protocol text. For example,
        /// "ZAPRGET NEWCONN?" with name n and device d gives "ZAPRGET NEWCONN?n&amp;d\r\n". If
        /// reading the properties throws, the error is logged and an empty token is returned.
        /// </summary>
        private string GetZCUserInfoTokenForRCS(string protocol)
        {
            try
            {
                AppShell sylelorObj = AppShell.GetAppShellInstance();
                StringBuilder userDetails = new StringBuilder();
                userDetails.Append(protocol);
                userDetails.Append(sylelorObj.GetPropertyValue(Library.SylelorUserName) + "&");
                userDetails.Append(sylelorObj.GetPropertyValue(Library.SylelorUserDeviceName));
                userDetails.Append("\r\n");
                sylelorObj = null;
                return userDetails.ToString();
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-GetZCUserInfoTokenForRCS:" + ee.ToString());
            }
            return "";
        }
        /// <summary>
        /// An existing entry under the same key is removed first. Its decrement and the following
        /// increment keep the count correct. The nested RemoveConnection takes the same lock again,
        /// which Monitor allows on the same thread.
        /// </summary>
        private void AddConnection(Object key, Socket sock, bool isMain)
        {
            try
            {
                lock (((Hashtable)pTableConnections).SyncRoot)
                {
                    if (pTableConnections.Contains(key))
                    {
                        RemoveConnection(key);
                    }
                    pTableConnections.Add(key, new Connection(sock, isMain));
                    IncrementConnection(1);
                }

            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-AddConnection:" + ee.ToString());
            }
        }
        /// <summary>
        /// Returns the IsMainConnection flag of the entry stored under the key. It returns false
        /// when the key is absent or an exception occurs.
        /// </summary>
        private bool isMainConnectionBykey(Object key)
        {
            bool returnValue = false;
            try
            {
                lock (((Hashtable)pTableConnections).SyncRoot)
                {
                    Connection connectionToClose;
                    if (pTableConnections.Contains(key))
                    {
                        foreach (DictionaryEntry d in pTableConnections)
                        {
                            if (key.Equals(d.Key))
                            {
                                connectionToClose = ((Connection)d.Value);
                                returnValue = connectionToClose.IsMainConnection;
                            }
                        }
                    }
                }

            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-RemoveConnection:" + ee.ToString());
            }
            return returnValue;
        }
        /// <summary>
        /// Decrements the count only when the key was present, so removing the same key twice
        /// counts once.
        /// </summary>
        private void RemoveConnection(Object key)
        {
            try
            {
                lock (((Hashtable)pTableConnections).SyncRoot)
                {
                    if (pTableConnections.Contains(key))
                    {
                        pTableConnections.Remove(key);
                        IncrementConnection(-1);
                    }
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-RemoveConnection:" + ee.ToString());
            }
        }
        /// <summary>
        /// Adds inc, +1 or -1, to the shared count under SyncRoot.
        /// </summary>
        private void IncrementConnection(int inc)
        {
            lock (SyncRoot)
            {
                pNumPermConns = pNumPermConns + inc;
            }
        }
        /// <summary>
        /// Copies the Connection values into a list first, so the table can be changed while each
        /// connection is removed by its socket's hash code and then closed. Close errors are
        /// ignored. Both the keep-alive thread and StopPWS call this.
        /// </summary>
        private void RemoveConnections()
        {
            try
            {
                ArrayList a = new ArrayList();
                Connection cs;
                foreach (DictionaryEntry d in pTableConnections)
                {
                    cs = ((Connection)d.Value);
                    a.Add(cs);
                }
                IEnumerator enumerator = a.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Connection connectionToClose = (Connection)enumerator.Current;
                    RemoveConnection(connectionToClose.ZaprSocket.GetHashCode());
                    try
                    {
                        connectionToClose.CloseSocket();
                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch (Exception g)
            {
                CBJTraceLog.WriteLog(5, "[RemoveConnections 2] e: " + g.Message);

            }
        }
        /// <summary>
        /// Closes every socket in the table while leaving the entries and pNumPermConns unchanged.
        /// </summary>
        public void CloseConnections()
        {
            try
            {
                Connection connectionToClose;
                lock (((Hashtable)pTableConnections).SyncRoot)
                {
                    foreach (DictionaryEntry d in pTableConnections)
                    {
                        connectionToClose = ((Connection)d.Value);
                        connectionToClose.CloseSocket();
                    }

                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-CloseConnections:" + ee.ToString());
            }
        }
        /// <summary>
        /// Returns the socket of the first connection that IsDead reports as alive, or null if
        /// there is none. The order is the Hashtable's enumeration order, not the order in which
        /// connections were added.
        /// </summary>
        public Socket GetConnection()
        {
            Socket reSocket = null;
            try
            {
                lock (((Hashtable)pTableConnections).SyncRoot)
                {
                    Connection connection;
                    foreach (DictionaryEntry d in pTableConnections)
                    {
                        connection = ((Connection)d.Value);
                        if (!connection.IsDead())
                        {
                            reSocket = connection.ZaprSocket;
                            break;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-GetConnection:" + ee.ToString());
            }
            return reSocket;
        }
        //8/16/06 : Keep Alive Thread
        private void StartKeepAliveThread()
        {
            // The timestamps are reset as the thread starts, so its first check, one minute later,
            // sees fresh values instead of defaults.
            keepAliveThread = new System.Threading.Thread(new System.Threading.ThreadStart(SendKeepAliveMessageToRCS));
            keepAliveThread.IsBackground = true;
            keepAliveThread.Start();
            lastReplytime = DateTime.Now;
            lastMainConnectionAlivetime = DateTime.Now;

        }
        /// <summary>
        /// Sends nothing itself. Every REFRESH_PERIOD it checks whether the last RCSCheckHead is
        /// four minutes old; if so, it drops every connection and waits one more period. With a
        /// last check-in at minute 0, the check at minute 4 or later triggers. Exceptions are
        /// ignored, and the loop ends on STOPPED or when StopPWS aborts it.
        /// </summary>
        private void SendKeepAliveMessageToRCS()
        {
            while ((PWSState != PWSStatus.STOPPED))
            {
                Thread.Sleep(REFRESH_PERIOD);

                try
                {
                    if ((lastMainConnectionAlivetime.AddMinutes(4)) <= DateTime.Now)
                    {
                        RemoveConnections();
                        Thread.Sleep(REFRESH_PERIOD);
                    }
                }
                catch (Exception)
                {
                }
            }

        }
        /// <summary>
        /// Reports the need for a PWS restart after 5 seconds.
        /// </summary>
        private void DelayThead_RestartPWS()
        {
            // Waits five seconds, then raises PWSServerException with RESTARTING.
            Thread.Sleep(5000);
            PWSServerException("SendKeepAliveMessageToRCS Thread Exit Without Do PWS Restart", PWSStatus.RESTARTING);
        }
        /// <summary>
        /// Appends "(null)&amp;(null)&amp;" to the message, adds the user information and sends the
        /// result once through a RequestGenerator to RCSIPAddress with the RCSKATimer setting. Send
        /// errors are logged.
        /// </summary>
        private void GenerateKeepAlive(string message)
        {
            message += "(null)&(null)&";
            RequestGenerator keepAlive = null;
            try
            {
                keepAlive = new RequestGenerator(RCSIPAddress, GetZCUserInfoTokenForRCS(message), Library.RCSKATimer);
                keepAlive.SendSms();
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("Exception in GenerateKeepAlive: " + ee.Message);
            }

        }
        #endregion
        #endregion
        /// <summary>
        /// Loads MIME types only when the cache is null or empty, so it does nothing once any value
        /// has been stored. The text must contain ColumnSplitCharacter. Records are split on any
        /// character of RecordSplitCharacter, and the table is then replaced by one sized to the
        /// record count.
        /// </summary>
        public static void CacheMimeTypes()
        {
            try
            {
                string mimeTypes;
                string[] mimeTypesArray = null;
                if (htPWSCache == null || htPWSCache.Count == 0)
                {
                    AppShell sylelorObj = AppShell.GetAppShellInstance();
                    mimeTypes = sylelorObj.GetMimeTypes();
                    if ((mimeTypes != null) && (mimeTypes.IndexOf(Library.ColumnSplitCharacter) > -1))
                    {
                        mimeTypesArray = mimeTypes.Split(Library.RecordSplitCharacter.ToCharArray());
                        if (mimeTypesArray != null)
                        {
                            htPWSCache = new Hashtable(mimeTypesArray.Length);
                            AddMimeTypesToHashTable(mimeTypesArray);
                        }
                    }
                    else
                        TraceLog.WriteToTrace("Mime Types are not found in local database");
                    sylelorObj = null;
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-CacheMimeTypes:" + ee.ToString());
            }
        }
        /// <summary>
        /// Each record is split on ColumnSplitCharacter; the first field is the key and the second
        /// the value. A duplicate key or a record without a second field throws, and the catch
        /// outside the loop means no later record is added.
        /// </summary>
        private static void AddMimeTypesToHashTable(string[] mimeTypes)
        {
            try
            {
                string[] extTypes = null;
                for (int i = 0; i < mimeTypes.Length; i++)
                {
                    extTypes = mimeTypes[i].Split(Library.ColumnSplitCharacter.ToCharArray());
                    htPWSCache.Add(extTypes[0], extTypes[1]);
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-AddMimeTypesToHashTable:" + ee.ToString());
            }
        }

        /// <summary>
        /// Empties the whole cache, MIME types included, so the next CacheMimeTypes call reloads
        /// them.
        /// </summary>
        public static void ClearCache()
        {
            try
            {
                htPWSCache.Clear();
            }
            catch { }
        }
        /// <summary>
        /// Removes a single key if present; errors, such as a null table, are ignored.
        /// </summary>
        public static void ClearCache(string key)
        {
            try
            {
                if (htPWSCache.ContainsKey(key))
                    htPWSCache.Remove(key);
            }
            catch { }
        }
        /// <summary>
        /// Returns the cached value, or null when the key is absent or lookup fails.
        /// </summary>
        public static Object GetDataFromCache(string key)
        {
            try
            {
                if (htPWSCache.Contains(key))
                    return htPWSCache[key];
                else
                    return null;
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-GetDataFromCache:" + ee.ToString());
                return null;
            }
        }

        /// <summary>
        /// Overwrites an existing key or adds a new one.
        /// </summary>
        public static void AddDataToCache(string key, Object value)
        {
            try
            {
                if (htPWSCache.Contains(key))
                    htPWSCache[key] = value;
                else
                    htPWSCache.Add(key, value);
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-AddDataToCache:" + ee.ToString());
            }
        }
        #region -Stop PWS-
        /// <summary>
        /// Sets STOPPED first so every loop sees it. In RCS mode it aborts the keep-alive thread,
        /// removes every connection and zeroes the count; otherwise it shuts down and closes the
        /// listener, which makes a pending Accept throw. threadsTerminated is set in finally even
        /// when the exception is rethrown, so Start returns either way.
        /// </summary>
        public bool StopPWS()
        {
            try
            {
                PWSState = PWSStatus.STOPPED;
                if (inRCSMode)
                {
                    if (keepAliveThread != null)
                        keepAliveThread.Abort();
                    RemoveConnections();
                    pNumPermConns = 0;
                }
                else if ((ss != null) && (ss.Connected))
                {
                    ss.Shutdown(SocketShutdown.Both);
                    ss.Close();
                }
                else if (ss != null)
                {
                    ss.Close();
                }
                return true;
            }
            catch (SocketException ee)
            {
                TraceLog.WriteForPWS("Socket Exception in Stoping PWS:" + ee.Message + "\t ErrorCode:" + ee.ErrorCode);
                throw ee;
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("Exception in Stoping PWS:" + ee.InnerException + "\t" + ee.StackTrace);
                throw ee;
            }
            finally
            {
                threadsTerminated.Set();//notify all threads have been completed
            }
        }
        #endregion

        #region -+ public void HandleGUI(object isMainConnection) +-
        /// <summary>
        /// Loops until the listener is bound, on the port from getUpnpPort, then accepts clients
        /// until STOPPED. Every startup failure path that returns sets connectDone so that Start
        /// does not wait forever.
        /// </summary>
        public void HandleGUI(object isMainConnection)
        {
            try
            {
                PWSState = PWSStatus.STARTING;
                IPEndPoint ipe = null;

                //2/7/07: Integrating Upnp Core in PWS
                TraceLog.WriteForPWS("IPAddress HandleGUI: " + _IPInfo.IPAddress);
                // This address appears only in the PWSStartupComplete text; the listener binds to
                // IPAddress.Any.
                IPAddress IPAdd = IPAddress.Parse(_IPInfo.IPAddress);
                bool isFirstTime = true;
                bool isValidStartupID = true;
                try
                {

                    while (!isStarted)
                    {
                        try
                        {
                            PWSPort = getUpnpPort(isFirstTime);
                            // -1 means UPnP failed: with a handler present, the failure is
                            // reported and Start is released.
                            if (PWSPort == -1 && PWSStartupFail != null)
                            {
                                PWSStartupFail("UpNpError", PWSPort);
                                connectDone.Set();
                                return;
                            }
                            // A value below -1 carries the port with its sign flipped. For -8080
                            // the listener binds to 8080 and PWSStartupComplete reports ":-8080".
                            if (PWSPort < -1 && PWSStartupFail != null)
                            {
                                PWSPort = -1 * PWSPort;
                                isValidStartupID = false;
                            }
                            ipe = new IPEndPoint(IPAddress.Any, PWSPort);
                            ss = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                            ss.Bind(ipe);
                            //Specifies a maximum queue length for pending client connections.
                            ss.Listen(100);
                            isStarted = true;

                            connectDone.Set();

                            TraceLog.WriteToTrace("PWS Running on: " + ipe.Address.ToString() + ":" + ipe.Port);
                        }
                        catch (SocketException sx)
                        {
                            Console.WriteLine("An Exception Occurred while Listening :" + sx.Message + "\t Socket ErrorCode:" + sx.ErrorCode);
                            // On this error code during the first attempt, isFirstTime becomes
                            // false and the loop retries, so getUpnpPort renews the mapping. A
                            // second failure, or any other socket error, is reported when a
                            // handler is set.
                            if (sx.ErrorCode == 10048)
                            {
                                if (isFirstTime)
                                {
                                    isFirstTime = false;
                                    continue;
                                }
                                else
                                {
                                    if (PWSStartupFail != null)
                                    {
                                        PWSStartupFail(sx.Message, sx.ErrorCode);
                                        connectDone.Set();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                if (PWSStartupFail != null)
                                {
                                    PWSStartupFail(sx.Message, sx.ErrorCode);
                                    connectDone.Set();
                                    return;
                                }

                            }
                        }
                    }
                    if (PWSStartupComplete != null)
                    {
                        if (isValidStartupID)
                            PWSStartupComplete(IPAdd + ":" + ipe.Port.ToString());
                        else
                            PWSStartupComplete(IPAdd + ":" + (ipe.Port * -1).ToString());
                    }
                    // From here the listener is live and Accept runs in a loop.
                    PWSState = PWSStatus.LISTENING;

                    //at this point the user is Online
                    do
                    {
                        Socket socket = null;
                        try
                        {
                            socket = ss.Accept();
                        }
                        catch (Exception e)
                        {
                            TraceLog.WriteForPWS("Exception occured in ss.Accept: Listener Socket=" + ss + "\t Exception:" + e.Message);
                            // An Accept failure while still LISTENING is retried. After StopPWS
                            // has changed the state, the loop ends.
                            if (PWSState == PWSStatus.LISTENING)
                                continue;
                            else
                                break;
                        }
                        if (socket == null)
                        {
                            TraceLog.WriteForPWS("Socket is null:");
                        }
                        else
                        {
                            // Each accepted socket is read and dispatched on a thread-pool thread,
                            // so the accept loop goes straight back to Accept.
                            ThreadPool.QueueUserWorkItem(delegate(object state)
                            {
                            bool handled = false;
                            try
                            {

                                string fileData = "";
                                byte[] bytes = new byte[pBytesMax];
                                // Reads at most pBytesMax bytes. A longer request throws
                                // ClientMsgTooLongException, which the catch below logs.
                                string st = GetClientRequest(bytes, socket, pBytesMax);
                                string messageD0 = HttpUtility.UrlDecode(st);
                                string[] multiCommand = messageD0.Split(new char[] { '\0' });
                                for (int i = 0; i < multiCommand.Length; i++)
                                {
                                    if (!multiCommand[i].Trim().Equals("\0"))
                                    {
                                        Match m = pCommandRegex.Match(multiCommand[i]);
                                        string command, args;
                                        if (m.Success)
                                        {
                                            handled = true;
                                            //715: Setting Culture info and language
                                            local.parseAcceptLanguage(multiCommand[0]);
                                            // Uses only the matched text. Since '.' in the regex
                                            // does not match '\n', the match stops at the end of
                                            // the request line, and TrimEnd removes a trailing
                                            // '\r'.
                                            string messageToProcess = m.ToString().TrimEnd();
                                            int idx = messageToProcess.IndexOf(" HTTP/1.");
                                            if (idx != -1)
                                                messageToProcess = messageToProcess.Substring(0, idx);
                                            string action = messageToProcess.Substring(0, messageToProcess.IndexOf(" "));
                                            if (action.ToLower().Equals("post"))
                                                fileData = messageD0.Substring(messageD0.IndexOf("\r\n\r\n") + "\r\n\r\n".Length);
                                            ParseRequest(messageToProcess, out command, out args);
                                            // Protocol commands get no reply: the socket is shut
                                            // down and closed before ProcessSms runs on this pool
                                            // thread.
                                            if (PWSProtocols.PWSCommandsList.IndexOf(command) > -1)
                                            {
                                                //at the moment only RCS sends ZINGREPLY? or HC?, so we can directly close the socket;
                                                socket.Shutdown(SocketShutdown.Both);
                                                socket.Close();
                                                ProcessSms(command, args);
                                            }
                                            else
                                                ThreadPool.QueueUserWorkItem(new WaitCallback(ProcessClient), new MessageParams(args, socket, false, command, local.parseAcceptLanguage(multiCommand[0]), ParseResumePos(multiCommand[0]), ParseRequestCookie(multiCommand[0]), action, fileData));
                                        }
                                    }
                                }
                            }
                            catch (Exception ee)
                            {
                                TraceLog.WriteForPWS("Exception occured trying to start new thread: " + ee.Message);
                            }
                            finally
                            {
                                // A request that no command took is answered by closing it.
                                if (!handled)
                                    socket.Close();
                            }
                            });
                        }

                    } while (PWSState != PWSStatus.STOPPED);
                }
                catch (SocketException sx)
                {
                    TraceLog.WriteForPWS("An Exception Occurred in PWSServerHost HandleGUI:" + sx.Message + "\t Socket ErrorCode:" + sx.ErrorCode);
                    if ((PWSServerException != null) && (PWSState != PWSStatus.STOPPED))
                        PWSServerException(sx.Message, PWSStatus.ERROR_ENCOUNTERED);
                }
                catch (Exception e)
                {
                    TraceLog.WriteForPWS("Error in PWSServer Class-HandleGUI: " + e.Message);
                    if ((PWSServerException != null) && (PWSState != PWSStatus.STOPPED))
                        PWSServerException(e.Message, PWSStatus.ERROR_ENCOUNTERED);
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-HandleGUI:" + ee.ToString());
            }
        }
        #endregion

        #region -private void ProcessSms(string command, string args)-
        /// <summary>
        /// </summary>
        /// <remarks>This method will process incomming SMSes  
        /// </remarks>
        /// <returns>Nothing</returns>
        /// <param name="command">The incoming command as string</param>
        /// <param name="args">The arguments of the command as string</param>
        /// <example></example>
        /// 
        private void ProcessSms(string command, string args)
        {
            try
            {
                switch (command)
                {
                    case "ZINGREPLY?":
                        ZINGReplyRecievedHandler(args);
                        break;
                    case "ZING?":
                        HC_ZINGReceivedHandler(args);
                        break;
                    case "ZAPRAC?":
                        ZINGReplyRecievedHandler(args);
                        break;
                    case "HC?":
                        ZINGReplyRecievedHandler(args);
                        break;
                    case "DIE?":
                        DIEReceivedHandler(args);
                        break;
                    case "RCSKA?":
                        lastReplytime = DateTime.Now;
                        break;
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-ProcessSms:" + ee.ToString());
            }
        }
        #endregion

        #region -protected string GetClientRequest()-
        /// <summary>
        /// Keeps reading while Poll reports data within one second (1,000,000 microseconds) and the
        /// last read returned bytes. With bytesMax 4096, a read of 4096 followed by 10 more gives
        /// 4106, which throws; a request of exactly 4096 bytes is accepted. Receive errors reach
        /// the caller.
        /// </summary>
        protected string GetClientRequest(byte[] bytes, Socket ns, int bytesMax)
        {
            StringBuilder sb = new StringBuilder();
            int nTotalRead = 0;
            int nBytesRead = 0;
            do
            {
                nBytesRead = ns.Receive(bytes, bytesMax, SocketFlags.None);
                sb.Append(Encoding.UTF8.GetString(bytes, 0, nBytesRead));
                nTotalRead += nBytesRead;

                if (nTotalRead > bytesMax)
                {
                    throw new ClientMsgTooLongException("Message longer than allowed (" + bytesMax + "bytes)");
                }
            } while (ns.Poll(1000000, SelectMode.SelectRead) && nBytesRead > 0);
            return sb.ToString();
        }
        #endregion

        #region -+ public void Start() +-
        /// <summary>
        /// </summary>
        /// <remarks>This method starts the server, either through RCS or by listening locally,
        ///          and waits until the server has been stopped.
        /// </remarks>
        /// <returns>Nothing</returns>
        /// <example></example>
        public void Start()
        {
            // In RCS mode it marks a request in progress, queues the main connection, waits for
            // it, then starts the keep-alive thread; otherwise it queues HandleGUI and waits for
            // the listener. Either way the calling thread then stays blocked until StopPWS.
            try
            {
                if (inRCSMode)
                {
                    ConnRequestInProcess(true);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(Connect2RCSServer), true);
                    connectDone.WaitOne();
                    StartKeepAliveThread();
                }
                else
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(HandleGUI), true);
                    connectDone.WaitOne();
                }

                threadsTerminated.WaitOne();

            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("Exception in Start() PWS :" + ee.Message);
            }

        }
        #endregion

        #region -private void ProcessClient(object client)-
        /// <summary>
        /// </summary>
        /// <remarks>This method is used to process client requests
        ///          It will create a new WebServer object with the client's session and let it handle
        ///          the connection. The session is kept in the session cache afterwards.
        /// </remarks>
        /// <returns>Nothing</returns>
        /// <example></example>
        /// 
        private void ProcessClient(object client)
        {
            // Looks up an existing session by cookie value and creates a new PWSession when there
            // is no cookie or the cached one has expired. After HandleConnection returns, the
            // session is stored under its cookie's StringValue with a one-minute sliding
            // expiration.
            MessageParams mp = (MessageParams)client;
            PWSession session = null;
            if (mp.Cookie != null && mp.Cookie != "")
            {
                session = (PWSession)getSingSessionCache().Get(mp.Cookie);
            }
            if (session == null)
            {
                session = new PWSession(mp.Cookie);
            }
            WebServer wserver = new WebServer(mp.socketConnection, mp.message, mp.Command, mp.Lang, mp.PosResume, session, mp.ActionMethod, mp.PostParams);
            wserver.IsShowAllShare = this.IsShowAllShare;
            wserver.UserID = userID;
            wserver.HandleConnection();

            getSingSessionCache().Insert(wserver.Session.Cookie.StringValue, wserver.Session, null, System.Web.Caching.Cache.NoAbsoluteExpiration, SessionTime);
        }
        #endregion

        //Parse request and break it into command and arguments(command?arg1&arg2&)
        #region -public static void ParseRequest(string s, out string Command, out string Args)-
        /// <summary>
        /// </summary>
        /// <remarks>This method will parse a request passed through the parameters in the following format:
        /// GET /index.htm?User=guest&Domain=root&Password=password HTTP/1.1.
        /// It will set the appropriate output parameters.<b>Erros and Output</b>
        /// </remarks>
        /// <returns>Returns nothing </returns>
        /// <param name="s">The message/request to be parsed as string</param>
        /// <param name="Command">The set Command value as string</param>
        /// <param name="Args">The set Arguments as string</param>
        /// <example></example>
        public static void ParseRequest(string s, out string Command, out string Args)
        {
            // For "GET /index.htm?a&b", start moves past the space and the '/', end finds the '?',
            // Command becomes "index.htm?" and Args "a&b". The '?' stays in Command, which is why
            // ProcessSms matches values like "ZING?". With nothing after '?', Args stays null;
            // without any '?', Command is the rest of the string.
            Command = null;
            Args = null;
            try
            {
                //Get the start and end of the command bit  
                int start = s.IndexOf(' ', 0);
                start++;

                if (s[start] == '/')
                    start++;

                int end = s.IndexOf('?', start + 1);

                //To be backward compatible ie, to handle browser/or WinClient with old and new RCS 
                //Also, some request like RALVOBEXHelper do not have params, so no ? and param.
                if (end != -1)
                {
                    //Grab the command
                    Command = s.Substring(start, end - start + 1);
                    //grab the params if there are
                    if (end < (s.Length - 1))
                    {
                        Args = s.Substring(end + 1, s.Length - end - 1);
                    }
                }
                else
                {
                    //Grab the command
                    Command = s.Substring(start);
                }
            }
            catch (Exception ee)
            {
                TraceLog.WriteForPWS("PWSServerHost-ParseRequest:" + ee.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Uses the first trimmed line starting with "Range" and takes the digits between its first
        /// '=' and the '-'. "Range: bytes=1000-" gives 1000. Without such a line the result is -1.
        /// A line with no '=' or no number before the '-' throws to the caller.
        /// </summary>
        public static long ParseResumePos(string sHttpHead)
        {
            string[] lines = sHttpHead.Split(new char[] { '\r', '\n' });
            string s;
            long resumePos = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                s = lines[i].Trim();
                if ((s.Length > 5) && (s.Substring(0, 5) == "Range"))
                {
                    string rangePos = s.Split('=')[1];
                    resumePos = long.Parse(rangePos.Split('-')[0]);
                    break;
                }
            }

            return resumePos;
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise it takes the first line starting with
        /// "Cookie", drops its first seven characters ("Cookie:"), splits on ';' and returns what
        /// follows SESSION_NAME and one more character. "Cookie: a=1; PWSSessionID=abc" gives
        /// "abc"; with no matching cookie the result is null.
        /// </summary>
        public static string ParseRequestCookie(string s)
        {
            string sessionValue = null; ;
            if (String.IsNullOrEmpty(s)) return sessionValue;
            string[] lines = s.Split(new char[] { '\r', '\n' });
            string line;
            for (int i = 0; i < lines.Length; i++)
            {
                line = lines[i].Trim();
                if ((line.Length > 6) && (line.Substring(0, 6) == "Cookie"))
                {
                    line = line.Substring(7);
                    string[] sesIDAndOtherCookies=line.Split(';');
                    for(int j=0;j<sesIDAndOtherCookies.Length;j++)
                    {
                        if(sesIDAndOtherCookies[j].Trim().StartsWith(SESSION_NAME))
                        {
                            sessionValue = sesIDAndOtherCookies[j].Trim().Substring(SESSION_NAME.Length+1);
                            return sessionValue;//Exit From the Loop
                        }
                    }
                }
            }
            return sessionValue;
        }

    }
}
