using System;
using System.Windows.Forms;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.ImportContact.Wizard
{
    public partial class ImportContactWizardPanel1 : System.Windows.Forms.UserControl
    {
        public ImportContactWizardPanel1()
        {
            // Controls must exist before OnLanguageChange touches them.
            InitializeComponent();

            // Feedback: When change language, it does not change wording, 
            // no matter it is in Wizard panel or separate tab panel.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // Feedback: The language still can not be changed when user click on 'Import Contact...' menu on 'Shell'.
            // But the LanguageChange event is ok, it causes the wording changed.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                // Skipped inside Visual Studio, so the designer never runs localization. Labels
                // are set on first Load because a panel created later would otherwise miss the
                // last language event.
                this.Load += new EventHandler(Load_InitLanguage);
            }
        }

        #region Form Language

        /// <summary>
        /// Called from Dispose. Without unsubscribing, the event would keep a reference to this
        /// panel and keep calling it after disposal.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                //Unbind OnLanguageChange event when disposing.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // Removes itself so the initial localization runs only once per instance.
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.lblBodyTitle.Text = local.getString("Form", "ImportContactWizard_Panel_1_lblBodyTitle");
            local.ApplyFontStyle(new object[] { this.lblBodyTitle }, "06");

            // All four service check boxes share one style code. Their captions are service names
            // and are not localized.
            local.ApplyFontStyle(new object[] { this.SltTypChk1, this.SltTypChk2, this.SltTypChk3, this.SltTypChk4 }, "08");
        }

        #endregion
    }
}
