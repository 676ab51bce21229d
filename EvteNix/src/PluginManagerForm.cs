/*
 * Shows the plugins reported by the plugin host in a checkable list, with details and the plugin's
 * own settings panel for the selected entry. Ticking or unticking an item writes its enabled state
 * to the current user's plugin record straight away. Settings are saved to that record only by
 * Apply, by OK, or by answering Yes to the save prompt when the user leaves a plugin with unsaved
 * edits. currentPlugin and btnApply.Active together serve as the shared state: which plugin is
 * shown, and whether its panel holds unsaved edits. Captions are localized on first Load and again
 * on every language change event, and the handler is removed when the form is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelroRen.RalvobexButtons;
using Ralvobex.ContentSharing.PluginHost;
using EvteNix.Global;
using Ralvobex.ContentSharing.XmlDB;
using Ralvobex.ContentSharing.Plugin;

namespace EvteNix
{
    public partial class PluginManagerForm : Form
    {
        /// <summary>
        /// Its ZWSUserRecordID keys every plugin record this form reads or writes, so settings are
        /// stored per user.
        /// </summary>
        private EvteNix.Global.UserInstanceInfo _UserInfo;
        /// <summary>
        /// The plugin whose details and panel are shown, or null when none is shown; ShowPlugin is
        /// the only place that sets it.
        /// </summary>
        private RalvobexPlugin currentPlugin;

        public PluginManagerForm(Global.UserInstanceInfo userInfo)
        {
            InitializeComponent();

            this.Icon = MelroRen.Images.Images.GetAppIcon();

            _UserInfo = userInfo;

            // Runs before the list is filled so the labels start blank with the "select a plugin"
            // message; currentPlugin is still null here, so no save prompt can appear.
            ShowPlugin(null);
            btnApply.Active = false;

            PluginHost host = PluginHost.GetInstance();
            RalvobexPlugin[] plugins = host.GetPluginList();

            foreach (RalvobexPlugin plugin in plugins)
            {
                ListViewItem item = new ListViewItem();
                item.Checked = plugin.Enable;
                
                // Enabled items are drawn black and disabled ones grey (128,128,128);
                // lvPlugin_ItemChecked applies the same two colours when the check changes.
                if (plugin.Enable) { item.ForeColor = Color.FromArgb(0, 0, 0); }
                else { item.ForeColor = Color.FromArgb(128, 128, 128); }

                item.Text = plugin.Plugin.Name;
                // The plugin object rides on the item so both list handlers can cast it back
                // without a lookup.
                item.Tag = plugin;
                lvPlugin.Items.Add(item);

                // The first plugin added is shown at once, so its details appear even though no
                // list item is selected yet.
                if (lvPlugin.Items.Count == 1) ShowPlugin(plugin);
            }
            //Multi Language
            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // Inside the Visual Studio designer process (devenv) the localization hook is skipped,
            // so the designer keeps the captions set in InitializeComponent.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv") this.Load += new EventHandler(Load_InitLanguage);
        }

        #region Multi Language
        /// <summary>
        /// Called by Dispose in the designer half of this class before the components are disposed.
        /// Unhooking with a fresh delegate works because delegates compare equal by target and
        /// method. Without it, the static event would keep this form reachable and call into it
        /// after disposal.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing) Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
        }

        /// <summary>
        /// Runs once: after applying the strings it unhooks itself, so later Load events do not
        /// repeat the work.
        /// </summary>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Only the fixed captions are set here; the select, disabled and no-config messages are
        /// fetched by ShowPlugin, so they follow a language change only the next time ShowPlugin
        /// runs.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Title");

            lblNameLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_Name");
            lblVersionLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_Version");
            lblAuthorLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_Author");
            lblFileNameLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_FileName");
            lblHomePageLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_HomePage");
            lblInstallDateLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_InstallDate");
            lblDescriptionLabel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_Description");
            
            btnApply.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Button_Apply");
            btnOK.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Button_OK");
            btnCancel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Button_Cancel");
        }
        #endregion

        #region New
        /// <summary>
        /// Fills the plugin's panel from its stored settings; plugins without a panel are skipped.
        /// A missing record leaves the panel unchanged, and any exception is swallowed.
        /// </summary>
        private void LoadPluginConfig(RalvobexPlugin plugin)
        {
            try
            {
                if (plugin == null || plugin.Configable == null) return;

                ZaprXmlDB doc = ZaprXmlDB.GetInstance();
                // The record is looked up by plugin file name plus user id, the same pair
                // SavePluginConfig uses.
                PluginInfo pluginInfo = doc.Plugin_Info(plugin.FileName, _UserInfo.ZWSUserRecordID);

                if (pluginInfo != null)
                {
                    RalvobexPluginConfig config = new RalvobexPluginConfig();
                    config.Deserialize(pluginInfo.Config);

                    plugin.Configable.Load(config);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the plugin's panel to write its values into a new config, then stores the
        /// serialized form in the user's record, creating it first if missing. Failures are swallowed, so Apply and OK
        /// proceed silently.
        /// </summary>
        private void SavePluginConfig(RalvobexPlugin plugin)
        {
            try
            {
                if (plugin == null || plugin.Configable == null) return;

                RalvobexPluginConfig config = new RalvobexPluginConfig();
                plugin.Configable.Save(config);

                ZaprXmlDB doc = ZaprXmlDB.GetInstance();
                PluginInfo pluginInfo = doc.Plugin_Info(plugin.FileName, _UserInfo.ZWSUserRecordID);

                // With no record yet, one is built from the plugin's details with the current time
                // and empty settings, then inserted. The lines below update that new record with
                // the real settings.
                if (pluginInfo == null)
                {
                    pluginInfo = PluginRecord(plugin);
                    pluginInfo.InstallDateTime = System.DateTime.Now;
                    pluginInfo.Config = "";

                    doc.Plugin_New(pluginInfo);
                }

                pluginInfo.Config = config.Serialize();
                doc.Plugin_UpdateConfig(pluginInfo);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switches the form to another plugin, or to none when plugin is null. The save prompt
        /// must come before the panel is cleared and currentPlugin reset, because SavePluginConfig
        /// reads the values from currentPlugin's panel.
        /// </summary>
        private void ShowPlugin(RalvobexPlugin plugin)
        {
            if (currentPlugin != null && currentPlugin.Configable != null)
            {
                // Unhooked so a panel that is no longer shown cannot switch Apply back on.
                currentPlugin.Configable.evtConfigChanged -= new ConfigChanged(Plugin_evtConfigChange);

                if (btnApply.Active)
                {
                    Global.ErrorMessage.ErrorMessage MessageForm = new Global.ErrorMessage.ErrorMessage(this);
                    MessageForm.CallMessage((int)Global.ErrorMessage.ErrorMessage.Error.SaveChange, null);

                    if (MessageForm.MessageResult == DialogResult.Yes)
                    {
                        SavePluginConfig(currentPlugin);
                    }
                }
            }
            // Removes the previous plugin's panel or the message label; one of the branches below
            // adds back exactly one of them.
            pnlPluginConfig.Controls.Clear();

            currentPlugin = null;

            if (plugin == null)
            {
                lblName.Text = "";
                lblVersion.Text = "";
                lblAuthor.Text = "";
                lblInstallDate.Text = "";
                lblFileName.Text = "";
                lblDescription.Text = "";
                lklbHomePage.Text = "";
                // Row 3 of the table holds the home page link; an absolute height of 0 hides that
                // row.
                tblPluginInfo.RowStyles[3] = new RowStyle(SizeType.Absolute, 0); //HomePage

                lblMessage.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_MsgSelectPlugin");
                pnlPluginConfig.Controls.Add(lblMessage);
                lblMessage.Visible = true;
                lblMessage.Dock = DockStyle.Fill;
            }
            else
            {
                currentPlugin = plugin;
                
                lblName.Text = plugin.Plugin.Name;
                lblVersion.Text = plugin.Plugin.Version;
                lblAuthor.Text = plugin.Plugin.Author;
                // Shows the current date in yyyy-MM-dd form, not a date taken from the stored
                // record.
                lblInstallDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                lblFileName.Text = plugin.FileName;
                lblDescription.Text = plugin.Plugin.Description;

                if (plugin.Signature != null && !String.IsNullOrEmpty(plugin.Signature.HomePage))
                {
                    tblPluginInfo.RowStyles[3] = new RowStyle(SizeType.AutoSize, 0);
                    lklbHomePage.Text = plugin.Signature.HomePage;
                }
                else
                {
                    tblPluginInfo.RowStyles[3] = new RowStyle(SizeType.Absolute, 0);
                    lklbHomePage.Text = "";
                }

                // A disabled plugin shows the disabled message even when it has a settings panel;
                // the no-config message applies only to enabled plugins.
                if (!plugin.Enable)
                {
                    lblMessage.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_MsgPluginDisabled");
                    pnlPluginConfig.Controls.Add(lblMessage);
                    lblMessage.Visible = true;
                    lblMessage.Dock = DockStyle.Fill;
                }
                else if (plugin.Configable == null)
                {
                    lblMessage.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "Plugin_Label_MsgPluginNoConfig");
                    pnlPluginConfig.Controls.Add(lblMessage);
                    lblMessage.Visible = true;
                    lblMessage.Dock = DockStyle.Fill;
                }
                else
                {
                    lblMessage.Visible = false;
                    lblMessage.Dock = DockStyle.None;
                    
                    pnlPluginConfig.Controls.Add(plugin.Configable.pnlConfig);
                    // Docked to the top so the panel keeps its own height; pnlPluginConfig has
                    // AutoScroll set, so a taller panel scrolls.
                    plugin.Configable.pnlConfig.Dock = DockStyle.Top;

                    LoadPluginConfig(plugin);
                    plugin.Configable.evtConfigChanged += new ConfigChanged(Plugin_evtConfigChange);
                }
            }

            // Every newly shown plugin starts with no unsaved edits.
            btnApply.Active = false;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        
        private void lvPlugin_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // When nothing is selected the panel is cleared; ShowPlugin(null) still gives the save
            // prompt if the old plugin has unsaved edits.
            if (lvPlugin.SelectedItems.Count <= 0)
            {
                ShowPlugin(null);
                return;
            }

            // A deselect event that arrives while another item is still selected changes nothing.
            if (e.IsSelected)
            {
                RalvobexPlugin plugin = (RalvobexPlugin)e.Item.Tag;

                ShowPlugin(plugin);
            }
        }

        /// <summary>
        /// Any edit in the shown plugin's panel marks unsaved changes, which enables Apply and
        /// later triggers the save prompt or the save on OK.
        /// </summary>
        private void Plugin_evtConfigChange()
        {
            btnApply.Active = true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Only the shown plugin is saved, and Apply is cleared only when a save was attempted.
            if (currentPlugin != null && currentPlugin.Configable != null)
            {
                SavePluginConfig(currentPlugin);
                btnApply.Active = false;
            }
        }

        /// <summary>
        /// Save Change
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK writes settings only when unsaved edits exist; otherwise it just closes.
            if (btnApply.Active)
            {
                if (currentPlugin != null && currentPlugin.Configable != null)
                {
                    SavePluginConfig(currentPlugin);
                }
            }

            // Setting DialogResult on a modally shown form closes it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The plug-in's details and on/off state as a record of the current user.
        /// </summary>
        private PluginInfo PluginRecord(RalvobexPlugin plugin)
        {
            // The record's Url is left empty when there is no signature or home page, and Enable
            // mirrors the current checkbox state.
            PluginInfo pluginInfo = new PluginInfo();

            pluginInfo.FileName = plugin.FileName;
            pluginInfo.UserID = _UserInfo.ZWSUserRecordID;
            pluginInfo.Name = plugin.Plugin.Name;
            pluginInfo.Description = plugin.Plugin.Description;
            pluginInfo.Version = plugin.Plugin.Version;
            pluginInfo.Author = plugin.Plugin.Author;
            if (plugin.Signature != null && !String.IsNullOrEmpty(plugin.Signature.HomePage))
            {
                pluginInfo.Url = plugin.Signature.HomePage;
            }
            else
            {
                pluginInfo.Url = "";
            }
            pluginInfo.Enable = plugin.Enable;
            return pluginInfo;
        }

        /// <summary>
        /// Writes the enabled flag at once through Plugin_Modify, so Cancel does not undo it. If
        /// the toggled plugin is the shown one it is shown again, which switches between its panel
        /// and the disabled message. That also passes through the save prompt if Apply is active.
        /// </summary>
        private void lvPlugin_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item != null)
            {
                RalvobexPlugin plugin = (RalvobexPlugin)e.Item.Tag;
                plugin.Enable = e.Item.Checked;

                ZaprXmlDB doc = ZaprXmlDB.GetInstance();
                PluginInfo pluginInfo = PluginRecord(plugin);

                doc.Plugin_Modify(pluginInfo);

                if (plugin.Enable) { e.Item.ForeColor = Color.FromArgb(0, 0, 0); }
                else { e.Item.ForeColor = Color.FromArgb(128, 128, 128); }

                if (plugin == currentPlugin)
                {
                    ShowPlugin(plugin);
                }
            }
        }

        private void lklbHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link text is handed to Process.Start; if the text cannot be opened, the
                // exception is ignored and nothing happens.
                System.Diagnostics.Process.Start(lklbHomePage.Text);
            }
            catch (Exception) { }
        }
    }
}
