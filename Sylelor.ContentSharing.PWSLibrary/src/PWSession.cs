using System.Collections;

namespace Sylelor.ContentSharing.PWSLibrary
{
    /// <summary>
    /// A visitor's session with the personal web server, named by the PWSSessionID cookie: the
    /// passwords the visitor has entered, by share hash.
    /// </summary>
    public class PWSession
    {
        private readonly PWSCookie _cookie;
        private readonly Hashtable _values = new Hashtable();

        /// <summary>
        /// A missing cookie value starts a new session with a new ID.
        /// </summary>
        public PWSession(string cookie)
        {
            _cookie = new PWSCookie(PWSServerHost.SESSION_NAME, cookie);
            // A cookie that the visitor already holds need not be sent again.
            _cookie.Changed = string.IsNullOrEmpty(cookie);
        }

        public PWSCookie Cookie
        {
            get { return _cookie; }
        }

        /// <summary>
        /// Whether the next answer carries the Set-Cookie header.
        /// </summary>
        public void isWriteCookieHeader(bool write)
        {
            _cookie.Changed = write;
        }

        public void Add(string key, string value)
        {
            lock (_values)
            {
                _values[key] = value;
            }
        }

        public bool ContainsKey(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public string this[string key]
        {
            get
            {
                lock (_values)
                {
                    return (string)_values[key];
                }
            }
        }
    }

    /// <summary>
    /// Makes the IDs of new sessions.
    /// </summary>
    public class PWSessionID
    {
        /// <summary>
        /// A new random session ID; the argument is not used.
        /// </summary>
        public static string CreateSessionID(object context)
        {
            byte[] bytes = new byte[16];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return System.BitConverter.ToString(bytes).Replace("-", "").ToLower();
        }
    }
}
