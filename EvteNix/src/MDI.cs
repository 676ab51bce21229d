/*
 * The main window's code half: the constructor shows a launch form, builds the designer layout,
 * wires handlers to the login panel and menus, then InitializeForm loads settings, checks the
 * local database and creates the sign-in and status helpers, each of which is handed this form. On
 * Load the form may start an automatic sign-in and queues AfterLoadForm, which closes the launch
 * form and applies the saved window state and position. Setting LoginStatus always runs
 * ChangePanel, and OnLanguageChange reads _LoginStatus to pick the login button and menu text.
 * Both threading timers are created parked with a very long period, and StartTimers or
 * ProcessBarStart later give them real intervals.
 */
using System;
using System.Windows.Forms;
using DalveNia;
using Sylelor.ContentSharing.Common;
using System.Drawing;

using Ralvobex.ContentSharing.Localization;

namespace EvteNix
{
    public partial class MDI : Form
    {
        #region Constants

        /// <summary>
        /// Windows message 0x0011, sent when the session is ending; WndProc compares each incoming
        /// message against it.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x0011;//capture windows shutdown msg_200620009

        #endregion

        #region Form Events

        /// <summary>
        /// Order matters: the launch form is shown before InitializeComponent so it is visible
        /// while the rest is built, and every Set* call attaches handlers to controls that only
        /// exist after InitializeComponent has run.
        /// </summary>
        public MDI()
        {
            // Obtains the plugin host singleton before any of the window is built.
            Ralvobex.ContentSharing.PluginHost.PluginHost PluginObj = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
            _ZaprLaunchForm = new ZaprLaunchForm();
            _ZaprLaunchForm.Show();
            InitializeComponent();
            // Overrides the icon assigned inside InitializeComponent with the one from the shared
            // image library.
            this.Icon = MelroRen.Images.Images.GetAppIcon();
           
            SetApplicationEvents();
            SetDefaultButtonEvents();
            SetTreeView();
            SetShareListView();
            SetStatPanel();
            SetMessageNotify();
            SetFormEvents();
            // If the user declines creating the local database, InitializeForm calls ShutdownZapr
            // and returns early, but the constructor still goes on to the language setup below.
            InitializeForm();

            local.initMenu(tsmniLanguage);
            local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // devenv is the Visual Studio process, so the first-load translation is only wired
            // when the form runs outside the designer.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                Load += new EventHandler(Load_InitLanguage);
            }
        }

