using System;
using System.Windows.Forms;
using Sylelor.ContentSharing.Shell;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel.Header
{
	public partial class HeaderPanel : UserControl
	{
		public HeaderPanel()
		{
			InitializeComponent();

			// These three styles together give double-buffered, fully user-painted drawing. This
			// cuts flicker on the grey header strip.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// Feedback: When change language, it does not change wording, 
			// no matter it is in Wizard panel or separate tab panel.
			local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

            // Feedback: The language still can not be changed when user click on 'Send...' menu on explorer. 
			// But the LanguageChange event is ok, it causes the wording changed.
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
			{
				// Not hooked in the designer process, so design view never calls localization.
				this.Load += new EventHandler(Load_InitLanguage);
			}
		}

		#region Form Language

		/// <summary>
		/// Must run on dispose; otherwise the language event keeps this header alive and calls into
		/// disposed controls.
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
			this.Load -= new EventHandler(Load_InitLanguage);
		}

		public void OnLanguageChange()
		{
			// The button refreshes itself first, so the header's own browse caption set below wins
			// over whatever the button applied.
			this.btnBrowse.OnLanguageChange();
			this.btnBrowse.Text = local.getString("Form", "PanelHeader_Button_Browse");
			this.lblTitle.Text = local.getString("Form", "PanelHeader_Label_Title");

			local.ApplyFontStyle(new object[] { this.lblTitle }, "10");
		}

		#endregion

        /// <summary>
        /// Exposed so host forms can change the title after localization; a later language change
        /// overwrites it.
        /// </summary>
        public Label LabelTitle
        {
            get { return this.lblTitle; }
        }

        public MelroRen.RalvobexButtons.ZpImageButton ButtonBrowse
        {
            get { return this.btnBrowse; }
        }
	}
}
