/*
 * Holds one cookie's name, value, domain, path and secure flag and renders them as the text of a
 * Set-Cookie header. The constructor and every setter raise the Changed flag. Only the Changed
 * setter lowers it, so a caller can use the flag to tell whether the cookie still has to be sent.
 */
using System;
using System.Text;

namespace Sylelor.ContentSharing.PWSLibrary
{
    /// <summary>
    /// implements HTTP cookies
    /// </summary>
    public class PWSCookie
    {
        private string _domain;
        private string _name;
        private string _path;
        private bool _secure;
        private string _stringValue;

        private bool _changed;

        public PWSCookie(string name, string value)
        {
            // Path defaults to the site root, so the header includes "; path=/" unless Path is
            // later set to null or empty.
            _path = "/";

            _name = name;
            _stringValue = value;
            // A null or empty value is replaced by a new identifier from
            // PWSessionID.CreateSessionID.
            if (String.IsNullOrEmpty(_stringValue))
            {
                _stringValue = PWSessionID.CreateSessionID(null);
            }

            _changed = true;

        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; _changed = true; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; _changed = true; }
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; _changed = true; }
        }

        public string StringValue
        {
            get { return _stringValue; }
            set { _stringValue = value; _changed = true; }
        }

        public bool Secure
        {
            get { return _secure; }
            set { _secure = value; _changed = true; }
        }


        /// <summary>
        /// Example: name "sid", value "abc", no domain, path "/", secure true gives "sid=abc;
        /// path=/; secure". An empty name drops the "name=" part, and no expiry attribute is ever
        /// written.
        /// </summary>
        public string GetSetCookieHeader()
        {
            StringBuilder sb = new StringBuilder();

            if (!String.IsNullOrEmpty(_name))
            {
                sb.Append(_name);
                sb.Append('=');
            }

            if (_stringValue != null)
            {
                sb.Append(_stringValue);
            }

            if (!String.IsNullOrEmpty(_domain))
            {
                sb.Append("; domain=");
                sb.Append(_domain);
            }

            if (!String.IsNullOrEmpty(_path))
            {
                sb.Append("; path=");
                sb.Append(_path);
            }

            if (_secure)
            {
                sb.Append("; secure");
            }

            return sb.ToString();
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }
    }
}
