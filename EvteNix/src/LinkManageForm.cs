/*
 * A dialog that lists the current user's shared items and lets them edit, delete or copy links for
 * the selected ones. The constructor gets the app shell, then wires the panel's list and toolbar
 * events and fills the list through BindingData. BindingData parses a delimited string from the
 * app shell into list rows, and it removes records whose local path no longer exists. The toolbar
 * buttons, a double-click and the Delete key route to EditItem, DeleteItem and CopyUrl, which act
 * on the selected rows. Captions are loaded on first Load and again on each language-change event,
 * and that subscription is removed in Dispose.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;


using System.Drawing;
using System.Windows.Forms;


using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Shell;  
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.ZWSAPI;
using Ralvobex.ContentSharing.Localization;

using DalveNia;
using MelroRen;
using MelroRen.General;
using MelroRen.ZaprPanels.LinkManageForm;
using MelroRen.Images;
using MelroRen.ZaprButtons;
using MelroRen.ErrorMessage;
using EvteNix.Global;
using EvteNix.Global.Enums;
using EvteNix.Global.ErrorMessage;
using local = Ralvobex.ContentSharing.Localization.local;

namespace EvteNix
{
	/// <summary>
	/// Summary description for LinkManageForm.
	/// </summary>
	public class LinkManageForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Taken from SingleInstance in the constructor; supplies the item list and counts, and
		/// deletes records.
		/// </summary>
		private AppShell _AppShell;
		private UserInstanceInfo _UserInfo;
		private ViewItemType _ViewItemType;
		/// <summary>
		/// Zero when the two-argument constructor is used; passed with the view type (cast to int)
		/// to GetItemList.
		/// </summary>
		private int _TargetIdentifier;

		#region Controls
		private System.ComponentModel.IContainer components;
		private MelroRen.General.FlickerFreePanel pnlBottom;
		private MelroRen.ZaprPanels.LinkManageForm.LinkManagePanel pnlSharingManager;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.Label lblTipBold;

		#endregion
		private ZpNormalButton btnClose;
		private FlickerFreePanel flickerFreePanel1;
		private FlickerFreePanel flickerFreePanel2;

		#region Constructor
		/// <summary>
		/// Delegates to the full constructor with target identifier 0.
		/// </summary>
		public LinkManageForm( UserInstanceInfo userInfo, ViewItemType viewItemType ) : this (userInfo, viewItemType, 0)
		{

		}

		/// <summary>
		/// Captions for the AddShareAdvanceForm opened by ShowItems; they stay empty until
		/// OnLanguageChange runs.
		/// </summary>
		private string addShareAdvanceFormTxt = "";
		private string sendNotificationTxt = "";
		/// <summary>
		/// InitializeComponent must run first, because the later lines read and change
		/// pnlSharingManager; BindingData then fills the list before the form is shown.
		/// </summary>
		public LinkManageForm( UserInstanceInfo userInfo, ViewItemType viewItemType, int targetIdentifier )
		{
		  	
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Icon = MelroRen.Images.Images.GetAppIcon();
			_AppShell = SingleInstance.GetAppShell();
			_UserInfo = userInfo;
			_ViewItemType = viewItemType;
			_TargetIdentifier = targetIdentifier;

			// The domain is joined directly to the relative designer value
			// "help/my_shared_stuff.aspx", so a usable link needs the domain to end with "/".
			string domainStr = _AppShell.GetPropertyValue( Library.DomainURL );

			this.pnlSharingManager.HelpLink = domainStr + this.pnlSharingManager.HelpLink;

			ConfigureEvents();
			BindingData();

			//Purpose: Register this Form to recieve new Language event from local class
			local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate( OnLanguageChange );
			// When hosted by the process named "devenv", the Load hook is skipped, so
			// designer-time text is not localized; the language-change subscription above is still
			// made.
			if( Process.GetCurrentProcess().ProcessName != "devenv")
			{
				//Purpose: Register to force the localize label event.
				Load += new EventHandler( Load_InitLanguage );
			}
		}
		//Incumbent for release Dispose protected method for Language Register to use
		protected void Dispose_Language( bool disposing ) 
		{
			// Delegate removal matches on target and method, so a new delegate instance removes
			// the earlier subscription; without it the event in local would keep a reference to
			// this form after disposal.
			if( disposing )
			{
				//REFRESH: Remote Eventhandle for the ApplyLanguage method
				local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate( OnLanguageChange );
			} //End if disposing
		} //End Dispose_Language protected method

		//Purpose: Trigger_DoLanguageInit
		private void Load_InitLanguage( object sender, EventArgs e )
		{
			// The handler detaches itself, so the captions are forced only on the first Load;
			// later changes arrive through the language event.
			this.OnLanguageChange();
			Load -= new EventHandler( Load_InitLanguage );
		}

		//Purpose: Force the family class, filed owner or control initialize Language on laod phase
		public void OnLanguageChange()
		{
			//Monitor: Title
			this.Text = local.getString( "Form", "LinkMgr_Title" );

			//Monitor: Tip Label String
			this.lblTipBold.Text = local.getString( "Form", "LinkMgr_Label_Tip" );
            // The detail tip follows the bold "Tip:" label, because both dock left inside
            // pnlBottom.
            this.lblTip.Text = local.getString("Form", "LinkMgr_Label_Tip_Detail");
			//Monitor: Button
            this.btnClose.Text = local.getString("Form", "LinkMgr_Button_Close");

			//Monitor: Downstair Form 
			this.addShareAdvanceFormTxt = local.getString( "Form", "LinkMgr_ShareAdvanceForm_Caption" );
			// Stored rather than applied, because ShowItems picks one of the two captions
			// depending on the mode.
			this.sendNotificationTxt = local.getString( "Form", "LinkMgr_SendNotification_Caption" );

			//Apply the target Font setting
			local.ApplyFontStyle( new object[] { this.lblTipBold, this.lblTip }, "09" );
		} //End OnLanguage method

		/// <summary>
		/// Called once from the constructor; calling it again would attach duplicate handlers, so
		/// each action would run twice.
		/// </summary>
		private void ConfigureEvents() 
		{
			this.pnlSharingManager.ListViewShares.DoubleClick += new System.EventHandler( this.ListViewShares_DoubleClick );
			this.pnlSharingManager.ToolBarLinks.ButtonDelete.Click += new EventHandler( this.ButtonDelete_ButtonClicked );
			this.pnlSharingManager.ToolBarLinks.ButtonEdit.Click += new EventHandler( this.ButtonEdit_ButtonClicked );
			this.pnlSharingManager.ToolBarLinks.ButtonCopyUrl.Click += new EventHandler( this.ButtonCopyUrl_ButtonClicked );
			this.pnlSharingManager.ListViewShares.KeyDown += new KeyEventHandler( lvShares_DeleteLink );
		}
		#endregion

		#region Data
		//-------------------------------------------
		//Data
		//-------------------------------------------
		private void BindingData()
		{
			// An exception anywhere in parsing, such as a record with too few columns or a
			// non-numeric id, is logged and ends the binding; rows already added stay in the list.
			try
			{
				//Get total number of files and folder and display in the UI - pnlSharingManager.ShareInfo.

				GetFolderFileNumber();							    
				// Cleared first so that rebinding after an edit does not duplicate rows.
				pnlSharingManager.ListViewShares.Items.Clear();
				string items = _AppShell.GetItemList( this._UserInfo.UserName, this._TargetIdentifier, (int) this._ViewItemType );
				if( items != null && items.Length > 0 )
				{
					// Everything up to and including the last meta split character is dropped, and
					// only the text after it holds records; if the character is absent, nothing is
					// listed.
					int metaSplitCharacterIndex = items.LastIndexOf( Library.MetaSplitCharacter );
					if( metaSplitCharacterIndex != -1)
					{
						items = items.Substring(metaSplitCharacterIndex + 1);
						if (items.Length > 0)
						{
							// ToCharArray makes every character of the separator string a split
							// point, and the same holds for the column split below.
							string[] recordSplitArray = items.Split( Library.RecordSplitCharacter.ToCharArray() );
							foreach( string record in recordSplitArray )
							{
								string[] columnSplitArray = record.Split( Library.ColumnSplitCharacter.ToCharArray() );
						
								// Columns used: 0 item id, 3 local path, 4 hash code, 5 title, 8
								// creation ticks, 10 size in bytes.
								string fileLocation = columnSplitArray[3];
								//try to Decrypt file Loaction to real path.
								try
								{
									// A failed decrypt is taken to mean the stored path is already
									// plain, so the original value is kept.
									fileLocation = Library.Decrypt( fileLocation );
									columnSplitArray[3] = fileLocation;
								}
								catch( Exception )
								{
									//fileLocation already is real path, so don't need to Decrypt.
								}
								//place to check whether the target path exist in local machine,


								if( !Directory.Exists( fileLocation ) && !File.Exists( fileLocation ) )
								{
									// Binding has side effects: a record whose file or folder is
									// gone is deleted from the app shell and, by its hash, from
									// the ZWS instance, and it is not listed.
									this._AppShell.DeleteItem( Convert.ToInt32( columnSplitArray[ 0 ] ) );
									SingleInstance.GetZWSInstance().DeleteUserItems( columnSplitArray[4] );
								}
								else
								{
									// Keeps only the text after the last backslash, e.g.
									// "C:\docs\a.txt" gives "a.txt"; for a path ending in a
									// backslash such as "C:\docs\" the length check fails, and the
									// full path is shown.
									string realFileName = columnSplitArray[3];
									if( realFileName.Length > realFileName.LastIndexOf( "\\" ) + 1 )
										realFileName = realFileName.Substring( realFileName.LastIndexOf( "\\" ) + 1 );
									MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem zaprItem = new MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem( realFileName );								
									
									//get the column values from the db record

									//column title
									if( columnSplitArray[5]== "(null)" )
									{
										// A title stored as the literal "(null)" is shown as "--";
										// any other title is decrypted when possible and shown as
										// is otherwise.
										zaprItem.SubItems.Add("--");
									}
									else
									{      
										try
										{
											columnSplitArray[5] = Library.Decrypt( columnSplitArray[5] );
										}
										catch( Exception )
										{
										}
										zaprItem.SubItems.Add(columnSplitArray[5]);
									}
									//Date Shared Column
									DateTime createDate = new DateTime( Convert.ToInt64( columnSplitArray[8] ) );
									// Column 8 is read as DateTime ticks and shown as the short
									// date followed by a 24-hour HH:mm time.
									zaprItem.SubItems.Add( createDate.ToShortDateString()+" "+createDate.ToString("HH:mm") );
									//size column
									decimal size = Convert.ToDecimal( columnSplitArray[10] );
									
									if(size!=0)
									{
										size/=1024;
									}
									// Bytes are shown as kilobytes with the "N" format, e.g.
									// 1536000 becomes 1500 and then "1,500.00KB" under an en-US
									// culture.
									zaprItem.SubItems.Add(size.ToString("N")+"KB");

									zaprItem.ItemID = Convert.ToInt32( columnSplitArray[0]  );
									zaprItem.LocalPath = columnSplitArray[3];
									zaprItem.HashCode = columnSplitArray[4];
									// Checked against the decrypted path; CopyUrl passes IsDir to
									// CreateURL.
									zaprItem.IsDir = Directory.Exists( fileLocation );

									this.pnlSharingManager.ListViewShares.Items.Add(zaprItem);
									
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				// The message carries only ex.Message, without the stack trace.
				TraceLog.WriteToExceptionLog("LinkManageForm-BindData(): " + ex.Message);
			}
		}

		/// <summary>
		/// The counts are per user name and do not depend on the target identifier or view type; in
		/// the localized format string, the files count fills {0} and the directories count fills
		/// {1}.
		/// </summary>
		private void GetFolderFileNumber()
		{
			int files = _AppShell.GetFileNumber( this._UserInfo.UserName );
            int directories = _AppShell.GetDirectoryNumber(this._UserInfo.UserName);

            string linkManage_ShareInfo = local.getString("Form", "LinkManage_ShareInfo");
            this.pnlSharingManager.ShareInfo = string.Format(linkManage_ShareInfo, files, directories);
		}
        #endregion

        #region Button
        #region Buttons
        /// <summary>
        /// Opens the same dialog as editing, but in notification mode.
        /// </summary>
        private void ButtonNotify_ButtonClicked(object sender, System.EventArgs e)
        {
            ShowItems(ShowLinkType.SendNotification);
        }

        private void ButtonCopyUrl_ButtonClicked(object sender, System.EventArgs e)
        {
            CopyUrl();
        }

        private void ButtonEdit_ButtonClicked(object sender, System.EventArgs e)
        {
            this.EditItem();
        }

        /// <summary>
        /// The counts are refreshed after deletion, because the rows removed change the totals.
        /// </summary>
        private void ButtonDelete_ButtonClicked(object sender, System.EventArgs e)
        {
            this.DeleteItem();

            //Get total number of files and folder and display in the UI - pnlSharingManager.ShareInfo.

            GetFolderFileNumber();
        }
        #endregion
        #endregion

        #region ListView

        private void ListViewShares_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditItem();
        }

        private void lvShares_DeleteLink(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts only while the toolbar's delete button is active, and compares the key's name
            // with "Delete".
            if (this.pnlSharingManager.ToolBarLinks.ButtonDelete.Active && "Delete".Equals(e.KeyCode.ToString()))
            {
                this.DeleteItem();
            }
        } //End ListViewShares_KeyDown method
        #endregion

        #region Copy URL
        /// <summary>
        /// CopyUrl disables the toolbar buttons before building the text.
        /// </summary>
        private void CopyUrl()
        {
            //Disable buttons on the toolbar while processing
            this.pnlSharingManager.DisableButtons();

            // Gets one URL per selected row, each followed by the platform newline from a fresh
            // StringWriter.
            StringBuilder stringBuild = new StringBuilder();

            foreach( MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem li in this.pnlSharingManager.ListViewShares.SelectedItems )
            {
                stringBuild.Append( SingleInstance.CreateURL( this._UserInfo.UserName, li.IsDir, li.HashCode ) );
                stringBuild.Append( new System.IO.StringWriter().NewLine );
            }

            DataObject data = new DataObject();
            // Stored as text with autoConvert enabled, so other text formats can be derived from
            // it.
            data.SetData( DataFormats.Text, true, stringBuild.ToString() );

            try
            {
                // With copy set to true, the data stays on the clipboard after the application
                // exits; message 47 then shows the copied text, and message 49 is shown if the
                // clipboard call throws.
                Clipboard.SetDataObject( data, true );
                
                Global.ErrorMessage.ErrorMessage emError = new EvteNix.Global.ErrorMessage.ErrorMessage( this );
                emError.CallMessage( 47, new string[] { stringBuild.ToString() } );
            }
            catch( Exception )
            {
                Global.ErrorMessage.ErrorMessage emError = new EvteNix.Global.ErrorMessage.ErrorMessage( this );
                emError.CallMessage( 49, null );
            }
        }
        #endregion

        #region Delete Item
        /// <summary>
        /// Confirms with message 37 and, only on Yes, removes each selected item from the ZWS
        /// instance by hash, from the app shell by id, and from the list.
        /// </summary>
        private void DeleteItem()
        {
            try
            {
                //Disable buttons on the toolbar while processing
                this.pnlSharingManager.DisableButtons();

                if (this.pnlSharingManager.ListViewShares.SelectedItems.Count > 0 )
                {

                    ObjectErrorMessage objError = ErrorMessages.GetErrorMessage( 37 );
                    ErrorMessageForm ErrorForm = new ErrorMessageForm( objError.ButtonType, objError.Title, objError.ErrorText, MelroRen.General.PanelTitle.IamgeType.SemiQuestion, objError.HelpLink, 37 );
                    // With no selection, or any answer other than Yes, nothing is deleted, and the
                    // toolbar stays disabled from the call above.
                    if( ErrorForm.ShowDialog( this ) == DialogResult.Yes)
                    {
                        //the LinkManageForm ListView view possess multiple selected and can select multiple item to delete,
                        //so we use foreach()to loop
                        foreach( MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem li in this.pnlSharingManager.ListViewShares.SelectedItems )
                        {                           
							//Remove record on ZWS return true/false
                            SingleInstance.GetZWSInstance().DeleteUserItems(li.HashCode);

                            // Uses the item id parsed from column 0 during binding.
                            this._AppShell.DeleteItem( li.ItemID );
							//Remove item from list.
                            this.pnlSharingManager.ListViewShares.Items.Remove( li );
                        }
                        // After removal nothing is selected, so the toolbar buttons are disabled.
                        this.pnlSharingManager.ToolBarLinks.DisableButtons();
                    }
                }

            }
            catch( Exception ex )
            {
                TraceLog.WriteToExceptionLog( "LinkManageForm-DeleteItem: " + ex.Message );
            }
        }
        #endregion

		#region Edit Item
		/// <summary>
		/// Rebinds after the dialog so that edits show; the rebind also prunes records whose paths
		/// have gone.
		/// </summary>
		private void EditItem()
		{
			this.ShowItems( LinkManageForm.ShowLinkType.Edit );
			this.BindingData();
		}
		#endregion

		#region Show Items
		/// <summary>
		/// Collects the LocalPath of each selected row; with no selection the array stays null and
		/// is passed as null to the dialog.
		/// </summary>
		private void ShowItems( LinkManageForm.ShowLinkType showLinkType )
		{
			try
			{
				//Disable buttons on the toolbar while processing
				this.pnlSharingManager.DisableButtons();

                string[] arrItemLocalPaths = null;
                if (this.pnlSharingManager.ListViewShares.SelectedItems.Count > 0)
                {
                    arrItemLocalPaths = new string[this.pnlSharingManager.ListViewShares.SelectedItems.Count];
                    int index = 0;
                    //How many selected items we have means how many local paths we want to collect
                    foreach (ListViewItem li in this.pnlSharingManager.ListViewShares.SelectedItems)
                    {
                        arrItemLocalPaths[index] = ((MelroRen.RalvobexPanels.LinkManageForm.RalvobexListViewItem)li).LocalPath;
                        index++;
                    }

                }

                // Each mode sets only the caption and UiType on the dialog; the same constructor
                // arguments are used for both.
                AddShareAdvanceForm asf = new AddShareAdvanceForm(-1, arrItemLocalPaths, null, -1, this._UserInfo, true);
                // UiType 2 is the notification mode and 1 is the edit mode.
                if (showLinkType == ShowLinkType.SendNotification)
                {
                    asf.Text = sendNotificationTxt;
                    asf.UiType = 2;
                }
                else if (showLinkType == ShowLinkType.Edit)
                {
                    asf.Text = addShareAdvanceFormTxt;
                    asf.UiType = 1;
                }

                // The confirmation form appears only when the dialog returns OK and has a
                // non-empty EmailSentString.
                if (asf.ShowDialog(this) == DialogResult.OK)
                {
                    if (asf.EmailSentString.Length > 0)
                    {
                        NotificationConfirmForm ncf = new NotificationConfirmForm(asf.EmailSentString);
                        ncf.ShowDialog();
                        ncf.Dispose();
                    }
                }

                //Refresh total number of files and folder in the UI.

                GetFolderFileNumber();
                // Disposed explicitly, because forms shown with ShowDialog are not disposed when
                // they close.
                asf.Dispose();
			}
			catch( Exception ex )
			{
				// The log tag says ShareItems, not ShowItems, which matters when searching the
				// log.
				TraceLog.WriteToExceptionLog( "LinkManageForm-ShareItems: " + ex.Message );
			}
		}
		#endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it, and its caller gets OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The language handler is detached before the components are disposed, so a language
        /// change during teardown does not reach disposed labels.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			Dispose_Language( disposing );

			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Chooses the caption and UiType that ShowItems gives the dialog.
        /// </summary>
        enum ShowLinkType
        {
            Edit = 0,
            SendNotification = 1,
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlSharingManager = new MelroRen.ZaprPanels.LinkManageForm.LinkManagePanel();
            this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnClose = new MelroRen.ZaprButtons.ZpNormalButton();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblTipBold = new System.Windows.Forms.Label();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.flickerFreePanel2 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSharingManager
            // 
            this.pnlSharingManager.BackColor = System.Drawing.Color.White;
            this.pnlSharingManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSharingManager.ForeColor = System.Drawing.Color.Black;
            this.pnlSharingManager.HelpLink = "help/my_shared_stuff.aspx";
            this.pnlSharingManager.Location = new System.Drawing.Point(12, 14);
            this.pnlSharingManager.Name = "pnlSharingManager";
            this.pnlSharingManager.ShareInfo = "10 files and 16 folders";
            this.pnlSharingManager.Size = new System.Drawing.Size(418, 381);
            this.pnlSharingManager.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.lblTip);
            this.pnlBottom.Controls.Add(this.lblTipBold);
            this.pnlBottom.Controls.Add(this.flickerFreePanel1);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(12, 399);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(418, 30);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Active = true;
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.RoundRectangave;
            this.btnClose.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnClose.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnClose.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.UpDown;
            this.btnClose.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnClose.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnClose.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnClose.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.ImageDisable = null;
            this.btnClose.ImageFocus = null;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.Location = new System.Drawing.Point(353, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnClose.NormalColorA = System.Drawing.Color.White;
            this.btnClose.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnClose.Size = new System.Drawing.Size(65, 23);
            this.btnClose.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.HighQuality;
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.lblTip.Location = new System.Drawing.Point(35, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(308, 13);
            this.lblTip.TabIndex = 1;
            this.lblTip.Text = "Hold down Ctrl key or Shift key and click to select multiple links.";
            // 
            // lblTipBold
            // 
            this.lblTipBold.AutoSize = true;
            this.lblTipBold.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTipBold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipBold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.lblTipBold.Location = new System.Drawing.Point(10, 0);
            this.lblTipBold.Name = "lblTipBold";
            this.lblTipBold.Size = new System.Drawing.Size(25, 13);
            this.lblTipBold.TabIndex = 0;
            this.lblTipBold.Text = "Tip:";
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel1.Location = new System.Drawing.Point(0, 0);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(10, 30);
            this.flickerFreePanel1.TabIndex = 12;
            // 
            // flickerFreePanel2
            // 
            this.flickerFreePanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flickerFreePanel2.Location = new System.Drawing.Point(12, 395);
            this.flickerFreePanel2.Name = "flickerFreePanel2";
            this.flickerFreePanel2.Size = new System.Drawing.Size(418, 4);
            this.flickerFreePanel2.TabIndex = 2;
            // 
            // LinkManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(442, 443);
            this.Controls.Add(this.pnlSharingManager);
            this.Controls.Add(this.flickerFreePanel2);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.ForeColor = System.Drawing.Color.Black;
            this.MinimumSize = new System.Drawing.Size(450, 470);
            this.Name = "LinkManageForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zapr - My Shared Stuff";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