        /// <summary>
        /// Removing a freshly built delegate works because delegates compare equal when they have
        /// the same target and method.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        /// <summary>
        /// One-shot handler: translates the form once on the first Load, then detaches itself so
        /// later Load events do not repeat it.
        /// </summary>
        void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Rereads every menu, tray and context-menu caption through local.getString with the
        /// "Form" section and a per-item key, so a new item needs its own line and key here to be
        /// translated.
        /// </summary>
        public void OnLanguageChange()
        {
            Sylelor.ContentSharing.Common.ErrorMessages.OnLanguageChange();
            tsmniFile.Text = local.getString("Form", "Main_Menu_File");
            // Login text depends on state: WaitingLogin gives a Cancel button and Cancel text,
            // LoginPanel gives Login for both, ScrollPanel keeps a Login button type but shows the
            // Logout menu text; any other state leaves both unchanged.
            if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.WaitingLogin)
            {
                //Set login button to "Cancel" at this moment
                pnlLogin.ButtonLoginLogout.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.Cancel;
                tsmniFile_LoginLogout.Text = local.getString("Form", "Main_Menu_File_LoginLogout_Cancel");
            }
            else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LoginPanel)
            {
                pnlLogin.ButtonLoginLogout.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.Login;
                tsmniFile_LoginLogout.Text = local.getString("Form", "Main_Menu_File_LoginLogout_Login");
            }
            else if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.ScrollPanel)
            {
                pnlLogin.ButtonLoginLogout.ButtomName = MelroRen.RalvobexButtons.ZpImageButton.ButtonType.Login;
                tsmniFile_LoginLogout.Text = local.getString("Form", "Main_Menu_File_LoginLogout_Logout");
            }
            pnlLogin.ButtonLoginLogout.OnLanguageChange();
            tsmniFile_Exit.Text = local.getString("Form", "Main_Menu_File_Exit");
            tsmniFile_NewShare.Text = local.getString("Form", "Main_Menu_File_NewShare");
            tsmniFile_NewContact.Text = local.getString("Form", "Main_Menu_File_NewContact");
            tsmniFile_NewGroup.Text = local.getString("Form", "Main_Menu_File_NewGroup");
            tsmniFile_ImpContact.Text = local.getString("Form", "Main_Menu_File_ImpContact");

            tsmniView.Text = local.getString("Form", "Main_Menu_View");
            tsmniView_MySharedStuff.Text = local.getString("Form", "Main_Menu_View_MySharedStuff");
            tsmniView_WindowsExplorer.Text = local.getString("Form", "Main_Menu_View_Explorer");
            tsmniView_Options.Text = local.getString("Form", "Main_Menu_View_Options");
            tsmniView_DIYTemplate.Text = local.getString("Form", "Main_Menu_View_DIYTemplate");
            tsmniView_PctPortrait.Text = local.getString("Form", "Main_Menu_View_PctPortrait");
            tsmniView_DisplayName.Text = local.getString("Form", "Main_Menu_View_DisplayName");
            tsmniView_AwayMessage.Text = local.getString("Form", "Main_Menu_View_AwayMessage");
            tsmniView_GroupJoin.Text = local.getString("Form", "Main_Menu_View_GroupJoin");
            tsmniView_GroupQuit.Text = local.getString("Form", "Main_Menu_View_GroupQuit");
            tsmniView_Plugin.Text = local.getString("Form", "Main_Menu_View_Plugin");

            tsmniLanguage.Text = local.getString("Form", "Main_Menu_Language");

            tsmniHelp.Text = local.getString("Form", "Main_Menu_Help");
            tsmniHelp_Help.Text = local.getString("Form", "Main_Menu_Help_Online");
            tsmniHelp_FAQ.Text = local.getString("Form", "Main_Menu_Help_FAQ");
            tsmniHelp_Feedback.Text = local.getString("Form", "Main_Menu_Help_Feedback");
            tsmniHelp_About.Text = local.getString("Form", "Main_Menu_Help_About");

            tspmniOPenZapr.Text = local.getString("Form", "Main_SysTray_Menu_Open");
            tspmniOExitZapr.Text = local.getString("Form", "Main_SysTray_Menu_Exit");

            Text = local.getString("Form", "Main_Title");
            mniContactShareLink.Text = local.getString("Form", "Main_Context_Menu_ContactShareLink");
            mniContactViewContactShares.Text = local.getString("Form", "Main_Context_Menu_ViewContactShares");
            mniContactViewShares.Text = local.getString("Form", "Main_Context_Menu_ViewShares");
            mniContactDelete.Text = local.getString("Form", "Main_Context_Menu_DeleteContact");
            mniContactSetNickName.Text = local.getString("Form", "Main_Context_Menu_ContactSetNickName");
            mniContactRemoveFromGroup.Text = local.getString("Form", "Main_Context_Menu_ContactRemoveFromGroup");
            mniContactProfile.Text = local.getString("Form", "Main_Context_Menu_ContactProfile");
            mniGroupShareFile.Text = local.getString("Form", "Main_Context_Menu_GroupShareFile");
            mniGroupViewShares.Text = local.getString("Form", "Main_Context_Menu_GroupViewShares");
            mniGroupAddContact.Text = local.getString("Form", "Main_Context_Menu_GroupAddContact");
            mniGroupDelete.Text = local.getString("Form", "Main_Context_Menu_GroupDelete");
            mniGroupRename.Text = local.getString("Form", "Main_Context_Menu_GroupRename");
            mniGlobalShareFile.Text = local.getString("Form", "Main_Context_Menu_GlobalShareFile");
            mniGlobalViewShares.Text = local.getString("Form", "Main_Context_Menu_GlobalViewShares");
            mniGlobalViewSharesAll.Text = local.getString("Form", "Main_Context_Menu_GlobalViewSharesAll");
            mniGlobalViewPublic.Text = local.getString("Form", "Main_Context_Menu_GlobalViewPublic");
            mniGlobalAddContact.Text = local.getString("Form", "Main_Context_Menu_GlobalAddContact");
            mniGlobalAddGroup.Text = local.getString("Form", "Main_Context_Menu_GlobalAddGroup");

            // Re-pushes the current statistics through the StatChange_* methods so their labels
            // are rebuilt in the new language.
            StatChange_UpdateDateTime(_ObjZaprRuntimeInfo.stat.UpdateDateTime);	
            StatChange_TotalPageView(_ObjZaprRuntimeInfo.stat.TotalPageView);
            StatChange_TotalDownload(_ObjZaprRuntimeInfo.stat.TotalDownload);
            StatChange_TotalOfflinePageView(_ObjZaprRuntimeInfo.stat.TotalOfflinePageView);
            StatChange_TodayPageView(_ObjZaprRuntimeInfo.stat.TodayPageView);
            StatChange_TodayDownload(_ObjZaprRuntimeInfo.stat.TodayDownload);

            pnlLogin.lklbMsgTotal.Text = local.getString("Message", "Scroll_Panel_Title");
            // Applies the font style keyed "03" to the status label after its text source has
            // changed.
            local.ApplyFontStyle(new object[] { stbShowStatus }, "03");

            // Share data is rebound only while the scroll panel is showing; then the status bar is
            // cleared.
            if (this._LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.ScrollPanel) BindingShareData();
            this.ChangeStatusBar("");            
        }

        /// <summary>
        /// ShutdownZapr runs before base.WndProc, so shutdown work happens before Windows receives
        /// the answer to the query. Any exception is swallowed; if it comes from ShutdownZapr,
        /// base.WndProc is not reached for that message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (m.Msg == WM_QUERYENDSESSION)//System shutdown: 200620009
                {
                    ShutdownZapr();
                }
                base.WndProc(ref m);                
            }
            catch { } 
        }
        #endregion     
      
        #region Initialize
        /// <summary>
        /// Settings must load first, because both the database-missing branch (LocalDBPath) and
        /// SetMainStyle read _ObjZaprSettings. Any exception is logged with this prefix and the
        /// remaining steps are skipped, leaving later fields such as Obj_SignIn unset.
        /// </summary>
        private void InitializeForm()
        {
            try
            {
                LoadLanroroSetting();

                //check localdb exist before Zapr loadding_200620009
                if (!Global.CheckComponents.IsLocalDBAvailable())
                {
                    //show confirmation dialog whether create local db automatically
                    Sylelor.ContentSharing.Common.Objects.ObjectErrorMessage oErrMsgObj = Sylelor.ContentSharing.Common.ErrorMessages.GetErrorMessage(1);
                    // Error message 1 supplies the dialog's buttons, title, text and help link;
                    // the dialog is tagged with the LocalDBMissing id.
                    MelroRen.ErrorMessage.ErrorMessageForm oErrorMessage = new MelroRen.ErrorMessage.ErrorMessageForm(oErrMsgObj.ButtonType, oErrMsgObj.Title,
                          oErrMsgObj.ErrorText, MelroRen.General.PanelTitle.IamgeType.Question, oErrMsgObj.HelpLink, Sylelor.ContentSharing.Common.ErrorMessages.SystemErrID.LocalDBMissing);

                    // Only a Yes result copies the template; any other result, including closing
                    // the dialog, shuts the application down.
                    if (oErrorMessage.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
                    {
                        string localDBPath = _ObjZaprSettings.LocalDBPath;

                        // Overwrites any file at LocalDBPath with the sylelor.dat template
                        // shipped beside the executable; the third argument allows replacing.
                        System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\sylelor.dat", localDBPath, true);
                    }
                    else
                    {
                        // Returning here skips every later step, so the timers, app shell and
                        // sign-in helpers are never created on this path.
                        ShutdownZapr();
                        return;
                    }
                }


                // Styling runs before the app shell is loaded; SetMainStyle depends only on the
                // settings object.
                SetMainStyle();
                LoadLocalDBObject();


                // The directory of the executable, which is stored as the physical path.
                string executionPath = System.Windows.Forms.Application.StartupPath;
                // Requires LoadLocalDBObject to have run, otherwise _AppShell is null and the
                // catch block logs the failure.
                _AppShell.SetPropertyValue(Library.SylelorPhysicalPath, executionPath);

                LoadSavedUserLoginInfo();
                SetTimers();

                // The domain URL stored in the app shell becomes the login panel's base link.
                string zaprLink = _AppShell.GetPropertyValue(Library.DomainURL);
                pnlLogin.RalvobexBaseLink = zaprLink;
                // The tray always starts with the offline icon; ChangeSystemTray switches it once
                // the connection state is known.
                this.SystemTray.Icon = MelroRen.Images.Images.GetOfflineIcon();
                _MessageController = new EvteNix.Global.ErrorMessage.ErrorMessage(this);
                // These helpers all receive this form; MDI_Load calls Obj_SignIn, so automatic
                // sign-in relies on InitializeForm having got this far.
                Obj_ZWSStatusHandler = new Classes.ZWS.ZWSStatusHandler(this);
                Obj_SignIn = new Classes.SignIn(this);
                Obj_SignOut = new Classes.SignOut(this);
                Obj_PWSStatusHandler = new Classes.PWS.PWSStatusHandler(this);
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-InitializeForm: " + ex.Message);
            }
        }

        /// <summary>
        /// Both timers start parked: due time and period are 4,000,000,000 ms, about 46 days (4e9 /
        /// 86,400,000), so neither callback fires until Change gives it a real interval.
        /// </summary>
        private void SetTimers()
        {
            try
            {
                //Timer while seting as default status offline  
                System.Threading.TimerCallback rcb = new System.Threading.TimerCallback(RefreshGUI);
                _RefreashGUITimer = new System.Threading.Timer(rcb, null, 4000000000u, 4000000000u);
                System.Threading.TimerCallback P_Timecall = new System.Threading.TimerCallback(LoadingProcessBar);
                ProcessBarTimer = new System.Threading.Timer(P_Timecall, null, 4000000000u, 4000000000u);
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-InitializeForm: " + ex.Message);
            }
        }

        #endregion

        #region Set Gui Style

        /// <summary>
        /// A stored size or location of (0,0) means nothing was saved, so the designer values are
        /// kept. For example, MySize 300x500 with MyLocation (0,0) gives a 300x500 window at the
        /// default CenterScreen position.
        /// </summary>
        private void SetMainStyle()
        {
            Size _MyLocation = _ObjZaprSettings.MySize;
            if (_ObjZaprSettings.MySize != new Size(0, 0))
            {
                this.Size = _ObjZaprSettings.MySize;
            }

            Point _MyePoint = _ObjZaprSettings.MyLocation;
            if (_ObjZaprSettings.MyLocation != new Point(0, 0))
            {
                this.Location = _ObjZaprSettings.MyLocation;
            }

            //if start withminimised in settings it will minimize or vice versa_200620009
            if (_ObjZaprSettings.IsStartWithMinimised)
            {
                WindowState = FormWindowState.Minimized;

            }
            else
            {
                WindowState = FormWindowState.Normal;
            }

            // Fallback size of 242x484 for the case where the form still has no size.
            if (this.Size == new System.Drawing.Size(0, 0))
            {
                this.Size = new Size(242, 484);
            }
        }

        #endregion             

        #region Local DB Load

        //load zapr setting_10062009
        private void LoadLanroroSetting()
        {
            // Must run before anything that reads _ObjZaprSettings; the object comes from the
            // Global.SingleInstance holder.
            _ObjZaprSettings = Global.SingleInstance.GetRalvobexSetting();
        }

        private void LoadLocalDBObject()
        {
            // The app shell comes from the same singleton holder as the settings.
            _AppShell = Global.SingleInstance.GetAppShell();
        }
        #endregion

        #region Load User Info,setting to GUI

        /// <summary>
        /// Load User Login Information,setting into GUI
        /// </summary>
        private void LoadSavedUserLoginInfo()
        {
            // The panel is filled only when a saved user exists with a non-empty name; a non-empty
            // password also ticks save-password, and auto-login both sets the flag and ticks the
            // auto sign-in box. A null UserName throws and is caught and logged.
            try
            {
                if (_ObjZaprSettings.SavedUser != null && _ObjZaprSettings.SavedUser.UserName.Length != 0)
                {
                    pnlLogin.UserName = _ObjZaprSettings.SavedUser.UserName;
                    pnlLogin.Password = _ObjZaprSettings.SavedUser.Password;

                    if (_ObjZaprSettings.SavedUser.Password != "")
                    {
                        pnlLogin.IsSavePassword = true;
                    }

                    pnlLogin.IsAutoLogin = _ObjZaprSettings.SavedUser.IsAutoLogin;

                    if (_ObjZaprSettings.SavedUser.IsAutoLogin)
                    {
                        pnlLogin.CheckboxAutoSignin.Active = true;
                    }

                }
                else
                {
                    // With no saved user, only the save-password flag is cleared; the name and
                    // password keep the empty designer values.
                    pnlLogin.IsSavePassword = false;
                }
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-GUI_LoadUserLoginInfo: " + ex.Message);
            }
        }
        #endregion

        #region Gui Events

        /// <summary>
        /// FormLoad Events 
        /// </summary>        
        private void MDI_Load(object sender, EventArgs e)
        {
            // Setting the property also runs ChangePanel. IsAutoLogin was copied from the saved
            // user in LoadSavedUserLoginInfo, which ran inside the constructor.
            LoginStatus = SolveRen.Global.Enums.LoginPanelStatus.LoginPanel;
            //Auto Login
            if (pnlLogin.IsAutoLogin)
            {
                Obj_SignIn.SignIn_Thread();
            }

            // BeginInvoke queues AfterLoadForm to run after Load returns; the two-element array
            // supplies null sender and null args to match EventHandler.
            EventHandler m = new EventHandler(AfterLoadForm);
            object[] o = new object[2];
            this.BeginInvoke(m, o);
        }


        /// <summary>
        /// Closes and disposes the launch form. When starting minimised, the window is also hidden
        /// so only the tray icon remains; otherwise it is activated with focus on the user name
        /// box.
        /// </summary>
        private void AfterLoadForm(object sender, EventArgs e)
        {
            _ZaprLaunchForm.Close();
            _ZaprLaunchForm.Dispose();

            if (_ObjZaprSettings.IsStartWithMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Visible = false;
            }
            else
            {
                this.Activate();
                pnlLogin.TextBoxUserName.Focus();
            }

            Point _MyePoint = _ObjZaprSettings.MyLocation;
            // A saved location of (0,0) counts as unset and is left to the start position.
            if (_ObjZaprSettings.MyLocation != new Point(0, 0))
            {
                setWindowLocation(_ObjZaprSettings.MyLocation);
            }
        }

        /// <summary>
        /// Clamps the saved location into the working area, with later checks overriding earlier
        /// ones. Example: a 1280x1000 area, a 242x484 window and saved (-50,600): X&lt;0 gives
        /// X=1280/3=426, and Y&gt;1000-484=516 gives Y=1000-484-5=511, so the result is (426,511).
        /// </summary>
        private void setWindowLocation(System.Drawing.Point currentLocation)
        {
            int _screenHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height;
            int _screenWidth = System.Windows.Forms.SystemInformation.WorkingArea.Width;
            int _windowHeight = _ObjZaprSettings.MySize.Height;
            int _windowWidth = _ObjZaprSettings.MySize.Width;
            System.Drawing.Point _setWindowLocation = _ObjZaprSettings.MyLocation;

            // info wrong setting then set default startup
            if (currentLocation.X > _screenWidth || currentLocation.X < -_windowWidth || currentLocation.Y > _screenHeight || currentLocation.Y < -_windowHeight)
            {
                // When far off-screen, the current form position is kept, though the checks below
                // can still replace one or both coordinates.
                _setWindowLocation = new System.Drawing.Point(Location.X, Location.Y);
            }

            //if X,Y value bigger than screensize will set screen size startup
            if (currentLocation.X > (_screenWidth - _windowWidth))
            {
                // Right-edge overflow pulls the window 5 px inside the edge, but Y is reset to the
                // current form Y instead of the saved one.
                _setWindowLocation = new System.Drawing.Point((_screenWidth - _windowWidth - 5), Location.Y);
            }

            //if X,Y value < 0 will go startup
            if (currentLocation.X < 0)
            {
                _setWindowLocation = new System.Drawing.Point((_screenWidth / 3), Location.Y);
            }

            if (currentLocation.Y > (_screenHeight - _windowHeight))
            {
                _setWindowLocation = new System.Drawing.Point(_setWindowLocation.X, (_screenHeight - _windowHeight - 5));
            }

            if (currentLocation.Y < 0)
            {
                _setWindowLocation = new System.Drawing.Point(_setWindowLocation.X, (_screenHeight / 5));
            }

            this.Location = _setWindowLocation;
        }


        #endregion

        #region Main Window Buttons

        /// <summary>
        /// The setter calls ChangePanel on every assignment, even when the value is unchanged.
        /// </summary>
        internal SolveRen.Global.Enums.LoginPanelStatus LoginStatus
        {
            get
            {
                return _LoginStatus;
            }
            set
            {
                _LoginStatus = value;
                ChangePanel();
            }
        }

        #endregion

        #region Process Bar, Timers, System Tray

        /// <summary>
        /// Stores the message, clears the end flag and retimes ProcessBarTimer so LoadingProcessBar
        /// fires after 500 ms and then every 500 ms.
        /// </summary>
        internal void ProcessBarStart(string processBarMessage)
        {
            _ProcessBarMessage = processBarMessage;
            EndLoadProcessBar = false;
            ProcessBarTimer.Change(500, 500);
        }

        /// <summary>
        /// Only raises EndLoadProcessBar; the timer's 500 ms schedule is not changed here.
        /// </summary>
        internal void ProcessBarStop()
        {
            EndLoadProcessBar = true;
        }

        /// <summary>
        /// Requires SetTimers to have run, since _RefreashGUITimer is used without a null check;
        /// the refresh timer goes back to the parked 4e9 ms interval.
        /// </summary>
        internal void StopTimers()
        {
            if (thread_ZWSkeepAlive != null)
            {
                thread_ZWSkeepAlive.Abort();
            }
            _RefreashGUITimer.Change(4000000000u, 4000000000u);
        }

        /// <summary>
        /// Both the due time and period come from Library.RefreshContactOnlineStatus_Timer in
        /// minutes; a value of 5 would run RefreshGUI after 5 minutes and then every 5. Failures
        /// are ignored silently.
        /// </summary>
        internal void StartTimers()
        {
            try
            {
                StartZWSKeepAliveThread();
                _RefreashGUITimer.Change(TimeSpan.FromMinutes((double)Library.RefreshContactOnlineStatus_Timer), TimeSpan.FromMinutes((double)Library.RefreshContactOnlineStatus_Timer));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Calls from other threads are re-posted to the UI thread with BeginInvoke, and that
        /// re-entry takes the first branch.
        /// </summary>
        internal void ChangeSystemTray(bool isOnline)
        {
            if (!this.InvokeRequired)
            {
                if (isOnline)
                {
                    SystemTray.Text = local.getString("Form", "Main_SysTray_Online");
                    SystemTray.Icon = MelroRen.Images.Images.GetOnlineIcon();
                }
                else
                {
                    SystemTray.Text = local.getString("Form", "Main_SysTray_Offline");
                    SystemTray.Icon = MelroRen.Images.Images.GetOfflineIcon();
                }
            }
            else
            {
                this.BeginInvoke(new Global.Delegates.Handler_InternetConnection(ChangeSystemTray), new object[] { isOnline });
            }
        }

        /// <summary>
        /// Stores the detected address in _IPInfo; returns false when none is found or an exception
        /// is logged.
        /// </summary>
        internal bool LoadNetWorkDevice()
        {
            try
            {
                Classes.Networking.NetworkInformationCatcher networkCatcher = new Classes.Networking.NetworkInformationCatcher();
                _IPInfo = networkCatcher.GetIPAddress();
                if (_IPInfo == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Sylelor.ContentSharing.Common.TraceLog.WriteToExceptionLog("SylelorLiteForm-LoadNetWorkDevice: " + ex.Message);
                return false;
            }
        }

        #endregion

        #region Default Imagebuttons events

        /// <summary>
        /// Set up default image buttons events 
        /// </summary>
        private void SetDefaultButtonEvents()
        {
            //Addcontact click
            pnlLogin.ButtonAddContact.Click += new System.EventHandler(ButtonAddContact_ButtonClicked);

            // Pressing Return in the contact name box triggers the same handler as the add-contact
            // button.
            pnlLogin.TextBoxContactName.KeyUp += new KeyEventHandler(TextBoxContactName_KeyUp);
            
            //AddShare click
            pnlLogin.ButtonAddShare.Click += new System.EventHandler(ButtonAddShare_ButtonClicked);

            //loginout click
            pnlLogin.ButtonLoginLogout.Click += new System.EventHandler(ButtonLoginLogout_ButtonClicked);

            //picture click
            pnlLogin.PctPortrait.Click += new System.EventHandler(PctPortrait_ButtonClicked);

            // Focus handlers for the user name and password boxes.
            pnlLogin.TextBoxUserName.Enter += new EventHandler(TextBoxUserName_Enter);
            pnlLogin.TextBoxUserName.Leave += new EventHandler(TextBoxUserName_Leave);

            pnlLogin.TextBoxPassword.Enter += new EventHandler(TextBoxPassword_Enter);
            pnlLogin.TextBoxPassword.Leave += new EventHandler(TextBoxPassword_Leave);

            pnlLogin.ButtonLoginLogout.GotFocus += new System.EventHandler(ButtonLoginLogout_GotFocus);

            //AutoLogin and SavePassword
            pnlLogin.CheckboxAutoSignin.CheckStateChanged += new EventHandler(CheckboxAutoSignin_CheckStateChanged);

            pnlLogin.TextBoxPassword.TextChanged += new EventHandler(TextBoxPassword_TextChanged);
            pnlLogin.TextBoxUserName.TextChanged += new EventHandler(TextBoxUserName_TextChanged);
            pnlLogin.TextBoxPassword.KeyUp += new KeyEventHandler(TextBoxPassword_KeyUp);
            pnlLogin.TextBoxUserName.KeyUp += new KeyEventHandler(TextBoxUserName_KeyUp);
            pnlLogin.CheckboxAutoSignin.GotFocus += new System.EventHandler(CheckBoxAutoSignin_GotFocus);
            pnlLogin.CheckboxSavePassword.GotFocus += new System.EventHandler(CheckboxSavePassword_GotFocus);

            // Panel-level key handler; the user name and password KeyUp handlers below forward to
            // it.
            pnlLogin.KeyUp += new System.Windows.Forms.KeyEventHandler(pnlLogin_KeyUp);

        }

        /// <summary>
        /// Only the Return key triggers it; the text box, not the button, is passed as sender.
        /// </summary>
        private void TextBoxContactName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ButtonAddContact_ButtonClicked(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The save-password hint is shown only while the login panel is up; in other states the
        /// status text is left as it was.
        /// </summary>
        private void CheckboxSavePassword_GotFocus(object sender, EventArgs e)
        {
            if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LoginPanel)
            {
                stbShowStatus.Text = local.getString("Form", "Main_Status_ToolTip_SavePassword");
            }
        }

        /// <summary>
        /// Same rule as above: the auto sign-in hint appears only in the LoginPanel state.
        /// </summary>
        private void CheckBoxAutoSignin_GotFocus(object sender, EventArgs e)
        {
            if (_LoginStatus == SolveRen.Global.Enums.LoginPanelStatus.LoginPanel)
            {
                stbShowStatus.Text = local.getString("Form", "Main_Status_ToolTip_AutoSignIn");
            }
        }

        /// <summary>
        /// Forwards to pnlLogin_KeyUp so key handling is shared with the panel and the password
        /// box.
        /// </summary>
        private void TextBoxUserName_KeyUp(object sender, KeyEventArgs e)
        {
            this.pnlLogin_KeyUp(sender, e);
        }

        private void TextBoxPassword_KeyUp(object sender, KeyEventArgs e)
        {
            this.pnlLogin_KeyUp(sender, e);
        }

        #endregion
    }
}
