/*
 * Handles the main window's menus, context menus and share-panel toolbar: each click handler
 * either opens a modal dialog, changes local settings, or queues work onto the UI thread with
 * BeginInvoke. Status-bar and progress-bar updates can be called from any thread and re-post
 * themselves to the UI thread when needed. A timer drives the progress bar through
 * LoadingProcessBar until EndLoadProcessBar is set. The field _CurrentNode, set when the tree's
 * context menu opens, is later read by GeneratePopUp and ImportContact. Share, group and plugin
 * changes are copied into plugin parameter objects and passed to the shared PluginHost instance.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Web.Services.Protocols;

using System.IO;

using System.Windows.Forms;


using System.Security.AccessControl;
using System.Security.Principal;

using DalveNia;

using System.Xml.Linq;

using XPTable.Models;
using XPTable.Events;

using __XmlDB = Ralvobex.ContentSharing.XmlDB;

using _Zapr = Sylelor.ContentSharing.ZWSAPI.SylelorWS;

using static SolveRen.Global.Enums;
using __ErrorMessage = EvteNix.Global.ErrorMessage;
using __Enum = EvteNix.Global.Enums;
using __Delegates = EvteNix.Global;
using EvteNix.Global;
using EvteNix.Global.Enums;
using EvteNix.Global.Delegates;
using __Localization = Ralvobex.ContentSharing.Localization;

using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using Ralvobex.ContentSharing.Plugin;
using System.Web;
using Microsoft.Win32;
using SolveRen.Global;
using System.Text.RegularExpressions;
using Ralvobex.ContentSharing.XmlDB;
using MelroRen.ZaprPanels.LoginForm;
using SharePanel = MelroRen.ZaprPanels.LoginForm.SharePanel;
using Sylelor.ContentSharing.Common;


namespace EvteNix {
	public partial class MDI : Form {

		#region MenuItemClick Event
		/*****************************************************************************/
		/*                           MenuItemClick Event                             */
		/*****************************************************************************/

		private void tsmniView_Options_Click( object sender, EventArgs e ) {
			// The user-specific flags are copied only while logged on, but start-minimised and
			// auto-start are passed in every case. LoadCheckBox runs only after every flag has
			// been assigned.
			OptionsForm _OptionForm = new OptionsForm();
			if( _LoginStatus == LoginPanelStatus.Logon ) {
				_OptionForm.IsLoggedIn = true;
				_OptionForm.IsUseWizard = _ObjZaprSettings.SavedUser.IsUseWizard;
				_OptionForm.IsDialog = _ObjZaprSettings.SavedUser.IsNoDialog;
				_OptionForm.IsAutoLogin = _ObjZaprSettings.SavedUser.IsAutoLogin;
				_OptionForm.IsEmailConfirm = _ObjZaprSettings.SavedUser.IsEmailConfirm;
				_OptionForm.IsShowAllShare = _ObjZaprSettings.SavedUser.IsShowAllShare;
			} else {
				_OptionForm.IsLoggedIn = false;
			}
			_OptionForm.IsStartMinimised = _ObjZaprSettings.IsStartWithMinimised;
			_OptionForm.IsAutoStart = _ObjZaprSettings.IsAutoStart;
			_OptionForm.LoadCheckBox();
			_OptionForm.ShowDialog();
			// After the modal dialog closes, auto-login is read back from the shared settings
			// instance, not from the dialog object.
			pnlLogin.IsAutoLogin = SingleInstance.GetRalvobexSetting().SavedUser.IsAutoLogin;
			_OptionForm.Dispose();
			// This reads the flag from _ObjZaprSettings after the dialog has closed, so the
			// running server gets whatever value the settings hold at that point.
			Obj_PWSStatusHandler.PWSServer.IsShowAllShare = _ObjZaprSettings.SavedUser.IsShowAllShare;
		}

		private void tsmniView_MySharedStuff_Click( object sender, EventArgs e ) {
			// The signed-in status brings up the share tab, where My Sharing Space is expanded.
			pnlLogin.LoginStatus = _LoginStatus;
			// Group ID -1 is the panel for the user's own space, the same value that
			// pnlShareInfo_evtGroupLinkClick maps to the user space URL. Every other panel is left
			// as it is.
			foreach( SharePanel.XPanderPanelEx panel in pnlLogin.pnlShareInfo.xPanelList.XPanderPanels ) {
				if( panel.GroupID == -1 ) pnlLogin.pnlShareInfo.xPanelList.Expand( panel );
			}
		}

		private void tsmniView_WindowsExplorer_Click( object sender, EventArgs e ) {
			// Opens the user's Personal (Documents) folder through GoToPage, the same routine the
			// group links below use for web addresses.
			string strPath = System.Environment.GetFolderPath( Environment.SpecialFolder.Personal );
			GoToPage( strPath );
		}

		private void tsmniFile_NewShare_Click( object sender, EventArgs e ) {
			// The array length must match the delegate's parameter count, or the queued call fails
			// when it runs. Both arguments are null, and Delegate_CreateLink runs on the UI thread
			// after this handler returns.
			Handler_CreateLink handler = new Handler_CreateLink( Delegate_CreateLink );
			Object[] paramsArray = new Object[2];
			BeginInvoke( handler, paramsArray );
		}

		#endregion

		#region ProcessBar
		/*****************************************************************************/
		/*                                ProcessBar                                 */
		/*****************************************************************************/

		internal void ChangeStatusBar( string message ) {
			// Safe to call from any thread: off the UI thread the method posts itself back with
			// the same message and returns at once. The message must not be null, because Length
			// is read without a check. Text over 50 characters is cut, so a 60-character message
			// shows only its first 50.
			if( !InvokeRequired ) {
				if( message.Length > 50 ) {
					message = message.Substring( 0, 50 );
				}
				stbShowStatus.Text = message;
			} else {
				BeginInvoke( new Handler_StatusBarMessage( ChangeStatusBar ), new Object[] {
                				message
                			} );
			}
		}

		/// <summary>
		/// Works in two modes chosen by EndLoadProcessBar. Once loading has ended, it sets the
		/// status text from the login status and hides and resets the bar. While loading, it shows
		/// _ProcessBarMessage directly, which ChangeStatusBar's 50-character cut does not apply to,
		/// and advances the bar one step.
		/// </summary>
		public void PerformProcessBar() {
			if( !InvokeRequired ) {
				if( EndLoadProcessBar ) {
					if( LoginStatus == LoginPanelStatus.Logon ) {
						ChangeStatusBar( __Localization.local.getString( "Form", "Main_Status_ToolTip_Ready" ) );
					} else if( LoginStatus == LoginPanelStatus.Error ) {
						ChangeStatusBar( __Localization.local.getString( "Form", "Main_Status_ToolTip_Error_Username" ) );
					} else {
						ChangeStatusBar( "" );
					}
					tsProcessBar.Visible = false;
					tsProcessBar.ProgressBar.Value = 0;
				} else {
					stbShowStatus.Text = _ProcessBarMessage;
					if( !tsProcessBar.Visible ) {
						tsProcessBar.Visible = true;
					}
					// This makes the bar cycle while loading. At 100 the value drops to 0, and
					// PerformStep then moves it one step forward instead of leaving it stuck full.
					if( tsProcessBar.ProgressBar.Value == 100 ) {
						tsProcessBar.ProgressBar.Value = 0;
					}
					tsProcessBar.ProgressBar.PerformStep();
				}
			} else {
				BeginInvoke( new Handler_PerformaceProcessBar( PerformProcessBar ) );
			}
		}

		/// <summary>
		/// This is the timer callback. When loading has ended, the due time and period are both
		/// moved to 4,000,000,000 ms (about 46 days), which in practice stops further ticks. The
		/// final PerformProcessBar call then hides the bar.
		/// </summary>
		private void LoadingProcessBar( Object sender ) {
			if( EndLoadProcessBar == true ) {
				ProcessBarTimer.Change( 4000000000u, 4000000000u );
				PerformProcessBar();
			} else {
				PerformProcessBar();
			}
		}

		#endregion

		#region TreeView

		/// <summary>
		/// Every item is hidden first, because GeneratePopUp only switches items on. Without this,
		/// items from the previous opening would stay visible.
		/// </summary>
		private void cntxTree_Opening( object sender, CancelEventArgs e ) {
			try {
				foreach( ToolStripItem _Item in cntxTree.Items ) {
					_Item.Visible = false;
				}
				// _CurrentNode is reset on each opening. A selection that is not a ZgNode leaves
				// it null, which produces the None menu, and ImportContact reads the same field
				// later.
				_CurrentNode = null;
				if( pnlLogin.DalveNiaView.SelectedNode is ZgNode ) {
					_CurrentNode = (ZgNode)pnlLogin.DalveNiaView.SelectedNode;
				}
				if( _CurrentNode != null ) {
					if( _CurrentNode.ZgType == DalveNia.Enums.NodeType.Node_FriendsLinkset ) {
						GeneratePopUp( ContactPanelPopUp.Linkset );
					}
					if( _CurrentNode.ZgType == DalveNia.Enums.NodeType.Node_Friend ) {
						GeneratePopUp( ContactPanelPopUp.Contact );
					}
					if( _CurrentNode.ZgType == DalveNia.Enums.NodeType.Node_Group ) {
						GeneratePopUp( ContactPanelPopUp.Group );
					}
				} else {
					GeneratePopUp( ContactPanelPopUp.None );
				}

			} catch( Exception _Ex ) {
				// Any exception is only logged, so the menu still opens with whatever items were
				// already made visible.
				TraceLog.WriteToExceptionLog( "SylelorLiteForm-cntxContacts_Popup: " + _Ex.Message );
			}
		}

		/// <summary>
		/// Only sets items to visible and depends on cntxTree_Opening having hidden them all first.
		/// The Contact branch reads _CurrentNode, so that field must be non-null before this is
		/// called with Contact.
		/// </summary>
		private void GeneratePopUp( ContactPanelPopUp m_popUpType ) {
			if( m_popUpType == ContactPanelPopUp.None ) {
				mniGlobalShareFile.Visible = true;
				mniGlobalSpliter1.Visible = true;
				mniGlobalAddGroup.Visible = true;
			}
			if( m_popUpType == ContactPanelPopUp.Contact ) {
				mniContactShareLink.Visible = true;
				mniContactSeperate3.Visible = true;
				mniContactDelete.Visible = true;
				mniContactSetNickName.Visible = true;
				// Remove-from-group is offered only when the selected node sits under a parent
				// node, not at the tree's top level.
				if( pnlLogin.DalveNiaView.SelectedNode != null
					&& pnlLogin.DalveNiaView.SelectedNode.Parent != null ) {
					mniContactRemoveFromGroup.Visible = true;
				}
				if( _CurrentNode.ImageIndex == 6 ) {
					mniContactViewContactShares.Visible = true;
				}
			}
			if( m_popUpType == ContactPanelPopUp.Group ) {
				mniGroupShareFile.Visible = true;
				mniGroupSeperate2.Visible = true;
				mniGroupDelete.Visible = true;
				mniGroupRename.Visible = true;
			}
		}
		#endregion

		#region DataSet View
		/*****************************************************************************/
		/*                              Debug DataSet                                */
		/*****************************************************************************/
		private void viewDataToolStripMenuItem_Click( object sender, EventArgs e ) {
			// Uses Show, not ShowDialog, so the window over the in-memory dataset DsSylelor1 stays
			// open while the main form keeps working.
			DataSetViewForm _ZaprDataSetView = new DataSetViewForm( ZaprDataSet.DsSylelor1 );
			_ZaprDataSetView.Show();
		}
		#endregion

		#region menuStrip1

		private void menuStrip1_ItemClicked( object sender, ToolStripItemClickedEventArgs e ) {

		}

		#endregion

		#region ContactList

		/*****************************************************************************/
		/*                              ContactList                                  */
		/*****************************************************************************/

		//Contacts Popup Menu
		private void mniContactViewContactShares_Click( object sender, EventArgs e ) {
			ViewContactsShares();
		}
		#endregion

		#region Import Contact

		private void toolStripMenuItem2_Click( object sender, EventArgs e ) {
			// The import form gets ImportContact as its callback and may call it while the modal
			// dialog is open. The form is disposed once the dialog closes.
			Handler_ImportContact handler = new Handler_ImportContact( this.ImportContact );
			ImportContactForm _ObjImportContactForm = new ImportContactForm( _UserInstanceInfo, handler );
			_ObjImportContactForm._currentUserName = _UserInstanceInfo.UserName;
			_ObjImportContactForm._currentuserEmail = _UserInstanceInfo.UserEmail;
			_ObjImportContactForm.ShowDialog();
			_ObjImportContactForm.Dispose();
		}

		#region Import Contact Delegate
		//Return 0 : Contact is external(Invite).
		//Return 1 : Contact is registered.
		//Return 2 : Contact is fail.
		private int ImportContact( string NewContactName ) {
			ChangeStatusBar( __Localization.local.getString( "Form", "Main_Status_ToolTip_VerifyContact" ) );
			// Update repaints at once, so the verifying message is visible during the synchronous
			// add that follows.
			Update();
			bool result = false;

			// _CurrentNode reflects the node selected when the tree's context menu last opened. If
			// that node is a group, the contact goes into it; otherwise it is added at the tree
			// level.
			if( _CurrentNode != null && _CurrentNode.ZgType == DalveNia.Enums.NodeType.Node_Group ) {
				result = AddContactBatch( _CurrentNode, NewContactName );
			} else {
				result = AddContactBatch( pnlLogin.DalveNiaView, NewContactName );
			}
			// Focus and the add button are restored before the result is checked, so this happens
			// on success and failure alike.
			pnlLogin.FocusContactnameTextBox();
			pnlLogin.ButtonAddContact.Active = true;
			ChangeStatusBar( __Localization.local.getString( "Form", "Main_Status_ToolTip_Ready" ) );

			if( result ) {
				if( Library.IsEmailAddress( NewContactName ) ) {
					XMLSchema.DsSylelor.ZgClientTableRow _ObjClientRow = ZaprDataSet.DsSylelor1.ZgClientTable.FindByUserEmail( NewContactName );
					if( _ObjClientRow.IsRegistered ) {
						return 1;
					} else {
						return 0;
					}
				} else {
					return 1;
				}
			} else {
				return 2;
			}
		}
		#endregion

		#endregion

		#region Template
		private void tsmniView_DIYTemplate_Click( object sender, EventArgs e ) {
			int UserID = _UserInstanceInfo.ZWSUserRecordID;
			string UserName = _UserInstanceInfo.UserName;
			// The login panel's password is passed through Library.GetSHA1, and that value goes to
			// every template form and download here.
			string PWD = Library.GetSHA1( pnlLogin.Password );

			WebTemplateSelectForm _objSelectFrm = new WebTemplateSelectForm( UserID, PWD );
			_objSelectFrm.ShowDialog( this );
			if( _objSelectFrm.DialogResult == DialogResult.OK ) {
				// The option form is built only after the selection dialog returns OK, and it
				// receives the selected template node.
				WebTemplateOptionForm _objOptionFrm = new WebTemplateOptionForm( UserID, PWD, UserName, _objSelectFrm.selectedWebTempateNode );

				// When BindComboBox returns false, the option dialog is skipped, but the form's
				// htPageOpt is still stored further down.
				if( _objOptionFrm.BindComboBox() == true ) {
					_objOptionFrm.ShowDialog( this );
				}
				_Zapr.ZWService _OBJzwService = SingleInstance.GetZWSInstance();
				//Set default template
				_OBJzwService.SetUserWebTemplate( _objSelectFrm.selectedWebTempateNode.templateNodeName, _objSelectFrm.SelectedCssKey );
				//Set template to runtimeinfo
				_ObjZaprRuntimeInfo.user.Template = _objSelectFrm.selectedWebTempateNode.templateNodeName;
				_ObjZaprRuntimeInfo.user.CssCode = _objSelectFrm.SelectedCssKey;
				// The chosen template's pages, style and options are kept in the settings, where the
				// web server reads them.
				_Zapr.WebTemplateNode node = _objSelectFrm.selectedWebTempateNode;
				// Each step from here on runs only if the selection dialog returned OK. The
				// settings change only if the download dialog also returns OK.
				WebTemplateDownloadForm _objDownloadFrm = new WebTemplateDownloadForm( UserID, PWD, node.templateNodeName );
				if( _objDownloadFrm.ShowDialog( this ) == DialogResult.OK ) {
					Sylelor.ContentSharing.Common.ClientTemplateSettings kept = _ObjZaprSettings.templateSettings;
					kept.template.iID = node.templateNodeId;
					kept.template.sKeyName = node.templateNodeName;
					kept.template.pages = LoadTemplatePageFromZip( _objDownloadFrm.mem );
					if( node.webTemplateStyleLink.Styles != null ) {
						foreach( _Zapr.CssStyle style in node.webTemplateStyleLink.Styles ) {
							// If several styles share the selected key, the last one wins. If none
							// matches, StyleLink keeps its earlier value.
							if( style.StyleKey == _objSelectFrm.SelectedCssKey ) kept.template.StyleLink = style.HrefLink;
						}
					}
					// Page options are keyed by template name, so choosing the same template again
					// replaces its earlier entry.
					kept.htPageOpts[node.templateNodeName] = _objOptionFrm.htPageOpt;
					_ObjZaprSettings.Serialize();
					// Pages the web server cached from the template before are dropped.
					Sylelor.ContentSharing.PWSLibrary.PWSServerHost.ClearCache();
				}
				_objDownloadFrm.Dispose();
				// The success message is shown whether or not the download dialog returned OK.
				_MessageController.CallMessage( EvteNix.Global.Enums.ErrorMessage.WebTemplateOptionSaveSuccessfully, null );
				_objOptionFrm.Dispose();
			}
			_objSelectFrm.Dispose();
		}


		/// <summary>
		/// Reads each file entry of the ZIP stream into a table keyed by its immediate parent
		/// folder. Each folder's inner table maps the file name without its extension to the file's
		/// UTF-8 text. Entries with no folder, an empty name or empty content are skipped. Two
		/// files in one folder with the same name before the extension make Hashtable.Add throw.
		/// </summary>
		public Hashtable LoadTemplatePageFromZip( Stream zFile ) {
			byte[] buffer = new byte[4096];
			Hashtable _returnHahsTable = new Hashtable();
			using( ZipInputStream s = new ZipInputStream( zFile ) ) {
				ZipEntry theEntry;
				while( ( theEntry = s.GetNextEntry() ) != null ) {
					if( theEntry.IsFile ) {
						// Example: for "a/b/index.html", k is 3, _Page is "index.html" and
						// _Template is "a/b". These later become "index" and "b".
						int k = theEntry.Name.LastIndexOf( "/" );
						int i;
						string _Page = theEntry.Name.Substring( k + 1 );
						string _Template = k < 0 ? "" : theEntry.Name.Remove( k );

						//Remove . HTML
						i = _Page.LastIndexOf( "." );
						// Only the last dot is cut, so "page.v2.html" becomes "page.v2". A name
						// with no dot is kept as it is.
						if( i >= 0 ) _Page = _Page.Remove( i );

						//Remove Template path
						k = _Template.LastIndexOf( "/" );
						// Only the last folder segment is kept, so "a/b" becomes "b". A one-level
						// path such as "b" stays "b", because LastIndexOf returns -1.
						_Template = _Template.Substring( k + 1 );

						string fileContent = "";
						if( !String.IsNullOrEmpty( _Page ) && !String.IsNullOrEmpty( _Template ) ) {

							using( MemoryStream contentStream = new MemoryStream() ) {
								// ZipInputStream.Read returns the current entry's data in 4 KB
								// chunks and then 0 at the end of that entry, which ends the loop.
								int size = s.Read( buffer, 0, buffer.Length );
								while( size > 0 ) {
									contentStream.Write( buffer, 0, size );
									size = s.Read( buffer, 0, buffer.Length );
								}
								fileContent = System.Text.Encoding.UTF8.GetString( contentStream.ToArray() );
							}

							// Files with empty content get no entry, so a folder whose files are
							// all empty never appears in the result.
							if( !String.IsNullOrEmpty( fileContent ) ) {
								if( _returnHahsTable.Contains( _Template ) ) {
									Hashtable _Hashtable = (Hashtable)_returnHahsTable[_Template];
									_Hashtable.Add( _Page, fileContent );
								} else {
									Hashtable _Hashtable = new Hashtable();
									_Hashtable.Add( _Page, fileContent );
									_returnHahsTable.Add( _Template, _Hashtable );
								}
							}
						}

					}
				}
				s.Close();
			}
			return _returnHahsTable;
		}


		#endregion

		#region Share List View
		/*****************************************************************************/
		/*                              Share ListView                               */
		/*****************************************************************************/

		protected void SetShareListView() {
			// Every call adds another subscription, so this must run only once, or each event
			// would run its handler twice. Both btnShareNew and btnAddShare lead to the same
			// new-share handler.
			pnlLogin.pnlShareInfo.evtDragDropFiles += new SharePanel.SharePanel.SharePanel_Event_DragDropFile( pnlShareInfo_evtDragDropFiles );
			pnlLogin.pnlShareInfo.evtCellDoubleClick += new CellMouseEventHandler( pnlShareInfo_evtCellDoubleClick );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnGroupJoin.Click += new EventHandler( pnlShareInfo_btnGroupJoin_Click );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnShareNew.Click += new EventHandler( pnlShareInfo_btnShareNew_Click );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnShareEdit.Click += new EventHandler( pnlShareInfo_btnShareEdit_Click );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnShareCopyUrl.Click += new EventHandler( pnlShareInfo_btnShareCopyUrl_Click );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnShareDel.Click += new EventHandler( pnlShareInfo_btnShareDel_Click );
			pnlLogin.pnlShareInfo.pnlToolFrm.btnAddShare.Click += new EventHandler( pnlShareInfo_btnShareNew_Click );
			pnlLogin.pnlShareInfo.evtShareListViewKeyDown += new KeyEventHandler( pnlShareInfo_evtShareListViewKeyDown );
			pnlLogin.pnlShareInfo.evtGroupLinkClick += new SharePanel.SharePanel.SharePanelGroupLinkClick( pnlShareInfo_evtGroupLinkClick );
			pnlLogin.pnlShareInfo.evtShareItemTooltipLanguage += new SharePanel.SharePanel.ShareItemTooltip_OnLanguageChange( pnlShareInfo_evtShareItemTooltipLanguage );
			pnlLogin.pnlShareInfo.evtNewSort += new SharePanel.SharePanel.ShareListViewNewShare( pnlShareInfo_evtNewSort );
		}

		/// <summary>
		/// The user's own space (-1) keeps its sort in the saved user settings, which are written
		/// out at once. Other groups store it in the XML database under the user ID and group ID.
		/// </summary>
		void pnlShareInfo_evtNewSort( int groupID, int sortColumn, System.Windows.Forms.SortOrder sortOrder ) {
			if( groupID == -1 ) {
				_ObjZaprSettings.SavedUser.iShareListSortColumn = sortColumn;
				_ObjZaprSettings.SavedUser.ShareListSortOrder = sortOrder;
				Sylelor.ContentSharing.Common.ZaprSettings.GetInstance().Serialize();
			} else {
				__XmlDB.ZaprXmlDB _ZaprXmlDB = __XmlDB.ZaprXmlDB.GetInstance();
				__XmlDB.GroupInfo _info = new __XmlDB.GroupInfo();
				_info.UserID = _UserInstanceInfo.ZWSUserRecordID;
				_info.GroupID = groupID;
				_ZaprXmlDB.Group_SetSortInfo( _info, sortColumn, sortOrder );
			}
		}

		private void pnlShareInfo_evtShareItemTooltipLanguage( XPTable.Models.Row row ) {
			try {
				// Any exception, such as a Tag that is not a ShareItemInfo or a null Title, is
				// swallowed by the empty catch, and the row's tooltips stay unchanged.
				__XmlDB.ShareItemInfo SelectedInfo = (__XmlDB.ShareItemInfo)row.Tag;
				StringBuilder sbToolTip = new StringBuilder();

				// A blank title falls back to the file name, so the tooltip always has a title
				// line.
				if( SelectedInfo.Title.Trim().Length > 0 ) {
					sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Title" ), SelectedInfo.Title ) );
					sbToolTip.Append( Environment.NewLine );
				} else {
					sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Title" ), SelectedInfo.FileName ) );
					sbToolTip.Append( Environment.NewLine );
				}
				if( SelectedInfo.Description.Trim().Length > 0 ) {
					sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Desc" ), SelectedInfo.Description ) );
					sbToolTip.Append( Environment.NewLine );
				}
				sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Path" ), SelectedInfo.LocalPath ) );

				if( !SelectedInfo.IsDir ) {
					sbToolTip.Append( Environment.NewLine );
					// Size is shown only for files. Anything under 1024 bytes reads "< 1 KB", and
					// a 5000-byte file is formatted by Library.GetFileSizeStr.
					if( SelectedInfo.FileSize < 1024 ) {
						sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Size" ), "< 1 KB" ) );
					} else {
						sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Size" ), Library.GetFileSizeStr( SelectedInfo.FileSize ) ) );
					}
				}

				if( SelectedInfo.Security == __XmlDB.ShareItemSecurity.Private ) {
					sbToolTip.Append( Environment.NewLine );
					sbToolTip.Append( string.Format( __Localization.local.getString( "Form", "PanelLinkMgr_ListView_Tooltip_Password" ), SelectedInfo.Password ) );
				}

				string ToolTip = sbToolTip.ToString();

				// The same text goes on every cell, so hovering anywhere in the row shows it.
				foreach( Cell c in row.Cells ) {
					c.ToolTipText = ToolTip;
				}
			} catch( Exception ) {
			}
		}

		//SharePanel.evtGroupLinkClick
		private void pnlShareInfo_evtGroupLinkClick( int groupID ) {
			string m_link;
			// -1 opens the user's own space page; any other ID opens that group's page.
			if( groupID == -1 ) {
				m_link = Library.GetUserSpaceUrl( _UserInstanceInfo.UserName );
			} else {
				m_link = Library.GetGroupSpaceUrl( groupID );
			}

			GoToPage( m_link );
		}

		//ShareListView delegate
		void PluginEvent_DelShare( ShareItemInfo info ) {
			Ralvobex.ContentSharing.Plugin.Param.ShareInfo _info = new Ralvobex.ContentSharing.Plugin.Param.ShareInfo();

			__XmlDB.GroupInfo _GrpInfo;
			// For the user's own space, and for a group the database no longer knows, GroupName is
			// empty. GroupUrl is still filled in both cases.
			if( info.GroupID == -1 ) {
				_info.GroupName = "";
				_info.GroupUrl = Library.GetUserSpaceUrl( _UserInstanceInfo.UserName );
			} else {
				_GrpInfo = __XmlDB.ZaprXmlDB.GetInstance().Group_Info( _UserInstanceInfo.ZWSUserRecordID, info.GroupID );
				if( _GrpInfo == null ) {
					_info.GroupName = "";
				} else {
					_info.GroupName = _GrpInfo.Name;
				}
				_info.GroupUrl = Library.GetGroupSpaceUrl( info.GroupID );
			}
			_info.UserName = _UserInstanceInfo.UserName;
			_info.UserUrl = Library.GetUserSpaceUrl( _UserInstanceInfo.UserName );
			_info.Url = info.Url;
			_info.Title = info.Title;
			_info.Description = info.Description;

			ShareItemSecurity _ShareSecure = info.Security;
			// Security is passed on as the strings "Secure" for private shares and "Public" for
			// anything else. Download is always 0.
			if( _ShareSecure == ShareItemSecurity.Private ) {
				_info.Secure = "Secure";
			} else {
				_info.Secure = "Public";
			}
			_info.Tag = info.Tags;
			_info.PageView = info.PageView;
			_info.Download = 0;

			Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
			pluginHost.OnDelShare( _info );
		}

		//ShareListView.pnlToolFrm.btnShareDel_Click
		private void pnlShareInfo_DeleteItems() {
			SharePanel.XPanderPanelEx GrpPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			if( GrpPanel != null ) {
				// Nothing happens without a current panel and at least one selected row. Any
				// answer other than Yes in the confirmation dialog cancels.
				if( GrpPanel.Table.TableModel.Selections.SelectedItems.Length <= 0 ) {
					return;
				}
				//Messagebox

				Sylelor.ContentSharing.Common.Objects.ObjectErrorMessage _error = Sylelor.ContentSharing.Common.ErrorMessages.GetErrorMessage(37);
                MelroRen.ErrorMessage.ErrorMessageForm _frm = new MelroRen.ErrorMessage.ErrorMessageForm(_error.ButtonType, _error.Title, _error.ErrorText, MelroRen.General.PanelTitle.IamgeType.Warning, _error.HelpLink, 37);
                if (_frm.ShowDialog(this) != DialogResult.Yes) {
					return;
				}

				__XmlDB.ZaprXmlDB _ObjZaprDB = __XmlDB.ZaprXmlDB.GetInstance();

				ShareItemInfo _ObjShareInfo;
				foreach( Row _objRow in GrpPanel.Table.TableModel.Selections.SelectedItems ) {
					_ObjShareInfo = (ShareItemInfo)_objRow.Tag;
					// ShareListView_DelShare runs only when the database removal succeeds, but the
					// row leaves the panel either way.
					if( _ObjZaprDB.ShareItem_Remove( _ObjShareInfo ) ) {
						ShareListView_DelShare( _ObjShareInfo );
					}
					pnlLogin.pnlShareInfo.RemoveShare( GrpPanel.GroupID, _objRow );
				}
			}
		}

		private void pnlShareInfo_evtShareListViewKeyDown( object sender, KeyEventArgs e ) {
			// Compares the key's name with "Delete", which matches Keys.Delete.
			if( "Delete".Equals( e.KeyCode.ToString() ) ) {
				pnlShareInfo_DeleteItems();
			}
		}

		private void pnlShareInfo_btnShareDel_Click( object sender, EventArgs e ) {
			pnlShareInfo_DeleteItems();
		}

		//ShareListView.pnlToolFrm.btnShareCopyUrl_Click
		private void pnlShareInfo_btnShareCopyUrl_Click( object sender, EventArgs e ) {
			SharePanel.XPanderPanelEx _ObjSelectedPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			if( _ObjSelectedPanel != null && _ObjSelectedPanel.Table.TableModel.Selections.SelectedItems.Length > 0 ) {
				StringBuilder _copyString = new StringBuilder();
				ShareItemInfo _sharedInfo;
				// Each URL is followed by a newline, so two selected shares give two lines.
				foreach( Row _objRow in _ObjSelectedPanel.Table.TableModel.Selections.SelectedItems ) {
					_sharedInfo = (ShareItemInfo)_objRow.Tag;
					_copyString.Append( _sharedInfo.Url );
					_copyString.Append( new StringWriter().NewLine );
				}
				DataObject _ObjDataObject = new DataObject();
				_ObjDataObject.SetData( DataFormats.Text, true, _copyString.ToString() );
				try {
					// The second argument keeps the text on the clipboard after the program exits.
					// If the clipboard cannot be set, for example because it is held elsewhere,
					// the exception leads to the CopyUrlFail message.
					System.Windows.Forms.Clipboard.SetDataObject( _ObjDataObject, true );
					__ErrorMessage.ErrorMessage _Message = new __ErrorMessage.ErrorMessage( this );
					_Message.CallMessage( EvteNix.Global.Enums.ErrorMessage.CopyShareUrl, new String[] { _copyString.ToString() } );
				} catch( Exception ) {
					__ErrorMessage.ErrorMessage _Message = new __ErrorMessage.ErrorMessage( this );
					_Message.CallMessage( EvteNix.Global.Enums.ErrorMessage.CopyUrlFail, null );
				}
			}
		}

		//ShareListView.pnlToolFrm.btnShareEdit_Click
		private void pnlShareInfo_btnShareEdit_Click( object sender, EventArgs e ) {
			List<ShareItemInfo> infoList = new List<ShareItemInfo>();
			SharePanel.XPanderPanelEx _ObjSelectedPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			int iSelectedGroupID = -1;
			// With no current panel, ShareItem_Edit gets -1 and an empty list.
			if( _ObjSelectedPanel != null ) {
				foreach( Row _row in _ObjSelectedPanel.Table.TableModel.Selections.SelectedItems ) {
					infoList.Add( (ShareItemInfo)_row.Tag );
				}
				iSelectedGroupID = _ObjSelectedPanel.GroupID;
			}
			ShareItem_Edit( iSelectedGroupID, infoList );
		}

		//ShareListView.pnlToolFrm.btnShareNew_Click
		private void pnlShareInfo_btnShareNew_Click( object sender, EventArgs e ) {
			int iSelectedGroupID = -1;
			SharePanel.XPanderPanelEx _ObjSelectedPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			if( _ObjSelectedPanel != null ) {
				iSelectedGroupID = _ObjSelectedPanel.GroupID;
			}

			Handler_CreateLink_Ex handler = new Handler_CreateLink_Ex( Delegate_CreateLink_Ex );
			// Index 0 false marks a new share made from the toolbar; drag-drop sets true there and
			// puts the files at index 2. Indexes 2 and 3 stay null here.
			Object[] paramsArray = new Object[4];
			paramsArray[0] = false;
			paramsArray[1] = iSelectedGroupID;
			BeginInvoke( handler, paramsArray );
		}

		//ShareListView.pnlToolFrm.btnGroupJoin_Click

		void PluginEvent_GroupJoin( GroupInfo info, long grpShareCount, long grpPageView, long grpDownload ) {
			// Copies the group's details and its totals into the plugin's GroupInfo, building the
			// URL from the group ID.
			Ralvobex.ContentSharing.Plugin.Param.GroupInfo _info = new Ralvobex.ContentSharing.Plugin.Param.GroupInfo();
			_info.Lang = info.Lang;
			_info.Name = info.Name;
			_info.Url = Library.GetGroupSpaceUrl( info.GroupID );
			_info.Description = info.Description;
			_info.IconUrl = info.Icon;
			_info.ShareCount = grpShareCount;
			_info.PageView = grpPageView;
			_info.Download = grpDownload;

			Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
			pluginHost.OnJoinGroup( _info );
		}

		private void pnlShareInfo_btnGroupJoin_Click( object sender, EventArgs e ) {
			try {
				RalvobexGroupJoin GrpWindows = new RalvobexGroupJoin( _UserInstanceInfo );

				// For every checked group in the dialog, its GroupModel tag gives the ID passed to
				// Group_Join. Any exception in this handler is swallowed without a message.
				if( GrpWindows.ShowDialog( this ) == DialogResult.OK ) {
					_Zapr.ZWService ws = SingleInstance.GetZWSInstance();
					__XmlDB.ZaprXmlDB _ObjZaprXmlDB = __XmlDB.ZaprXmlDB.GetInstance();

					_Zapr.GroupModel _model;
					foreach( System.Windows.Forms.ListViewItem _item in GrpWindows.lvGroups.CheckedItems ) {
						if( _item.Checked ) {
							_model = (_Zapr.GroupModel)_item.Tag;
							Group_Join( _model.GroupID );
						}
					}
				}
			} catch( Exception ) {
			}
		}

		//ShareListView.evtCellDoubleClick
		private void pnlShareInfo_evtCellDoubleClick( object sender, CellMouseEventArgs e ) {
			List<ShareItemInfo> infoList = new List<ShareItemInfo>();
			// Only the double-clicked row is edited, even if more rows are selected. The group ID
			// comes from the current group panel.
			Row _objRow = e.Table.TableModel.Rows[e.Row];
			infoList.Add( (ShareItemInfo)_objRow.Tag );
			SharePanel.XPanderPanelEx _ObjSelectedPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			int iSelectedGroupID = -1;
			if( _ObjSelectedPanel != null ) {
				iSelectedGroupID = _ObjSelectedPanel.GroupID;
			}
			ShareItem_Edit( iSelectedGroupID, infoList );
		}

		//ShareListView.evtDragDropFiles
		private void pnlShareInfo_evtDragDropFiles( int groupID, String[] arrFiles ) {
			// Index 0 true marks a drop, index 1 is the target group and index 2 holds the dropped
			// file paths. The work runs after the drop event returns.
			Handler_CreateLink_Ex handler = new Handler_CreateLink_Ex( Delegate_CreateLink_Ex );
			Object[] paramsArray = new Object[4];
			paramsArray[0] = true;
			paramsArray[1] = groupID;
			paramsArray[2] = arrFiles;
			BeginInvoke( handler, paramsArray );
		}

		#endregion

		#region GroupJoin
		/*****************************************************************************/
		/*                                GroupJoin                                  */
		/*****************************************************************************/

		//GroupJoin event handler
		private void tsmniView_GroupJoin_Click( object sender, EventArgs e ) {
			//GroupJoin event handler
			pnlShareInfo_btnGroupJoin_Click( sender, e );
		}
		#endregion

		#region GroupQuit
		/*****************************************************************************/
		/*                                  GroupQuit                                */
		/*****************************************************************************/

		void PluginEvent_GroupQuit( GroupInfo info ) {
			// Same mapping as PluginEvent_GroupJoin, but share count, page views and downloads are
			// always 0.
			Ralvobex.ContentSharing.Plugin.Param.GroupInfo _info = new Ralvobex.ContentSharing.Plugin.Param.GroupInfo();
			_info.Lang = info.Lang;
			_info.Name = info.Name;
			_info.Url = Library.GetGroupSpaceUrl( info.GroupID );
			_info.Description = info.Description;
			_info.IconUrl = info.Icon;
			_info.ShareCount = 0;
			_info.PageView = 0;
			_info.Download = 0;

			Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
			pluginHost.OnQuitGroup( _info );
		}

		private void tsmniView_GroupQuit_Click( object sender, EventArgs e ) {
			//Get Current ListView
			SharePanel.XPanderPanelEx m_currentPanel = pnlLogin.pnlShareInfo.GetCurrentGroupPanel();
			if( m_currentPanel != null ) {
				// The user's own space (-1) cannot be quit. With no current panel, nothing happens
				// at all.
				if( m_currentPanel.GroupID == -1 ) {
					return;
				}
				__ErrorMessage.ErrorMessage _Message = new __ErrorMessage.ErrorMessage( this );
				_Message.CallMessage( EvteNix.Global.Enums.ErrorMessage.GroupQuit, new String[] {
					                m_currentPanel.Text
				                } );
				// Group_Quit runs only when the confirmation, which names the panel's title,
				// returns Yes.
				if( _Message.MessageResult == DialogResult.Yes ) {
					Group_Quit( m_currentPanel.GroupID );
				}
			}
		}
		#endregion

		#region About+LogWindows+Plugin

		/*****************************************************************************/
		/*                                 Plugin                                    */
		/*****************************************************************************/

		void PluginEvent_InstallPlugin( PluginInfo info ) {
			// Copies the five descriptive fields into the plugin's PluginInfo before notifying the
			// host.
			Ralvobex.ContentSharing.Plugin.Param.PluginInfo _info = new Ralvobex.ContentSharing.Plugin.Param.PluginInfo();
			_info.Name = info.Name;
			_info.Version = info.Version;
			_info.Author = info.Author;
			_info.Description = info.Description;
			_info.Url = info.Url;

			Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
			pluginHost.OnInstallPlugin( _info );
		}


		/// <summary>
		/// Old and new details go into two separate parameter objects and are passed in the order
		/// new, then old.
		/// </summary>
		void PluginEvent_PluginChange( PluginInfo infoNew, PluginInfo infoOld ) {
			Ralvobex.ContentSharing.Plugin.Param.PluginInfo _infoNew = new Ralvobex.ContentSharing.Plugin.Param.PluginInfo();
			_infoNew.Name = infoNew.Name;
			_infoNew.Version = infoNew.Version;
			_infoNew.Author = infoNew.Author;
			_infoNew.Description = infoNew.Description;
			_infoNew.Url = infoNew.Url;

			Ralvobex.ContentSharing.Plugin.Param.PluginInfo _infoOld = new Ralvobex.ContentSharing.Plugin.Param.PluginInfo();
			_infoOld.Name = infoOld.Name;
			_infoOld.Version = infoOld.Version;
			_infoOld.Author = infoOld.Author;
			_infoOld.Description = infoOld.Description;
			_infoOld.Url = infoOld.Url;

			Ralvobex.ContentSharing.PluginHost.PluginHost pluginHost = Ralvobex.ContentSharing.PluginHost.PluginHost.GetInstance();
			pluginHost.OnPluginChange( _infoNew, _infoOld );
		}

		#endregion

	}

}
