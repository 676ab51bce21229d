namespace EvteNix
{
    partial class MDI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDI));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmniFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniFile_NewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniFile_NewContact = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniFile_ImpContact = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniFile_NewShare = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparatorFile_2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmniFile_LoginLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSeparatorFile_3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmniFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_MySharedStuff = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_WindowsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tspSeparatorView_1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmniView_Options = new System.Windows.Forms.ToolStripMenuItem();
            this.viewSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmniView_DIYTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_PctPortrait = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_DisplayName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_AwayMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.ddToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.tsmniView_GroupJoin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_GroupQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniView_Plugin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniHelp_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniHelp_FAQ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniHelp_Feedback = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmniHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.stbStatus = new System.Windows.Forms.StatusStrip();
            this.tsProcessBar = new System.Windows.Forms.ToolStripProgressBar();
            this.stbShowStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.cntxSystemTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tspmniOPenZapr = new System.Windows.Forms.ToolStripMenuItem();
            this.tspmniOExitZapr = new System.Windows.Forms.ToolStripMenuItem();
            this.SystemTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.cntxTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mniContactShareLink = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactViewContactShares = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactViewShares = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactSeperate3 = new System.Windows.Forms.ToolStripSeparator();
            this.mniContactDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactSetNickName = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactRemoveFromGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mniContactSeperate5 = new System.Windows.Forms.ToolStripSeparator();
            this.mniContactProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGroupShareFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGroupViewShares = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGroupSpliter1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniGroupAddContact = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGroupSeperate2 = new System.Windows.Forms.ToolStripSeparator();
            this.mniGroupDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGroupRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalShareFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalViewShares = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalViewSharesAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalViewPublic = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalSpliter1 = new System.Windows.Forms.ToolStripSeparator();
            this.mniGlobalAddContact = new System.Windows.Forms.ToolStripMenuItem();
            this.mniGlobalAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.viewDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlLogin = new MelroRen.RalvobexPanels.LoginForm.LoginPanel();
            this.menuStrip1.SuspendLayout();
            this.stbStatus.SuspendLayout();
            this.cntxSystemTray.SuspendLayout();
            this.cntxTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmniFile,
            this.tsmniView,
            this.tsmniLanguage,
            this.tsmniHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(438, 25);
            this.menuStrip1.TabIndex = 20;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmniFile
            // 
            this.tsmniFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmniFile_NewGroup,
            this.tsmniFile_NewContact,
            this.tsmniFile_ImpContact,
            this.tsmniFile_NewShare,
            this.tsSeparatorFile_2,
            this.tsmniFile_LoginLogout,
            this.tsSeparatorFile_3,
            this.tsmniFile_Exit});
            this.tsmniFile.ForeColor = System.Drawing.Color.White;
            this.tsmniFile.Name = "tsmniFile";
            this.tsmniFile.Size = new System.Drawing.Size(58, 21);
            this.tsmniFile.Text = "File(&F)";
            // 
            // tsmniFile_NewGroup
            // 
            this.tsmniFile_NewGroup.Name = "tsmniFile_NewGroup";
            this.tsmniFile_NewGroup.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.G)));
            this.tsmniFile_NewGroup.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_NewGroup.Text = "New Group…";
            // 
            // tsmniFile_NewContact
            // 
            this.tsmniFile_NewContact.Name = "tsmniFile_NewContact";
            this.tsmniFile_NewContact.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.tsmniFile_NewContact.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_NewContact.Text = "New Contact…";
            // 
            // tsmniFile_ImpContact
            // 
            this.tsmniFile_ImpContact.Name = "tsmniFile_ImpContact";
            this.tsmniFile_ImpContact.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_ImpContact.Text = "Import Contact from Plurk";
            this.tsmniFile_ImpContact.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // tsmniFile_NewShare
            // 
            this.tsmniFile_NewShare.Name = "tsmniFile_NewShare";
            this.tsmniFile_NewShare.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.tsmniFile_NewShare.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_NewShare.Text = "New Share…";
            this.tsmniFile_NewShare.Click += new System.EventHandler(this.tsmniFile_NewShare_Click);
            // 
            // tsSeparatorFile_2
            // 
            this.tsSeparatorFile_2.Name = "tsSeparatorFile_2";
            this.tsSeparatorFile_2.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmniFile_LoginLogout
            // 
            this.tsmniFile_LoginLogout.Name = "tsmniFile_LoginLogout";
            this.tsmniFile_LoginLogout.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_LoginLogout.Text = "Login";
            // 
            // tsSeparatorFile_3
            // 
            this.tsSeparatorFile_3.Name = "tsSeparatorFile_3";
            this.tsSeparatorFile_3.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmniFile_Exit
            // 
            this.tsmniFile_Exit.Name = "tsmniFile_Exit";
            this.tsmniFile_Exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.tsmniFile_Exit.Size = new System.Drawing.Size(257, 22);
            this.tsmniFile_Exit.Text = "&Exit";
            this.tsmniFile_Exit.Click += new System.EventHandler(this.tsmniFile_Exit_Click);
            // 
            // tsmniView
            // 
            this.tsmniView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmniView_MySharedStuff,
            this.tsmniView_WindowsExplorer,
            this.tspSeparatorView_1,
            this.tsmniView_Options,
            this.viewSettingToolStripMenuItem,
            this.toolStripSeparator1,
            this.tsmniView_DIYTemplate,
            this.tsmniView_PctPortrait,
            this.tsmniView_DisplayName,
            this.tsmniView_AwayMessage,
            this.ddToolStripMenuItem,
            this.tsmniView_GroupJoin,
            this.tsmniView_GroupQuit,
            this.tsmniView_Plugin});
            this.tsmniView.ForeColor = System.Drawing.Color.White;
            this.tsmniView.Name = "tsmniView";
            this.tsmniView.Size = new System.Drawing.Size(61, 21);
            this.tsmniView.Text = "View(&V)";
            // 
            // tsmniView_MySharedStuff
            // 
            this.tsmniView_MySharedStuff.Name = "tsmniView_MySharedStuff";
            this.tsmniView_MySharedStuff.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.tsmniView_MySharedStuff.ShortcutKeyDisplayString = "";
            this.tsmniView_MySharedStuff.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_MySharedStuff.Text = "My Shared Stuff…";
            this.tsmniView_MySharedStuff.Click += new System.EventHandler(this.tsmniView_MySharedStuff_Click);
            // 
            // tsmniView_WindowsExplorer
            // 
            this.tsmniView_WindowsExplorer.Name = "tsmniView_WindowsExplorer";
            this.tsmniView_WindowsExplorer.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.E)));
            this.tsmniView_WindowsExplorer.ShortcutKeyDisplayString = "";
            this.tsmniView_WindowsExplorer.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_WindowsExplorer.Text = "Windows Explorer…";
            this.tsmniView_WindowsExplorer.Click += new System.EventHandler(this.tsmniView_WindowsExplorer_Click);
            // 
            // tspSeparatorView_1
            // 
            this.tspSeparatorView_1.Name = "tspSeparatorView_1";
            this.tspSeparatorView_1.Size = new System.Drawing.Size(233, 6);
            // 
            // tsmniView_Options
            // 
            this.tsmniView_Options.Name = "tsmniView_Options";
            this.tsmniView_Options.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.T)));
            this.tsmniView_Options.ShortcutKeyDisplayString = "Alt+Shift+T";
            this.tsmniView_Options.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_Options.Text = "Zapr OPTIONS…";
            this.tsmniView_Options.Click += new System.EventHandler(this.tsmniView_Options_Click);
            // 
            // viewSettingToolStripMenuItem
            // 
            this.viewSettingToolStripMenuItem.Name = "viewSettingToolStripMenuItem";
            this.viewSettingToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.viewSettingToolStripMenuItem.Text = "View Setting";
            this.viewSettingToolStripMenuItem.Visible = false;
            this.viewSettingToolStripMenuItem.Click += new System.EventHandler(this.viewSettingToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(233, 6);
            // 
            // tsmniView_DIYTemplate
            // 
            this.tsmniView_DIYTemplate.Name = "tsmniView_DIYTemplate";
            this.tsmniView_DIYTemplate.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_DIYTemplate.Text = "DIY Template Manager";
            this.tsmniView_DIYTemplate.Click += new System.EventHandler(this.tsmniView_DIYTemplate_Click);
            // 
            // tsmniView_PctPortrait
            // 
            this.tsmniView_PctPortrait.Name = "tsmniView_PctPortrait";
            this.tsmniView_PctPortrait.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_PctPortrait.Text = "My Picture";
            this.tsmniView_PctPortrait.Click += new System.EventHandler(this.tsmniView_PctPortrait_Click);
            // 
            // tsmniView_DisplayName
            // 
            this.tsmniView_DisplayName.Name = "tsmniView_DisplayName";
            this.tsmniView_DisplayName.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.tsmniView_DisplayName.ShortcutKeyDisplayString = "";
            this.tsmniView_DisplayName.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_DisplayName.Text = "My Preference…";
            this.tsmniView_DisplayName.Click += new System.EventHandler(this.tsmniView_DisplayName_Click);
            // 
            // tsmniView_AwayMessage
            // 
            this.tsmniView_AwayMessage.Name = "tsmniView_AwayMessage";
            this.tsmniView_AwayMessage.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.A)));
            this.tsmniView_AwayMessage.ShortcutKeyDisplayString = "";
            this.tsmniView_AwayMessage.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_AwayMessage.Text = "My Away Message…";
            this.tsmniView_AwayMessage.Click += new System.EventHandler(this.tsmniView_AwayMessage_Click);
            // 
            // ddToolStripMenuItem
            // 
            this.ddToolStripMenuItem.Name = "ddToolStripMenuItem";
            this.ddToolStripMenuItem.Size = new System.Drawing.Size(233, 6);
            // 
            // tsmniView_GroupJoin
            // 
            this.tsmniView_GroupJoin.Name = "tsmniView_GroupJoin";
            this.tsmniView_GroupJoin.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_GroupJoin.Text = "My Group Join";
            this.tsmniView_GroupJoin.Click += new System.EventHandler(this.tsmniView_GroupJoin_Click);
            // 
            // tsmniView_GroupQuit
            // 
            this.tsmniView_GroupQuit.Name = "tsmniView_GroupQuit";
            this.tsmniView_GroupQuit.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_GroupQuit.Text = "My Group Quit";
            this.tsmniView_GroupQuit.Click += new System.EventHandler(this.tsmniView_GroupQuit_Click);
            // 
            // tsmniView_Plugin
            // 
            this.tsmniView_Plugin.Name = "tsmniView_Plugin";
            this.tsmniView_Plugin.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.tsmniView_Plugin.ShortcutKeyDisplayString = "";
            this.tsmniView_Plugin.Size = new System.Drawing.Size(236, 22);
            this.tsmniView_Plugin.Text = "Plugin Manager…";
            this.tsmniView_Plugin.Click += new System.EventHandler(this.tsmniView_Plugin_Click);
            // 
            // tsmniLanguage
            // 
            this.tsmniLanguage.ForeColor = System.Drawing.Color.White;
            this.tsmniLanguage.Name = "tsmniLanguage";
            this.tsmniLanguage.Size = new System.Drawing.Size(86, 21);
            this.tsmniLanguage.Text = "Language(&L)";
            // 
            // tsmniHelp
            // 
            this.tsmniHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmniHelp_Help,
            this.tsmniHelp_FAQ,
            this.tsmniHelp_Feedback,
            this.tsmniHelp_About});
            this.tsmniHelp.ForeColor = System.Drawing.Color.White;
            this.tsmniHelp.Name = "tsmniHelp";
            this.tsmniHelp.Size = new System.Drawing.Size(59, 21);
            this.tsmniHelp.Text = "Help(&H)";
            // 
            // tsmniHelp_Help
            // 
            this.tsmniHelp_Help.Name = "tsmniHelp_Help";
            this.tsmniHelp_Help.Size = new System.Drawing.Size(219, 22);
            this.tsmniHelp_Help.Text = "Zapr Online Help(&H)…";
            this.tsmniHelp_Help.Click += new System.EventHandler(this.tsmniHelp_Help_Click);
            // 
            // tsmniHelp_FAQ
            // 
            this.tsmniHelp_FAQ.Name = "tsmniHelp_FAQ";
            this.tsmniHelp_FAQ.Size = new System.Drawing.Size(219, 22);
            this.tsmniHelp_FAQ.Text = "ZaprGears FAQ(&F)…";
            this.tsmniHelp_FAQ.Click += new System.EventHandler(this.tsmniHelp_FAQ_Click);
            // 
            // tsmniHelp_Feedback
            // 
            this.tsmniHelp_Feedback.Name = "tsmniHelp_Feedback";
            this.tsmniHelp_Feedback.Size = new System.Drawing.Size(219, 22);
            this.tsmniHelp_Feedback.Text = "Feedback Zapr…";
            this.tsmniHelp_Feedback.Click += new System.EventHandler(this.tsmniHelp_Feedback_Click);
            // 
            // tsmniHelp_About
            // 
            this.tsmniHelp_About.Name = "tsmniHelp_About";
            this.tsmniHelp_About.Size = new System.Drawing.Size(219, 22);
            this.tsmniHelp_About.Text = "About Zapr…";
            this.tsmniHelp_About.Click += new System.EventHandler(this.tsmniHelp_About_Click);
            // 
            // stbStatus
            // 
            this.stbStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsProcessBar,
            this.stbShowStatus});
            this.stbStatus.Location = new System.Drawing.Point(0, 545);
            this.stbStatus.Name = "stbStatus";
            this.stbStatus.Size = new System.Drawing.Size(438, 23);
            this.stbStatus.TabIndex = 21;
            // 
            // tsProcessBar
            // 
            this.tsProcessBar.AutoSize = false;
            this.tsProcessBar.Margin = new System.Windows.Forms.Padding(2, 3, 0, 3);
            this.tsProcessBar.MarqueeAnimationSpeed = 0;
            this.tsProcessBar.Name = "tsProcessBar";
            this.tsProcessBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsProcessBar.RightToLeftLayout = true;
            this.tsProcessBar.Size = new System.Drawing.Size(200, 17);
            // 
            // stbShowStatus
            // 
            this.stbShowStatus.AutoSize = false;
            this.stbShowStatus.Name = "stbShowStatus";
            this.stbShowStatus.Size = new System.Drawing.Size(420, 18);
            this.stbShowStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cntxSystemTray
            // 
            this.cntxSystemTray.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cntxSystemTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspmniOPenZapr,
            this.tspmniOExitZapr});
            this.cntxSystemTray.Name = "trayMenu";
            this.cntxSystemTray.Size = new System.Drawing.Size(113, 48);
            // 
            // tspmniOPenZapr
            // 
            this.tspmniOPenZapr.Name = "tspmniOPenZapr";
            this.tspmniOPenZapr.Size = new System.Drawing.Size(112, 22);
            this.tspmniOPenZapr.Text = "Open..";
            this.tspmniOPenZapr.Click += new System.EventHandler(this.tspmniOPenZapr_Click);
            // 
            // tspmniOExitZapr
            // 
            this.tspmniOExitZapr.Name = "tspmniOExitZapr";
            this.tspmniOExitZapr.Size = new System.Drawing.Size(112, 22);
            this.tspmniOExitZapr.Text = "Exit";
            this.tspmniOExitZapr.Click += new System.EventHandler(this.tspmniOExitZapr_Click);
            // 
            // SystemTray
            // 
            this.SystemTray.ContextMenuStrip = this.cntxSystemTray;
            this.SystemTray.Text = "";
            this.SystemTray.Visible = true;
            this.SystemTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SystemTray_MouseDoubleClick);
            // 
            // cntxTree
            // 
            this.cntxTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniContactShareLink,
            this.mniContactViewContactShares,
            this.mniContactViewShares,
            this.mniContactSeperate3,
            this.mniContactDelete,
            this.mniContactSetNickName,
            this.mniContactRemoveFromGroup,
            this.mniContactSeperate5,
            this.mniContactProfile,
            this.mniGroupShareFile,
            this.mniGroupViewShares,
            this.mniGroupSpliter1,
            this.mniGroupAddContact,
            this.mniGroupSeperate2,
            this.mniGroupDelete,
            this.mniGroupRename,
            this.mniGlobalShareFile,
            this.mniGlobalViewShares,
            this.mniGlobalViewSharesAll,
            this.mniGlobalViewPublic,
            this.mniGlobalSpliter1,
            this.mniGlobalAddContact,
            this.mniGlobalAddGroup});
            this.cntxTree.Name = "cntxMenu";
            this.cntxTree.Size = new System.Drawing.Size(365, 270);
            this.cntxTree.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.cintxTree_Closing);
            // 
            // mniContactShareLink
            // 
            this.mniContactShareLink.Name = "mniContactShareLink";
            this.mniContactShareLink.Size = new System.Drawing.Size(364, 22);
            this.mniContactShareLink.Text = "Copy Link for Sharing This Contact";
            // 
            // mniContactViewContactShares
            // 
            this.mniContactViewContactShares.Name = "mniContactViewContactShares";
            this.mniContactViewContactShares.Size = new System.Drawing.Size(364, 22);
            this.mniContactViewContactShares.Text = "View contact\'s shares";
            // 
            // mniContactViewShares
            // 
            this.mniContactViewShares.Name = "mniContactViewShares";
            this.mniContactViewShares.Size = new System.Drawing.Size(364, 22);
            this.mniContactViewShares.Text = "View My Shares with this contact";
            // 
            // mniContactSeperate3
            // 
            this.mniContactSeperate3.Name = "mniContactSeperate3";
            this.mniContactSeperate3.Size = new System.Drawing.Size(361, 6);
            // 
            // mniContactDelete
            // 
            this.mniContactDelete.Name = "mniContactDelete";
            this.mniContactDelete.Size = new System.Drawing.Size(364, 22);
            this.mniContactDelete.Text = "Delete Contact";
            // 
            // mniContactSetNickName
            // 
            this.mniContactSetNickName.Name = "mniContactSetNickName";
            this.mniContactSetNickName.Size = new System.Drawing.Size(364, 22);
            this.mniContactSetNickName.Text = "Set Nick Name";
            // 
            // mniContactRemoveFromGroup
            // 
            this.mniContactRemoveFromGroup.Name = "mniContactRemoveFromGroup";
            this.mniContactRemoveFromGroup.Size = new System.Drawing.Size(364, 22);
            this.mniContactRemoveFromGroup.Text = "Remove From Group";
            // 
            // mniContactSeperate5
            // 
            this.mniContactSeperate5.Name = "mniContactSeperate5";
            this.mniContactSeperate5.Size = new System.Drawing.Size(361, 6);
            // 
            // mniContactProfile
            // 
            this.mniContactProfile.Name = "mniContactProfile";
            this.mniContactProfile.Size = new System.Drawing.Size(364, 22);
            this.mniContactProfile.Text = "Contact Profile";
            // 
            // mniGroupShareFile
            // 
            this.mniGroupShareFile.Name = "mniGroupShareFile";
            this.mniGroupShareFile.Size = new System.Drawing.Size(364, 22);
            this.mniGroupShareFile.Text = "Share File with This Group";
            // 
            // mniGroupViewShares
            // 
            this.mniGroupViewShares.Name = "mniGroupViewShares";
            this.mniGroupViewShares.Size = new System.Drawing.Size(364, 22);
            this.mniGroupViewShares.Text = "View Shared Files within Group";
            // 
            // mniGroupSpliter1
            // 
            this.mniGroupSpliter1.Name = "mniGroupSpliter1";
            this.mniGroupSpliter1.Size = new System.Drawing.Size(361, 6);
            // 
            // mniGroupAddContact
            // 
            this.mniGroupAddContact.Name = "mniGroupAddContact";
            this.mniGroupAddContact.Size = new System.Drawing.Size(364, 22);
            this.mniGroupAddContact.Text = "Add A Contact To This Group";
            // 
            // mniGroupSeperate2
            // 
            this.mniGroupSeperate2.Name = "mniGroupSeperate2";
            this.mniGroupSeperate2.Size = new System.Drawing.Size(361, 6);
            // 
            // mniGroupDelete
            // 
            this.mniGroupDelete.Name = "mniGroupDelete";
            this.mniGroupDelete.Size = new System.Drawing.Size(364, 22);
            this.mniGroupDelete.Text = "Delete Group";
            // 
            // mniGroupRename
            // 
            this.mniGroupRename.Name = "mniGroupRename";
            this.mniGroupRename.Size = new System.Drawing.Size(364, 22);
            this.mniGroupRename.Text = "Rename Group";
            // 
            // mniGlobalShareFile
            // 
            this.mniGlobalShareFile.Name = "mniGlobalShareFile";
            this.mniGlobalShareFile.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalShareFile.Text = "Share File";
            // 
            // mniGlobalViewShares
            // 
            this.mniGlobalViewShares.Name = "mniGlobalViewShares";
            this.mniGlobalViewShares.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalViewShares.Text = "View Shares";
            // 
            // mniGlobalViewSharesAll
            // 
            this.mniGlobalViewSharesAll.Name = "mniGlobalViewSharesAll";
            this.mniGlobalViewSharesAll.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalViewSharesAll.Text = "View Shares (All)";
            this.mniGlobalViewSharesAll.Click += new System.EventHandler(this.mniGlobalViewSharesAll_Click);
            // 
            // mniGlobalViewPublic
            // 
            this.mniGlobalViewPublic.Name = "mniGlobalViewPublic";
            this.mniGlobalViewPublic.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalViewPublic.Text = "View Public Other\'s Shares";
            this.mniGlobalViewPublic.Click += new System.EventHandler(this.mniGlobalViewPublic_Click);
            // 
            // mniGlobalSpliter1
            // 
            this.mniGlobalSpliter1.Name = "mniGlobalSpliter1";
            this.mniGlobalSpliter1.Size = new System.Drawing.Size(361, 6);
            // 
            // mniGlobalAddContact
            // 
            this.mniGlobalAddContact.Name = "mniGlobalAddContact";
            this.mniGlobalAddContact.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalAddContact.Text = "Add Contact...";
            // 
            // mniGlobalAddGroup
            // 
            this.mniGlobalAddGroup.Name = "mniGlobalAddGroup";
            this.mniGlobalAddGroup.Size = new System.Drawing.Size(364, 22);
            this.mniGlobalAddGroup.Text = "Add Group...";
            // 
            // viewDataToolStripMenuItem
            // 
            this.viewDataToolStripMenuItem.Name = "viewDataToolStripMenuItem";
            this.viewDataToolStripMenuItem.Size = new System.Drawing.Size(214, 24);
            this.viewDataToolStripMenuItem.Text = "&View Data";
            this.viewDataToolStripMenuItem.Click += new System.EventHandler(this.viewDataToolStripMenuItem_Click);
            // 
            // pnlLogin
            // 
            this.pnlLogin.BackColor = System.Drawing.Color.Transparent;
            this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogin.EnableShare = false;
            this.pnlLogin.IsAutoLogin = false;
            this.pnlLogin.IsSavePassword = false;
            this.pnlLogin.Location = new System.Drawing.Point(0, 25);
            this.pnlLogin.LoginType = ((SolveRen.Global.Enums.LoginPanelType)(((SolveRen.Global.Enums.LoginPanelType.NicknameScrollText | SolveRen.Global.Enums.LoginPanelType.Avatar) 
            | SolveRen.Global.Enums.LoginPanelType.AddContact)));
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Password = "";
            this.pnlLogin.Size = new System.Drawing.Size(438, 520);
            this.pnlLogin.TabIndex = 19;
            this.pnlLogin.UserName = "";
            // 
            // MDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::EvteNix.Image.Background;
            this.ClientSize = new System.Drawing.Size(438, 568);
            this.Controls.Add(this.pnlLogin);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.stbStatus);
            this.DoubleBuffered = true;
            this.Icon = global::EvteNix.Image.zaprgear_icon;
            this.Name = "MDI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zapr";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Shown += new System.EventHandler(this.SylelorLiteForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SylelorLiteForm_FormClosing);
            this.Load += new System.EventHandler(this.MDI_Load);
            this.LocationChanged += new System.EventHandler(this.MDI_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.ZaprLiteForm_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.stbStatus.ResumeLayout(false);
            this.stbStatus.PerformLayout();
            this.cntxSystemTray.ResumeLayout(false);
            this.cntxTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal EvteNix.Global.UserInstanceInfo _UserInstanceInfo = EvteNix.Global.UserInstanceInfo.GetUserInstanceInfo();
        internal Sylelor.ContentSharing.Common.ZaprSettings _ObjZaprSettings;

        internal Sylelor.ContentSharing.Common.ZaprRuntimeInfo _ObjZaprRuntimeInfo = Sylelor.ContentSharing.Common.ZaprRuntimeInfo.GetInstance();
        internal XMLSchema.DataSetAPI ZaprDataSet = XMLSchema.DataSetAPI.GetInstace();
        internal System.Threading.Timer ProcessBarTimer;
        internal bool EndLoadProcessBar = false;

        internal EvteNix.Classes.ZWS.ZWSStatusHandler Obj_ZWSStatusHandler;
        internal EvteNix.Classes.SignIn Obj_SignIn;
        internal EvteNix.Classes.SignOut Obj_SignOut;
        internal EvteNix.Classes.PWS.PWSStatusHandler Obj_PWSStatusHandler;
        internal string[] Args;
        internal Sylelor.ContentSharing.Common.Objects.ObjectIPInfo _IPInfo;
        internal Sylelor.ContentSharing.Shell.AppShell _AppShell;
        internal EvteNix.Global.ErrorMessage.ErrorMessage _MessageController;
        private ZaprLaunchForm _ZaprLaunchForm;

        private SolveRen.Global.Enums.LoginPanelStatus _LoginStatus;
        private bool _IsShutdown = false;

        private System.Collections.ArrayList _GroupTreeNodes = new System.Collections.ArrayList();
        private System.Threading.Timer _RefreashGUITimer;
        private string _ProcessBarMessage = "";
        private DalveNia.ZgNode _CurrentNode;
        private bool _IsNewNodeCreated = false;

        private MessageNotifyForm msgNotifyForm;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile_NewGroup;
        private System.Windows.Forms.ToolStripSeparator tsSeparatorFile_2;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile_LoginLogout;
        private System.Windows.Forms.ToolStripSeparator tsSeparatorFile_3;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem tsmniView;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_MySharedStuff;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_WindowsExplorer;
        private System.Windows.Forms.ToolStripSeparator tspSeparatorView_1;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_Options;
        private System.Windows.Forms.ToolStripMenuItem tsmniLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsmniHelp;
        private System.Windows.Forms.ToolStripMenuItem tsmniHelp_Help;
        private System.Windows.Forms.ToolStripMenuItem tsmniHelp_FAQ;
        private System.Windows.Forms.ToolStripMenuItem tsmniHelp_Feedback;
        private System.Windows.Forms.ToolStripMenuItem tsmniHelp_About;
        private System.Windows.Forms.ToolStripMenuItem viewSettingToolStripMenuItem;
        private System.Windows.Forms.StatusStrip stbStatus;
        private System.Windows.Forms.ContextMenuStrip cntxSystemTray;
        private System.Windows.Forms.ToolStripMenuItem tspmniOPenZapr;
        private System.Windows.Forms.ToolStripMenuItem tspmniOExitZapr;
        private System.Windows.Forms.NotifyIcon SystemTray;
        private System.Windows.Forms.ToolStripStatusLabel stbShowStatus;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile_NewContact;
        public System.Windows.Forms.ToolStripMenuItem tsmniFile_NewShare;
        private System.Windows.Forms.ContextMenuStrip cntxTree;
        private System.Windows.Forms.ToolStripMenuItem mniContactShareLink;
        private System.Windows.Forms.ToolStripMenuItem mniContactViewContactShares;
        private System.Windows.Forms.ToolStripMenuItem mniContactViewShares;
        private System.Windows.Forms.ToolStripSeparator mniContactSeperate3;
        private System.Windows.Forms.ToolStripMenuItem mniContactDelete;
        private System.Windows.Forms.ToolStripMenuItem mniContactRemoveFromGroup;
        private System.Windows.Forms.ToolStripSeparator mniContactSeperate5;
        private System.Windows.Forms.ToolStripMenuItem mniContactProfile;
        private System.Windows.Forms.ToolStripMenuItem mniGroupShareFile;
        private System.Windows.Forms.ToolStripMenuItem mniGroupViewShares;
        private System.Windows.Forms.ToolStripSeparator mniGroupSpliter1;
        private System.Windows.Forms.ToolStripMenuItem mniGroupAddContact;
        private System.Windows.Forms.ToolStripSeparator mniGroupSeperate2;
        private System.Windows.Forms.ToolStripMenuItem mniGroupDelete;
        private System.Windows.Forms.ToolStripMenuItem mniGroupRename;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalShareFile;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalViewShares;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalViewSharesAll;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalViewPublic;
        private System.Windows.Forms.ToolStripSeparator mniGlobalSpliter1;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalAddContact;
        private System.Windows.Forms.ToolStripMenuItem mniGlobalAddGroup;
        private System.Windows.Forms.ToolStripProgressBar tsProcessBar;
        private System.Windows.Forms.ToolStripMenuItem viewDataToolStripMenuItem;
        internal MelroRen.RalvobexPanels.LoginForm.LoginPanel pnlLogin;
        private System.Windows.Forms.ToolStripMenuItem tsmniFile_ImpContact;
        private System.Threading.Thread thread_ZWSkeepAlive;
        private System.DateTime lastKeepAliveTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_DIYTemplate;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_PctPortrait;
        private System.Windows.Forms.ToolStripMenuItem mniContactSetNickName;
        private System.Threading.Thread thread_ContactkeepAlive;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_DisplayName;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_AwayMessage;
        private System.Windows.Forms.ToolStripSeparator ddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_GroupJoin;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_GroupQuit;
        private System.Windows.Forms.ToolStripMenuItem tsmniView_Plugin;
        private System.Threading.Thread msgThread;
    }
}
