/*
 * Read-only bundle describing one client request: the raw text, the socket it arrived on, whether
 * that socket is the main connection, the command and language, plus a cookie, HTTP method, POST
 * body and resume position. All fields are set once through the nine-argument constructor, and the
 * two shorter overloads chain to it with defaults.
 */
using Sylelor.ContentSharing.Networking;
using System.Net.Sockets;

namespace Sylelor.ContentSharing.PWSLibrary
{
    internal class MessageParams
    {
        string request;
        Socket sock;
        bool isMain;

        string command;
        string lang;
        string cookie;

        string actionMethod;
        string postParams;
        /// <summary>
        /// Both shorter constructors set this to -1.
        /// </summary>
        long posResume;

        public long PosResume
        {
            get { return posResume; }
        }

        public string message
        {
            get { return request; }
        }
        public Socket socketConnection
        {
            get { return sock; }
        }
        public bool isMainSocket
        {
            get { return isMain; }
        }
        public string Command
        {
            get { return command; }
        }
        public string Lang
        {
            get { return lang; }
        }

        public string Cookie
        {
            get { return cookie; }
        }

        public string ActionMethod
        {
            get { return actionMethod; }
        }
        public string PostParams
        {
            get { return postParams; }
        }

        /// <summary>
        /// Defaults: resume position -1, no cookie, method "GET", empty POST parameters.
        /// </summary>
        public MessageParams(string clientRequest, Socket sockConnection, bool isMainConnection, string command, string lang)
            : this(clientRequest, sockConnection, isMainConnection, command, lang, -1, null, "GET", "")
        {
        }

        /// <summary>
        /// Same defaults as the five-argument overload, but keeps the given cookie.
        /// </summary>
        public MessageParams(string clientRequest, Socket sockConnection, bool isMainConnection, string command, string lang, string cookie)
            : this(clientRequest, sockConnection, isMainConnection, command, lang, -1, cookie, "GET", "")
        {
        }

        public MessageParams(string clientRequest, Socket sockConnection, bool isMainConnection, string command, string lang, long posResume, string cookie, string actionMethod, string postParams)
        {
            request = clientRequest;
            sock = sockConnection;
            isMain = isMainConnection;
            this.command = command;
            this.lang = lang;
            this.cookie = cookie;
            this.actionMethod = actionMethod;
            this.postParams = postParams;
            this.posResume = posResume;
        }
    }
}
