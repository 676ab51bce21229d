using System;
using System.Security.Cryptography;
using System.Text;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// The hash codes that name shared paths (in URLs and in the local database) and the
    /// settings file.
    /// </summary>
    public class SylelorHashCode
    {
        public static string GetPathHashCode(string path)
        {
            return Hash((path ?? "").Replace('/', '\\').TrimEnd('\\').ToLower());
        }

        public static string GetDirectoryHashCode(string name)
        {
            return Hash((name ?? "").ToLower());
        }

        private static string Hash(string text)
        {
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.UTF8.GetBytes(text));
            return BitConverter.ToString(hash).Replace("-", "");
        }
    }
}
