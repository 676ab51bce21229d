/*
 * Builds a modal dialog where the user picks files or folders to share, edits each as a
 * LinkInfoPanel, then saves them to the ZaprXmlDB store and, on OK, emails the link URLs to chosen
 * recipients. Every public constructor chains to the private one, which wires buttons, loads
 * contacts and groups from the app shell, and marks any contacts or contact group passed in as
 * selected; the chaining constructors then add link panels either from paths (through
 * ShareItem_Prepare) or from existing ShareItemInfo objects for editing. _NewLinkCount drives the
 * wait cursor, _IsForLinkEdit with iEditLinkCount and iAddLinkTimes decides whether new panels
 * start as saved edits, and _groupID picks the target group. OK runs SaveLinks before SendMessage,
 * because saving fills the name, title and description lists the emails use.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Text;
using System.IO;
using System.Threading;

using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;


using EvteNix.Global;
using EvteNix.XMLSchema;


using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Shell;

using Ralvobex.ContentSharing.XmlDB;

using Ralvobex.ContentSharing.Localization;

using MelroRen.ZaprPanels.AdvanceShare;
using MelroRen.ZaprPanels.AdvanceShare.LinkPanel;
using MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel;
using MelroRen.ZaprBrowser;

using MelroRen.General;
using MelroRen.Images;

using DalveNia;

namespace EvteNix
{
#region AddShareAdvanceForm
   public class AddShareAdvanceForm : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Container created in InitializeComponent and disposed only when Dispose runs with
        /// disposing true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts the contacts panel, the links panel and the Apply/OK/Cancel buttons; every event
        /// this form handles is wired to one of its sub-controls in ConfigureButtonEvents.
        /// </summary>
        private MelroRen.RalvobexPanels.AdvanceShare.AdvanceSharePanel pnlAdvanceWizard;
        /// <summary>
        /// Read only by OnLanguageChange: 0 selects the share-wizard panel title and any other
        /// value the link-manager caption. The first call runs on Load, so set UiType before
        /// showing the form; a later change shows only on the next language change.
        /// </summary>
        private int uiType;
        public int UiType
        {
            get { return uiType; }
            set { uiType = value; }
        }

        /// <summary>
        /// Number of items handed to an editing constructor. AddLinkToListView counts additions in
        /// iAddLinkTimes and clears _IsForLinkEdit once that count reaches this value, so links
        /// added later start as new, unsaved panels.
        /// </summary>
        private int iEditLinkCount;
        private int iAddLinkTimes;
        public int tstops2;
        
        #region Delegates
        /// <summary>
        /// Invocation list behind evtShareListViewDel; called with the ShareItemInfo whenever
        /// ShareItem_Remove succeeds, both on panel deletion and when SaveLinks moves an item to
        /// another group.
        /// </summary>
        private Global.Delegates.Handler_ShareListView_Del d;
        #endregion

        #region Global Variables
        /// <summary>
        /// Taken from SingleInstance in the constructor; supplies the domain URL for the help link
        /// and the delimited contact and group strings parsed by LoadContacts and LoadGroups.
        /// </summary>
        private AppShell _AppShell;
        private ArrayList _SharingList;
        //--
        private UserInstanceInfo _UserInfo;
        /// <summary>
        /// Links currently being prepared. The first one sets the wait cursor and each path
        /// decrements it, so the cursor returns to default when AddLinkToListView sees zero.
        /// </summary>
        private int _NewLinkCount;
        /// <summary>
        /// Null after construction and set only after a successful add in SaveLinks_old; exposed
        /// through LastLinkInfo.
        /// </summary>
        private ObjectLink _LastLinkInfo;
        /// <summary>
        /// True while panels being added belong to the items under edit; those panels are created
        /// with Saved status and edit mode.
        /// </summary>
        private bool _IsForLinkEdit;
        /// <summary>
        /// Shows numbered messages with optional string parameters and exposes the user's choice in
        /// MessageResult; created with this form as owner and disposed in Dispose.
        /// </summary>
        private Global.ErrorMessage.ErrorMessage _MessageController;
        /// <summary>
        /// Set by the Load handler; EndInvoke_CreateLink waits on it before marshalling back to the
        /// UI thread.
        /// </summary>
        private bool _IsFormLoaded;
        /// <summary>
        /// Last item written by SaveLinks, either newly created or moved to another group; read
        /// through ShareInfo.
        /// </summary>
        private ShareItemInfo _shareItemInfo;
        /// <summary>
        /// Group used for new items and for preselecting the group combo box; -1 stands for the
        /// personal sharing space.
        /// </summary>
        private int _groupID;

        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// The language event is removed and the message controller disposed before the base call;
        /// the message controller is disposed whatever the disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);
            if (_MessageController != null) { _MessageController.Dispose(); }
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlAdvanceWizard = new MelroRen.RalvobexPanels.AdvanceShare.AdvanceSharePanel();
            this.SuspendLayout();
            this.pnlAdvanceWizard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.pnlAdvanceWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvanceWizard.ForeColor = System.Drawing.Color.Black;
            this.pnlAdvanceWizard.HelpLink = "help/share_advanced.aspx";
            this.pnlAdvanceWizard.Location = new System.Drawing.Point(12, 14);
            this.pnlAdvanceWizard.Name = "pnlAdvanceWizard";
            this.pnlAdvanceWizard.Size = new System.Drawing.Size(640, 401);
            this.pnlAdvanceWizard.TabIndex = 0;
            this.pnlAdvanceWizard.TabStartIndex = 15000;
            this.pnlAdvanceWizard.RalvobexURL = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
            this.ClientSize = new System.Drawing.Size(664, 429);
            this.Controls.Add(this.pnlAdvanceWizard);
            this.ForeColor = System.Drawing.Color.Black;
            this.MinimumSize = new System.Drawing.Size(672, 456);
            this.Name = "AddShareAdvanceForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Share";
            this.Load += new System.EventHandler(this.AddShareAdvanceForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

    #region Constructor

       /// <summary>
       /// No files, no preselected contacts and no contact group; chains to share group -1, not in
       /// edit mode.
       /// </summary>
       public AddShareAdvanceForm(UserInstanceInfo userInfo)
           : this(null, null, -1, userInfo)
        {
           
        }

        public AddShareAdvanceForm(string[] filesArray, string[] contactsArray, UserInstanceInfo userInfo)
            : this(filesArray, contactsArray, -1, userInfo)
        {
           
        }

        /// <summary>
        /// The groupID argument here becomes the contact group to preselect, while the share group
        /// passed on is fixed at -1 and edit mode is off.
        /// </summary>
        public AddShareAdvanceForm(string[] filesArray, string[] contactsArray, int groupID, UserInstanceInfo userInfo)
            : this(-1,filesArray, contactsArray, groupID, userInfo, false)
        {
           
        }

        #region Local variables
        /// <summary>
        /// Contacts keyed by user ID, ignoring case; the email-keyed table holds the same
        /// ObjectContact instances, so a selection made through one is seen through the other.
        /// </summary>
        private Hashtable _ListContacts = CollectionsUtil.CreateCaseInsensitiveHashtable();
        private Hashtable _ListContactsWithEmailKey = CollectionsUtil.CreateCaseInsensitiveHashtable();
        /// <summary>
        /// Keep load order for iteration: SendMessage walks _ListContactNames and looks each name
        /// up in _ListContacts.
        /// </summary>
        private ArrayList _ListContactNames = new ArrayList();
        private ArrayList _ListContactEmails = new ArrayList();
        /// <summary>
        /// Groups keyed by integer GroupID, including the Default group with ID 0; MergeGroup and
        /// the contact picker look them up by ID.
        /// </summary>
        private Hashtable _ListGroups = CollectionsUtil.CreateCaseInsensitiveHashtable();
        private ArrayList _ListGroupIDs = new ArrayList();

        /// <summary>
        /// Text from PersonalMessageForm, sent unchanged in every notification.
        /// </summary>
        private string _PersonalMessage = "";
        /// <summary>
        /// Comma-terminated list of addresses whose notification call returned true, for example
        /// "a@x,b@y,".
        /// </summary>
        private string _EmailSentString = "";
        /// <summary>
        /// These three are rebuilt by SaveLinks as pipe-terminated lists with one entry per panel;
        /// files a.txt and b.jpg give _LinkName "a.txt|b.jpg|".
        /// </summary>
        private string _LinkTitle = "";
        private string _LinkDescription = "";
        private string _LinkName = "";
        #endregion
        
        /// <summary>
        /// InitializeComponent must run first because the following lines reach into
        /// pnlAdvanceWizard. Contacts load before groups because LoadGroups resolves group members
        /// through _ListContacts, and both loads finish before the merges mark selections.
        /// </summary>
        private AddShareAdvanceForm(int groupID, string[] contactsArray, int contactGroupID, UserInstanceInfo userInfo, bool isForLinkEdit)
        {
            InitializeComponent();
     
            _groupID = groupID;
            _LastLinkInfo = null;
            // Window icon comes from the shared image helper rather than the designer.
            Icon = MelroRen.Images.Images.GetAppIcon();

            _IsForLinkEdit = isForLinkEdit;
            // In edit mode the link panel switch is hidden and disabled, so the panel stays on the
            // items being edited.
            if (isForLinkEdit)
            {
                this.pnlAdvanceWizard.linkPanelSwitch.Visible = false;
                this.pnlAdvanceWizard.linkPanelSwitch.Enabled = false;
            }

            _MessageController = new Global.ErrorMessage.ErrorMessage(this);
            ConfigureButtonEvents();
            _UserInfo = userInfo;

            _AppShell = SingleInstance.GetAppShell();
            string domainUrl = _AppShell.GetPropertyValue(Library.DomainURL);
            pnlAdvanceWizard.HelpLink = domainUrl + pnlAdvanceWizard.HelpLink;

            _SharingList = new ArrayList();
            LoadContacts();
            LoadGroups();

            // Preselects the named contacts; each entry must be a user ID that LoadContacts
            // loaded.
            if (contactsArray != null && contactsArray.Length > 0)
            {
                MergeContacts(contactsArray);
            }
            // Marks every member of the contact group as selected through the group; -1 means no
            // group.
            if (contactGroupID != -1)
            {
                MergeGroup(contactGroupID);
            }

            // The email text box gets both email-based collections before LoadEmails so it can
            // show the loaded addresses.
            pnlAdvanceWizard.PanelContacts.TextBoxEmails.ListContactsWithEmailKey = _ListContactsWithEmailKey;
            pnlAdvanceWizard.PanelContacts.TextBoxEmails.ListContactEmails = _ListContactEmails;
            pnlAdvanceWizard.PanelContacts.TextBoxEmails.LoadEmails();

            // Removed again in Dispose_Language; without that removal the global event would keep
            // this form alive after it closes.
            local.evtLanguageChange.OnLanguageChange += OnLanguageChange;
            // When the process is named devenv, the Load hook that loads localized strings is not
            // added.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                Load += new EventHandler(Load_InitLanguage);
            }
        }

       /// <summary>
        /// Constructor for edit link
        /// </summary>
        /// <param name="filesArray"></param>
        /// <param name="contactsArray"></param>
        /// <param name="userInfo"></param>
        public AddShareAdvanceForm(int groupID, string[] filesArray, string[] contactsArray, int contactGroupID, UserInstanceInfo userInfo, bool isForLinkEdit)
            : this(groupID,contactsArray, contactGroupID, userInfo, isForLinkEdit)
        {
            // iEditLinkCount is set before LinksBinding so AddLinkToListView can count the edited
            // items down as panels are added.
            if (filesArray != null && filesArray.Length > 0)
            {
                this.iEditLinkCount = filesArray.Length;
                LinksBinding(filesArray);
            }
        }

        public AddShareAdvanceForm(int groupID, List<ShareItemInfo> arrInfo, string[] contactsArray, int contactGroupID,
            UserInstanceInfo userInfo, bool isForLinkEdit)
            : this(groupID, contactsArray, contactGroupID, userInfo, isForLinkEdit)
        {
            // Each existing item goes straight to AddLinkToListView without ShareItem_Prepare,
            // keeping its stored URL, security and group.
            if (arrInfo != null && arrInfo.Count > 0)
            {
                this.iEditLinkCount = arrInfo.Count;
                foreach (ShareItemInfo info in arrInfo)
                {
                    AddLinkToListView(info);
                }
               
            }
        }

    #endregion constructor


        /// <summary>
        /// Only unsubscribes when called from a real Dispose; a finalizer pass with disposing false
        /// leaves the event alone.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= OnLanguageChange;
            }
        }

        /// <summary>
        /// Runs once: it applies the localized strings on first Load and then removes itself from
        /// Load.
        /// </summary>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Form text and panel title come from the "Form" section of the localization strings;
        /// uiType picks which title key is used.
        /// </summary>
        public void OnLanguageChange()
        {
            Text = local.getString("Form", "AddShareAdv_Title");
            if (uiType == 0)
            {
                this.pnlAdvanceWizard.PanelTitle.TitleName = local.getString("Form", "BasicShare_Wizard_Panel_Title_Share");
            }
            else
            {

                this.pnlAdvanceWizard.PanelTitle.TitleName = local.getString("Form", "LinkMgr_ShareAdvanceForm_Caption");

            }
        }


        // EngageEvents
        #region Methods


        private void ConfigureButtonEvents()
        {
            // Dragging files onto the links header label and the Browse button both add links;
            // Apply only saves, OK saves, emails and closes, Cancel only closes.
            this.pnlAdvanceWizard.PanelContacts.ButtonSelectContact.Click += new EventHandler(ButtonSelectContact_Click);
            this.pnlAdvanceWizard.PanelContacts.ButtonPersonalMessage.Click += new EventHandler(ButtonPersonalMessage_Click);
            this.pnlAdvanceWizard.PanelLinks.PanelHeader.LabelTitle.DragEnter += new DragEventHandler(LabelTitle_DragEnter);
            this.pnlAdvanceWizard.PanelLinks.PanelHeader.LabelTitle.DragDrop += new DragEventHandler(LabelTitle_DragDrop);
            this.pnlAdvanceWizard.PanelLinks.PanelHeader.ButtonBrowse.Click += new EventHandler(ButtonBrowse_Click);
            this.pnlAdvanceWizard.ButtonApply.Click += new EventHandler(btnApply_Click);
            this.pnlAdvanceWizard.ButtonOK.Click += new EventHandler(btnOK_Click);
            this.pnlAdvanceWizard.ButtonCancel.Click += new EventHandler(ButtonCancel_Click);
            this.pnlAdvanceWizard.PanelLinks.DeleteLinkOccured += new AdvancedAddLinkPanel.DeleteDBLinkEventHandler(PanelLinks_DeleteLinkOccured);

        }

        /// <summary>
        /// Synchronized add and remove lock on this form instance, so concurrent subscriptions to d
        /// cannot lose handlers.
        /// </summary>
        public event Global.Delegates.Handler_ShareListView_Del evtShareListViewDel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add{
                d += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove{
                d -= value;
            }
        }

        /// <summary>
        /// sender is the LinkInfoPanel asking to be removed and its Data holds the ShareItemInfo.
        /// On Yes the panel is removed and disposed even when ShareItem_Remove returns false; d
        /// only hears about successful removals. Any exception is logged and the panel stays.
        /// </summary>
        private void PanelLinks_DeleteLinkOccured(int linkID, object sender)
        {
            try
            {
                // MessageResult is read right after CallMessage, so CallMessage must return only
                // once the user has answered.
                _MessageController.CallMessage(37, null);

                if (_MessageController.MessageResult == DialogResult.Yes)
                {
                    // The casts assume this event comes only from LinkInfoPanel controls whose
                    // Data is a ShareItemInfo; anything else throws into the catch.
                    LinkInfoPanel linkInfoPanel = (LinkInfoPanel)sender;
                    ShareItemInfo info = (ShareItemInfo)linkInfoPanel.Data;
                    ZaprXmlDB xmlDB = ZaprXmlDB.GetInstance();
                    if (xmlDB.ShareItem_Remove(info))
                    {
                        if (d != null)
                        {
                            d(info);
                        }
                    }

                    // Removal from the links panel happens before Dispose so the panel is no
                    // longer parented when its handle is released.
                    this.pnlAdvanceWizard.PanelLinks.Controls.Remove(linkInfoPanel);
                    linkInfoPanel.Dispose();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-PanelLinks_DeleteLinkOccured: " + ex.Message);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the modal form without saving anything.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The dialog opens with the current message and its text replaces _PersonalMessage only
        /// when it returns OK.
        /// </summary>
        private void ButtonPersonalMessage_Click(object sender, System.EventArgs e)
        {
            PersonalMessageForm form = new PersonalMessageForm(this._PersonalMessage);
            DialogResult dr = form.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this._PersonalMessage = form.Message;
            }
        }

       /// <summary>
       /// BeginInvoke queues Delegate_CreateLink on the UI thread so the drag-and-drop operation
       /// finishes before the files are processed; the second argument is passed as null.
       /// </summary>
       private void LabelTitle_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] m_files = ((string[])(e.Data.GetData(DataFormats.FileDrop)));
                    Global.Delegates.Handler_CreateLink MethodCall = new Global.Delegates.Handler_CreateLink(Delegate_CreateLink);
                    BeginInvoke(MethodCall, new object[]{m_files, null});
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-lvFiles_DragDrop: " + ex.Message);
            }
        }

        /// <summary>
        /// Resets the pending counter and prepares each dropped path one after another on the UI
        /// thread; a thrown exception stops the remaining files and is logged.
        /// </summary>
        private void Delegate_CreateLink(string[] m_files, DalveNia.ZgNode targetNode)
        {
            try
            {
                _NewLinkCount = 0;
                foreach (string file in m_files)
                {
                    Thread_CreateLink(file);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-Delegate_CreateLink: " + ex.Message);
            }
        }
        /// <summary>
        /// Activating brings the dialog forward while dragging; only file drops are offered a Copy
        /// effect, every other data format gets None.
        /// </summary>
        private void LabelTitle_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            this.Activate();
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The folder dialog opens at the stored directory; selected files are prepared one by one,
        /// with null or empty entries skipped.
        /// </summary>
        private void ButtonBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                MelroRen.RalvobexBrowser.RalvobexFolderDialogForm browser = new MelroRen.RalvobexBrowser.RalvobexFolderDialogForm(EvteNix.Global.SingleInstance.GetRalvobexSetting().DirectoryLoaction,false);
                if (browser.ShowDialog() == DialogResult.OK)
                {
                    _NewLinkCount = 0;
                    bool shown = false;
                    foreach (string m_file in browser.SelectedFiles)
                    {
                        shown = true;
                        if (shown && !string.IsNullOrEmpty(m_file))
                        {
                            Thread_CreateLink(m_file);
                        }
                    }
                }
                // The last directory is stored and the settings serialized whatever the dialog
                // returned, so a cancelled browse still remembers where the user was.
                SingleInstance.GetRalvobexSetting().DirectoryLoaction = browser.LastDirectory;
                // Serialization is done while holding the settings object's lock, serializing it
                // with any other code that locks the same instance.
                lock (SingleInstance.GetRalvobexSetting())
                {
                    SingleInstance.GetRalvobexSetting().Serialize();
                }

                // Not reached when an earlier step throws; the catch only logs.
                browser.Dispose();
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-btnBrowse_Click: " + ex.Message);
            }
        }

        /// <summary>
        /// The picker works on this form's own tables and lists, so selections it makes on the
        /// shared ObjectContact instances take effect here directly; the text box is refreshed
        /// whatever the dialog returned.
        /// </summary>
        private void ButtonSelectContact_Click(object sender, System.EventArgs e)
        {
            SelectContactsForm ContactBox = new SelectContactsForm(_ListContacts, _ListGroups, _ListContactNames, _ListGroupIDs);
            ContactBox.ShowDialog();
            this.pnlAdvanceWizard.PanelContacts.TextBoxEmails.ChangeEmailsInBox();
        }

        /// <summary>
        /// Holds the item last created or moved by SaveLinks; callers can also set it.
        /// </summary>
        public ShareItemInfo ShareInfo
        {
            get 
            {
                return _shareItemInfo;
            }
            set
            {
                _shareItemInfo = value;
            }
        }

        #endregion Eng. Events

                // Load Contacts and Groups
        #region Load Contacts and Groups

        private void LoadContacts()
        {
            try
            {
                // Records are separated by RecordSplitCharacter and columns by
                // ColumnSplitCharacter; ToCharArray makes every character of each separator string
                // a split point. Columns used: 0 record ID, 3 user ID, 5 email, 7 active flag, 10
                // registered, 11 online. A null response leaves all lists empty.
                string ContactsInfo = _AppShell.GetContactNames(_UserInfo.UserName);
                if (ContactsInfo != null)
                {
                    DataSetAPI ds = DataSetAPI.GetInstace();


                    DsSylelor.ZgClientTableRow zgClient;
                    string[] contacts = ContactsInfo.Split(Library.RecordSplitCharacter.ToCharArray());
                    string[] contact;
                    ObjectContact obj;
                    foreach (string s in contacts)
                    {
                        contact = s.Split(Library.ColumnSplitCharacter.ToCharArray());
                        // Only rows with more than one column whose column 7 is 1 are loaded; a
                        // non-numeric column 7 throws and ends the load in the catch.
                        if (contact.Length > 1 && Convert.ToInt32(contact[7]) == 1)	// Active Contact
                        {
                            
                            obj = new ObjectContact();
                            obj.SylelorContactUserID = contact[3].Trim();
                            obj.IsEmailSelected = false;
                            obj.EmailAddress = contact[5];
                            obj.SylelorContactRecordID = Convert.ToInt32(contact[0]);

                            
                            // Any value other than "0" counts as true, so "1" and " 1" both mean
                            // registered.
                            obj.IsRegistered = (contact[10] == "0" ? false : true);
                            obj.IsOnline = (contact[11] == "0" ? false : true);
                            

                            
                            // The nickname is filled only when the local client table has a row
                            // with the same email.
                            zgClient = ds.DsSylelor1.ZgClientTable.FindByUserEmail(obj.EmailAddress);   
                            if (zgClient != null)
                            {
                                obj.SylelorContactNickName = zgClient.NickName;
                            }
                            

                            // Hashtable.Add throws on a duplicate key, ignoring case, so a
                            // repeated user ID or email ends loading in the catch; with a repeated
                            // email the contact is already in the two name-keyed collections but
                            // not the email ones.
                            _ListContacts.Add(obj.SylelorContactUserID, obj);
                            _ListContactNames.Add(obj.SylelorContactUserID);
                            _ListContactsWithEmailKey.Add(obj.EmailAddress, obj);
                            _ListContactEmails.Add(obj.EmailAddress);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-LoadContacts: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets IsEmailSelected on each named contact, matching user IDs without regard to case; a
        /// name not loaded by LoadContacts yields null and the assignment throws out of the
        /// constructor.
        /// </summary>
        private void MergeContacts(string[] contactsArray)
        {
            ObjectContact objContact;
            foreach (string s in contactsArray)
            {
                objContact = (ObjectContact)this._ListContacts[s];
                objContact.IsEmailSelected = true;
            }
        }

        private void LoadGroups()
        {
            try
            {
                // Groups are parsed only when the response contains a column separator, and
                // everything up to the last MetaSplitCharacter is dropped first; the Default group
                // below is built whether or not any personal group was found.
                string GroupsInfo = _AppShell.GetGroupsByOwner(_UserInfo.UserName);

                // Add personal groups
                if (GroupsInfo.IndexOf(Library.ColumnSplitCharacter) > -1)
                {
                    GroupsInfo = GroupsInfo.Substring(GroupsInfo.LastIndexOf(Library.MetaSplitCharacter) + 1);
                    string[] Groups = GroupsInfo.Split(Library.RecordSplitCharacter.ToCharArray());
                    string[] Group;
                    foreach (string s in Groups)
                    {
                        Group = s.Split(Library.ColumnSplitCharacter.ToCharArray());
                        if (Group.Length > 0)
                        {
                            ObjGroup objGroup = new ObjGroup();
                            // Column 0 is the group ID and column 2 its name; a non-numeric ID
                            // throws and stops the whole load in the catch.
                            objGroup.GroupID = Convert.ToInt32(Group[0]);
                            objGroup.GroupName = Group[2];
                            objGroup.IsSelected = false;

                            // Members are fetched per group and parsed the same way as the contact
                            // list, matched by column 3 against the loaded user IDs.
                            string ContactsInfo = _AppShell.GetContactsInGroup(_UserInfo.UserName, objGroup.GroupID);
                            if (ContactsInfo.IndexOf(Library.ColumnSplitCharacter) > -1)
                            {
                                ContactsInfo = ContactsInfo.Substring(ContactsInfo.LastIndexOf(Library.MetaSplitCharacter) + 1);
                                string[] contacts = ContactsInfo.Split(Library.RecordSplitCharacter.ToCharArray());
                                string[] contact;

                                foreach (string contactLine in contacts)
                                {
                                    contact = contactLine.Split(Library.ColumnSplitCharacter.ToCharArray());
                                    if (contact.Length > 0 && Convert.ToInt32(contact[7]) == 1)	// Active Contact
                                    {
                                        // A member that LoadContacts did not load makes the
                                        // indexer return null, which is still added; MergeGroup
                                        // skips those null entries.
                                        objGroup.Contacts.Add(_ListContacts[contact[3]]);
                                    }
                                }
                            }
                            // A duplicate GroupID makes Add throw, which ends the load and leaves
                            // the Default group out.
                            this._ListGroups.Add(objGroup.GroupID, objGroup);
                            this._ListGroupIDs.Add(objGroup.GroupID);
                        }
                    }
                }

                // Add default group
                ObjGroup objDefaultGroup = new ObjGroup();
                // Group 0 collects the owner's contacts that belong to no personal group.
                objDefaultGroup.GroupID = 0;
                objDefaultGroup.GroupName = "Default";
                objDefaultGroup.IsSelected = false;

                string AllContactsInfo = _AppShell.GetContactsNoInGroup(_UserInfo.UserName);
                if (AllContactsInfo.IndexOf(Library.ColumnSplitCharacter) > -1)
                {
                    AllContactsInfo = AllContactsInfo.Substring(AllContactsInfo.LastIndexOf(Library.MetaSplitCharacter) + 1);
                    string[] AllContacts = AllContactsInfo.Split(Library.RecordSplitCharacter.ToCharArray());
                    string[] AllContact;

                    foreach (string contactLine in AllContacts)
                    {
                        AllContact = contactLine.Split(Library.ColumnSplitCharacter.ToCharArray());
                        if (AllContact.Length > 0 && Convert.ToInt32(AllContact[7]) == 1)	// Active Contact
                        {
                            objDefaultGroup.Contacts.Add(_ListContacts[AllContact[3]]);
                        }
                    }
                }
                this._ListGroups.Add(objDefaultGroup.GroupID, objDefaultGroup);
                this._ListGroupIDs.Add(objDefaultGroup.GroupID);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-LoadGroups: " + ex.Message);
            }
        }

        /// <summary>
        /// Marks the group selected and records its ID on every non-null member; SendMessage treats
        /// a non-empty EmailSelectedByGroups as selected, so contacts reached only through a group
        /// are still emailed. The ID must be a key in _ListGroups, or obj is null and this throws
        /// out of the constructor.
        /// </summary>
        private void MergeGroup(int groupID)
        {
            ObjGroup obj = (ObjGroup)this._ListGroups[groupID];
            obj.IsSelected = true;
            foreach (ObjectContact objContact in obj.Contacts)
            {
                if (objContact != null)
                {
                    objContact.EmailSelectedByGroups.Add(obj.GroupID);
                }
            }
        }

        #endregion Eng. Group and contacts

        /// <summary>
        /// Resets the pending counter, then prepares each path synchronously in array order.
        /// </summary>
        private void LinksBinding(string[] filesArray)
        {
            this._NewLinkCount = 0;
            foreach (string filePath in filesArray)
            {
                Thread_CreateLink(filePath);
            }
        }

        /// <summary>
        /// Runs on the calling thread. A path that is neither an existing file nor directory shows
        /// message 30 with the path. Otherwise the counter goes up and every branch of the switch
        /// brings it back down; a single file goes 0 to 1 (wait cursor) and back to 0, and
        /// AddLinkToListView then restores the default cursor.
        /// </summary>
        private void Thread_CreateLink(string filePath)
        {
            try
            {
                if (File.Exists(filePath) || System.IO.Directory.Exists(filePath))
                {
                    if (this._NewLinkCount == 0)
                    {
                        this.Cursor = Cursors.WaitCursor;
                    }
                    this._NewLinkCount++;

                    // ShareItem_Prepare receives the user, the dialog's group and the path; its
                    // result selects the branch below.
                    ZaprXmlDB xmlDB = ZaprXmlDB.GetInstance();
                    ShareItemInfo info = new ShareItemInfo();
                    info.UserID = _UserInfo.ZWSUserRecordID;
                    info.GroupID = _groupID;
                    info.LocalPath = filePath;
                    ZaprXmlDB.ShareItemPrepareResult result = xmlDB.ShareItem_Prepare(info);
                    // Security is set to Public after preparing, so every prepared link starts
                    // public until the user changes its panel.
                    info.Security = ShareItemSecurity.Public;
                    switch (result)
                    {
                        case ZaprXmlDB.ShareItemPrepareResult.Successed:
                            // The URL combines the user name with info.IsDir, info.HashCode and
                            // info.GroupID as they stand after ShareItem_Prepare.
                            info.Url = SingleInstance.CreateURL(_UserInfo.UserName, info.IsDir, info.HashCode, info.GroupID);
                            this._NewLinkCount--;
                            this.AddLinkToListView(info);
                            break;

                        // The cursor is reset here directly because no panel is added on this
                        // path.
                        case ZaprXmlDB.ShareItemPrepareResult.ExsitingLink:
                            // Show an error message that item is exists.
                            XmlDB_ShowError(39, new string[] { info.LocalPath });
                            this._NewLinkCount--;
                            this.Cursor = Cursors.Default;
                            break;
                        // Any other prepare result drops the file without a message, only
                        // restoring the cursor.
                        default:
                            this._NewLinkCount--;
                            this.Cursor = Cursors.Default;
                            break;
                    }
                }
                else { _MessageController.CallMessage(30, new string[] { filePath }); }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-Thread_CreateLink: " + ex.Message);
            }
        }


        /// <summary>
        /// Completion callback for a Handler_CreateZaprLink started with BeginInvoke, so it runs on
        /// a worker thread. It decrements the counter, calls EndInvoke to collect the result, and
        /// polls every 10 ms until Load has run, because Control.BeginInvoke needs the window
        /// handle; then the result is marshalled to the UI-thread overload of AddLinkToListView.
        /// </summary>
        private void EndInvoke_CreateLink(IAsyncResult result)
        {
            try
            {
                _NewLinkCount--;

                AsyncResult ar = (AsyncResult)result;
                if (ar.AsyncDelegate is Global.Delegates.Handler_CreateZaprLink)
                {
                    /// Release Delegate
                    Global.ObjectCreator.LinkCreateOject linkObject = ((Global.Delegates.Handler_CreateZaprLink)ar.AsyncDelegate).EndInvoke(result);
                    while (!_IsFormLoaded)
                    {
                        Thread.Sleep(10);
                    }

                    this.BeginInvoke(new Global.Delegates.Handler_AddLinkToListView(this.AddLinkToListView), new object[] { linkObject });
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-EndInvoke_CreateLink: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles a LinkCreateOject result: Successed adds the link panel and enables Apply only
        /// for a NotSaved link; a refused add and LinkExists show message 39, Failed 33 and
        /// FailToHashFile 32, each with the local path. In edit mode each call counts toward
        /// iEditLinkCount before the result is handled.
        /// </summary>
        private void AddLinkToListView(Global.ObjectCreator.LinkCreateOject objectLink)
        {
            if (this._IsForLinkEdit)
            {
                this.iAddLinkTimes++;
                if (this.iAddLinkTimes >= this.iEditLinkCount)
                {
                    this._IsForLinkEdit = false;
                }
            }
            if (objectLink.Result == Global.ObjectCreator.LinkCreateResult.Successed)
            {
                if (this.pnlAdvanceWizard.PanelLinks.AddLink(objectLink.LinkObject))
                {
                    if (objectLink.LinkObject.DBStatus == ObjectLink.DBStatusType.NotSaved)
                    {
                        this.pnlAdvanceWizard.ButtonApply.Active = true;
                    }
                }
                else
                {
                    _MessageController.CallMessage(39, new string[] { objectLink.LinkObject.LocalPath });
                }
            }
            else if (objectLink.Result == Global.ObjectCreator.LinkCreateResult.LinkExists)
            {
                _MessageController.CallMessage(39, new string[] { objectLink.LinkObject.LocalPath });
            }
            else if (objectLink.Result == Global.ObjectCreator.LinkCreateResult.Failed)
            {
                _MessageController.CallMessage(33, new string[] { objectLink.LinkObject.LocalPath });
            }
            else if (objectLink.Result == Global.ObjectCreator.LinkCreateResult.FailToHashFile)
            {
                _MessageController.CallMessage(32, new string[] { objectLink.LinkObject.LocalPath });
            }
            // The cursor goes back to default only when nothing is pending, so an earlier finished
            // link does not cancel the wait cursor of later ones.
            if (this._NewLinkCount == 0)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The edit flag is read after the increment but before the reset, so the last edited item
        /// is still created as an edit panel. Example with two items: the first call gives 1 and
        /// the second 2; both panels are edit panels and the flag clears after the second. With no
        /// edit items both counts are 0 and the flag stays false.
        /// </summary>
        private void AddLinkToListView(ShareItemInfo info)
        {
            if (this._IsForLinkEdit)
            {
                this.iAddLinkTimes++;
            }
            CreateLinkInfoPanel(this._IsForLinkEdit, info);
            if (this.iAddLinkTimes >= this.iEditLinkCount)
            {
                this._IsForLinkEdit = false;
            }
            if (this._NewLinkCount == 0)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the item's fields into a new panel named by the item's HashCode; Data keeps the
        /// ShareItemInfo so SaveLinks can write it back. Secured items show their password and
        /// public ones an empty password; edit panels start Saved and new ones NotSaved, and
        /// SaveLinks writes an edit panel only once its status is Modified.
        /// </summary>
        private void CreateLinkInfoPanel(bool isForEdit, ShareItemInfo info)
        {
            LinkInfoPanel linkInfoPanel = new LinkInfoPanel(isForEdit,info.GroupID,info);
            linkInfoPanel.Name = info.HashCode;
            linkInfoPanel.LocalPath = info.LocalPath;
            linkInfoPanel.FileName = info.FileName;
            linkInfoPanel.Title = info.Title;
            linkInfoPanel.Description = info.Description;
            linkInfoPanel.Tags = info.Tags;

            if (info.Security == ShareItemSecurity.Secured)
            {
                linkInfoPanel.IsPublic = false;
                linkInfoPanel.IsSecure = true;
                linkInfoPanel.Password = info.Password;
             }
            else
            {
                linkInfoPanel.IsPublic = true;
                linkInfoPanel.IsSecure = false;
                linkInfoPanel.Password = "";
            }
            linkInfoPanel.IsDir = info.IsDir;
            linkInfoPanel.Thumbnail = info.Thumbnail;
            linkInfoPanel.Url = info.Url;
            linkInfoPanel.FileSize = info.FileSize;
            linkInfoPanel.LastModify = info.LastModifyDateTime;
            if (isForEdit)
            {
                linkInfoPanel.Status = ObjectLink.DBStatusType.Saved;
            }
            else
            {
                linkInfoPanel.Status = ObjectLink.DBStatusType.NotSaved;
            }

            try
            {
                // The combo's Tag points back to the panel so the shared SelectedIndexChanged
                // handler can find it. The handler is attached before any item is added, so each
                // SelectedIndex set below already updates the secure controls.
                ComboBox cbx = linkInfoPanel.ComboBoxGroup;
                cbx.Tag = linkInfoPanel;
                cbx.SelectedIndexChanged += new EventHandler(LinkPanel_ComboBoxGroup_SelectedIndexChanged);

                cbx.DisplayMember = "Display";
                cbx.ValueMember = "Value";
                // First entry is the personal sharing space with value -1 and no GroupInfo;
                // SaveLinks maps a null GroupInfo to group -1.
                ComboBoxItemWithValue<int, GroupInfo> item = new ComboBoxItemWithValue<int, GroupInfo>(local.getString("Form",
                    "LoginPanel_GroupSharePanel_Caption_MySharingSpace"), -1, null);
                cbx.Items.Add(item);

                // The preselected entry is the one matching the dialog's group. A group that is
                // not in the list selects the personal sharing space.
                if (_groupID == -1)
                {
                    cbx.SelectedIndex = cbx.Items.Count - 1;
                    linkInfoPanel.OriginGroupName = item.Display;
                }

                // Example: _groupID 5 with stored groups 3 and 5 gives items [personal, 3, 5];
                // index 2 is selected and OriginGroupName becomes group 5's name.
                ZaprXmlDB xmlDB = ZaprXmlDB.GetInstance();
                GroupInfo[] groups = xmlDB.Group_List(_UserInfo.ZWSUserRecordID);
                if (groups != null && groups.Length > 0)
                {
                    foreach (GroupInfo gInfo in groups)
                    {
                        item = new ComboBoxItemWithValue<int, GroupInfo>(gInfo.Name, gInfo.GroupID, gInfo);
                        cbx.Items.Add(item);

                        if (_groupID == gInfo.GroupID)
                        {
                            cbx.SelectedIndex = cbx.Items.Count - 1;
                            linkInfoPanel.OriginGroupName = item.Display;
                        }
                    }
                }
                // A _groupID matching no stored group leaves nothing selected, so index 0 is
                // chosen, but OriginGroupName stays unset.
                if (cbx.SelectedIndex < 0)
                {
                    cbx.SelectedIndex = 0;
                }
            }
            catch (Exception) { }


            // Tab order for the new panel continues from the links panel's current tab stop and
            // start index.
            linkInfoPanel.LinkInfoPanel_Init(
                this.pnlAdvanceWizard.PanelLinks.tstop,
                this.pnlAdvanceWizard.PanelLinks.starttabindex);
            // AddLink returning false shows message 39 and leaves the panel out; Apply is enabled
            // only for new, unsaved panels.
            if (this.pnlAdvanceWizard.PanelLinks.AddLink(linkInfoPanel))
            {
                if (!isForEdit)
                {
                    this.pnlAdvanceWizard.ButtonApply.Active = true;
                }
            }
            else
            {
                XmlDB_ShowError(39, new string[] { info.LocalPath });
            }
        }

        /// <summary>
        /// Security controls are shown only when the personal sharing space (value -1) is selected.
        /// </summary>
        private void LinkPanel_ComboBoxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cbx = (ComboBox)sender;
            LinkInfoPanel panel = (LinkInfoPanel)cbx.Tag;
            ComboBoxItemWithValue<int, GroupInfo> item = (ComboBoxItemWithValue<int, GroupInfo>)cbx.SelectedItem;

            panel.ShowSecureControls(item.Value == -1);
        }

        public event Global.Delegates.Handler_ShareListView_New evtShareListViewNew;

        public event Global.Delegates.Handler_ShareListView_Edit evtShareListViewEdit;

        /// <summary>
        /// Walks the link panels, copies the edited title, description, tags and thumbnail back
        /// into each panel's ShareItemInfo and adds its entry to the three pipe lists. The target
        /// group comes from the combo's GroupInfo, -1 when it has none. Edit panels are written
        /// only when Modified; new panels are created and then switched to edit mode, so a second
        /// Apply modifies rather than duplicating. An exception stops the remaining panels; the
        /// cursor is always restored.
        /// </summary>
        private void SaveLinks()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int newCreated = 0;
                int modified = 0;
                _LinkName = "";
                _LinkDescription = "";
                _LinkTitle = "";

                ZaprXmlDB xmlDB = ZaprXmlDB.GetInstance();

                foreach (Control cntrl in this.pnlAdvanceWizard.PanelLinks.LinkControls)
                {
                    if (cntrl is LinkInfoPanel)
                    {
                        LinkInfoPanel panel = (LinkInfoPanel)cntrl;
                        ShareItemInfo info = (ShareItemInfo)panel.Data;
                        info.Title = panel.Title;
                        info.Description = panel.Description;
                        // Tags are normalised through Library.TagRebuild before storing.
                        info.Tags = Library.TagRebuild(panel.Tags);
                        info.Thumbnail = panel.Thumbnail;

                        this._LinkName += info.FileName + "|";
                        this._LinkDescription += info.Description + "|";
                        this._LinkTitle += info.Title + "|";


                        if (panel.IsPublic)
                        {
                            info.Security = ShareItemSecurity.Public;
                            info.Password = "";
                        }
                        else
                        {
                            info.Security = ShareItemSecurity.Secured;
                            info.Password = panel.Password;
                        }

                        ComboBoxItemWithValue<int, GroupInfo> comboBoxItem = (ComboBoxItemWithValue<int, GroupInfo>)panel.ComboBoxGroup.SelectedItem;
                        int newGroupID = -1;
                        if (comboBoxItem.Data != null)
                        {
                            newGroupID = comboBoxItem.Data.GroupID;
                        }

                        if (panel.IsForEdit)
                        {
                            if (panel.Status == ObjectLink.DBStatusType.Modified)
                            {
                                info.LastModifyDateTime = System.DateTime.Now;

                                // Modified info, update it
                                if (newGroupID != panel.OriginGroupID)
                                { //Share in different path
                                    ShareItemInfo oldInfo = xmlDB.ShareItem_GetInfo(info.UserID, newGroupID, info.HashCode);
                                    if (oldInfo == null)
                                    {
                                        // Listeners of d are told about the removal before the
                                        // group changes, so they get the item with its old
                                        // GroupID.
                                        if (xmlDB.ShareItem_Remove(info))
                                        { //Remove old link
                                            if (d != null)
                                            {
                                                d(info);
                                            }
                                        }
                                        info.GroupID = newGroupID; // Change to new groupID
                                        if (xmlDB.ShareItem_New(info))
                                        {
                                            if (evtShareListViewNew != null)
                                            {
                                                // The second argument is passed as true on both
                                                // creation paths.
                                                evtShareListViewNew.Invoke(info, true);
                                            }
                                        }
                                        _shareItemInfo = info;
                                        panel.Status = ObjectLink.DBStatusType.Saved;
                                    }
                                    else
                                    {
                                        Global.ErrorMessage.ErrorMessage errMsg = new Global.ErrorMessage.ErrorMessage(this);
                                        errMsg.CallMessage(53, new string[] { info.LocalPath, comboBoxItem.Display, panel.OriginGroupName });
                                    }
                                }
                                else
                                {
                                    // Same group: the item is modified in place and
                                    // evtShareListViewEdit raised only when ShareItem_Modify
                                    // succeeds; on failure the panel stays Modified.
                                    if (xmlDB.ShareItem_Modify(info))
                                    {
                                        if (evtShareListViewEdit != null)
                                        {
                                            evtShareListViewEdit.Invoke(info);
                                        }
                                        panel.IsForEdit = true;
                                        panel.Status = ObjectLink.DBStatusType.Saved;
                                    }
                                }
                                modified++;
                            }
                        }
                        else
                        { // New item

                            // A new item takes the combo's group, which may differ from the
                            // dialog's _groupID when the user changed it.
                            info.GroupID = newGroupID;
                            ShareItemInfo oldInfo = xmlDB.ShareItem_GetInfo(info.UserID, newGroupID, info.HashCode);
                            if (oldInfo == null)
                            {
                                if (xmlDB.ShareItem_New(info))
                                {
                                    // The thumbnail is generated and stored only after the item
                                    // exists in the store.
                                    XmlDB_SetThumbNail(info);
                                    if (evtShareListViewNew != null)
                                    {
                                        evtShareListViewNew.Invoke(info, true);
                                    }
                                    newCreated++;
                                    panel.IsForEdit = true;
                                    // Marking the panel saved and in edit mode means the next
                                    // Apply writes it only when the user modifies it again.
                                    panel.ActiveLink();
                                    panel.Status = ObjectLink.DBStatusType.Saved;
                                    _shareItemInfo = info;
                                }
                                else
                                { // Save this link unsuccessfuly
                                    _MessageController.CallMessage(33, null);
                                }
                            }
                            else
                            {
                                Global.ErrorMessage.ErrorMessage errMsg = new Global.ErrorMessage.ErrorMessage(this);
                                errMsg.CallMessage(53, new string[] { info.LocalPath, comboBoxItem.Display, panel.OriginGroupName });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-SaveLinks: " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves through panel.LinkInfo and the app shell instead of the XML store. NotSaved links
        /// are added with AddLinks or AddDirectory depending on IsDirection, get their thumbnail
        /// and are assigned to each contact with IsEmailSelected; Modified links are rewritten with
        /// ModifyLink.
        /// </summary>
        private void SaveLinks_old()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                int newCreated = 0;
                int modified = 0;
                _LinkName = "";
                _LinkDescription = "";
                _LinkTitle = "";
                foreach (Control cntrl in this.pnlAdvanceWizard.PanelLinks.LinkControls)
                {
                    if (cntrl is LinkInfoPanel)
                    {
                        LinkInfoPanel panel = (LinkInfoPanel)cntrl;
                        this._LinkName += panel.LinkInfo.FileName + "|";
                        this._LinkDescription += panel.LinkInfo.Comment + "|";
                        this._LinkTitle += panel.LinkInfo.DisplayName + "|";

                        bool isPublic = panel.IsPublic;
                        bool isSecure = panel.IsSecure;


                        if (isPublic)
                        {
                            panel.LinkInfo.Security = ObjectLink.SecurityType.Default;
                        }
                        else if (isSecure)
                        {
                            panel.LinkInfo.Security = ObjectLink.SecurityType.eClient;
                        }

                        if (panel.LinkInfo.DBStatus == ObjectLink.DBStatusType.NotSaved)
                        {
                            int dblinkKey = -1;
                            if (!panel.LinkInfo.IsDirection)
                            {

                                // Errors from SaveUserItems are swallowed so the local add below
                                // still runs.
                                try
                                {
                                    // For SideMenu
                                    SingleInstance.GetZWSInstance().SaveUserItems(panel.LinkInfo.FileHashCode, panel.LinkInfo.DisplayName, panel.LinkInfo.IsDirection ? 1 : 0, panel.LinkInfo.Comment, panel.LinkInfo.FileName);
                                }
                                catch (Exception)
                                { }

                                dblinkKey = _AppShell.AddLinks(panel.LinkInfo);
                            }
                            else
                            {
                                try
                                {
                                    // For SideMenu
                                    SingleInstance.GetZWSInstance().SaveUserItems(panel.LinkInfo.FileHashCode, panel.LinkInfo.DisplayName, panel.LinkInfo.IsDirection ? 1 : 0, panel.LinkInfo.Comment, panel.LinkInfo.FileName);
                                }
                                catch (Exception)
                                { }

                                dblinkKey = _AppShell.AddDirectory(panel.LinkInfo);
                            }
                            // A return of -6 or -7 is handled as failure with message 33; any
                            // other value is kept as the link's local key.
                            if (dblinkKey == -6 || dblinkKey == -7)
                            {
                                _MessageController.CallMessage(33, null);
                            }
                            else
                            {
                                newCreated++;
                                panel.LinkInfo.LoalDBKey = dblinkKey;
                                panel.LinkInfo.DBStatus = ObjectLink.DBStatusType.Saved;
                                panel.ActiveLink();

                                // set thumb
                                SetThumbNail(panel.LinkInfo);

                                _LastLinkInfo = panel.LinkInfo;

                                // Merge
                                ObjectContact objContact;
                                foreach (string s in this._ListContactNames)
                                {
                                    objContact = (ObjectContact)_ListContacts[s];
                                    if (objContact.IsEmailSelected)
                                    {
                                        _AppShell.AddItemToContact(_UserInfo.UserName, dblinkKey, objContact.SylelorContactRecordID);
                                    }
                                }
                            }
                        }
                        else if (panel.LinkInfo.DBStatus == ObjectLink.DBStatusType.Modified)
                        {
                            // When no local key is known it is looked up by file hash; column 10
                            // of the last record holds the key, and a response without a column
                            // separator leaves it at -1.
                            if (panel.LinkInfo.LoalDBKey == -1)
                            {
                                string itemList = _AppShell.ItemFromHash(panel.LinkInfo.FileHashCode, _UserInfo.UserName);
                                if (itemList.IndexOf(Library.ColumnSplitCharacter) > -1)
                                {
                                    itemList = itemList.Substring(itemList.LastIndexOf(Library.MetaSplitCharacter) + 1);
                                    string[] items = itemList.Split(Library.ColumnSplitCharacter.ToCharArray());
                                    panel.LinkInfo.LoalDBKey = Convert.ToInt32(items[10]);
                                }
                            }

                            panel.LinkInfo.DateModified = System.DateTime.Now;
                            if (panel.IsPublic)
                            {
                                panel.LinkInfo.Security = ObjectLink.SecurityType.Default;
                            }
                            else if (panel.IsSecure)
                            {
                                panel.LinkInfo.Security = ObjectLink.SecurityType.eClient;
                            }


                            try
                            {
                                // For SideMenu
                                SingleInstance.GetZWSInstance().SaveUserItems(panel.LinkInfo.FileHashCode, panel.LinkInfo.DisplayName, panel.LinkInfo.IsDirection ? 1 : 0, panel.LinkInfo.Comment, panel.LinkInfo.FileName);
                            }
                            catch (Exception)
                            { }

                            _AppShell.ModifyLink(panel.LinkInfo);
                            SetThumbNail(panel.LinkInfo);
                            panel.LinkInfo.DBStatus = ObjectLink.DBStatusType.Saved;
                            modified++;
                        }
                    }
                }
                StringBuilder sb = new StringBuilder();
                if (newCreated > 0)
                {
                    sb.Append(newCreated.ToString());
                    sb.Append(" new links created. ");
                }
                if (modified > 0)
                {
                    sb.Append(modified.ToString());
                    sb.Append(" links modified. ");
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-SaveLinks: " + ex.Message);
            }
        }

        /// <summary>
        /// Directories send their stored ThumbnailBytes; files get a thumbnail only for jpg, bmp,
        /// gif, jpeg, wmf or png extensions, compared after ToLower so "PHOTO.JPG" qualifies.
        /// Errors are logged.
        /// </summary>
        private void SetThumbNail(ObjectLink m_ObjectLink)
        {
            try
            {
                TraceLog.WriteToTrace("SetThumbNail: " + m_ObjectLink.DisplayName + " " + m_ObjectLink.LoalDBKey.ToString());
                if (m_ObjectLink.IsDirection)
                {
                    this._AppShell.SetThumbNail(m_ObjectLink.LoalDBKey, m_ObjectLink.ThumbnailBytes);
                }
                else
                {
                    string srcFile = m_ObjectLink.LocalPath;
                    try
                    {
                        // LocalPath is first passed through Library.Decrypt; when that throws, the
                        // path is used as it stands.
                        srcFile = Library.Decrypt(srcFile);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }

                    FileInfo fileInfo = new FileInfo(srcFile);
                    if (fileInfo.Extension.ToLower() == ".jpg" ||
                        fileInfo.Extension.ToLower() == ".bmp" ||
                        fileInfo.Extension.ToLower() == ".gif" ||
                        fileInfo.Extension.ToLower() == ".jpeg" ||
                        fileInfo.Extension.ToLower() == ".wmf" ||
                        fileInfo.Extension.ToLower() == ".png")
                    {
                        byte[] thumbNail = new ThumbNail().GetThumbNailBytes_New(fileInfo.FullName);
                        this._AppShell.SetThumbNail(m_ObjectLink.LoalDBKey, thumbNail);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-SetThumbNail: " + ex.Message);
            }
        }


        /// <summary>
        /// SaveLinks runs first so the pipe lists and saved state are current when SendMessage
        /// builds the emails; DialogResult OK then closes the dialog whatever the save or send
        /// produced.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            this.SaveLinks();
            this.SendMessage();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Nothing is sent without an internet connection beyond message 42. Each link panel
        /// contributes its URL with a trailing comma and its password with a trailing newline, so
        /// the two lists line up. Example: public A and secured B with password "x" give
        /// "urlA,urlB," and "\nx\n", and the password list is sent because B is secured.
        /// </summary>
        private void SendMessage()
        {
            try
            {
                if (!Library.IsInternetConnected)
                {
                    _MessageController.CallMessage(42, null);
                    return;
                }

                StringBuilder strbLinks = new StringBuilder();
                StringBuilder strbPasswords = new StringBuilder();
                bool isSecure = false;
                foreach (Control cntrl in this.pnlAdvanceWizard.PanelLinks.LinkControls)
                {
                    if (cntrl is LinkInfoPanel)
                    {
                        LinkInfoPanel panel = (LinkInfoPanel)cntrl;
                        strbLinks.Append(panel.Url);
                        strbLinks.Append(",");
                        strbPasswords.Append(panel.Password);
                        strbPasswords.Append("\n");
                        // isSecure stays set once any panel is secured, so the password list is
                        // included for all links when at least one link is protected.
                        isSecure = isSecure || panel.IsSecure;

                    }
                }
                // With no link panels nothing is sent and _EmailSentString keeps its previous
                // value.
                if (strbLinks.Length > 0)
                {
                    this.Cursor = Cursors.WaitCursor;

                    StringBuilder strbEmails = new StringBuilder();
                    foreach (string s in this._ListContactNames)
                    {
                        ObjectContact objContact = (ObjectContact)this._ListContacts[s];
                        // A contact selected directly and through a group appears once in
                        // _ListContactNames, so it gets one email.
                        if (objContact.IsEmailSelected || objContact.EmailSelectedByGroups.Count > 0)
                        {
                            bool flag = false;
                            try
                            {
                                // Each recipient gets a separate call; the language code is
                                // lowercased and a thrown error is logged, leaving that recipient
                                // out of _EmailSentString.
                                flag = SingleInstance.GetZWSInstance().SendEmailNotificationLangPassword(_UserInfo.UserName, objContact.EmailAddress, _UserInfo.UserEmail, strbLinks.ToString(), this._PersonalMessage, _LinkName, _LinkTitle, _LinkDescription,local.getCurrentLanguage().ToLower(),isSecure?strbPasswords.ToString():"");
                            }
                            catch (Exception ex)
                            {
                                TraceLog.WriteToExceptionLog("AddLinkForm-SendEmailNotification: " + ex.Message);
                            }
                            if (flag) { strbEmails.Append(objContact.EmailAddress); strbEmails.Append(","); }
                        }
                    }

                    // Addresses typed into the email box are sent the same notification after the
                    // contact list.
                    foreach (string email in pnlAdvanceWizard.PanelContacts.TextBoxEmails.ListCustomEmails)
                    {
                        bool flag = false;
                        try
                        {
                            flag = SingleInstance.GetZWSInstance().SendEmailNotificationLangPassword(_UserInfo.UserName, email, _UserInfo.UserEmail, strbLinks.ToString(), this._PersonalMessage, _LinkName, _LinkTitle, _LinkDescription,local.getCurrentLanguage().ToLower(), isSecure ? strbPasswords.ToString() : "");
                        }
                        catch (Exception ex)
                        {
                            TraceLog.WriteToExceptionLog("AddLinkForm-SendEmailNotification: " + ex.Message);
                        }
                        if (flag) { strbEmails.Append(email); strbEmails.Append(","); }
                    }

                    this._EmailSentString = strbEmails.ToString();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-SendMessage: " + ex.Message);
            }
        }
        /// <summary>
        /// Read by the caller after the dialog closes; empty until SendMessage has sent at least
        /// one email.
        /// </summary>
        public string EmailSentString
        {
            get { return this._EmailSentString; }
        }
        public ObjectLink LastLinkInfo
        {
            get { return this._LastLinkInfo; }
        }


        /// <summary>
        /// Apply saves without sending email or closing, then disables itself until a new unsaved
        /// link is added.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            SaveLinks();
            this.pnlAdvanceWizard.ButtonApply.Active = false;
        }

        /// <summary>
        /// Releases EndInvoke_CreateLink's wait for the window to exist.
        /// </summary>
        private void AddShareAdvanceForm_Load(object sender, System.EventArgs e)
        {
            this._IsFormLoaded = true;
        }

        private void XmlDB_ShowError(int errorCode, string[] param)
        {
            this._MessageController.CallMessage(errorCode, param);
        }

        /// <summary>
        /// Only files that ThumbNail reports as images get a thumbnail, which is put into info and
        /// saved to the store; any error is logged and the item stays saved without one.
        /// </summary>
        private void XmlDB_SetThumbNail(ShareItemInfo info)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(info.LocalPath);
                ThumbNail tb = ThumbNail.GetThumbNailInstance();
                if (tb.IsImageFile(info.LocalPath))
                {
                    info.Thumbnail = new ThumbNail().GetThumbNailBytes_New(fileInfo.FullName);
                    ZaprXmlDB xmlDB = ZaprXmlDB.GetInstance();
                    xmlDB.ShareItem_SetThumbnail(info);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-SetThumbNail: " + ex.Message);
            }
        }
    }
}
#endregion AddShareAdvanceForm
