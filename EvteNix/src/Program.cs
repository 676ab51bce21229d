/*
 * Starts the application by selecting the interface language from saved settings. When no other
 * process named Ralvobex is running, it asks a web service for the latest version and any database
 * SQL, applies that SQL and offers the update. Otherwise, or when no update is due, it hands over
 * to a single-instance application host that opens the MDI main form. Main calls GetLatestVersion,
 * CheckUpdate and RunUpdate in that order, and the SQL text travels from the first to the last
 * through an out parameter. Every path returns MDI.ReturnCode as the exit code, including the
 * paths that stop before the main form exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvteNix.Global;
using EvteNix;
using MelroRen.General;
using MelroRen.ErrorMessage;
using static Sylelor.ContentSharing.Common.ErrorMessages;
using EvteNix.Properties;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.ZWSAPI.UpdateService;
using System.Threading;

namespace EvteNix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            bool isRalvobexRunning = false;

            // The count includes this process when its name matches. One match means no other copy
            // is running, while a second launch sees a length of 2 and sets the flag.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName("Ralvobex");
            
            if (processes.Length > 1)
            {
                isRalvobexRunning = true;
            }

            #region ................Language

            // The language is chosen before any form is built, so the launch form and every
            // warning below read their text in the saved language.
            Ralvobex.ContentSharing.Localization.local.init(null);
            //Language
            ZaprSettings ralvobexSetting = SingleInstance.GetRalvobexSetting();
            Ralvobex.ContentSharing.Localization.local.selectLanguage(ralvobexSetting.sLocalLang);

            #endregion............

            // Only the first copy checks for updates. A later copy goes straight to App, whose
            // single-instance setting passes control to the copy already running.
            if (isRalvobexRunning == false)
            {

                #region Check update
                // The launch form stays up during the blocking web service calls, which can each
                // last up to the 30000 ms timeout. It is closed and disposed before any dialog
                // appears.
                ZaprLaunchForm ralvobexLaunch = new ZaprLaunchForm();
                ralvobexLaunch.Show();
                string updateDBSql;
                ZaprVersion latestVersion = GetLatestVersion(out updateDBSql);
                ralvobexLaunch.Close();
                ralvobexLaunch.Dispose();

                // Null means the version query failed, because GetLatestVersion swallows its
                // exceptions. The process then exits after the warning without opening the main
                // form.
                if (latestVersion == null)
                {
                    ErrorMessageForm errorForm = new ErrorMessageForm(ZpMessageBoxButtons.OK
                                                                      , Ralvobex.ContentSharing.Localization.local.getString("Form", "Update_Error")
                                                                      , Ralvobex.ContentSharing.Localization.local.getString("Form", "Update_Error4")
                                                                      , PanelTitle.IamgeType.Warning
                                                                      , ""
                                                                      , -1);
                    errorForm.ShowDialog();

                    return MDI.ReturnCode;
                }
                else if (CheckUpdate(latestVersion) && RunUpdate(updateDBSql, latestVersion))
                {
                    // RunUpdate only runs when CheckUpdate reports differing versions, because &&
                    // stops early. A true result means the update dialog was shown, and the
                    // process exits without starting App.
                    return MDI.ReturnCode;
                }
                App app = new App();
                app.Run(args);

                return MDI.ReturnCode;
                #endregion
            }
            else
            {
                App app = new App();
                app.Run(args);
                return MDI.ReturnCode;
            }

        }

        /// <summary>
        /// Returns null if GetLatestVersions throws. The SQL comes from a second call keyed by this
        /// build's ProductVersion. If only that call throws, the version is still returned and
        /// updateDBSql stays empty, so RunUpdate runs no SQL.
        /// </summary>
        public static ZaprVersion GetLatestVersion(out string updateDBSql)
        {
            UpdateService ws = new UpdateService();
            ws.Url = "http://updates.example/WebService/UpdateService.asmx";
            ws.Timeout = 30000;
            updateDBSql = "";
            ZaprVersion latestVersion = null;
            try
            {
                latestVersion = ws.GetLatestVersions();
                updateDBSql = ws.getUpdateDBSql(Application.ProductVersion);
            }
            catch (Exception)
            {
            }

            return latestVersion;

        }
        public static bool CheckUpdate(ZaprVersion latestVersion)
        {
            bool result = false;
            if (latestVersion != null)
            {
                if (!Application.ProductVersion.Equals(latestVersion.VersionNumber))
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the SQL statements, then returns true only after showing the Compulsory dialog;
        /// that true makes Main exit. A missing download address or equal versions give a warning
        /// and false. Any exception, from the SQL or the dialogs, gives a third warning and false.
        /// </summary>
        public static bool RunUpdate(string sql, ZaprVersion latestVersion)
        {
            try
            {
                if (!string.IsNullOrEmpty(sql))
                {
                    string[] stringSeparators = new string[] { ";" };
                    // With StringSplitOptions.None, empty pieces are kept, so "A;B;" gives A, B
                    // and an empty string. The blank check below drops that last piece.
                    string[] arrSql = sql.Split(stringSeparators,
                                                StringSplitOptions.None);
                    for (int i = 0; i < arrSql.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(arrSql[i].Trim()))
                        {
                            // Statements run in text order. A failure skips the remaining
                            // statements and the update dialog, and goes to the catch.
                            Global.SingleInstance.GetAppShell().UpdateDB(arrSql[i]);
                        }
                    }
                }

                if (latestVersion == null || string.IsNullOrEmpty(latestVersion.UpdateFileUrl))
                {
                    ErrorMessageForm errorForm = new ErrorMessageForm(ZpMessageBoxButtons.OK
                                                                      , "Ralvobex Update"
                                                                      , Ralvobex.ContentSharing.Localization.local.getString("Form", "Update_Error1")
                                                                      , PanelTitle.IamgeType.Warning
                                                                      , ""
                                                                      , -1);
                    errorForm.ShowDialog();
                }
                else if (Application.ProductVersion == latestVersion.VersionNumber)
                {
                    ErrorMessageForm errorForm = new ErrorMessageForm(ZpMessageBoxButtons.OK
                                                                      , "Ralvobex Update"
                                                                      , Ralvobex.ContentSharing.Localization.local.getString("Form", "Update_Error2")
                                                                      , PanelTitle.IamgeType.Warning
                                                                      , ""
                                                                      , -1);
                    errorForm.ShowDialog();
                }
                else
                {
                    Compulsory frmCompulsory = new Compulsory(latestVersion);
                    frmCompulsory.ShowDialog();

                    return true;
                }
            }
            catch
            {
                ErrorMessageForm errorForm = new ErrorMessageForm(ZpMessageBoxButtons.OK
                                                                      , "Ralvobex Update"
                                                                      , Ralvobex.ContentSharing.Localization.local.getString("Form", "Update_Error3")
                                                                      , PanelTitle.IamgeType.Warning
                                                                      , ""
                                                                      , -1);
                errorForm.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// Single-instance host from the Visual Basic application framework. Its Run creates the
        /// main form through OnCreateMainForm and keeps the message loop running until that form
        /// closes.
        /// </summary>
        class App : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
        {

            public App()
            {
                // A second launch of the program forwards its arguments to the running copy, which
                // receives OnStartupNextInstance, and then the second launch ends.
                this.IsSingleInstance = true;
                this.EnableVisualStyles = true;
                this.ShutdownStyle = Microsoft.VisualBasic.ApplicationServices.ShutdownMode.AfterMainFormCloses;
                this.StartupNextInstance += new Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventHandler(this.SIApp_StartupNextInstance);
            }

            protected override void OnCreateMainForm()
            {
                this.MainForm = new MDI();
                ((MDI)this.MainForm).Args = new string[this.CommandLineArgs.Count];
                // CommandLineArgs is a read-only collection that excludes the program path, so its
                // items are copied into a new array on the MDI form.
                this.CommandLineArgs.CopyTo(((MDI)this.MainForm).Args, 0);
            }

            protected override void OnStartupNextInstance(Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs eventArgs)
            {
                // The base call raises StartupNextInstance; the main form is then restored from a
                // minimised or hidden state.
                base.OnStartupNextInstance(eventArgs);
                this.MainForm.WindowState = FormWindowState.Normal;
                this.MainForm.Visible = true;
                // Activated once shown: a window hidden by "start minimised" reports Normal, and
                // under Mono only the activation of the shown window brings it back from the
                // window manager's iconified state.
                this.MainForm.Activate();

            }

            protected void SIApp_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs eventArgs)
            {

            }
        }

    }
}
