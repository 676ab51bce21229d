/*
 * Keeps the client's persisted settings as one process-wide object, written to disk as Base64 text
 * of a BinaryFormatter image of the whole object graph. Instance is the entry point. It loads the
 * file once, or builds fresh defaults when loading fails, then fills in a missing database path
 * and template settings. When the stored version differs from the running assembly, it also
 * prepares the app-data folders and the local database copy. Other code reads and changes the
 * properties on that shared object and calls Serialize to save them, with the ZaprUser and
 * VersionUpdate records stored inside the same image.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using Ralvobex.ContentSharing.Localization;
using System.Drawing;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// Summary description for Settings.
    /// </summary>
    /// 
    [Serializable()]
    public class ZaprSettings
    {
        /// <summary>
        /// to chon wizard type
        /// </summary>
        public enum SharingWizardType
        {
            Basic = 0,
            Advance = 1,
            // The names the main window and the options use.
            Advanced = Advance,
            /// <summary>
            /// These aliases share numbers with the first two members: SimpleAndAdvancedWizards
            /// equals Basic (0), and Advanced and TemplateForm equal Advance (1). The file stores
            /// only the number, and ToString on 1 may return any of the three names sharing it.
            /// </summary>
            SimpleAndAdvancedWizards = Basic,
            TemplateForm = Advance,
        }

        // Settings is a singleton class so its instance should never be serialized.
        [NonSerialized()]
        private static ZaprSettings _Instance;
        // care make sure the _Path variable is initiallized every time.
        private string _Path;
        /// <summary>
        /// BinaryFormatter runs neither field initializers nor the constructor when reading a file,
        /// so a field absent from an older file comes back null. That is why several getters below
        /// check for null.
        /// </summary>
        private string _DirectoryLoaction = "";

        private string _LocalDBPath;

        private int _DeviceID;
        private int _PortNumber;
        private bool _IsShowDialogBox_ShareAItem;
        private bool _IsRCSMode;
        private string _VersionNumber;

        private string _ZWSLocation;

        private Size _MySize;
        private Point _MyLocation;
        private FormWindowState _MyState;

        private string _DeviceFriendlyName;

        private VersionUpdate _UpdateFreeVersion = new VersionUpdate();

        private bool _IsAutoUpdate;

        private bool _IsNeedDataBaseUpdate;

        private bool _IsStartWithMinimised;

        private bool _IsAutoStart;

        private bool _IsWarningSeen;

        // The last user's name and password stay in memory for the options' auto sign-in; the
        // password is written to the file only when the user asks to save it (SavedUser).
        [NonSerialized()]
        private ZaprUser _LastUser;
        /// <summary>
        /// Unlike _LastUser this field is written to the file, so any user name and password it
        /// holds persist between runs.
        /// </summary>
        private ZaprUser _SavedUser;
        private SharingWizardType _SharingWizard;

        /// <summary>
        /// Saved with the rest of the object; Instance replaces it with defaults when it reads back
        /// null, and otherwise has it check its own values.
        /// </summary>
        public ClientTemplateSettings templateSettings; //Store templete files parameters

        /// <summary>
        /// Overwritten from the current language on every Serialize call, so the file records the
        /// language in use at the last save.
        /// </summary>
        public string sLocalLang;

        // ##########  PUBLIC FUNCTIONS  ##########
        public ZaprSettings(string path)
        {
            // The path is kept for Serialize. The values set below apply only to brand-new
            // settings, since a loaded file keeps its own values.
            _Path = path;
            _DeviceID = 0;
            _IsShowDialogBox_ShareAItem = true;
            _PortNumber = -1;
            // Recording the running version here means a fresh object already matches the
            // assembly, but Instance still treats it as new and runs its setup block.
            _VersionNumber = GetVersionNumber();
            _ZWSLocation = "";
            _DeviceFriendlyName = "";
            _MyState = FormWindowState.Normal;

            _LastUser = new ZaprUser();
            _SavedUser = new ZaprUser();
            templateSettings = new ClientTemplateSettings();
        }

        /// <summary>
        /// copy from AssemblyHelper
        /// </summary>
        /// <returns></returns>
        public static string GetVersionNumber()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Only the first call reads path; later calls return the cached object and ignore their
        /// argument. They still run the checks below, which may save the file again.
        /// </summary>
        public static ZaprSettings Instance(string path)
        {
            bool hasNewVersion = false;

            // Set on every call so the relative database copy further down finds the bundled file
            // beside the executing assembly, whatever directory the process started in.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (_Instance == null)
            {
                // Any read failure, from a missing file to bad Base64 or a type mismatch, yields
                // null here. The fresh defaults built below are then saved over the old file.
                _Instance = Deserialize(path);

                if (_Instance == null)
                {
                    _Instance = new ZaprSettings(path);
                    hasNewVersion = true;
                }
                else
                {
                    string version = GetVersionNumber();
                    // Any difference in the stored version string, upgrade or downgrade, marks the
                    // run as new. Storing the running version means the setup block runs once per
                    // version change.
                    if (_Instance._VersionNumber != version)
                    {
                        _Instance._VersionNumber = version;
                        hasNewVersion = true;
                    }
                }
            }

            if (_Instance.LocalDBPath.Length == 0)
            {
                string locals_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); //use locals

                // ASCII encoding turns each non-ASCII character into one substitute byte, while
                // UTF-8 needs two to four bytes for it, so the arrays match only for a plain ASCII
                // path. For example, C:\Users\x\AppData\Roaming gives identical 26-byte arrays and
                // gets the file name appended.
                byte[] asciiBytes = System.Text.Encoding.ASCII.GetBytes(locals_path);
                byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(locals_path);

                if (Library.ArrayEquals(asciiBytes, utf8Bytes))//is ASCII program path
                {
                    locals_path += "\\Zapr\\sylelor.dat";
                }
                else
                {
                    locals_path = Library.LocationDBFile; //use program path for ARMENIAN
                }
                _Instance.LocalDBPath = locals_path;

                // Saved at once so the chosen path sticks even if later steps throw.
                _Instance.Serialize();
            }
            // A file written before this field existed reads it back as null.
            if (_Instance.templateSettings == null)
            {
                _Instance.templateSettings = new ClientTemplateSettings();
                _Instance.templateSettings.LoadDefaultSettings();
                _Instance.Serialize();
            }
            else //Check for the default values and if invalid load the default setting
            {
                _Instance.templateSettings.CheckValid();
            }
            // True on first start, after an unreadable file, or after a version change.
            if (hasNewVersion)
            {
                try
                {
                    // The flag stays set until other code clears it, and together with the window
                    // reset it is written by the Serialize call at the end.
                    _Instance._IsNeedDataBaseUpdate = true; // to let file downloaded (especially when we apply AutoUpdate
                    // Resets the stored window to a 255 by 484 size in the normal state, so an
                    // older saved layout is not reused after the change.
                    _Instance._MySize = new System.Drawing.Size(255, 484);
                    _Instance._MyState = FormWindowState.Normal;

                    //create folder AppData/Zapr
                    string localAppData_dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    localAppData_dir += @"\Zapr";
                    if (!Directory.Exists(localAppData_dir))
                    {
                        //works even local_dir is network path
                        DirectoryInfo di = new DirectoryInfo(localAppData_dir);
                        di.Create();
                    }

                    //when applying AutoUpdate, _Instance.IsAutoUpdate = true
                    if (!_Instance._IsAutoUpdate)
                    {
                        // The bundled database is copied only when none exists at LocalDBPath, so
                        // an existing database at that path is kept.
                        if (!File.Exists(_Instance.LocalDBPath))
                        {
                            System.IO.File.Copy(Environment.CurrentDirectory + @"\sylelor.dat",
                                _Instance.LocalDBPath, true);
                        }

                        _Instance._MySize = new System.Drawing.Size(255, 484);
                        _Instance._MyState = FormWindowState.Normal;
                    }
                    else
                    {
                        // The auto-update branch copies the same way. Either way the flag is
                        // cleared afterwards, so a later version change takes the normal branch.
                        if (!File.Exists(_Instance.LocalDBPath))
                        {
                            System.IO.File.Copy(Environment.CurrentDirectory + @"\sylelor.dat",
                                _Instance.LocalDBPath, true);
                        }
                    }

                    _Instance._IsAutoUpdate = false;

                    //create folder AppData/Zapr/Zapr to store zapr files
                    string applicationData_dir = localAppData_dir + @"\Zapr";
                    // Created inside the folder made above, so this step must come after it.
                    if (!Directory.Exists(applicationData_dir))
                    {
                        //works even local_dir is network path
                        DirectoryInfo di = new DirectoryInfo(applicationData_dir);
                        di.Create();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so a failed copy or folder creation does
                    // not stop startup, and the settings are still saved below.
                    TraceLog.WriteToExceptionLog("ZaprSettings-Instance: " + ex.Message);
                }
            }

            if (hasNewVersion)
            {
                _Instance.Serialize();
            }
            return _Instance;
        }

        /// <summary>
        /// Returns null until Instance has run once in this process.
        /// </summary>
        public static ZaprSettings GetInstance()
        {
            return _Instance;
        }

        /// <summary>
        /// Overwrites the whole file each time. Exceptions from opening, formatting or writing are
        /// not caught here and reach the caller.
        /// </summary>
        public void Serialize()
        {
            sLocalLang = local.getCurrentLanguage();

            StreamWriter writer = null;
            MemoryStream memoryStream = null;

            try
            {
                writer = new StreamWriter(_Path, false);

                memoryStream = new MemoryStream();
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // Formats the whole object graph, including template settings, the saved user and
                // the update record; only fields marked NonSerialized are left out.
                binaryFormatter.Serialize(memoryStream, this);

                // Base64 keeps the file plain text; Deserialize reverses the two steps in the
                // opposite order.
                string blob = Convert.ToBase64String(memoryStream.GetBuffer());
                writer.Write(blob);
                writer.Flush();
            }
            finally
            {
                if (writer != null) writer.Close();
                if (memoryStream != null)
                {
                    memoryStream.Close();
                    memoryStream.Dispose();
                }
            }
        }


        /// <summary>
        /// Returns null both when the file is missing and when reading, decoding or casting fails,
        /// so callers cannot tell the cases apart.
        /// </summary>
        public static ZaprSettings Deserialize(string filename)
        {
            if (!File.Exists(filename)) return null;

            ZaprSettings settings = null;
            StreamReader reader = null;
            MemoryStream memoryStream = null;

            try
            {
                reader = new StreamReader(filename);

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                string blob = reader.ReadToEnd();
                byte[] buffer = Convert.FromBase64String(blob);

                memoryStream = new MemoryStream(buffer);
                settings = (ZaprSettings)binaryFormatter.Deserialize(memoryStream);
            }
            catch
            {
                settings = null;
            }
            finally
            {
                if (reader != null) reader.Close();
                if (memoryStream != null)
                {
                    memoryStream.Close();
                    memoryStream.Dispose();
                }
            }

            return settings;
        }
        // ##########  PUBLIC PROPERTIES  ##########

        public string DirectoryLoaction
        {
            // Never returns null; a null field, as from an older file, reads as empty.
            get
            {
                if (_DirectoryLoaction == null)
                {
                    return "";
                }
                else
                {
                    return _DirectoryLoaction;
                }
            }
            set
            {
                _DirectoryLoaction = value;
            }
        }

        public SharingWizardType SharingWizard
        {
            get
            {
                return _SharingWizard;
            }
            set
            {
                _SharingWizard = value;
            }
        }

        public bool IsNeedDataBaseUpdate
        {
            get
            {
                return _IsNeedDataBaseUpdate;
            }
            set
            {
                _IsNeedDataBaseUpdate = value;
            }
        }

        public bool IsStartWithMinimised
        {
            get
            {
                return _IsStartWithMinimised;
            }
            set
            {
                _IsStartWithMinimised = value;
            }
        }

        public bool IsAutoStart
        {
            get
            {
                return _IsAutoStart;
            }
            set
            {
                _IsAutoStart = value;
            }
        }

        public bool IsWarningSeen
        {
            get
            {
                return _IsWarningSeen;
            }
            set
            {
                _IsWarningSeen = value;
            }
        }

        public bool IsAutoUpdate
        {
            get
            {
                return _IsAutoUpdate;
            }
            set
            {
                _IsAutoUpdate = value;
            }
        }

        public string DeviceFriendlyName
        {
            get
            {
                // Trims names longer than 12 characters in the field itself. For example, a
                // 15-character name reads back as its first 12, and that shortened value is what
                // the next save writes. Null passes through unchanged.
                if (_DeviceFriendlyName != null && _DeviceFriendlyName.Length > 12)
                {
                    _DeviceFriendlyName = _DeviceFriendlyName.Substring(0, 12);
                }
                return _DeviceFriendlyName;
            }
            set
            {
                _DeviceFriendlyName = value;
            }
        }

        public string LocalDBPath
        {
            get
            {
                // Null becomes empty and is stored, which lets Instance test Length without a null
                // check.
                if (_LocalDBPath == null)
                {
                    _LocalDBPath = "";
                }
                return _LocalDBPath;
            }
            set
            {
                _LocalDBPath = value;
            }
        }

        public int DeviceID
        {
            get
            {
                return _DeviceID;
            }
            set
            {
                _DeviceID = value;
            }
        }

        public int PortNumber
        {
            get
            {
                return _PortNumber;
            }
            set
            {
                _PortNumber = value;
            }
        }

        public bool IsShowDialogBox_ShareAItem
        {
            get
            {
                return _IsShowDialogBox_ShareAItem;
            }
            set
            {
                _IsShowDialogBox_ShareAItem = value;
            }
        }

        public bool IsRCSMode
        {
            get
            {
                return _IsRCSMode;
            }
            set
            {
                _IsRCSMode = value;
            }
        }

        public string VersionNumber
        {
            get
            {
                return _VersionNumber;
            }
            set
            {
                _VersionNumber = value;
            }
        }

        public string ZWSLocation
        {
            get
            {
                return _ZWSLocation;
            }
            set
            {
                _ZWSLocation = value;
            }
        }

        public Size MySize
        {
            get
            {
                return _MySize;
            }
            set
            {
                _MySize = value;
            }
        }

        public Point MyLocation
        {
            get
            {
                return _MyLocation;
            }
            set
            {
                _MyLocation = value;
            }
        }

        public FormWindowState MyState
        {
            get
            {
                return _MyState;
            }
            set
            {
                _MyState = value;
            }
        }

        public ZaprUser LastUser
        {
            get
            {
                // Because the field is not serialized it is null after every load, so a new empty
                // user is made on first read.
                if (_LastUser == null)
                {
                    _LastUser = new ZaprUser();
                }
                return _LastUser;
            }
            set
            {
                _LastUser = value;
            }
        }

        public ZaprUser SavedUser
        {
            get
            {
                // Runs only when a loaded file lacks a saved user. The defaults below differ from
                // ZaprUser's own: IsShowAllShare is false here but true there, and the wizard
                // choice is reset as well.
                if (_SavedUser == null)
                {
                    _SavedUser = new ZaprUser();
                    _SavedUser.IsUseWizard = true;
                    _SavedUser.IsNoDialog = false;
                    _SavedUser.IsEmailConfirm = true;
                    _SavedUser.IsAutoLogin = false;

                    _SavedUser.IsShowAllShare = false;
                    SharingWizard = SharingWizardType.Basic;

                    // This getter writes the file, so the first read can raise file errors and
                    // relies on the path given at construction.
                    Serialize();
                }
                return _SavedUser;
            }

            set
            {
                _SavedUser = value;
            }
        }

        public VersionUpdate UpdateFreeVersion
        {
            get
            {
                // Recreated when an older file lacks it, so callers never get null.
                if (_UpdateFreeVersion == null)
                {
                    _UpdateFreeVersion = new VersionUpdate();
                }
                return _UpdateFreeVersion;
            }
        }
    }

    /// <summary>
    /// Record of a user's sign-in and display preferences, saved as SavedUser and held only in
    /// memory as LastUser. A sort column of -1 is the starting value alongside SortOrder.None.
    /// </summary>
    [Serializable()]
    public class ZaprUser
    {
        public bool IsAutoLogin;
        public bool IsNoDialog;
        public string UserName = "";
        public string Password = "";
        public bool IsUseWizard = true;
        public bool IsEmailConfirm = true;
        public bool IsShowAllShare = true;
        public bool IsNotShowWarning;
        public int iShareListSortColumn = -1;
        public SortOrder ShareListSortOrder = SortOrder.None;

        public DateTime LastMessageDateTime = new DateTime(2000, 1, 1);
    }

    /// <summary>
    /// to check for Free version updates
    /// </summary>
    [Serializable()]
    public class VersionUpdate
    {
        /// <summary>
        /// Starts empty with UpdateNeeded true, so a new record reports an update as needed until
        /// other code sets these fields.
        /// </summary>
        public string VersionNumber = "";
        public bool UpdateNeeded = true;
    }
}
