/*
 * Runs a step-by-step wizard that shares one local file, optionally with a group, and then e-mails
 * its link to chosen contacts. The constructor prepares the share item through XmlDB_LoadLink,
 * then builds contact and group tables from delimited strings returned by the AppShell. It marks
 * any preselected contacts or group and fills the group combo box. From then on, each Next, Back
 * or Cancel click goes to SwtichWizard, which acts on the current step. Leaving the title step
 * stores the item through XmlDB_SaveLink, and a later step sends the e-mails in SendMessage.
 * _shareItemInfo, the contact tables and the combo selection carry state between steps, and
 * callers read the outcome from DialogResult and ShareInfo.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using Sylelor.ContentSharing.Shell;

using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using MelroRen.RalvobexBrowser;
using Ralvobex.ContentSharing.XmlDB;
using Sylelor.ContentSharing.ZWSAPI;

namespace EvteNix
{
	/// <summary>
	/// Modal wizard form; callers tell the outcome apart by DialogResult (OK, Cancel, Abort or
	/// Retry) and read the stored item through ShareInfo.
	/// </summary>
	public class AddShareBasicForm : System.Windows.Forms.Form
	{
		// Global variables
		private EvteNix.Global.UserInstanceInfo _UserInfo;
		/// <summary>
		/// ObjectLink used by the LoadLink, GetLink and SaveLink path, by Restart and by the
		/// LinkInfo property; the XmlDB path works on _shareItemInfo instead.
		/// </summary>
		private ObjectLink _LinkInfo;
		/// <summary>
		/// Contacts keyed by column 3 of each contact row, compared case-insensitively. The same
		/// ObjectContact instances are also stored in _ListContactsWithEmailKey, so marking one as
		/// selected shows through both tables.
		/// </summary>
		private Hashtable _ListContacts = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// Keys of _ListContacts in load order; SendMessage walks this list rather than the
		/// hashtable.
		/// </summary>
		private ArrayList _ListContactNames = new ArrayList();
		/// <summary>
		/// ObjGroup values keyed by boxed int group ID; ID 0 is the "Default" group of contacts
		/// that are in no group.
		/// </summary>
		private Hashtable _ListGroups = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// Group IDs in load order, passed to SelectContactsForm together with _ListGroups.
		/// </summary>
		private ArrayList _ListGroupIDs = new ArrayList();
		/// <summary>
		/// Same contacts keyed by e-mail address. Hashtable.Add throws on a repeated key, and the
		/// catch in LoadContacts then ends loading at that row.
		/// </summary>
		private Hashtable _ListContactsWithEmailKey = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// E-mail addresses in load order, handed to the e-mail text box.
		/// </summary>
		private ArrayList _ListContactEmails = new ArrayList();
		private AppShell _AppShell;
		/// <summary>
		/// File name without its folder, set by GetLink and used by SaveLink and
		/// LoadTitleAndDescription.
		/// </summary>
		private string _LinkName;
		private EvteNix.Global.ErrorMessage.ErrorMessage _MessageController;
		/// <summary>
		/// Item being shared. XmlDB_LoadLink sets it once preparation succeeds, XmlDB_SaveLink
		/// stores it, and a Cancel on the first two steps sets it to null, so ShareInfo then
		/// returns null.
		/// </summary>
		private ShareItemInfo _shareItemInfo;
		/// <summary>
		/// Group passed by the caller, where -1 stands for the user's own sharing space;
		/// XmlDB_LoadLink reads it while the combo box is still empty.
		/// </summary>
		private int _groupID;

		private System.ComponentModel.IContainer components;
		private MelroRen.RalvobexPanels.BasicShare.BasicShareWizard pnlBody;

		/// <summary>
		/// The order of the steps below matters: the link is prepared before the combo box exists,
		/// and contacts must be loaded before groups and before any merge.
		/// </summary>
		public AddShareBasicForm(int groupID, string[] filesArray,
			string[] contactsArray,
			int contactGroupID,
			EvteNix.Global.UserInstanceInfo userInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be set before XmlDB_LoadLink, which falls back to this value while the combo
			// box is empty.
			_groupID = groupID;

			_AppShell = EvteNix.Global.SingleInstance.GetAppShell();

            // The designer gives HelpLink as a relative path; prefixing it with the configured
            // domain makes it a full address.
            string domain = _AppShell.GetPropertyValue(Library.DomainURL);
            pnlBody.HelpLink = domain + pnlBody.HelpLink;
			
			this.Icon = MelroRen.Images.Images.GetAppIcon();

			// The error messenger is tied to this form and is disposed in Dispose.
			_MessageController = new EvteNix.Global.ErrorMessage.ErrorMessage(this);
			
			_UserInfo = userInfo;
						
			// Button handlers are wired before anything can enable the Next button.
			ConfigureEvents();

			// step 1 : load link
			XmlDB_LoadLink(filesArray);

			// LoadGroups looks up each group member in _ListContacts, so contacts have to be
			// loaded first; an ID it cannot find adds a null member.
			LoadContacts();
			LoadGroups();

			// Each given ID must be a key in _ListContacts: an unknown ID returns null, and the
			// cast and assignment in MergeContacts then throw out of the constructor, since
			// nothing there catches them.
			if (contactsArray!=null && contactsArray.Length>0)
			{
				MergeContacts(contactsArray);
			}

			// -1 means no group is preselected; any other value must be a key in _ListGroups for
			// the same reason.
			if (contactGroupID!=-1)
			{
				MergeGroup(contactGroupID);
			}

			// The text box gets the e-mail tables before LoadEmails, so the contacts already
			// marked by the merges above appear in it.
			pnlBody.PanelWizard4.TextBoxEmails.ListContactsWithEmailKey = _ListContactsWithEmailKey;
			pnlBody.PanelWizard4.TextBoxEmails.ListContactEmails = _ListContactEmails;
			pnlBody.PanelWizard4.TextBoxEmails.LoadEmails();

			try
			{
				// Items are ComboBoxItemWithValue objects: Display is the shown text, and Value is
				// the group ID, with -1 for the user's own space.
				ComboBox comboBox = pnlBody.PanelWizard1.cmbxGroup;
				comboBox.SelectedIndexChanged += new System.EventHandler(ComboBoxGroup_SelectedIndexChanged);
				comboBox.DisplayMember = "Display";
				comboBox.ValueMember = "Value";

				// The user's own space is always item 0, with value -1 and no GroupInfo.
				comboBox.Items.Add(new MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo>(Ralvobex.ContentSharing.Localization.local.getString("Form", "LoginPanel_GroupSharePanel_Caption_MySharingSpace"), -1, null));
				
				if(groupID == -1)
				{
					// With one item in the list, this selects index 0.
					comboBox.SelectedIndex = comboBox.Items.Count - 1;
				}

				ZaprXmlDB db = ZaprXmlDB.GetInstance();
				// Groups come from the local XmlDB for the user's record ID, not from the AppShell
				// group strings that LoadGroups reads.
				Ralvobex.ContentSharing.XmlDB.GroupInfo[] groups = db.Group_List(_UserInfo.ZWSUserRecordID);
				if(groups != null && groups.Length > 0)
				{
					foreach(Ralvobex.ContentSharing.XmlDB.GroupInfo group in groups)
					{
						comboBox.Items.Add(new MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo>(group.Name, group.GroupID, group));
						
						if(groupID == group.GroupID)
						{
							// The item just added is the last one, so Count - 1 selects the group
							// whose ID matches the one passed in.
							comboBox.SelectedIndex = comboBox.Items.Count - 1;
						}						
					}					
				}
				// A groupID that matches no listed group selects the user's own sharing space, so
				// that SelectedItem is never null later.
				if(comboBox.SelectedIndex < 0)
				{
					comboBox.SelectedIndex = 0;
				}
			}
			catch (Exception )
			{
			}

			// Dispose_Language removes this handler again; without that, the static language event
			// would keep the form alive.
			Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange +=new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
			// Setting the title on Load is skipped when the process is named devenv, which is the
			// designer host.
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
			{
				Load += new EventHandler(this.Load_InitLanguage);
			}
		}

		/// <summary>
		/// Called from Dispose so that the language-change subscription made in the constructor
		/// does not outlive the form.
		/// </summary>
		protected void Dispose_Language(bool disposing)
		{
			if (disposing)
			{
				Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -=new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
			}
		}

		/// <summary>
		/// One-shot handler: it sets the localized title on the first Load, then removes itself.
		/// </summary>
		private void Load_InitLanguage(object sender, EventArgs e)
		{
			OnLanguageChange();
			this.Load -= new EventHandler(this.Load_InitLanguage);
		}
	
		public void OnLanguageChange()
		{
			Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Title");
		}

		/* When user selected a file, we will preparing for the link information
		 */
		private void LoadLink(string[] files)
		{
			// Each call starts a fresh ObjectLink, so any values from an earlier file are dropped.
			_LinkInfo = new ObjectLink();

			if (files!=null && files.Length!=0)
			{
				string localPath = files[0];
				GetLink(localPath);

				pnlBody.PanelWizard1.SetLinkInfo(_LinkInfo);
				pnlBody.ButtonNext.Active = true;
			}
			else
			{
				// With no file given, the wizard cannot move past its first step.
				pnlBody.ButtonNext.Active = false;
			}
		}

		/// <summary>
		/// Hooks the wizard's shared buttons and links to this form's handlers; it runs once, from
		/// the constructor.
		/// </summary>
		private void ConfigureEvents()
		{
			pnlBody.PanelWizard1.ButtonBrowse.Click += new EventHandler(this.ButtonBrowse_Click);
			pnlBody.ButtonNext.Click +=new EventHandler(this.ButtonNext_Click);
			pnlBody.ButtonBack.Click +=new EventHandler(this.ButtonBack_Click);
			pnlBody.ButtonCancel.Click +=new EventHandler(this.ButtonCancel_Click);

			pnlBody.PanelWizard4.ButtonSelectContact.Click+=new EventHandler(ButtonSelectContact_Click);
			
			pnlBody.PanelWizard4.TextBoxEmails.KeyUp +=new KeyEventHandler(this.TextBoxEmails_KeyUp);

			pnlBody.LinkLabelSwitchAdvance.LinkClicked +=new LinkLabelLinkClickedEventHandler(this.LinkLabelSwitchAdvance_LinkClicked);
		}

		private void TextBoxTitle_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					break;

			}
		}

		private void TextBoxEmails_KeyUp(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
				case Keys.Space:
				case Keys.Oemcomma:
					break;
			}
		}

		/// <summary>
		/// Setting DialogResult closes the modal form. Abort on the first step and Retry on the
		/// confirmation step let the caller tell the two apart and open the advanced form instead.
		/// </summary>
		private void LinkLabelSwitchAdvance_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (pnlBody.CurrentWizardStep == MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink)
			{
                this.DialogResult = DialogResult.Abort;
			}
			else if (pnlBody.CurrentWizardStep == MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ConfirmEmail)
			{
				this.DialogResult = DialogResult.Retry;
			}
		}

		/// <summary>
		/// SelectContactsForm works on the same hashtables and ObjectContact instances, so its
		/// changes are seen here. The text box is then refreshed from them once the dialog closes.
		/// </summary>
		private void ButtonSelectContact_Click(object sender, EventArgs e)
		{
			SelectContactsForm contactForm = new SelectContactsForm(_ListContacts, _ListGroups, _ListContactNames,_ListGroupIDs);
			contactForm.ShowDialog();
			pnlBody.PanelWizard4.TextBoxEmails.ChangeEmailsInBox();
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Every wizard button goes through SwtichWizard, which decides what to do from the
			// current step.
			SwtichWizard(ClickedButton.CancelButton);
		}

		private void ButtonBack_Click(object sender, EventArgs e)
		{
			SwtichWizard(ClickedButton.BackButton);
		}

		private void ButtonNext_Click(object sender, EventArgs e)
		{
			SwtichWizard(ClickedButton.NextButton);
		}

		private enum ClickedButton
		{
			NextButton,
			BackButton,
			CancelButton
		}


		/// <summary>
		/// Lets the user pick a file with the app's own folder dialog, starting from the last
		/// folder used. Only the first selected file is kept.
		/// </summary>
		private void ButtonBrowse_Click(object sender, EventArgs e)
		{
			MelroRen.RalvobexBrowser.RalvobexFolderDialogForm CurrentFileChooser = new MelroRen.RalvobexBrowser.RalvobexFolderDialogForm(
			EvteNix.Global.SingleInstance.GetRalvobexSetting().DirectoryLoaction, true);
			if (CurrentFileChooser.ShowDialog()==DialogResult.OK)
			{
				string fName = "";
				bool IsDone = false;
				if(CurrentFileChooser.SelectedFiles.Length > 0) 
				{
					fName = CurrentFileChooser.SelectedFiles[0];
					IsDone = true;
				}
				// A non-empty first selection prepares a new share item in place of the current
				// one.
				if(IsDone && fName != null && fName != "")
				{
					XmlDB_LoadLink(new string[1] {fName});
				}
			}
			// The last folder is stored even when the dialog was cancelled, and the settings
			// object is locked while it is written.
			EvteNix.Global.SingleInstance.GetRalvobexSetting().DirectoryLoaction = CurrentFileChooser.LastDirectory;
			
			lock(EvteNix.Global.SingleInstance.GetRalvobexSetting())
			{
				EvteNix.Global.SingleInstance.GetRalvobexSetting().Serialize();
			}
		}

		/// <summary>
		/// Turns a full path into its file name. For example, C:\dir\a.txt gives a.txt. A path with
		/// no backslash gives LastIndexOf -1, so Substring(0) returns the whole path, and a path
		/// ending in a backslash stays unchanged.
		/// </summary>
		private void GetLink(string fileName)
		{
			StringBuilder urls = new StringBuilder();
			_LinkName = fileName;
			if (_LinkName.Length > _LinkName.LastIndexOf("\\")+1)
			{
				_LinkName = _LinkName.Substring(_LinkName.LastIndexOf("\\")+1);
			}

			// setting security attribute
			string securityLevel = pnlBody.PanelWizard1.SecurityLevel;
			// Maps the panel's text level to the link security and records the same text in the
			// user info. Any text other than Public or Secure counts as General.
			if (securityLevel == "Public")
			{
				_LinkInfo.Security = ObjectLink.SecurityType.Public;
				_UserInfo.Basic2AdvancedTransferMode = "Public";
			}
			else if(securityLevel == "Secure")
			{
				_LinkInfo.Security = ObjectLink.SecurityType.Secure;
				_UserInfo.Basic2AdvancedTransferMode = "Secure";
			}
			else
			{
				_LinkInfo.Security = ObjectLink.SecurityType.General;
				_UserInfo.Basic2AdvancedTransferMode = "General";
			}

			// Creates the link record and fills _LinkInfo; each failure result is reported with
			// the file path as the message argument.
			EvteNix.Global.ObjectCreator.LinkCreateResult result = EvteNix.Global.ObjectCreator.CreateLink(fileName, _UserInfo, _LinkInfo);
			
			if (result == EvteNix.Global.ObjectCreator.LinkCreateResult.Successed)
			{
				pnlBody.PanelWizard1.SetLinkInfo(_LinkInfo);
				pnlBody.ButtonNext.Active = true;
			}
			else if (result == EvteNix.Global.ObjectCreator.LinkCreateResult.Created)
			{
				_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.ShareLinkExistForThisUserAlready, new string[]{fileName});
			}
			else if (result == EvteNix.Global.ObjectCreator.LinkCreateResult.Failed)
			{
				_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.FailToCreateNewLink, new string[]{fileName});
			}
			else if (result == EvteNix.Global.ObjectCreator.LinkCreateResult.FailToHashFile)
			{
				_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.FailedToReadSourceFile, new string[]{fileName});
			}
		}

		/// <summary>
		/// State machine over the wizard steps. Each case handles only the buttons listed under it,
		/// and any other button is ignored on that step.
		/// </summary>
		private void SwtichWizard(ClickedButton clickedButton)
		{
			switch (pnlBody.CurrentWizardStep)
			{
				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink:
					if (clickedButton == ClickedButton.NextButton)
					{
						// Fills in the title and description before the step changes, and puts the
						// caret in the title box.
						TextBox focusedBox = XmlDB_LoadTitleDescriptionTag();
						focusedBox.Focus();
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.TitleAndDescription;
					}
					else if (clickedButton == ClickedButton.CancelButton)
					{
						_shareItemInfo = null;
						DialogResult = DialogResult.Cancel;
					}
					break;

				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.TitleAndDescription:
					if (clickedButton == ClickedButton.NextButton)
					{
						// Title, description and tags must be copied into _shareItemInfo before
						// XmlDB_SaveLink stores it.
						XmlDB_SaveTitleDescriptionTag();

						// A share that could not be stored keeps the wizard on this step.
						if (!XmlDB_SaveLink())
						{
							break;
						}

						// Shows the URL that XmlDB_SaveLink rebuilt for the chosen group.
						pnlBody.PanelWizard3.LinkURL = _shareItemInfo.Url;
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.GetLinkURL;
					}
					else if (clickedButton == ClickedButton.BackButton)
					{
						// Keeps what was typed, so returning to this step shows it again.
						XmlDB_SaveTitleDescriptionTag();
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink;
					}
					else if (clickedButton == ClickedButton.CancelButton)
					{
						_shareItemInfo = null;
						DialogResult = DialogResult.Cancel;
					}
					
					break;

				// The item is already stored by now, so Back and the Cancel cases from here on
				// close with OK rather than Cancel.
				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.GetLinkURL:
					if (clickedButton == ClickedButton.NextButton)
					{
						// Reloads the e-mail box so that changes made in the contact dialog
						// appear.
						pnlBody.PanelWizard4.TextBoxEmails.LoadEmails();
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.SelectContact;
					}
					else if (clickedButton == ClickedButton.BackButton)
					{
						DialogResult = DialogResult.OK;
					}
					
					break;

				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.SelectContact:
					if (clickedButton == ClickedButton.NextButton)
					{
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.SendingMessage;
					}		
					else if (clickedButton == ClickedButton.CancelButton)
					{
						DialogResult = DialogResult.OK;
					}
					
					break;

				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.SendingMessage:
					if (clickedButton == ClickedButton.NextButton)
					{
						// Sends one e-mail per selected contact and records which were sent, for
						// the confirmation step.
						SendMessage();

						// The confirmation step is shown only when the saved user has e-mail
						// confirmation turned on. Otherwise the form closes as cancelled.
						if (EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsEmailConfirm)
						{
							pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ConfirmEmail;
						}
						else
						{
							Close();
						}
					}
					else if (clickedButton == ClickedButton.BackButton)
					{
						pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.SelectContact;
					}
					else if (clickedButton == ClickedButton.CancelButton)
					{
						DialogResult = DialogResult.OK;
					}
					break;

				case MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ConfirmEmail:
					if (clickedButton == ClickedButton.NextButton)
					{
						// Closes the wizard after the list of e-mailed contacts has been shown.
						DialogResult = DialogResult.OK;
					}
					break;
			}
		}

		/// <summary>
		/// Fills the title and description fields from _LinkInfo. The text "(null)" is treated as
		/// empty, and a missing title falls back to the file name. A title longer than the panel
		/// limit is cut; for example, with a limit of 10, a 15-character title keeps its first 10
		/// characters. A limit of 0 or less means no cut.
		/// </summary>
		private TextBox LoadTitleAndDescription()
		{
			// setting values
			if (_LinkInfo.DisplayName==null || _LinkInfo.DisplayName =="(null)")
			{
				pnlBody.PanelWizard2.LinkTitle = _LinkName;
			}
			else
			{
				pnlBody.PanelWizard2.LinkTitle = _LinkInfo.DisplayName;
			}

			int titleMaxLength = pnlBody.PanelWizard2.LinkTitleMaxLength;
			if (titleMaxLength>0)
			{
				if (pnlBody.PanelWizard2.LinkTitle.Length>titleMaxLength)
				{
					pnlBody.PanelWizard2.LinkTitle = pnlBody.PanelWizard2.LinkTitle.Substring(0,titleMaxLength);
				}
			}

			if (_LinkInfo.Comment==null || _LinkInfo.Comment =="(null)")
			{
				pnlBody.PanelWizard2.LinkDescription = "";
			}
			else
			{
				pnlBody.PanelWizard2.LinkDescription = _LinkInfo.Comment;
			}

			return pnlBody.PanelWizard2.TextBoxTitle;
		}

		/// <summary>
		/// Reverse of LoadTitleAndDescription: empty fields are stored as the text "(null)".
		/// </summary>
		private void SaveTitleAndDescription()
		{
			if (pnlBody.PanelWizard2.LinkTitle.Length==0)
			{
				_LinkInfo.DisplayName = "(null)";
			}
			else
			{
				_LinkInfo.DisplayName = pnlBody.PanelWizard2.LinkTitle;
			}
			
			if (pnlBody.PanelWizard2.LinkDescription.Length==0)
			{
				_LinkInfo.Comment = "(null)";
			}
			else
			{
				_LinkInfo.Comment = pnlBody.PanelWizard2.LinkDescription;
			}
		}

		/// <summary>
		/// Applies the security level; only Secure also copies the password. A link that is not yet
		/// in the local DB is then sent to SaveUserItems, where failures are ignored, and added as
		/// a file or a directory depending on IsDirection. Results -6 and -7 report an error and
		/// leave the link marked NotInDB. Any other result becomes its local DB key and is used to
		/// store a thumbnail.
		/// </summary>
		private void SaveLink()
		{
			// save setting
			string securityLevel = pnlBody.PanelWizard1.SecurityLevel;
			if (securityLevel == "Public")
			{
				_LinkInfo.Security = ObjectLink.SecurityType.Public;
			}
			else if(securityLevel == "Secure")
			{
				_LinkInfo.Security = ObjectLink.SecurityType.Secure;
				_LinkInfo.SecurityPassword = pnlBody.PanelWizard1.SecurityPassword;
			}
			else
			{
				_LinkInfo.Security = ObjectLink.SecurityType.General;
			}


			if (_LinkInfo.DBStatus == ObjectLink.DBStatusType.NotInDB)
				{
					int addResult=-1;
					if (_LinkInfo.IsDirection == false)
					{
					try
					{
						EvteNix.Global.SingleInstance.GetZWSInstance().SaveUserItems(_LinkInfo.FileHashCode, _LinkInfo.DisplayName, (_LinkInfo.IsDirection)? 1:0, _LinkInfo.Comment, _LinkName);
					}
					catch (Exception )
					{
					}

					addResult = _AppShell.AddLinks(_LinkInfo);
					}
					else
					{
					try
					{
						EvteNix.Global.SingleInstance.GetZWSInstance().SaveUserItems(_LinkInfo.FileHashCode, _LinkInfo.DisplayName, (_LinkInfo.IsDirection)? 1:0, _LinkInfo.Comment, _LinkName);
					}
					catch (Exception )
					{
					}

					addResult = _AppShell.AddDirectory(_LinkInfo);
					}

					if ((addResult==-6) || (addResult==-7))
					{
						_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.FailToCreateNewLink,null);
						
						return;
					}
					_LinkInfo.LoalDBKey = addResult;
					_LinkInfo.DBStatus = ObjectLink.DBStatusType.InDB;
					SetThumbNail(_LinkInfo);
				}
		}
		/// <summary>
		/// Without an internet connection the user gets a message, but sending is still tried.
		/// </summary>
		private void SendMessage()
		{
			try
			{
				if (!Library.IsInternetConnected)
					_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.ConnectToSpecificInternetFailed, null);

				Cursor = Cursors.WaitCursor;

				// Addresses that were sent, each followed by a comma; for example, two sent
				// addresses A and B give "A,B,".
				StringBuilder emailsConfirmed = new StringBuilder();

				// send by email
				foreach (string sylelorID in _ListContactNames)
				{
					// Every name in _ListContactNames was added together with its hashtable entry,
					// so the lookup finds a contact.
					ObjectContact curContact = (ObjectContact)_ListContacts[sylelorID];

					// A contact gets a mail if it was picked on its own or through at least one
					// selected group.
					if (curContact.IsEmailSelected || curContact.EmailSelectedByGroups.Count>0)
					{
						bool emailOK = false;
						try
						{
							// The language code is lowercased, and the password goes out only for
							// a Secure item, as an empty string otherwise. A throw here is logged
							// and counts as not sent.
							emailOK = EvteNix.Global.SingleInstance.GetZWSInstance().SendEmailNotificationLangPassword(
								_UserInfo.UserName,
								curContact.EmailAddress,
								_UserInfo.UserEmail,
								_shareItemInfo.Url,
                                pnlBody.PanelWizard5.PersonalMessage,
								_shareItemInfo.FileName,
								_shareItemInfo.Title,
								_shareItemInfo.Description,
								Ralvobex.ContentSharing.Localization.local.getCurrentLanguage().ToLower(),
								_shareItemInfo.Security == ShareItemSecurity.Secure ? _shareItemInfo.Password.ToString() : "");
						}
						catch(Exception ex)
						{
							TraceLog.WriteToExceptionLog("AddLinkForm-SendEmailNotification: " + ex.Message);
						}

						if (emailOK)
						{
							emailsConfirmed.Append(curContact.EmailAddress);
							emailsConfirmed.Append(",");
						}
					}
				}

				pnlBody.PanelWizard6.EmailsConfirmed = emailsConfirmed.ToString();

				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-SendMessage: " + ex.Message);
			}
		}

		/// <summary>
		/// Stores a thumbnail for image files, matched on a lowercased extension list. If
		/// decrypting the stored path throws, the path is used as it is. Any error is logged and
		/// not rethrown.
		/// </summary>
		private void SetThumbNail(ObjectLink m_ObjectLink)
		{
			try
			{
				TraceLog.WriteToTrace("SetThumbNail: " + m_ObjectLink.DisplayName + " " + m_ObjectLink.LoalDBKey);

				string localPath = m_ObjectLink.LocalPath;
                try
				{
					localPath = Library.Decrypt(localPath);
				}
                catch (Exception ) 
				{}

				FileInfo fi = new FileInfo(localPath);
			
				if (fi.Extension.ToLower() == ".jpg" ||
					fi.Extension.ToLower() == ".bmp" ||
					fi.Extension.ToLower() == ".gif" ||
					fi.Extension.ToLower() == ".jpeg" ||
					fi.Extension.ToLower() == ".wmf" ||
					fi.Extension.ToLower() == ".png")
				{
					byte[] imgData = new ThumbNail().GetThumbNailBytes_New(fi.FullName);
					_AppShell.SetThumbNail(m_ObjectLink.LoalDBKey, imgData);
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-SetThumbNail: " + ex.Message);
			}
		}

		/// <summary>
		/// Shows the link URL and copies it to the clipboard; the true argument keeps the text
		/// there after the application exits.
		/// </summary>
		private void LoadURL()
		{
			try
			{
				pnlBody.PanelWizard3.LinkURL = _LinkInfo.URL;
				DataObject dataObject = new DataObject();
				dataObject.SetData(DataFormats.Text, true, _LinkInfo.URL);
				Clipboard.SetDataObject(dataObject, true);
			}
			catch(Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-btnCopyURL_Click: " + ex.Message);
			}
		}

        /// <summary>
        /// Parses the AppShell contact string: records are split by RecordSplitCharacter and
        /// columns by ColumnSplitCharacter. Only rows with status 1 in column 7 are kept. Column 3
        /// is the key, column 5 the e-mail, column 0 the record ID, and columns 10 and 11 the
        /// registered and online flags, so a kept row needs at least 12 columns. Any exception is
        /// logged and stops loading the remaining rows.
        /// </summary>
        private void LoadContacts()
		{
			try
			{
				string lContact = _AppShell.GetContactNames(_UserInfo.UserName);

				if(lContact != null)
				{
					EvteNix.XMLSchema.DataSetAPI dataSet = EvteNix.XMLSchema.DataSetAPI.GetInstace();
					string[] lstRow = lContact.Split(Library.RecordSplitCharacter.ToCharArray());
					string[] lstCol;
					ObjectContact objCont;
					foreach (string l_Row in lstRow)
					{
						lstCol = l_Row.Split(Library.ColumnSplitCharacter.ToCharArray());
//						0:RecordID,1:DisplayName,2:Address,3:ExternalID,4:Title,5:Email,6:GroupID,7:Status,8:ReferenceUserID
						if ((lstCol.Length > 1) && (Convert.ToInt32(lstCol[7]) == 1))
						{
							objCont = new ObjectContact();
							objCont.SylelorContactUserID = lstCol[3].Trim();
							objCont.IsEmailSelected = false;
							objCont.EmailAddress = lstCol[5];
							objCont.SylelorContactRecordID = Convert.ToInt32(lstCol[0]);
							objCont.IsRegistered = (lstCol[10] == "0" ? false : true);
							objCont.IsOnline = (lstCol[11] == "0" ? false : true);
							
							// A nickname is added only when the local client table has a row for
							// this e-mail address.
							EvteNix.XMLSchema.DsSylelor.ZgClientTableRow row = dataSet.DsSylelor1.ZgClientTable.FindByUserEmail(objCont.EmailAddress);
							if (row != null)
								objCont.SylelorContactNickName = row.NickName;

							_ListContacts.Add(objCont.SylelorContactUserID, objCont);
							_ListContactNames.Add(objCont.SylelorContactUserID);

							_ListContactsWithEmailKey.Add(objCont.EmailAddress, objCont);
							_ListContactEmails.Add(objCont.EmailAddress);
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-LoadContacts: " + ex.Message);
			}
		}

		/// <summary>
		/// Only the text after the last MetaSplitCharacter is parsed, and a string with no
		/// ColumnSplitCharacter yields no groups. Each group row gives ID column 0 and name column
		/// 2. Its members are fetched one group at a time and looked up in _ListContacts by column
		/// 3.
		/// </summary>
		private void LoadGroups()
		{
			try
			{
				string lGroups = _AppShell.GetGroupsByOwner(_UserInfo.UserName);

				if (lGroups.IndexOf(Library.ColumnSplitCharacter)>-1)
				{
					lGroups = lGroups.Substring(lGroups.LastIndexOf(Library.MetaSplitCharacter)+1);
					string[] lstRowGroup = lGroups.Split(Library.RecordSplitCharacter.ToCharArray());
					// Loop by group
					foreach (string l_RowGroup in lstRowGroup)
					{
						string[] lstColGroup = l_RowGroup.Split(Library.ColumnSplitCharacter.ToCharArray());

						if (lstColGroup.Length > 0)
						{
							ObjGroup objGroup = new ObjGroup();
							objGroup.GroupID=Convert.ToInt32(lstColGroup[0]);
							objGroup.GroupName = lstColGroup[2];
							objGroup.IsSelected = false;

							string lContact = _AppShell.GetContactsInGroup(_UserInfo.UserName, objGroup.GroupID);

							if (lContact.IndexOf(Library.ColumnSplitCharacter)>-1)
							{
								lContact = lContact.Substring(lContact.LastIndexOf(Library.MetaSplitCharacter)+1);
								string[] lstRow = lContact.Split(Library.RecordSplitCharacter.ToCharArray());
								// Loop by contact
								foreach (string l_Row in lstRow)
								{
									string[] lstCol = l_Row.Split(Library.ColumnSplitCharacter.ToCharArray());
									if (lstCol.Length > 0)
									{
										//0:RecordID,1:DisplayName,2:Address,3:ExternalID,4:Title,5:Email,6:GroupID,7:Status,8:ReferenceUserID
										if (Convert.ToInt32(lstCol[7])==1)
										{
											// Looking up an ID that is not in _ListContacts adds
											// null; MergeGroup skips null members.
											objGroup.Contacts.Add(_ListContacts[lstCol[3]]);
										}
									}
								}
							}
							_ListGroups.Add(objGroup.GroupID,objGroup);
							_ListGroupIDs.Add(objGroup.GroupID);
						}
					}
				}


				// get default group
				ObjGroup defaultObjGroup = new ObjGroup();
				// Contacts in no group are gathered under ID 0, named "Default", and added after
				// all server groups.
				defaultObjGroup.GroupID=0;
				defaultObjGroup.GroupName = "Default";
				defaultObjGroup.IsSelected = false;

				string lDefaultContacts = _AppShell.GetContactsNoInGroup(_UserInfo.UserName);

				if (lDefaultContacts.IndexOf(Library.ColumnSplitCharacter)>-1)
				{
					lDefaultContacts = lDefaultContacts.Substring(lDefaultContacts.LastIndexOf(Library.MetaSplitCharacter)+1);
					string[] lstRow = lDefaultContacts.Split(Library.RecordSplitCharacter.ToCharArray());
					// Loop by contact
					foreach (string l_Row in lstRow)
					{
						string[] lstCol = l_Row.Split(Library.ColumnSplitCharacter.ToCharArray());
						if (lstCol.Length > 0)
						{
							// 0:RecordID,1:DisplayName,2:Address,3:ExternalID,4:Title,5:Email,6:GroupID,7:Status,8:ReferenceUserID
							if (Convert.ToInt32(lstCol[7])==1)
							{
								defaultObjGroup.Contacts.Add(_ListContacts[lstCol[3]]);
							}
						}
					}
				}

				_ListGroups.Add(defaultObjGroup.GroupID,defaultObjGroup);
				_ListGroupIDs.Add(defaultObjGroup.GroupID);
			}
			catch(Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-LoadGroups: " + ex.Message);
			}
		}

		/// <summary>
		/// Marks each given contact as picked on its own; see the constructor for the rule that
		/// every ID must be present.
		/// </summary>
		private void MergeContacts(string[] contactsArray)
		{
			foreach (string contact in contactsArray)
			{
				ObjectContact selectedContact = (ObjectContact)_ListContacts[contact];
				selectedContact.IsEmailSelected = true;
			}
		}

		/// <summary>
		/// Marks the group as selected and records its ID on every non-null member. SendMessage
		/// treats a non-empty EmailSelectedByGroups as selected, so a contact in two selected
		/// groups holds both IDs.
		/// </summary>
		private void MergeGroup(int groupID)
		{
			ObjGroup selectedGroup = (ObjGroup)_ListGroups[groupID];

			selectedGroup.IsSelected = true;
			foreach (ObjectContact objCont in selectedGroup.Contacts)
			{
				if (objCont != null)
					objCont.EmailSelectedByGroups.Add(selectedGroup.GroupID);
			}
		}

		public ObjectLink LinkInfo
		{
			set { _LinkInfo = value; }
			get { return _LinkInfo; }
		}

		public ShareItemInfo ShareInfo
		{
			get {return _shareItemInfo;}
		}

		/// <summary>
		/// Resets only the ObjectLink path and returns to the first step; _shareItemInfo is left as
		/// it is.
		/// </summary>
		public void Restart()
		{
			_LinkInfo = new ObjectLink();
			pnlBody.PanelWizard1.SetLinkInfo(_LinkInfo);
			pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink;
		}

		private void AddShareBasicForm_Load(object sender, EventArgs e)
		{
		}

		private void pnlBody_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Value -1, the user's own space, switches the panel to its no-group layout; any real
		/// group switches it to the group layout.
		/// </summary>
		private void ComboBoxGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox comboBox = pnlBody.PanelWizard1.cmbxGroup;
			
			MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo> selectItem = comboBox.SelectedItem as MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo>;
			
			if(selectItem.Value == -1)
			{
				pnlBody.PanelWizard1.SelectGroup(false);
			}
			else
			{
				pnlBody.PanelWizard1.SelectGroup(true);
			}
		}

		private void XmlDB_ShowError(int errorCode, string[] param)
		{			
			_MessageController.CallMessage(errorCode ,param);
		}
		
		/// <summary>
		/// Prepares a share item for the first file and makes it current only on Successed. The
		/// group comes from the combo selection when the combo has items, otherwise from _groupID,
		/// as during the constructor call. The new item's GroupID is always _groupID;
		/// XmlDB_SaveLink later applies the combo's value.
		/// </summary>
		private bool XmlDB_LoadLink(string[] arrFiles)
		{
			int group = _groupID;
			ComboBox comboBox = pnlBody.PanelWizard1.cmbxGroup;
			if(comboBox.Items.Count > 0)
			{
				MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo> selectItem = comboBox.SelectedItem as MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo>;
				group = selectItem.Value;
			}

			if(group == -1)
			{
				pnlBody.PanelWizard1.SelectGroup(false);
			}
			else
			{
				pnlBody.PanelWizard1.SelectGroup(true);
			}

			if (arrFiles == null || arrFiles.Length <= 0)
			{
				// The panel layout is set even when there is no file to load.
				return false;
			}

			// Get the XmlDB instance
			ZaprXmlDB db = ZaprXmlDB.GetInstance();

			// Initialize a new share item's information
			ShareItemInfo newItem;		
			ZaprXmlDB.ShareItemPrepareResult prepResult;
			newItem = new ShareItemInfo();

			// First, prepare all item's values except security, description, tags,
			// and title.

			newItem.UserID		= _UserInfo.ZWSUserRecordID;
			// Only user, group and local path are set here; ShareItem_Prepare fills the rest from
			// the file.
			newItem.GroupID		= _groupID;
			
			string fName = (string) arrFiles[0];
			
			newItem.LocalPath = fName;

			// Second, get add item's result status
			prepResult = db.ShareItem_Prepare(newItem);

			// Third, handle shareitem prepare results
			switch(prepResult) 
			{
				// Already exists in the database
				case ZaprXmlDB.ShareItemPrepareResult.ExsitingLink:

                    // ExsitingLink and NotAvailableFile return false without a message, while
                    // Failed reports the path. In every non-success case the previous
                    // _shareItemInfo is kept.
                    return false;

				// Cannot read the file info
				case ZaprXmlDB.ShareItemPrepareResult.Failed:

                    XmlDB_ShowError((int)EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.ShareLinkExistForThisUserAlready, new string[]{fName});

					return false;

				// Cannot find yhr specified file (file disappeared)
				case ZaprXmlDB.ShareItemPrepareResult.NotAvailableFile:
                   
                    return false;

				// No problem for the share item
				case ZaprXmlDB.ShareItemPrepareResult.Successed:

					// Create and copy the newly added share item to the list
					newItem.Url = EvteNix.Global.SingleInstance.CreateURL(_UserInfo.UserName, newItem.IsDir, newItem.HashCode, newItem.GroupID);

					// Shows the path, enables Next and makes the new item current.
					pnlBody.PanelWizard1.SetLinkInfo(newItem.LocalPath);
					pnlBody.ButtonNext.Active = true;
					_shareItemInfo = newItem;
					break;

				default:
					return false;
			}
			
			return true;
		}

		/// <summary>
		/// Returns the title box even when no item is loaded, so the caller can always set the
		/// focus. An empty title falls back to FileName, and the title is cut to the panel limit in
		/// the same way as in LoadTitleAndDescription.
		/// </summary>
		private TextBox XmlDB_LoadTitleDescriptionTag()
		{
			if (_shareItemInfo == null)
			{
				return pnlBody.PanelWizard2.TextBoxTitle;
			}
			// setting values
			if (_shareItemInfo.Title == null || _shareItemInfo.Title.Length <= 0)
			{
				pnlBody.PanelWizard2.LinkTitle = _shareItemInfo.FileName;
			}
			else
			{
				pnlBody.PanelWizard2.LinkTitle = _shareItemInfo.Title;
			}

			int titleMaxLength = pnlBody.PanelWizard2.LinkTitleMaxLength;
			if (titleMaxLength>0)
			{
				if (pnlBody.PanelWizard2.LinkTitle.Length>titleMaxLength)
				{
					pnlBody.PanelWizard2.LinkTitle = pnlBody.PanelWizard2.LinkTitle.Substring(0,titleMaxLength);
				}
			}

			if (_shareItemInfo.Description==null || _shareItemInfo.Description.Length <= 0)
			{
				pnlBody.PanelWizard2.LinkDescription = "";
			}
			else
			{
				pnlBody.PanelWizard2.LinkDescription = _shareItemInfo.Description;
			}

			return pnlBody.PanelWizard2.TextBoxTitle;
		}

		/// <summary>
		/// Needs a non-null _shareItemInfo; the tags are rebuilt through Library.TagRebuild before
		/// they are stored.
		/// </summary>
		private void XmlDB_SaveTitleDescriptionTag()
		{
			_shareItemInfo.Title = pnlBody.PanelWizard2.LinkTitle;
			_shareItemInfo.Description = pnlBody.PanelWizard2.LinkDescription;
			_shareItemInfo.Tags = Library.TagRebuild(pnlBody.PanelWizard2.LinkTag);
		}

		/// <summary>
		/// Stores a thumbnail only when ThumbNail reports an image file; errors are logged and not
		/// rethrown.
		/// </summary>
		private void XmlDB_SetThumbNail(ShareItemInfo info)
		{
			try
			{
				FileInfo fi = new FileInfo(info.LocalPath);
			
				ThumbNail tb = ThumbNail.GetThumbNailInstance();
				if(tb.IsImageFile(info.LocalPath))
				{
					info.Thumbnail = new ThumbNail().GetThumbNailBytes_New(fi.FullName);
					ZaprXmlDB db = ZaprXmlDB.GetInstance();
					db.ShareItem_SetThumbnail(info);
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-SetThumbNail: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Raised with the stored item and true after a share is saved successfully.
		/// </summary>
		public event EvteNix.Global.Delegates.Handler_ShareListView_New evtShareListViewNew;

		private bool XmlDB_SaveLink()
		{
			// Get the XmlDB instance
			ZaprXmlDB db = ZaprXmlDB.GetInstance();
			// The item is prepared again before saving. Nothing is stored unless that returns OK;
			// when nothing is stored, the user is told.
			ZaprXmlDB.ShareItemPrepareResult prepResult = db.ShareItem_Prepare(_shareItemInfo);

			if (prepResult == ZaprXmlDB.ShareItemPrepareResult.Successed)
			{
				ComboBox comboBox = pnlBody.PanelWizard1.cmbxGroup;
				MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo> selectItem = comboBox.SelectedItem as MelroRen.General.ComboBoxItemWithValue<int, Ralvobex.ContentSharing.XmlDB.GroupInfo>;
				// The group chosen in the combo box replaces the one set when the item was
				// prepared.
				_shareItemInfo.GroupID = selectItem.Value;

				// setting security attribute
				string securityLevel = pnlBody.PanelWizard1.SecurityLevel;
				// Any real group forces Public, whatever level was chosen. For example, Secure
				// with group 5 gives Public and no password, and only group -1 can be Secure or
				// General.
				if (securityLevel == "Public" || _shareItemInfo.GroupID != -1)
				{
					_shareItemInfo.Security = ShareItemSecurity.Public;
				}
				else if(securityLevel == "Secure")
				{
					_shareItemInfo.Security = ShareItemSecurity.Secure;
					_shareItemInfo.Password = pnlBody.PanelWizard1.SecurityPassword;
				}
				else
				{
					_shareItemInfo.Security = ShareItemSecurity.General;
				}

				// The URL is rebuilt because the group can differ from the one used in
				// XmlDB_LoadLink.
				_shareItemInfo.Url = EvteNix.Global.SingleInstance.CreateURL(_UserInfo.UserName, _shareItemInfo.IsDir, _shareItemInfo.HashCode, _shareItemInfo.GroupID);

				// The list view is told about the item and the thumbnail is written only after
				// ShareItem_New succeeds.
				if(db.ShareItem_New(_shareItemInfo))
				{
					if (evtShareListViewNew!= null)
					{
						evtShareListViewNew(_shareItemInfo, true);
					}

					// Write a new thumbnail, if the item has one
					XmlDB_SetThumbNail(_shareItemInfo);
					return true;
				}
			}
			// Reached when preparation fails or ShareItem_New returns false; the caller then keeps
			// the wizard on the title step.
			_MessageController.CallMessage(EvteNix.Global.ErrorMessage.ErrorMessage.ErrorCode.FailToCreateNewLink, new string[]{_shareItemInfo.LocalPath});
			return false;
		}

		/// <summary>
		/// Starts over with an empty item, whose LocalPath is shown, and returns to the first step.
		/// </summary>
		public void XmlDB_Resetart()
		{
			_shareItemInfo = new ShareItemInfo();
			pnlBody.PanelWizard1.SetLinkInfo(_shareItemInfo.LocalPath);
			pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The language event is removed first; the message controller is disposed whether or
            // not disposing is true.
            Dispose_Language(disposing);
            
			if (_MessageController != null)
			{
				_MessageController.Dispose();
			}
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlBody = new MelroRen.RalvobexPanels.BasicShare.BasicShareWizard();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.CurrentWizardStep = MelroRen.RalvobexPanels.BasicShare.BasicShareWizard.WizardStep.ShareLink;
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.ForeColor = System.Drawing.Color.Black;
            this.pnlBody.HelpLink = "help/share_wizard.aspx";
            this.pnlBody.Location = new System.Drawing.Point(12, 14);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(420, 266);
            this.pnlBody.TabIndex = 0;
            this.pnlBody.RalvobexURL = null;
            this.pnlBody.Load += new System.EventHandler(this.pnlBody_Load);
            // 
            // AddShareBasicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(444, 294);
            this.Controls.Add(this.pnlBody);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 319);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 319);
            this.Name = "AddShareBasicForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ralvobex - New Share";
            this.Load += new System.EventHandler(this.AddShareBasicForm_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
