/*
 * Fills a caller-supplied ObjectLink from a path and reports how that went. It takes the item's
 * name, user, dates, size for files, path hash code and URL. It then asks the app shell for a
 * stored item with that hash and user. An answer containing the column separator marks the link
 * InDB and returns Created; otherwise it is NotInDB and Successed. Read and access errors give
 * FailToHashFile; any other error is logged and gives Failed, and linkInfo keeps whatever was
 * filled before the error.
 */
using System;
using System.IO;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;

namespace EvteNix.Global
{
    /// <summary>
    /// Fills a link for a local file or folder: its name, size, dates, hash code and URL, and
    /// whether this user already has a link for it in the local database.
    /// </summary>
    internal class ObjectCreator
    {
        internal enum LinkCreateResult
        {
            Successed,
            Created,
            /// <summary>
            /// Same underlying value as Created, so comparing a result with either name gives the
            /// same answer.
            /// </summary>
            LinkExists = Created,
            Failed,
            FailToHashFile
        }

        /// <summary>
        /// Pairs a result with the link it describes.
        /// </summary>
        internal class LinkCreateOject
        {
            public LinkCreateResult Result;
            public ObjectLink LinkObject;
        }

        internal static LinkCreateResult CreateLink(string fileName, UserInstanceInfo userInfo, ObjectLink linkInfo)
        {
            try
            {
                // Any path that is not an existing directory is treated as a file; a missing path
                // then fails at OpenRead with FileNotFoundException, an IOException, and so gives
                // FailToHashFile.
                bool isDir = Directory.Exists(fileName);
                FileSystemInfo item = isDir ? (FileSystemInfo)new DirectoryInfo(fileName) : new FileInfo(fileName);
                // linkInfo is filled in place, field by field, so an exception leaves the fields
                // already set.
                linkInfo.LocalPath = fileName;
                linkInfo.IsDirection = isDir;
                linkInfo.FileName = item.Name;
                linkInfo.DisplayName = item.Name;
                linkInfo.SylelorUserName = userInfo.UserName;
                linkInfo.DateCreated = item.CreationTime;
                linkInfo.DateModified = item.LastWriteTime;
                // For folders FileSize is left as it was.
                if (!isDir)
                {
                    // A file that cannot be read is not shared.
                    using (FileStream stream = File.OpenRead(fileName))
                        linkInfo.FileSize = stream.Length;
                }
                linkInfo.FileHashCode = SylelorHashCode.GetPathHashCode(fileName);
                linkInfo.URL = SingleInstance.CreateURL(userInfo.UserName, isDir, linkInfo.FileHashCode);

                string stored = SingleInstance.GetAppShell().ItemFromHash(linkInfo.FileHashCode, userInfo.UserName);
                // A stored record comes back with column separators, so any separator means this
                // user already has the item.
                if (stored.IndexOf(Library.ColumnSplitCharacter) > -1)
                {
                    linkInfo.DBStatus = ObjectLink.DBStatusType.InDB;
                    return LinkCreateResult.Created;
                }
                linkInfo.DBStatus = ObjectLink.DBStatusType.NotInDB;
                return LinkCreateResult.Successed;
            }
            catch (IOException)
            {
                // Read failures, including a missing file, end here.
                return LinkCreateResult.FailToHashFile;
            }
            catch (UnauthorizedAccessException)
            {
                return LinkCreateResult.FailToHashFile;
            }
            catch (Exception ex)
            {
                // Anything else is logged and reported as Failed.
                TraceLog.WriteToExceptionLog("ObjectCreator-CreateLink: " + ex.Message);
                return LinkCreateResult.Failed;
            }
        }
    }
}
