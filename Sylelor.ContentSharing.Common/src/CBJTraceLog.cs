using System;
using System.IO;

namespace Sylelor.ContentSharing.Common
{

    /// <summary>
    /// 1) For activating the logs during POC testing, One needs to set the CBJInDebugMode = true.\n
    /// HelperFunctions : 
    /// 1) createFolder() : Creates a new folder
    /// 2) WriteLog() : Writes the log data in the requested file and folder.
    /// </summary>
    public class CBJTraceLog : TraceLog
    {
        /// <summary>
        /// Activates the log writing in the files defined below under the mentioned Folder.
        /// </summary>
        private static bool CBJInDeBugMode = false;
        
        //managing the thread signalling process.
        private static object SyncRoot = new object();

        //Common Logging Folder's description.
        private static string CBJLogFolder = @"C:\ZAPRLOG\" + System.DateTime.Now.ToShortDateString() + @"\";

        /// <summary>
        /// The folder and these file names are fixed once, when the class is first used, so a
        /// process running past midnight keeps writing under the starting date's folder.
        /// </summary>
        private static string CBJCommonFileName = CBJLogFolder + @"CommonLog_" + System.Environment.UserName + ".txt";
		private static string CBJWebServiceFileName = CBJLogFolder + @"WebServiceLog_" + System.Environment.UserName + ".txt";
        private static string CBJWebUIFileName = CBJLogFolder + @"WebUILog_" + System.Environment.UserName + ".txt";
        private static string CBJRCSFileName = CBJLogFolder + @"RCSLog_" + System.Environment.UserName + ".txt";
        private static string CBJWinCFileName = CBJLogFolder + @"WinClientLog_" + System.Environment.UserName + ".txt";

        /// <summary>
        /// Enum containing various types of Logs present.
        /// </summary>
        public const int CBJ_COMMON_LOG = 1;
        /// <summary>
        /// These values must match the cases in WriteLog; any other number leaves the file name
        /// empty.
        /// </summary>
        public const int CBJ_WEBSERVICE_LOG = 2;
        public const int CBJ_WEBUI_LOG = 3;
        public const int CBJ_RCS_LOG = 4;
        public const int CBJ_WIN_CLIENT_LOG = 5;

        /// <summary>
        /// Function to create a folder with the absolute path provided in the definition of FolderName.
        /// </summary>
        /// <returns>DirectoryInfo containing the Newly Creted Folder.</returns>
        public static DirectoryInfo createFolder()
        {
            DirectoryInfo aInfo = null;

            // Errors are swallowed, so the returned object may point to a folder that still does
            // not exist.
            try
            {
                aInfo = new DirectoryInfo( CBJLogFolder );
                if( !aInfo.Exists ) aInfo.Create();
            }
            catch {}

            return aInfo;
        }

        /// <summary>
        /// Function to write the log.
        /// This function first checks if the CBJInDebugMode is enabled. If enabled, proceeds to log writing, else returns back without writing the log info.
        /// 1) It checks the Log Type. If log file is not present, should create the file, then open it in Append mode.
        /// </summary>
        /// <param name="logType">
        /// Enum Order:
        /// CBJ_COMMON_LOG = 1,
        /// CBJ_WEBSERVICE_LOG = 2,
        /// CBJ_WEBUI_LOG = 3,
        /// CBJ_RCS_LOG = 4,
        /// CBJ_WIN_CLIENT_LOG = 5
        /// </param>
        /// <param name="message">Message which has to be logged into the file containing the log</param>
        public static void WriteLog(int logType, string message)
        {
            // The lock serialises writers within this process only; FileShare.None below means
            // another process holding the file makes the open throw.
            lock (SyncRoot)
            {
                // Logging is off unless this flag is true; it is private and not changed here, so
                // WriteLog then does nothing.
                if (CBJInDeBugMode == true)
                {
                    //create a folder named CBJLogFolder to store the logs.
                    createFolder();

                    string fileName = "";
                    FileStream fsInfo = null;

                    // An unknown logType leaves fileName empty, and the File calls below then
                    // throw.
                    switch (logType)
                    {
                        case 1:
                            fileName = CBJCommonFileName;
                            break;
                        case 2:
                            fileName = CBJWebServiceFileName;
                            break;
                        case 3:
                            fileName = CBJWebUIFileName;
                            break;
                        case 4:
                            fileName = CBJRCSFileName;
                            break;
                        case 5:
                            fileName = CBJWinCFileName;
                            break;
                        default:
                            break;
                    }

                    //For WriteOnly:
                    if (!File.Exists(fileName))
                    {
                        fsInfo = File.Create(fileName);
                    }

                    //For ReadWrite
                    else
                    {
                        // Append mode puts each new line at the end of the existing file instead
                        // of overwriting it.
                        fsInfo = File.Open(fileName, FileMode.Append, FileAccess.Write, FileShare.None);
                    }

                    //write the log into the corresponding file.
                    StreamWriter writeFile = new StreamWriter(fsInfo);
                    // The time and logType are joined with no separator, so type 2 at 10:15:00
                    // reads as "...10:15:002" followed by a tab and the message.
                    writeFile.WriteLine(DateTime.Now.ToString() + logType + "\t" + message);
                    writeFile.Close();
                    fsInfo.Close();
                }
            }
        }
    }
}
