/*
 * Second page of a share wizard: a user control where the user enters a title, description and tag
 * for a shared item, exposed as string properties. Label texts and fonts come from a shared
 * localization object. The control subscribes to its language-change event when constructed and
 * unsubscribes in Dispose_Language, which the designer's Dispose calls. Unless the process is
 * named devenv, the first Load also runs OnLanguageChange once.
 */
using System;
using System.Windows.Forms;
using DalveNia;
using System.Drawing.Drawing2D;

using Sylelor.ContentSharing;
using SolveRen;

namespace MelroRen.RalvobexPanels.ShareWizard
{
    public partial class ShareWizardPanel2 : UserControl
    {
        public ShareWizardPanel2()
        {
            InitializeComponent();

            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // Skipped when the process is named devenv; otherwise the first Load refreshes texts
            // and fonts after the control is built.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                this.Load += new EventHandler(Load_InitLanguage);  // 待当前Form初始化完成后刷新语言以应用字体
        }

        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // A fresh delegate instance still removes the handler, because delegates compare
                // equal when their target and method match. Without this, the shared event would
                // keep this disposed control reachable and keep calling it.
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }

        #region "@@@ ContentSharing 20110815: Implement language setting"
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            // Unhooking after the first run stops later loads from reapplying; after this, updates
            // come only through the language-change event.
            this.Load -= new EventHandler(Load_InitLanguage);  //待初始化完成后,取消注册.
        }
        public void OnLanguageChange()
        {
            this.lblBodyTitle.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWizard_2_Panel_Title");
            this.lblShareTitle.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWizard_2_Label_Title");
            this.lblShareDescription.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWizard_2_Label_Description");
            this.lblShareTag.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWizard_2_Label_Tag");
            this.lblShareTagTip.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWizard_2_Label_TagTip");

            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new Object[] { this.lblBodyTitle, this.lblShareTitle, this.lblShareTag, this.lblShareDescription, this.lblShareTagTip }, "06");
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new Object[] { this.tbxShareDescription, this.tbxShareTitle, this.tbxShareTag }, "08");

            return;
        }
        #endregion "@"

        #region "Public property"
        public string LinkTitle
        {
            set { this.tbxShareTitle.Text = value; }
            get { return this.tbxShareTitle.Text; }
        }
        /// <summary>
        /// Returns the designer's limit of 32 characters for the title box.
        /// </summary>
        public int LinkTitleMaxLength
        {
            get { return this.tbxShareTitle.MaxLength; }
        }
        public TextBox TextBoxTitle
        {
            get { return this.tbxShareTitle; }
            set { }
        }
        public string LinkDescription
        {
            set { this.tbxShareDescription.Text = value; }
            get { return this.tbxShareDescription.Text; }
        }
        /// <summary>
        /// The tag box also allows 32 characters. The tip label asks for space-separated tags, but
        /// the text is returned unsplit.
        /// </summary>
        public string LinkTag
        {
            set { this.tbxShareTag.Text = value; }
            get { return this.tbxShareTag.Text; }
        }
        #endregion
    }
}
