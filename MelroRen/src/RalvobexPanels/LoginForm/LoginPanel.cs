using System;
using SolveRen.Global;

namespace MelroRen.RalvobexPanels.LoginForm
{
    public partial class LoginPanel
    {
        private Enums.LoginPanelType _loginType;

        public LoginPanel()
        {
            InitializeComponent();
            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                this.Load += new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Which parts the signed-in view shows: the message ticker, the portrait and the
        /// add-contact box.
        /// </summary>
        public Enums.LoginPanelType LoginType
        {
            get { return _loginType; }
            set
            {
                _loginType = value;
                pnlMsgFrm.Visible = (value & Enums.LoginPanelType.NicknameScrollText) != 0;
                pctPortrait.Visible = (value & Enums.LoginPanelType.Avatar) != 0;
                pctPortraitFrm.Visible = pctPortrait.Visible;
                flickerFreePanel20.Visible = (value & Enums.LoginPanelType.AddContact) != 0;
            }
        }

        /// <summary>
        /// Whether the panel's own add-share button shows (the share tab has its own tool row).
        /// </summary>
        public bool EnableShare
        {
            get { return btnShare.Visible; }
            set { btnShare.Visible = value; }
        }
    }
}
