/*
 * Exposes the panel's state as properties. Most are plain fields that the caller fills before
 * LinkInfoPanel_Init reads them, while IsPublic, IsSecure, TextBoxTitleindex and the control
 * getters pass straight through to designer controls. Password, Status and Thumbnail are also
 * rewritten by the panel's own handlers, so callers read them back after editing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;

using BSE.Windows.Forms;
using Sylelor.ContentSharing.Common.Objects;
using Sylelor.ContentSharing.Common;

namespace MelroRen.ZaprPanels.AdvanceShare.LinkPanel.LinkInfoPanel
{
    public partial class LinkInfoPanel : UserControl
    {
		#region Properties
		private bool _isEdit;
		/// <summary>
		/// Used in Selected link form
		/// </summary>
		public bool IsForEdit
		{
			set
			{
				_isEdit = value;
			}
			get
			{
				return _isEdit;
			}
		}
		/// <summary>
		/// Set TabIndex for Title control 
		/// </summary>
		public int TextBoxTitleindex
		{
			set { tbxTitle.TabIndex = value; }
			get { return tbxTitle.TabIndex; }
		}

		public bool IsPublic
		{
			// Setting Checked fires the radio's CheckedChanged handler, which resizes the password
			// row and calls ChangeLinkStatus.
			set { rbPublic.Checked = value; }
			get 
			{
				return rbPublic.Checked == true ? true : false;
			}
		}
		public bool IsSecure
		{
			set { rbSecure.Checked = value; }
			get 
			{
				return rbSecure.Checked == true ? true : false;
			}
		}

		public string PassWord
		{
			get
			{
				return lblPasswordTip;
			}
		}

		/// <summary>
		/// Get Description TextBox
		/// </summary>
		public TextBox TextBoxDescription
		{
			get { return tbxDescription; }
		}
		/// <summary>
		/// Get URL TextBox
		/// </summary>
		public TextBox TextBoxURL
		{
			get { return tbxURL; }
		}
		/// <summary>
		/// Get ComboBox Group
		/// </summary>
		public ComboBox ComboBoxGroup
		{
			get { return cmbxGroup; }
		}




		private string _localpath;
		public string LocalPath
		{
			get { return _localpath; }
			set { _localpath = value; }
		}

		private string _filename;
		public string FileName
		{
			get { return _filename; }
			set { _filename = value; }
		}

		private long _filesize;
		public long FileSize
		{
			get { return _filesize; }
			set { _filesize = value; }
		}

		private DateTime _lastmodify;
		public DateTime LastModify
		{
			get { return _lastmodify; }
			set { _lastmodify = value; }
		}

		private bool _isDir;
		public bool IsDir
		{
			get { return _isDir; }
			set { _isDir = value; }
		}

		/// <summary>
		/// Encoded thumbnail bytes: ShowLinkThumb decodes them for folders, and the thumbnail
		/// picker replaces them or sets them to null.
		/// </summary>
		private byte[] _thumbnail;
		public byte[] Thumbnail
		{
			get { return _thumbnail; }
			set { _thumbnail = value; }
		}

		private string _password;
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// ChangeLinkStatus moves Active to Modified. Inactive stops URL copying and opening, and
		/// no edit takes it out of Inactive.
		/// </summary>
		private ObjectLink.DBStatusType _status;
		public ObjectLink.DBStatusType Status
		{
			get { return _status; }
			set { _status = value; }
		}

		private string _url;
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>
		/// Set only by the three-argument constructor; there is no setter.
		/// </summary>
		private int _origin_groupID;
		public int OriginGroupID
		{
			get { return _origin_groupID; }
		}

		private string _origin_groupName;
		public string OriginGroupName
		{
			get { return _origin_groupName; }
			set { _origin_groupName = value; }
		} 
		
        #endregion
    }
}
