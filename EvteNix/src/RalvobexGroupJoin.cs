/*
 * Shows a dialog that lists groups for a chosen language and closes with OK or Cancel. The
 * constructor fills the language combo box; selecting the current language there raises
 * SelectedIndexChanged, which calls FillListView to query the service for that language's groups.
 * The form subscribes to a shared language-change event, applies its translated texts on first
 * Load, and unsubscribes when disposed. lvGroups is public and each row's Tag keeps its
 * GroupModel, so checked rows stay readable after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using MelroRen.General;
using MelroRen.RalvobexButtons;
using Ralvobex.ContentSharing.Localization;

namespace EvteNix
{
    public partial  class RalvobexGroupJoin : Form
    {
        #region Defines
        /// <summary>
        /// Supplies the ZWSUserRecordID passed to every Group_List query.
        /// </summary>
        private EvteNix.Global.UserInstanceInfo _UserInstanceInfo;
        #endregion Defines

        #region Initialization

        public RalvobexGroupJoin(EvteNix.Global.UserInstanceInfo userInstanceInfo)
        {
            InitializeComponent();
            
            // This must be set before FillComboBoxLocal. Selecting the current language there
            // already triggers FillListView, which reads this field; a null here makes that first
            // fill throw, and the catch swallows it, leaving an empty list.
            _UserInstanceInfo = userInstanceInfo;

            FillComboBoxLocal();

            //手動加入語言列表(Language List)
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);

            // Inside the Visual Studio designer process, translated texts are not loaded.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                this.Load += new EventHandler(Load_InitLanguage);
            }
        }

        #endregion Initialization

        #region Dispose

        /// <summary>
        /// Language cleanup runs before the components and the base form are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //手動移除語言列表(Language List)
            Dispose_Language(disposing);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Language

        protected void Dispose_Language(bool disposing)
        {
            // Removing the handler stops the language-change event from holding or calling this
            // form after disposal.
            if (disposing)
            {
                //移除語言列表(Language List)
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // The handler removes itself, so texts are applied from Load only once.
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "GroupJoin_Title");
            pnlTop.TitleName = local.getString("Form", "GroupJoin_Panel_Title");
            lblSelectLang.Text = local.getString("Form", "GroupJoin_Label_SelectLang");
            btnJoinGroup.Text = local.getString("Form", "GroupJoin_Button_Join");
            btnCancel.Text = local.getString("Form", "GroupJoin_Button_Cancel");

            local.ApplyFontStyle(new object[] { lblSelectLang }, "09");
            local.ApplyFontStyle(new object[] { lvGroups }, "08");
        }

        #endregion

        #region Methods


        /// <summary>
        /// 填充ComboBox語言
        /// </summary>
        private void FillComboBoxLocal()
        {
            cmbxLocal.DisplayMember = "Display";
            cmbxLocal.ValueMember = "Value";

            string currentLanguage = local.getCurrentLanguage();
            System.Collections.Hashtable langList = local.getLangList();
            foreach (System.Collections.DictionaryEntry item in langList)
            {
                // Each item shows the hashtable value and carries the key as its Value. Hashtable
                // enumeration order is unspecified, so the order of languages in the list is not
                // fixed.
                cmbxLocal.Items.Add(new ComboBoxItemWithValue<string, int>((string)item.Value, (string)item.Key, 0));
                if ((string)item.Key == currentLanguage)
                {
                    // If no key equals the current language, nothing is selected and the group
                    // list stays empty until the user picks a language.
                    cmbxLocal.SelectedIndex = cmbxLocal.Items.Count - 1;
                }
            }
        }

        private void FillListView()
        {
            // Any failure clears the list and leaves it empty with no message, including no
            // selection, a service error or a null result.
            try
            {
                lvGroups.Items.Clear();
                MelroRen.General.ComboBoxItemWithValue<string, int> selectedItem = (MelroRen.General.ComboBoxItemWithValue<string, int>)this.cmbxLocal.SelectedItem;

                Sylelor.ContentSharing.ZWSAPI.SylelorWS.ZWService zws = EvteNix.Global.SingleInstance.GetZWSInstance();
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.GroupModel[] groupModels = zws.Group_List(1, _UserInstanceInfo.ZWSUserRecordID, selectedItem.Value);
                ListViewItem item;
                foreach (Sylelor.ContentSharing.ZWSAPI.SylelorWS.GroupModel gm in groupModels)
                {
                    item = new ListViewItem(gm.GroupName);
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, gm.GroupDesc));
                    // Subitems fill columns by index: GroupDesc goes to headSep and " - " to
                    // headGroupDesc. The designer swaps their DisplayIndex values, so a row reads
                    // name, " - ", description.
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, " - "));
                    item.Tag = gm;
                    lvGroups.Items.Add(item);
                }
                lvGroups.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                lvGroups.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);
                lvGroups.AutoResizeColumn(2, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            catch (Exception)
            {
            }
        }

        #endregion Methods

        #region Button Events

        private void btnJoinGroup_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion Button Events

        #region ComboBox Events
        private void cmbxLocal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every language change clears and refetches the list from the service.
            FillListView();
        }
        #endregion
    }
}
