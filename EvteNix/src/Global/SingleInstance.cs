/*
 * Holds process-wide objects and helpers for a content sharing client: the web service proxies,
 * the domain URL, the settings file path and portrait bitmaps. Most getters build their object on
 * the first call, keep it in a static field and return the kept one afterwards, so every caller
 * shares one proxy, one cookie container and one profile path. GetZWSInstance also writes the
 * service path and domain into AppShell properties and saves the settings, so a DomainURL read
 * after it returns that domain if nothing was cached before. CreateURL builds its links from
 * DomainURL. Proxy creation failures are logged and returned as null, which callers must check.
 */
namespace EvteNix.Global
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Drawing;
    using System.Text;
    using System.Net;
    using Ralvobex.ContentSharing.XmlDB;
    using Sylelor.ContentSharing.Common;
    using Sylelor.ContentSharing.Shell;
    using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
    using Sylelor.ContentSharing.ZWSAPI.ZWSAutoUpdate;

    public class SingleInstance
    {
        /// <summary>
        /// Shared main service proxy. SetSecurityHeaderValue only affects it once GetZWSInstance
        /// has created it.
        /// </summary>
        private static ZWService ZWSInstance;
        private static UpdateService ZWSUpdateInstance;
        /// <summary>
        /// Cache behind DomainURL. Null means the value has not been read from AppShell yet.
        /// </summary>
        private static string _DomainURL;
        /// <summary>
        /// Profile file path, computed once by GetIsoStorePath and reused on later calls.
        /// </summary>
        private static string _ProfileLocation;

        /// <summary>
        /// All members are static, so instances carry no state of their own.
        /// </summary>
        internal SingleInstance()
        {
        }


        /// <summary>
        /// get the app shell instance
        /// </summary>
        /// <returns>the AppShell object</returns>
        internal static AppShell GetAppShell()
        {
            return AppShell.GetAppShellInstance();           
        }        

        internal static string DomainURL
        {
            get
            {
                // The value is read from AppShell only on first access. Later changes to that
                // property are not seen unless the setter is given null, which forces a fresh
                // read.
                if (_DomainURL == null)
                {
                    AppShell appShell = GetAppShell();
                    _DomainURL = appShell.GetPropertyValue(Library.DomainURL);
                } 
                return SingleInstance._DomainURL;
            }
            set
            {
                _DomainURL = value;
            }
        }

        #region GetZWSInstance
        /// <summary>
        /// get instance of ZWS auto update service object
        /// </summary>
        internal static UpdateService GetZWSUpdateInstance()// for webservice Auto Update
        {
            
            try
            {
                if (ZWSUpdateInstance == null)
                {
                    
                    ZWSUpdateInstance = new UpdateService();
                    ZWSUpdateInstance.Url = "http://service.example/webservice/UpdateService.asmx";
                    // Timeout is in milliseconds, so a call that has no reply within 5 seconds
                    // fails.
                    ZWSUpdateInstance.Timeout = 5000;
                }
                return ZWSUpdateInstance;

            }
            catch (Exception exception)
            {
                TraceLog.WriteToExceptionLog("SingleInstance-GetZWSInstance: " + exception.Message);
                // Errors do not propagate, so callers get null instead of an exception.
                return null;
            }
          
        }



        /// <summary>
        /// set security header value of ZWS service object
        /// </summary>
        internal static void SetSecurityHeaderValue(SecurityHeader securityHeader)
        {
            // If the proxy has not been created yet, the header is dropped without notice.
            // GetZWSInstance must run first for the header to apply.
            if (ZWSInstance == null)
            {
                return;
            }
            ZWSInstance.SecurityHeaderValue = securityHeader;
        }
        #endregion

        #region ZWService
        internal static ZWService GetZWSInstance()
        {
            try
            {
                if (ZWSInstance == null)
                {
                    AppShell appShell = GetAppShell();
                    ZWSInstance = new ZWService();
                    // A cookie container on the shared proxy keeps session cookies across calls
                    // made through it.
                    ZWSInstance.CookieContainer = new CookieContainer();
                    // Both AppShell properties are overwritten on creation. The proxy URL is then
                    // read back from AppShell, so it matches the stored path.
                    appShell.SetPropertyValue(Library.SylelorWebServicePath, "http://www.service.example/webservice/ZWService.asmx");
                    appShell.SetPropertyValue(Library.DomainURL, "http://www.portal.example/");
                    ZWSInstance.Url = appShell.GetPropertyValue(Library.SylelorWebServicePath);
                    ZWSInstance.Timeout = 10000;
                    // The URL is recorded in the settings and saved. The lock is on the settings
                    // singleton, so the save cannot overlap other code that locks the same object.
                    ZaprSettings.GetInstance().ZWSLocation = ZWSInstance.Url;
                    lock (ZaprSettings.GetInstance())
                    {
                        ZaprSettings.GetInstance().Serialize();
                    }
                }
                // This is traced on every call, not only when the proxy is first created.
                TraceLog.WriteToTrace("ZWS URL: " + ZWSInstance.Url);
                return ZWSInstance;
               
            }
            catch (Exception exception)
            {
                TraceLog.WriteToExceptionLog("SingleInstance-GetZWSInstance: " + exception.Message);
                return null;
            }            
        }
        #endregion

        #region GetDiyHead (BitMap)
        internal static Bitmap GetDiyHead(int userID, int groupID, string hashCode)
        {
            ZaprXmlDB ralvobexXmlDB = ZaprXmlDB.GetInstance();
            ShareItemInfo shareItem = ralvobexXmlDB.ShareItem_GetInfo(userID, groupID, hashCode);
            // A missing share item, or a thumbnail size of zero or less, gives the default
            // portrait resource.
            if (shareItem == null || shareItem.ThumbnailSize <= 0)
            {
                return EvteNix.Properties.Resources.portrait_default;
            }
            else
            {
                ThumbNail thumbNail = ThumbNail.GetThumbNailInstance();
                return thumbNail.GetThumbnailFromBytes(shareItem.Thumbnail);
            }

        }

        /// <summary>
        /// Same fallback rule, but the thumbnail bytes come from AppShell by file hash and user
        /// name instead of the XML database.
        /// </summary>
        internal static Bitmap GetDiyHead(string userName, string fileHashCode)
        {
            AppShell ralvobex = SingleInstance.GetAppShell();
            byte[] thumbnail = ralvobex.GetThumbNail(fileHashCode, userName);
            if (thumbnail == null || thumbnail.Length<=0)
            {
                return EvteNix.Properties.Resources.portrait_default;
            }
            else
            {
                ThumbNail thumbNail = ThumbNail.GetThumbNailInstance();
                return thumbNail.GetThumbnailFromBytes(thumbnail);
            }

        }
        #endregion

        #region CreateURL
        /// <summary>
        /// Create a content sharing URL
        /// </summary>
        /// <param name="bDir">Dir is true, File is false</param>
        /// <param name="fileHashCode">the hash code value, contains the relative path</param>
        /// <param name="groupID">if contentsharing is around group contacts, it will provide the groupID to create URL
        /// if isn't in group environment, just use "-1" to call this function
        /// </param>
        internal static string CreateURL(string userName, bool bDir, string fileHashCode, int groupID)
        {
            string sFileHashCode = "";
            string sRelativePathHashCode;
            string sFileName;
            // The split is at the first slash or backslash. For "abc/docs/x.txt" the hash is "abc"
            // and the file name is "docs/x.txt". A bDir of false then gives "abcF/docs/x.txt".
            // With no separator, only "abcF" or "abcD" results.
            if (fileHashCode.IndexOfAny(new char[] { '\\', '/' }) >= 0)
            {
                sRelativePathHashCode = fileHashCode.Substring(0, fileHashCode.IndexOfAny(new char[] { '\\', '/' }));
                sFileName = fileHashCode.Substring(fileHashCode.IndexOfAny(new char[] { '\\', '/' }) + 1);
            }
            else
            {
                sRelativePathHashCode = fileHashCode;
                sFileName = "";
            }
            if (bDir)
            {
                sFileHashCode = sRelativePathHashCode + "D" + ((sFileName == "") ? "" : "/") + sFileName;
            }
            else
            {
                sFileHashCode = sRelativePathHashCode + "F" + ((sFileName == "") ? "" : "/") + sFileName;
            }
            string sGroupIdFlag = "";
            // For example, groupID 7 inserts "gid_7/" before the hash segment. -1 adds nothing.
            if (groupID != -1)
            {
                sGroupIdFlag = String.Format("gid_{0}/", groupID);
            }
            string s3 = String.Format("http://{0}{1}{2}{3}", userName, DomainURL.Replace("http://www", ""), sGroupIdFlag, sFileHashCode);
            return s3;
        }


        /// <summary>
        /// Gives the same string as the four-argument overload called with groupID -1.
        /// </summary>
        internal static string CreateURL(string userName, bool bDir, string fileHashCode)
        {
             StringBuilder sb = new StringBuilder();
             sb.Append("http://" + userName);
             sb.Append(DomainURL.Replace("http://www", ""));
             string sRelativePathHashCode;
             string sFileName;
             if (fileHashCode.IndexOfAny(new char[] { '\\', '/' }) >= 0)
             {
                 sRelativePathHashCode = fileHashCode.Substring(0, fileHashCode.IndexOfAny(new char[] { '\\', '/' }));
                 sFileName = fileHashCode.Substring(fileHashCode.IndexOfAny(new char[] { '\\', '/' }) + 1);
             }
             else
             {
                 sRelativePathHashCode = fileHashCode;
                 sFileName = "";
             }
             sb.Append(sRelativePathHashCode);
             if (bDir)
             {
                 sb.Append("D");
             }
             else
             {
                 sb.Append("F");
             }
             // The slash is added only when a file name followed the separator.
             if (sFileName.Length > 0)
             {
                 sb.Append("/" + sFileName);
             }
             return sb.ToString();              
        }
            #endregion CreateURL
            #region GetRalvobexSetting
            /// <summary>
            /// Builds a path under the user's ApplicationData folder in a "Zapr" subfolder,
            /// creating it if it is missing. The file name is the directory hash of a fixed string,
            /// so every run gets the same path.
            /// </summary>
            private static string GetIsoStorePath()
        {
            if (_ProfileLocation == null)
            {
                string pLocation = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                pLocation += @"\Zapr";
                if (!Directory.Exists(pLocation))
                {
                    Directory.CreateDirectory(pLocation);
                }
                string iftProfile = null;
                iftProfile = "Production_Lanroro.txt2";
                iftProfile = SylelorHashCode.GetDirectoryHashCode(iftProfile);
                _ProfileLocation = pLocation + @"\" + iftProfile;
            }
            return _ProfileLocation;
        }

        /// <summary>
        /// The settings object is obtained for the profile path, so the folder exists before
        /// ZaprSettings uses it.
        /// </summary>
        internal static ZaprSettings GetRalvobexSetting()
        {
           
            return ZaprSettings.Instance(GetIsoStorePath());        
            #endregion GetRalvobexSetting           
        }





    }

}
