/*
 * A WinForms user control that edits one shared link: its title, description, tags, public or
 * private security with a password, its URL, and either a folder thumbnail or a file-info row. It
 * is filled in one of two ways: from an ObjectLink passed to one constructor, or from property
 * values set on the control and then read by LinkInfoPanel_Init (_filename, _url, _status, _isDir,
 * _password and related fields). Edits to the title, description, security, password or thumbnail
 * go through ChangeLinkStatus, which raises ContentChanged and moves _status from Active to
 * Modified. Each constructor subscribes to the localization language-change event and, outside the
 * designer process, runs OnLanguageChange once on Load; Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sylelor.ContentSharing.Common.Objects;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using System.Threading;
using System.Diagnostics;
using MelroRen.RalvobexBrowser;
using System.Runtime.CompilerServices;

namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel
{
    public partial class LinkInfoPanel : UserControl
    {
        #region Instance Variables (24) 

        /// <summary>
        /// Set only by the ObjectLink constructor and the LinkInfo setter, so LinkInfo returns null
        /// for panels built by the other two constructors.
        /// </summary>
        private ObjectLink _LinkInfo = null;
        /// <summary>
        /// Opaque caller object taken by the three-argument constructor and handed back unchanged
        /// by Data.
        /// </summary>
        private object _data;  

        /// <summary>
        /// Backing delegate for DeleteButtonClicked; pnlRightBound_MouseUp invokes it with this
        /// panel as sender.
        /// </summary>
        private DeleteLinkEventHandler _deleteButtonClicked = null;
        public delegate void DeleteLinkEventHandler(object sender);

        //delegate handling items changed
        private ContentChangedEventHandler _contentChanged = null;
        public delegate void ContentChangedEventHandler(object sender);

        //label tip for customize Password
        private string lblPasswordTip;

        #endregion Instance Variables 

        #region Constructors (3) 

        /// <summary>
        /// Parameterless constructor: it sets the paint styles but assigns no remove-button image
        /// and no link data.
        /// </summary>
        public LinkInfoPanel()
        {
            InitializeComponent();
            // DoubleBuffer together with AllPaintingInWmPaint paints into an off-screen buffer and
            // skips the separate background erase, which cuts flicker; UserPaint lets the control
            // paint itself so these styles take effect.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            
            //Monitor Language change
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
			//Designer environment check fix: Call OnLanguageChange when Load
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
				this.Load += new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// The visible fields are not filled here. The caller sets the properties and then calls
        /// LinkInfoPanel_Init; this constructor only stores the edit flag, the group ID for
        /// OriginGroupID and the object returned by Data.
        /// </summary>
        public LinkInfoPanel(bool isForEdit,int groupID, object data)
        {
            InitializeComponent();
            // Under Mono a text box that is shown makes its window at once, and a window made
            // before its table's stays outside it, never seen: the panel's windows come first.
            CreateControl();
			// The remove button starts with the cold image; the MouseDown and MouseUp handlers
			// swap it.
			pnlRightBound.BackgroundImage = Images_A.a_remove_cold;

            _isEdit = isForEdit;
            _data = data;
            //Set OriginalGroupID
            _origin_groupID = groupID;

            //Monitor Language change
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
			//Designer environment check fix: Call OnLanguageChange when Load
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
				this.Load += new EventHandler(Load_InitLanguage);
           
        }

        /// <summary>
        /// Refresh New Link
        /// </summary>
        /// <param name="tstops"></param>
        /// <param name="starttabindex"></param>
        public void LinkInfoPanel_Init(int tstops, int starttabindex)
        {
            //set TabIndex 
            tbxTitle.TabIndex = starttabindex - tstops + 1;
            // Tab order is derived from starttabindex - tstops. For example, starttabindex 10 and
            // tstops 4 give the panel 6, the title 7, the description 8 and the URL 9.
            this.TabIndex = starttabindex - tstops;
            tbxDescription.TabIndex = starttabindex - tstops + 2;
            tbxURL.TabIndex = starttabindex - tstops + 3;

            //set Secure/Public label
            if (IsPublic)
            {
                // The public branch hides the password row by collapsing row 5 to zero height,
                // which tableLinkInfo_CellPaint then reads as the last visible row. If neither
                // radio button is checked, neither branch runs and the row keeps its current
                // state.
                lblPassword.Visible = false;
                tbxPassword.Visible = false;
                // Clearing the text fires tbxPassword_TextChanged, which sets _password to "" and
                // calls ChangeLinkStatus.
                tbxPassword.Text = "";
                this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 0);
            }
            else if (IsSecure)
            {
                lblPassword.Visible = true;
                tbxPassword.Visible = true;
                // Writing _password into the box fires tbxPassword_TextChanged, which copies the
                // same value back into _password.
                tbxPassword.Text = _password;
                this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 20);
            }

            //Limit content
            int maxLength = tbxTitle.MaxLength;
            // MaxLength only limits typing, not text assigned in code, so an over-long title is
            // cut here. For example, a 40-character title keeps its first 32 characters.
            if (maxLength > 0)
            {
                if (tbxTitle.Text.Length > maxLength)
                {
                    // This assignment fires tbxTitle_TextChanged, which goes through
                    // ChangeLinkStatus.
                    tbxTitle.Text = tbxTitle.Text.Substring(0, maxLength);
                }
            }

            //Bind FileName
            lblFileName.Text = _filename;
            
            //bind URL
            tbxURL.Text = _url;
            // An inactive link shows a grey URL, and its context menu offers only the apply
            // prompt. An active or modified link shows a blue, underlined URL with Copy URL.
            if (_status == ObjectLink.DBStatusType.Inactive)
            {
                tbxURL.ForeColor = Color.Silver;
                mniApply.Visible = true;
                mniCopyURL.Visible = false;
                cntxCopyURL.Width = 70;
                mniCopyURL.BackColor = Color.White;
            }
            else
            {
                mniApply.Visible = false;
                mniCopyURL.Visible = true;
                tbxURL.ForeColor = Color.FromArgb(0x33, 0x99, 0xFF);
                // A new underlined Font is built from the current one on each call.
                tbxURL.Font = new Font(tbxURL.Font, FontStyle.Underline);
            }
            // ShowLinkThumb works from _isDir, _thumbnail and _localpath, not from its argument,
            // so those fields must be set before Init.
            ShowLinkThumb(null);

			// Folders get the thumbnail tip and a hand cursor, because clicking the picture opens
			// the thumbnail picker. Files get their size and modified date.
			if (_isDir)
			{
				lblThumb.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_Thumb");
				lblThumbDesc.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_ThumbDesc");
				lblThumbDesc1.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_ThumbDesc1");
				pctbxThumbnail.Cursor = Cursors.Hand;
			}
			else
			{
				string filesize = Library.GetFileSizeStr(_filesize);
				// In this custom format "/" is replaced by the current culture's date separator.
				string filedatemodified = _lastmodify.ToString("yyyy/MM/dd");

				//Show File Info
				 lblThumb.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_FileInfo");
				 lblThumbDesc.Text = string.Format(local.getString("Form", "PanelLinkInfo_Label_Panel_FileInfoDesc"), filesize, filedatemodified);
				pctbxThumbnail.Cursor = Cursors.Default;
			}
        }

        /// <summary>
        /// Fills every control straight from the ObjectLink. _status, _url, _localpath and _isDir
        /// are not set here, so ChangeLinkStatus, LoadURL, ShowLinkThumb and the thumbnail handlers
        /// use whatever the caller later assigns through Status, Url, LocalPath and IsDir.
        /// </summary>
        public LinkInfoPanel(ObjectLink linkInfo, int tstops, int starttabindex)
        {
			InitializeComponent();

			pnlRightBound.BackgroundImage = Images_A.a_remove_cold;

			_LinkInfo = linkInfo;
			string filename = linkInfo.LocalPath;

            //Link Security
            if (_LinkInfo.Security == ObjectLink.SecurityType.Secure)
            {
                // Checking a radio button fires its CheckedChanged handler, and that handler also
                // sizes password row 5.
                rbSecure.Checked = true;
                tbxPassword.Visible = true;
                lblPassword.Visible = true;
            }
            else if (_LinkInfo.Security == ObjectLink.SecurityType.Public)
            {
                rbPublic.Checked = true;
                tbxPassword.Visible = false;
                lblPassword.Visible = false;
            }
            
            //Show link
            if (filename.Length > (filename.LastIndexOf("\\") + 1))
            {
                // Keeps the text after the last backslash; for example, "C:\a\b.txt" gives
                // "b.txt". With no backslash, LastIndexOf is -1 and the whole string is kept. If
                // the path ends in a backslash, the length equals the index plus one, so the full
                // path stays.
                filename = filename.Substring(filename.LastIndexOf("\\") + 1);
            }
            // Names longer than 32 characters are shown as their first 32 characters plus "...",
            // which makes 35 in all, and the full name goes in the tooltip.
            if (filename.Length > 32)
            {
                string tmpstr = filename.Substring(0, 32).ToString();
                tmpstr += "...";
                lblFileName.Text = tmpstr;
                toolTip1.SetToolTip(lblFileName, filename);
            }
            else
            {
                lblFileName.Text = filename;
            }
            // Writes the short name back into the caller's ObjectLink.
            _LinkInfo.FileName = filename;
            _LinkInfo.ThisTabIndex = starttabindex - tstops;
            tbxTitle.TabIndex = starttabindex - tstops + 1;
            this.TabIndex = starttabindex - tstops;
            tbxDescription.TabIndex = starttabindex - tstops + 2;
            tbxURL.TabIndex = starttabindex - tstops + 3;
            //Link Security
            if (linkInfo.Security.ToString() == "Public" && LinkInfo.DBStatus == ObjectLink.DBStatusType.Active)
            {
                // Here the security is compared by enum name and only for Active links. It sets
                // the same radio button that the block above already checked.
                rbPublic.Checked = true;
            }
            else if (linkInfo.Security.ToString() == "Secure" && LinkInfo.DBStatus == ObjectLink.DBStatusType.Active)
            {
                rbSecure.Checked = true;
            }

            //Set Title
            if (linkInfo.DisplayName == "(null)")
            {
                // The literal "(null)" from the link is shown as an empty title.
                tbxTitle.Text = "";
            }
            else
            {
                tbxTitle.Text = linkInfo.DisplayName;
            }
            // Same truncation as in LinkInfoPanel_Init, because MaxLength does not limit assigned
            // text.
            int maxLength = tbxTitle.MaxLength;
            if (maxLength > 0)
            {
                if (tbxTitle.Text.Length > maxLength)
                {
                    tbxTitle.Text = tbxTitle.Text.Substring(0, maxLength);
                }
            }

            //Description
            if (linkInfo.Comment == "(null)")
            {
                // The "(null)" sentinel is shown as an empty description.
                tbxDescription.Text = "";
            }
            else
            {
                tbxDescription.Text = linkInfo.Comment;
            }

            //Password
            tbxPassword.Text = linkInfo.SecurityPassword;

            //Url
            tbxURL.Text = linkInfo.URL;
            // Same URL styling as in Init, but decided by _LinkInfo.DBStatus rather than _status.
            if (_LinkInfo.DBStatus == ObjectLink.DBStatusType.Inactive)
            {
                tbxURL.ForeColor = Color.Silver;
                mniApply.Visible = true;
                mniCopyURL.Visible = false;
                cntxCopyURL.Width = 70;
                mniCopyURL.BackColor = Color.White;
            }
            else
            {
                mniApply.Visible = false;
                mniCopyURL.Visible = true;
                tbxURL.ForeColor = Color.FromArgb(0x33, 0x99, 0xFF);
                tbxURL.Font = new Font(tbxURL.Font, FontStyle.Underline);
            }

            //Thumbnaill
            ShowLinkThumb(linkInfo);
            // Directory links show the thumbnail tip; all other links show file size and date.
            if (linkInfo.IsDirection == true)
            {
                //Show Directory Thumbnail Tip
                 lblThumb.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_Thumb"); 
                 lblThumbDesc.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_ThumbDesc");
				 lblThumbDesc1.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_ThumbDesc1");
				pctbxThumbnail.Cursor = Cursors.Hand;
            }
            else 
            {
                //Show Directory filesize and datemodified
                string filesize = "";
                // The thresholds are strict, so a value equal to a unit falls to the next branch.
                // For example, 1,572,864 bytes exceeds 1,048,576 and becomes "1.50 MB", while
                // exactly 1024 prints as "1024" with no unit.
                if (linkInfo.FileSize > (1024 * 1024 * 1024))
                {
                    // Float division formatted with two decimals, using the current culture's
                    // decimal separator.
                    filesize = String.Format("{0:F2} GB", linkInfo.FileSize / (1024.0f * 1024.0f * 1024.0f)).ToString();
                }
                else if (linkInfo.FileSize > (1024 * 1024))
                {
                    filesize = String.Format("{0:F2} MB", linkInfo.FileSize / (1024.0f * 1024.0f)).ToString();
                }
                else if (linkInfo.FileSize > 1024)
                {
					filesize = String.Format("{0:F2} KB", (linkInfo.FileSize / 1024.0f)).ToString();
                }
                else
                {
                    filesize = String.Format("{0}", linkInfo.FileSize).ToString();
                }
                string filedatemodified = linkInfo.DateModified.ToString("yyyy/MM/dd");

                //Show File Info
                lblThumb.Text =local.getString("Form", "PanelLinkInfo_Label_Panel_FileInfo");
                lblThumbDesc.Text = String.Format(local.getString("Form", "PanelLinkInfo_Label_Panel_FileInfoDesc"),filesize,filedatemodified);
				pctbxThumbnail.Cursor = Cursors.Default;
            }
            
            //Monitor Language change
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
			//Designer environment check fix: Call OnLanguageChange when Load
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
				this.Load += new EventHandler(Load_InitLanguage);
        }

        #endregion Constructors 

        #region Private-Methods (2) 

		/// <summary>
		/// There are three paths. A folder with stored bytes decodes those bytes. An image file
		/// gets its Windows thumbnail and caches the bytes in _thumbnail. Any other path gets a
		/// Windows thumbnail but leaves _thumbnail unchanged.
		/// </summary>
		private void ShowLinkThumb(ObjectLink linkInfo)
		{
			ThumbNail ist = ThumbNail.GetThumbNailInstance();

			if (_isDir == true && _thumbnail != null)
			{
				//Get thumbnail of Directory
				pctbxThumbnail.Image = ist.GetThumbnailFromBytes(_thumbnail);
				return;
			}

			if (ist.IsImageFile(_localpath) == true)
			{
                //Get Thumbnail by .net
                pctbxThumbnail.Image = ist.GetWinThumbnail(_localpath);
                // The cast requires the picture to be a Bitmap; the stored bytes are what the
                // Thumbnail property hands back to the caller.
                _thumbnail = ist.ConvertBitmapToByteArray((Bitmap)pctbxThumbnail.Image);
			}
			else
			{
				//Get Thumbnail of link
                //Get Thumbnail by .net
                pctbxThumbnail.Image = ist.GetWinThumbnail(_localpath);
			}
		}

		/// <summary>
		/// Dispose Load any Events
		/// </summary>
		/// <param name="disposing"></param>
		protected void Dispose_Language(bool disposing)
		{
			// Removing a newly built delegate works because delegate equality compares target and
			// method, so this removes the handler the constructor added.
			if (disposing == true)
			{
				local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}

		//Designer environment check fix: Remove this handler when loaded
		private void Load_InitLanguage(object sender, EventArgs e)
		{
			//Run OnLanguageChange() in form Load
			this.OnLanguageChange();
			// Unsubscribing makes the language setup run only on the first Load.
			this.Load -= new EventHandler(Load_InitLanguage);		//all good, unregister event
		}

        /// <summary>
        /// Language changed
        /// </summary>
        public void OnLanguageChange() {
            // Only these captions are refreshed. lblThumb and the thumbnail descriptions keep the
            // text they got in the constructor or Init.
            label1.Text = local.getString("Form", "PanelLinkInfo_Label_Panel_Title");
            lblTitle1.Text = local.getString("Form", "PanelLinkInfo_Label_Title");
            lblDescription1.Text = local.getString("Form", "PanelLinkInfo_Label_Description");
            lblURL1.Text = local.getString("Form", "PanelLinkInfo_Label_URL");
            rbPublic.Text = local.getString("Form", "PanelLinkInfo_Radio_Public");
            rbSecure.Text = local.getString("Form", "PanelLinkInfo_Radio_Private");
            lblPassword.Text = local.getString("Form", "PanelLinkInfo_Label_Password");
            label2.Text = local.getString("Form", "PanelLinkInfo_Label_Tag");
            mniCopyURL.Text = local.getString("Form", "PanelLinkInfo_Context_Menu_CopyURL");
            mniApply.Text = local.getString("Form", "PanelLinkInfo_Context_Menu_Apply");

            //Apply Font
            local.ApplyFontStyle(new object[] {
                tbxTitle,tbxDescription,tbxPassword,lblThumbDesc1,
                rbPublic,rbSecure,lblTitle1,lblDescription1,
                label2,lblURL1,lblThumb,lblPassword,lblFileName,lblThumbDesc
            }, "08");
        }
        #endregion Private-Methods 

        #region Properties (12) 

        /// <summary>
        /// Get Context Object
        /// </summary>
        public object Data
        {
            // Returns the object given to the three-argument constructor, or null otherwise.
            get { return _data; }
        }
        #region ContentChanged

        /// <summary>
        /// Occurs when Something had changed
        /// </summary>
        public event ContentChangedEventHandler ContentChanged
        {
            // Synchronized on an instance accessor locks this panel, so concurrent subscribe and
            // unsubscribe calls do not lose updates; raising the event takes no lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._contentChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._contentChanged -= value; }
        }
        #endregion ContentChanged
        #region DeleteButtonClicked

        /// <summary>
        /// Occurs when link is deleted
        /// </summary>
        public event DeleteLinkEventHandler DeleteButtonClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this._deleteButtonClicked += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this._deleteButtonClicked -= value; }
        } 
        #endregion DeleteButtonClicked

		#region Control Events
		private void pnlRightBound_MouseDown(object sender, MouseEventArgs e)
		{
			// Shows the pressed image while the button is held.
			pnlRightBound.BackgroundImage = Images_A.a_remove_dp;
		}

		private void pnlRightBound_MouseUp(object sender, MouseEventArgs e)
		{
			pnlRightBound.BackgroundImage = Images_A.a_remove_cold;

			// The delete event fires only if the mouse is released inside the button, so pressing
			// and then dragging off cancels it.
			if (pnlRightBound.ClientRectangle.Contains(e.X, e.Y))
			{
				//Notify that the delete button was clicked
				if (_deleteButtonClicked != null)
				{
					_deleteButtonClicked(this);
				}
			}
		}

		#endregion

        /// <summary>
        /// Paint thumbnail Bitmap
        /// </summary>
        /// <param name="thumbNail"></param>
        private void DarwThumbnail(Bitmap thumbNail)
        {
            // Draws straight to the screen through CreateGraphics at offset (1,1). Nothing is
            // stored, so the next repaint of the picture box replaces it.
            if(thumbNail!=null)
            {
                Graphics gr = pctbxThumbnail.CreateGraphics();
                gr.DrawImage(thumbNail, 1, 1);
                gr.Dispose();
            }
        }

        private void tbxDescription_TextChanged(object sender, EventArgs e)
        {
            //Mark link as changed when Description changes content
            ChangeLinkStatus();
        }

        private void tbxTitle_TextChanged(object sender, EventArgs e)
        {
            //Mark link as changed when Title changes content
            ChangeLinkStatus();
        }

        /// <summary>
        /// Change link Status when value has changed
        /// </summary>
        private void ChangeLinkStatus() {
            // Only Active and Modified links react. ContentChanged is raised on every edit, before
            // _status changes, so on the first edit a handler still sees Active through Status.
            // Other statuses, such as Inactive, neither raise the event nor change.
            if (_status == ObjectLink.DBStatusType.Active || _status == ObjectLink.DBStatusType.Modified) {
                //Handler handling change linkinfo satse
                if (_contentChanged != null) {
                    _contentChanged(this);
                }
                _status = ObjectLink.DBStatusType.Modified;
            }
        }

        /// <summary>
        /// The setter fills only the file name, title, description, URL and thumbnail. It skips the
        /// "(null)" checks, truncation, security and status styling, and each text assignment fires
        /// TextChanged and so ChangeLinkStatus.
        /// </summary>
        public ObjectLink LinkInfo
        {
            set {
                _LinkInfo = value;
                string filename = _LinkInfo.LocalPath;
                // Same last-backslash rule as the ObjectLink constructor, but without the
                // 32-character cut.
                if (filename.Length > (filename.LastIndexOf("\\") + 1)) {
                    filename = filename.Substring(filename.LastIndexOf("\\") + 1);
                }
                lblFileName.Text = filename;
                tbxTitle.Text = _LinkInfo.DisplayName;
                tbxDescription.Text = _LinkInfo.Comment; 
                tbxURL.Text = _LinkInfo.URL;
                pctbxThumbnail.Image = ThumbNail.GetThumbNailInstance().GetWinThumbnail(_LinkInfo.LocalPath);
            }
            get { return _LinkInfo; }
        }

        //Set/Get Title Display
        public string Title
        {
            get { return tbxTitle.Text; }
            // Assigning fires tbxTitle_TextChanged, so setting the title marks an Active link
            // Modified; MaxLength is not applied to it.
            set
            {
                tbxTitle.Text = value;
            }
        }

        //Set/Get Description Display
        public string Description 
        {
            get { return tbxDescription.Text; }
            set
            {
                tbxDescription.Text = value;
            }
        }

        /// <summary>
        /// tbxTags has no TextChanged handler, so setting or editing tags never raises
        /// ContentChanged.
        /// </summary>
        public string Tags
        {
            get { return tbxTags.Text; }
            set { tbxTags.Text = value; }
        }

        #endregion Properties 

        /// <summary>
        /// Both this handler and tbxURL_MouseClick run when the URL box is clicked.
        /// </summary>
        private void tbxURL_Click(object sender, EventArgs e)
        {
            //Handling change something when link is not activated
            if (_status == ObjectLink.DBStatusType.Inactive)
            {
                toolTip1.SetToolTip(tbxURL, local.getString("Form", "PanelLinkInfo_Label_URL_ToolTip"));
            }
            else
            {
                tbxURL.SelectAll();
                tbxURL.ContextMenuStrip = cntxCopyURL;
                // The Opening handler reads neither argument, so passing null is fine; the call
                // makes Copy URL visible and enabled.
                cntxCopyURL_Opening(sender, null);
            }
        }

        /// <summary>
        /// Only the look changes; _status is left as it is, so the click handlers keep following
        /// Status until the caller sets it.
        /// </summary>
        public void ActiveLink()
        {
            tbxURL.ForeColor = Color.FromArgb(0x33, 0x99, 0xFF);
            tbxURL.Font = new Font(tbxURL.Font, FontStyle.Underline);
            mniApply.Visible = false;
            mniApply.Text = "";
            cntxCopyURL.BackColor = Color.White;
            mniCopyURL.Visible = true;
            cntxCopyURL.Width = 70;
        }
        private void mniCopyURL_Click(object sender, EventArgs e)
        {
            LoadURL();
        }
        /// <summary>
        /// Copies _url, not the text in the box. With the ObjectLink constructor, _url holds only
        /// what the caller sets through Url.
        /// </summary>
        private void LoadURL()
        {
            //Copy URL to clipboard
            try
            {
                DataObject dataObj = new DataObject();
                dataObj.SetData(DataFormats.Text, true, _url);
                // Passing true keeps the data on the clipboard after the program exits. Any
                // failure, such as the clipboard being held by another process, is logged and not
                // rethrown.
                Clipboard.SetDataObject(dataObj, true);
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddLinkForm-btnCopyURL_Click: " + ex.Message);
            }
        }

        private void cntxCopyURL_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mniCopyURL.Visible = true;
            mniCopyURL.Enabled = true;
        }

        //Added ToolTip when mouse hover on URL Textbox
        private void tbxURL_MouseHover(object sender, EventArgs e)
        {
            if (!tbxURL.Enabled)
            {
                toolTip1.SetToolTip(tbxURL, local.getString("Form", "PanelLinkInfo_Label_URL_ToolTip"));
            }
        }

        /// <summary>
        /// A right click only switches the menu items to match _status. A left click on a link that
        /// is not inactive selects the URL and opens it.
        /// </summary>
        private void tbxURL_MouseClick(object sender, MouseEventArgs e)
        {
            //If link is not activated, right click does not open Copy URL menu
            if (e.Button == MouseButtons.Right)
            {
                if (_status == ObjectLink.DBStatusType.Inactive)
                {
                    mniApply.Visible = true;
                    mniCopyURL.Visible = false;         //Hide Copy URL menu
                }
                else
                {
                    mniCopyURL.Visible = true;
                    mniApply.Visible = false;
                }
            }

            //link not activate
            if (_status == ObjectLink.DBStatusType.Inactive)
            {
                toolTip1.SetToolTip(tbxURL, local.getString("Form", "PanelLinkInfo_Label_URL_ToolTip"));
            }
            else
            {
                tbxURL.SelectAll();
                Uri uri;
                if (e.Button != MouseButtons.Right
                    && Uri.TryCreate(tbxURL.Text, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    try
                    {
                        Process.Start(tbxURL.Text);
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteToExceptionLog("LinkInfoPanel-tbxURL_MouseClick: " + tbxURL.Text + " : " + ex.Message);
                    }
                }
            }
        }

        private void mniCopyURL_MouseEnter(object sender, EventArgs e)
        {
            mniCopyURL.ForeColor = Color.White;
        }

        private void mniCopyURL_MouseLeave(object sender, EventArgs e)
        {
            mniCopyURL.ForeColor = Color.Black;
        }

        private void mniApply_MouseEnter(object sender, EventArgs e)
        {
            mniApply.ForeColor = Color.White;
        }

        private void mniApply_MouseLeave(object sender, EventArgs e)
        {
            mniApply.ForeColor = Color.Black;
        }

        /// <summary>
        /// Both radio handlers ignore the Checked value and run on every state change of their
        /// button. Switching between Public and Private therefore runs both, and ChangeLinkStatus
        /// twice.
        /// </summary>
        private void rbPublic_CheckedChanged(object sender, EventArgs e)
        {
            ChangeLinkStatus();
            lblPassword.Visible = false;
            tbxPassword.Visible = false;
            lblPassword.Hide();
            tbxPassword.Hide();
            // A zero-height row 5 collapses the password row, and tableLinkInfo_CellPaint uses
            // that height to draw the bottom edge.
            this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 0);
        }

        private void rbSecure_CheckedChanged(object sender, EventArgs e)
        {
            ChangeLinkStatus();
            lblPassword.Visible = true;
            tbxPassword.Visible = true;
            lblPassword.Show();
            tbxPassword.Show();
            // Restores the 20-pixel height set for row 5 in the designer.
            this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 20);
        }

        private void pnlTop_Paint(object sender, PaintEventArgs e) {
        }

        #region Control Event

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        //Select other thumbnail
        private void pctbxThumbnail_Click(object sender, EventArgs e)
        {
            // Only folders react. The dialog opens at _localpath, and any OK result marks the link
            // changed, even if the same choice is made again.
            if (_isDir)
            {
                RalvobexFixedDirDialogForm dlg = new RalvobexFixedDirDialogForm(_localpath);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ThumbNail ist = ThumbNail.GetThumbNailInstance();
                    // An empty selection resets the picture to the folder's own thumbnail and
                    // clears _thumbnail. Otherwise the chosen file's thumbnail is shown and its
                    // bytes are stored.
                    if (dlg.selectedFile == "")
                    {
                        //[Net]
                        pctbxThumbnail.Image = ist.GetWinThumbnail(_localpath);
                        _thumbnail = null;
                    }
                    else
                    {
                        //[net]
                        pctbxThumbnail.Image = ist.GetWinThumbnail(dlg.selectedFile);
                        _thumbnail = ist.ConvertBitmapToByteArray((Bitmap)pctbxThumbnail.Image);
                    }
                    ChangeLinkStatus();
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                dlg.Dispose();
            }
        }

        private void tbxPassword_TextChanged(object sender, EventArgs e)
        {
            if (tbxPassword.Text.Length == 0)
            {
                _password = "";
            }
            else
            {
                _password = tbxPassword.Text;
            }
            // Every keystroke goes through ChangeLinkStatus, so ContentChanged is raised for each
            // one.
            ChangeLinkStatus();
        }

        /// <summary>
        /// Draw the border of each table cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableLinkInfo_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = e.CellBounds;

            // A pen of width 0 always draws one pixel wide, whatever the graphics transform.
            using (Pen p = new Pen(Color.Gray, 0))
            {
                p.Alignment = System.Drawing.Drawing2D.PenAlignment.Center;
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                //Is Last Row/No row presentations under current row
                if (e.Row == tableLinkInfo.RowCount - 1)
                {
                    // DrawRectangle covers width+1 by height+1 pixels, so on the bottom row the
                    // height is cut by one to keep the line inside the cell.
                    r.Height -= 1;
                }
                else
                {
                    //check no presentation under currnet row
                    bool isLastRow = true;
                    // Rows of zero height below this one, such as a collapsed password row, do not
                    // count. For example, with row 5 at 0, row 4 is treated as the last row.
                    for (int i = e.Row + 1; i < tableLinkInfo.RowCount; i++)
                    {
                        if (tableLinkInfo.RowStyles[i].Height != 0)
                        {
                            isLastRow = false;
                            break;
                        }
                    }
                    if (isLastRow)
                        r.Height -= 1;
                }

                //Last column
                if (e.Column == tableLinkInfo.ColumnCount - 1)
                {
                    // Same one-pixel cut for the right edge of the last column.
                    r.Width -= 1;
                }

                e.Graphics.DrawRectangle(p, r);
            }
        }

        private void lblThumbDesc1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_isDir)
            {
                RalvobexFixedDirDialogForm dlg = new RalvobexFixedDirDialogForm(_localpath);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ThumbNail ist = ThumbNail.GetThumbNailInstance();
                    if (dlg.selectedFile == "")
                    {
                        //[Net]
                        pctbxThumbnail.Image = ist.GetWinThumbnail(_localpath);
                        _thumbnail = null;
                    }
                    else
                    {
                        //[net]
                        pctbxThumbnail.Image = ist.GetWinThumbnail(dlg.selectedFile);
                        _thumbnail = ist.ConvertBitmapToByteArray((Bitmap)pctbxThumbnail.Image);
                    }
                    ChangeLinkStatus();
                }
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Show or hide secure controls
        /// </summary>
        /// <param name="bShow"></param>
        public void ShowSecureControls(bool bShow)
        {
            // The show branch reveals the radio buttons and the password row whichever radio is
            // checked. The hide branch forces Public and clears the password.
            ChangeLinkStatus();
            if (bShow)
            {
                rbPublic.Visible = true;
                rbSecure.Visible = true;
                lblPassword.Visible = true;
                tbxPassword.Visible = true;
                lblPassword.Show();
                tbxPassword.Show();
                this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 20);
            }
            else
            {
                // Changing Checked and clearing the password fire their handlers, each of which
                // calls ChangeLinkStatus again.
                rbPublic.Checked = true;
                rbSecure.Checked = false;
                tbxPassword.Text = "";
                rbPublic.Visible = false;
                rbSecure.Visible = false;
                lblPassword.Visible = false;
                tbxPassword.Visible = false;
                lblPassword.Hide();
                tbxPassword.Hide();
                this.tableLinkInfo.RowStyles[5] = new RowStyle(SizeType.Absolute, 0);
            }
        }
        #endregion Control Event

		
		/// <summary>
		/// Free the resource
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			//Release lang load 
			Dispose_Language(disposing);
			
			//Dispose all controls 
			if (disposing && (components != null))	
				components.Dispose();
			
            // Runs after the language handler is removed and after components are disposed; the
            // tooltip, the context menu and the flicker-free tables and panels were created with
            // that container.
            base.Dispose(disposing);
        }
    }
}
