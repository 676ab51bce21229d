/*
 * A modal dialog that lets the user browse folders below one fixed root directory and pick a
 * single image file, or ask for the default thumbnail instead. The folder combo holds a tree of
 * ComboBoxExItem objects. A pick in the combo, Back, Up and activating a folder row all lead to
 * ModifyCombox, which collapses the old branch, inserts the new item's ancestors and selects it.
 * The combo's SelectedIndexChanged handler then records Back history and calls BindListView, which
 * refills the list with subfolders and files that match the filter. The fields _IsComboBoxModified
 * and _IsGoBackClick pass intent from the caller to that handler for exactly one event. The caller
 * reads the choice through selectedFile after an OK DialogResult.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Ralvobex.ContentSharing.Localization;
using MelroRen.General;
using MelroRen.Images;
using MelroRen.RalvobexBrowser.Class;
using MelroRen.ZaprBrowser.UserControls;

using Sylelor.ContentSharing.Common;


namespace MelroRen.RalvobexBrowser
{

    /// <summary>
    /// Dialog for selecting an image file below a fixed root directory.
    /// </summary>
    public class RalvobexFixedDirDialogForm : System.Windows.Forms.Form
    {
        #region -- Fields --

        /// <summary>
        /// The folder that was selected before the current change. It stays null until the first
        /// SelectedIndexChanged, which uses that null to seed the Back history.
        /// </summary>
        private ComboBoxExItem _LastComboItem = null;

        /// <summary>
        /// Back history used as a stack: the combo handler pushes the folder being left, and
        /// tsbtnGoBack_Click pops from the end.
        /// </summary>
        private ArrayList _GoBackList = new ArrayList();

        /// <summary>
        /// Supplies per-file icon indexes for list rows. It is created only after FillImageList has
        /// added the fixed icons to both lists.
        /// </summary>
        private IconListManager _iconListManager;

        /// <summary>
        /// Set by ModifyCombox just before it changes SelectedItem, and cleared at the end of the
        /// combo handler, so that handler skips its own call to ModifyCombox.
        /// </summary>
        private bool _IsComboBoxModified = false;

        /// <summary>
        /// Set by Back before it navigates, and cleared by the combo handler on the next real
        /// selection change.
        /// </summary>
        private bool _IsGoBackClick = false;

        /// <summary>
        /// The dialog's result. It holds a file path, a shortcut's target path, or an empty string
        /// for the default thumbnail, and stays null until one of the two OK buttons is pressed.
        /// </summary>
        private string _selectedFile;

        /// <summary>
        /// The fixed root. The combo never shows anything above it, because the root item has no
        /// parent.
        /// </summary>
        private string _rootDir = null;

        /// <summary>
        /// The top of the combo tree. The string ModifyCombox overload uses its path to accept only
        /// locations under the root and to start the walk in CreateNewComboItem.
        /// </summary>
        private ComboBoxExItem _RootItem;

        private System.ComponentModel.IContainer components = null;
        private MelroRen.General.PanelTitle pnlTitle;
        private MelroRen.General.FlickFreeTable tblBodyTop;
        /// <summary>
        /// Owner-drawn folder chain. Its items are ComboBoxExItem objects drawn with icons from
        /// imglstSmallIcons.
        /// </summary>
        private MelroRen.General.LanroroComboBox lanroroComboBox1;
        private System.Windows.Forms.Label lblSelect;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private System.Windows.Forms.ToolStrip tsControlBar;
        private System.Windows.Forms.ToolStripButton tsbtnGoBack;
        private System.Windows.Forms.ToolStripButton tsbtnGoUp;
        private System.Windows.Forms.ToolStripDropDownButton tsddbtnViewType;
        private System.Windows.Forms.ToolStripMenuItem tsmmniThumbnails;
        private System.Windows.Forms.ToolStripMenuItem tsmmniTitles;
        private System.Windows.Forms.ToolStripMenuItem tsmmniLargeIcons;
        private System.Windows.Forms.ToolStripMenuItem tsmmniSmallIcons;
        private System.Windows.Forms.ToolStripMenuItem tsmmniList;
        private System.Windows.Forms.ToolStripMenuItem tsmmniDetails;
        private System.Windows.Forms.ImageList imglstSmallIcons;
        private System.Windows.Forms.ImageList imglistLargeIcons;
        /// <summary>
        /// Its rows are DirectoryListViewItem objects in four columns: name, size, type and date
        /// modified.
        /// </summary>
        private MelroRen.General.RalvobexListViews.SharingListView lvFilesDirectories;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chSize;
        private System.Windows.Forms.ColumnHeader chType;
        private System.Windows.Forms.ColumnHeader chDateModified;
        private MelroRen.General.FlickFreeTable pnlBottom;
        private MelroRen.ZaprButtons.ZpNormalButton btnClose;
        /// <summary>
        /// Starts inactive and is activated only while exactly one non-folder row is selected.
        /// </summary>
        private MelroRen.ZaprButtons.ZpNormalButton btnAdd;
        private System.Windows.Forms.Label lblFileName;
        /// <summary>
        /// Its text is parsed by GetAvailableFileTypes to get the extension filter.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxFileType;
        private System.Windows.Forms.Label lblFilesType;
        /// <summary>
        /// Shows the current list selection. Code here writes it but never reads it back.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbxFileName;
        private MelroRen.General.FlickerFreePanel pnlBodyBottom;
        private MelroRen.ZaprButtons.ZpNormalButton btnThumbDefault;

        #endregion

        #region -- Constructors --

        /// <summary>
        /// The order of the steps below matters: the filter, the image lists and _rootDir must all
        /// be ready before BindComboxBox triggers the first listing.
        /// </summary>
        public RalvobexFixedDirDialogForm(string initDirectory)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A selected filter entry is needed before any listing. With no selection the text has
            // no "(", and the Substring in GetAvailableFileTypes gets a negative length.
            cmbxFileType.SelectedIndex = 0;

            this.Icon = MelroRen.Images.Images.GetAppIcon();

            // Combo items use the fixed indexes 6 and 7, so the fixed icons must be in both image
            // lists before any item is created.
            FillImageList();

            _iconListManager = new IconListManager(imglstSmallIcons, imglistLargeIcons);

            // Must be set before BindComboxBox, which builds the root item from this value.
            _rootDir = initDirectory;

            // Selecting the root raises the combo's SelectedIndexChanged. That seeds the Back
            // history and fills the list for the first time.
            BindComboxBox();

            // Removed again in Dispose_Language. Without that, the event source would keep calling
            // into this form after it is disposed.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

            // The language hook runs only outside the designer host, because the localization
            // source is not used at design time.
            if ( System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv" ) this.Load += new System.EventHandler(Load_InitLanguage);
        }

        #endregion

        /// <summary>
        /// Unsubscribing with a new delegate instance works because delegates compare equal when
        /// they have the same target and method.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // unbind language changed event
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }//end if
        }

        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // Unsubscribes after the first run, so the texts are loaded once at load time and
            // later only through the language-change event.
            this.Load -= new System.EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Reloads every visible text from the "Form" section. It runs once on Load and again on
        /// each language-change event.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "Browser_Title");

            pnlTitle.TitleName = local.getString("Form", "BrowserFixed_Panel_Title");

            lblSelect.Text = local.getString("Form", "Browser_Label_Select");
            lblFileName.Text = local.getString("Form", "Browser_Label_FileName");
            lblFilesType.Text = local.getString("Form", "Browser_Label_FileType");

            btnAdd.Text = local.getString("Form", "Browser_Button_Add");
            btnClose.Text = local.getString("Form", "Browser_Button_Close");
            btnThumbDefault.Text = local.getString("Form", "BrowserFixed_Button_DefaultThumbnail");

            tsbtnGoBack.Text = local.getString("Form", "Browser_ToolBtn_GoBack");
            tsbtnGoUp.Text = local.getString("Form", "Browser_ToolBtn_GoUp");
            tsddbtnViewType.Text = local.getString("Form", "Browser_ToolBtn_Views");
            tsmmniThumbnails.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_Thumbnails");
            tsmmniTitles.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_Titles");
            tsmmniLargeIcons.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_LargeIcons");
            tsmmniSmallIcons.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_SmallIcons");
            tsmmniList.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_List");
            tsmmniDetails.Text = local.getString("Form", "Browser_ToolBtn_Views_Menu_Details");

            pnlTitle.HelpLink = local.getString("Form", "Help_Link_Default");

            // Column headers are looked up by position, as "..._Column_0" and so on, so adding or
            // reordering columns shifts the keys.
            int columnCount = lvFilesDirectories.Columns.Count;
            for (int i = 0; i < columnCount; i++)
            {
                lvFilesDirectories.Columns[i].Text = local.getString("Form", "Browser_FileListView_Column_" + i.ToString());
            }//end for

            // The items are rebuilt so the filter text follows the language. Setting SelectedIndex
            // raises SelectedIndexChanged, which rebinds the list.
            cmbxFileType.Items.Clear();
            // Only the label is localized. The parenthesized list is appended as a fixed string,
            // so the parse in GetAvailableFileTypes holds in any language unless the label itself
            // contains a "(" or ")". This list includes *.ico, which the designer's initial entry
            // lacks, so .ico files appear only after this has run.
            cmbxFileType.Items.AddRange(new object[] { local.getString("Form", "Browser_FileType_ImageFile") + " (*.bmp,*.gif,*.ico,*.jiff,*.jpe,*.jpeg,*.jpg,*.png,*.tif,*.tiff)"});
            cmbxFileType.SelectedIndex = 0;

            local.ApplyFontStyle(
                new object[] 
					{
						cmbxFileName,
						cmbxFileType,
						lanroroComboBox1
					}, 
                "08"
                );

        }

        #region -- Properties --

        public string selectedFile
        {
            get
            {
                return _selectedFile;
            }
            // Writes are ignored. The value is set only by the Add and Default Thumbnail buttons.
            set {}
        }

        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// The add order fixes the image indexes used elsewhere: 2 and 4 are the drive icons, 6 is
        /// the open folder and 7 the closed folder. Both lists must keep the same order.
        /// </summary>
        private void FillImageList()
        {
            // Small Icons
            this.imglstSmallIcons.Images.Add((Image)Images_A.desktop_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.myComputer_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.Adrive_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.harddisk_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.dvdrom_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.mydocuments_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.folderopen_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.folderClosed_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.networkPlaces_16x16);
            this.imglstSmallIcons.Images.Add((Image)Images_A.recentDocument_16x16);

            // Large Icons
            this.imglistLargeIcons.Images.Add((Image)Images_A.desktop_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.myComputer_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.Adrive_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.harddisk_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.dvdrom_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.mydocuments_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.folderopen_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.folderClosed_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.networkPlaces_32x32);
            this.imglistLargeIcons.Images.Add((Image)Images_A.recentDocument_32x32);

        }

        private void BindComboxBox()
        {
            // The root starts with the closed-folder icon 7, uses _rootDir as both its text and
            // its path, and has no parent.
            _RootItem = new ComboBoxExItem(_rootDir, 7, _rootDir, null, true);
            // The root must be added by hand here. AddComboItem skips items without a parent, and
            // CreateNewComboItem returns the root itself when given _rootDir.
            this.lanroroComboBox1.Items.Add(_RootItem);
            // Nothing is selected yet here, so ModifyCombox receives null and only adds and
            // selects the root.
            ModifyCombox(((ComboBoxExItem)this.lanroroComboBox1.SelectedItem), _rootDir);

        }
       
        /// <summary>
        /// Fills comboBoxExItem's ChildItems with the visible subfolders of its path. BindListView
        /// then lists those children as folder rows.
        /// </summary>
        private void GetSubFolders(ComboBoxExItem comboBoxExItem)
        {
            // Children of a level-0 item are inserted into the combo at its end. For deeper items
            // they are only attached to the parent item and appear when AddComboItem places them.
            int firstChildIndex = lanroroComboBox1.SelectedIndex + 1;
            if (comboBoxExItem.Level == 0)
                firstChildIndex = this.lanroroComboBox1.Items.Count;
            // With an empty path there is nothing to enumerate, so no children are added.
            if (comboBoxExItem.Path.Length == 0) return;
            DirectoryInfo parentDir = new DirectoryInfo(comboBoxExItem.Path);

            // A folder that does not exist adds no children, and the method ends quietly.
            if (parentDir.Exists)
            {
                foreach (DirectoryInfo di in parentDir.GetDirectories())
                {
                    // Hidden, system and device folders are never offered.
                    if (((di.Attributes & FileAttributes.Hidden) != 0) || ((di.Attributes & FileAttributes.System) != 0) || ((di.Attributes & FileAttributes.Device) != 0))
                    {
                        continue;
                    }
                    if (comboBoxExItem.Level == 0)
                    {
                        ComboBoxExItem newComboBoxExitem = new ComboBoxExItem(di.Name, 7, di.FullName, comboBoxExItem, true);
                        if (newComboBoxExitem.Text != "?")
                            this.lanroroComboBox1.Items.Insert(firstChildIndex, newComboBoxExitem);
                    }
                    else
                    {
                        new ComboBoxExItem(di.Name, 7, di.FullName, comboBoxExItem);

                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list for the folder selected in the combo. Folder rows come first, from the
        /// item's ChildItems, then files that pass the filter, and icons are set last. Errors are
        /// logged, and whatever rows were added before the error stay in the list.
        /// </summary>
        private void BindListView()
        {

            try
            {
                this.lvFilesDirectories.Items.Clear();

                // The selected combo item is the folder being shown. Every row below is derived
                // from it.
                ComboBoxExItem rootItem = ((ComboBoxExItem)this.lanroroComboBox1.SelectedItem);

                // Children are refreshed before ChildItems is walked, so the folder rows match the
                // disk at this moment.
                GetSubFolders(rootItem);

                // Each child is guarded by its own try block, so one unreadable folder skips only
                // that row.
                foreach (ComboBoxExItem ComboItem in rootItem.ChildItems)
                {
                    try
                    {
                        // An item with an empty path has no directory to read, so it is listed as
                        // a system folder with blank size and date.
                        if (ComboItem.Path.Length == 0)
                        {
                            // The row keeps its combo item, so lvFilesDirectories_ItemActivate can
                            // navigate through RelatedItem without parsing a path.
                            DirectoryListViewItem item1 = new DirectoryListViewItem(ComboItem, ComboItem.ImageIndex);
                            item1.SubItems.Add("");
                            item1.SubItems.Add(local.getString("Form", "Browser_FileListView_Type_SysFolder"));
                            item1.SubItems.Add("");
                            this.lvFilesDirectories.Items.Add(item1);
                        }
                        else
                        {
                            try
                            {
                                DirectoryInfo di = new DirectoryInfo(ComboItem.Path);

                                DirectoryListViewItem item = new DirectoryListViewItem(ComboItem, ComboItem.ImageIndex);
                                // Folder rows leave the size column blank.
                                item.SubItems.Add("");//Sizea
                                item.SubItems.Add(local.getString("Form", "Browser_FileListView_Type_FileFolder"));//Type

                                // Items that use the drive icons (2 and 4) get an empty date
                                // column.
                                if (ComboItem.ImageIndex == 2 || ComboItem.ImageIndex == 4)
                                {
                                    item.SubItems.Add("");//Modified Date
                                }
                                else
                                {
                                    item.SubItems.Add(di.LastWriteTime.ToString());//Modified Date

                                }

                                this.lvFilesDirectories.Items.Add(item);
                            }
                            catch { }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.WriteToExceptionLog("FolderDialogForm-OpenDirectory" + ex.Message);
                    }
                }

                //加载文件
                if (rootItem.Path.Length > 0)
                {
                    // Files come only from the selected folder itself, never from its subfolders.
                    DirectoryInfo di = new DirectoryInfo(rootItem.Path);
                    // With the built-in filter this gives entries such as "bmp", "gif" and "png",
                    // with no dots.
                    string[] availableFileTypes =GetAvailableFileTypes();
                    // Wraps the array in an ArrayList so Contains can check an extension against
                    // the filter.
                    ArrayList al = ArrayList.Adapter(availableFileTypes);
                    // If the folder can't be read, GetFiles throws and the outer catch logs it.
                    // The list then keeps only the folder rows added above.
                    FileInfo[] files = di.GetFiles();
                    // Filter example: "Photo.JPG" gives ".jpg" and then "jpg", which is in the
                    // list, so it is shown. "notes.txt" gives "txt", which is not, so it is
                    // skipped.
                    foreach (FileInfo fi in files)
                    {
                        try
                        {
                            if (((fi.Attributes & FileAttributes.Hidden) != 0) || ((fi.Attributes & FileAttributes.System) != 0) || ((fi.Attributes & FileAttributes.Device) != 0))
                            {
                                continue;
                            }
                            // A first entry of "*" lets every file through. Otherwise the
                            // lowercased extension without its dot must be in the list, so ".lnk"
                            // files only reach the shortcut branch when "lnk" or "*" is in the
                            // filter.
                            if ((string)al[0] == "*" || al.Contains(fi.Extension.ToLower().Replace(".", "")))
                            {
                                // Plain files are listed directly. Shortcuts are listed only when
                                // their target still exists as a file or folder.
                                if (fi.Extension.ToLower() != ".lnk")
                                {
                                    try
                                    {
                                        // Each file gets its own icon index from the manager,
                                        // which draws on the shared image lists.
                                        int iconIndex = _iconListManager.AddFileIcon(fi.FullName);
                                        DirectoryListViewItem item = new DirectoryListViewItem(fi, iconIndex, false);


                                        // The raw byte count from FileInfo.Length, with no unit
                                        // formatting.
                                        item.SubItems.Add(fi.Length.ToString());//Size
                                        item.SubItems.Add(fi.Extension);//Type
                                        item.SubItems.Add(fi.LastWriteTime.ToString());//Modified Date

                                        this.lvFilesDirectories.Items.Add(item);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // Resolved outside the inner try, so an error here is caught
                                    // and logged by the per-file handler.
                                    string shortcutFile = SylelorShortcut.GetShortcutTarget(fi.FullName);

                                    try
                                    {
                                        if (File.Exists(shortcutFile) || Directory.Exists(shortcutFile))
                                        {
                                            int iconIndex = _iconListManager.AddFileIcon(fi.FullName);
                                            DirectoryListViewItem item = new DirectoryListViewItem(fi, iconIndex, true);

                                            // This is the size of the .lnk file itself, not the
                                            // size of its target.
                                            item.SubItems.Add(fi.Length.ToString());//Size
                                            item.SubItems.Add(local.getString("Form", "Browser_FileListView_Type_Link"));//Type
                                            item.SubItems.Add(fi.LastWriteTime.ToString());//Modified Date

                                            this.lvFilesDirectories.Items.Add(item);
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceLog.WriteToExceptionLog("FolderDialogForm-OpenDirectory" + ex.Message);
                        }
                    }
                }

                // Images are set after all items exist, and each row is repainted at once, so
                // icons appear while the loop runs.
                foreach (DirectoryListViewItem item in this.lvFilesDirectories.Items)
                {
					item.SetImage();
					this.lvFilesDirectories.Invalidate(item.Bounds);
					this.lvFilesDirectories.Update();
				}
            }
            catch (Exception ex)
            {
                // Only the message is logged. The dialog stays open with whatever rows were built.
                TraceLog.WriteToExceptionLog("FolderDialogForm-OpenDirectory" + ex.Message);
            }
        }

        /// <summary>
        /// Determines Which Files to display depending the user selection of the File Type. Eg: PDF, Microsoft Word...
        /// </summary>
        /// <returns></returns>
        private string[] GetAvailableFileTypes()
        {
            // Pulls the extension list out of the parentheses of the file-type text, e.g. "Image
            // Files (*.bmp,*.gif)" gives start after "(", the inner text "*.bmp,*.gif", and then
            // {"bmp","gif"}. The localized text set in OnLanguageChange must keep this "(...)"
            // shape or the filter breaks.
            int start = cmbxFileType.Text.IndexOf("(") + 1;
            // The entries are split on commas only, so they must have no spaces. "bmp, gif" would
            // give " gif", which no extension can match.
            int len = cmbxFileType.Text.IndexOf(")") - start;
            string fileTypes = cmbxFileType.Text.Substring(start, len).Replace("*.", "");
            return fileTypes.Split(',');
        }

        /// <summary>
        /// Image indexes 6 and 7 are the open and closed folder icons, following the add order in
        /// FillImageList. Only the current item shows the open folder.
        /// </summary>
        private void ModifyCombox(ComboBoxExItem m_ItemNeedRemove, ComboBoxExItem m_NewItem)
        {
            //Remove old mask
            if (m_ItemNeedRemove.ImageIndex == 6)
                m_ItemNeedRemove.ImageIndex = 7;
            //Add new mask
            if (m_NewItem.ImageIndex == 7)
                m_NewItem.ImageIndex = 6;

            // The old branch is collapsed before the new path is added. In the other order,
            // RemoveComboItem would take out the entries that AddComboItem had just inserted on
            // the shared path. m_ItemNeedRemove must not be null here, because its ImageIndex is
            // read above.
            RemoveComboItem(m_ItemNeedRemove, m_NewItem);
            AddComboItem(m_NewItem);

            // The flag is set before SelectedItem changes, so the SelectedIndexChanged handler
            // this raises does not call ModifyCombox again for the same move. The handler clears
            // the flag afterwards.
            _IsComboBoxModified = true;
            // Repaints the combo with its new items before the selection moves.
            lanroroComboBox1.Update();
            // The selection is set only when it differs from the current one. The
            // SelectedIndexChanged that follows refreshes the history and the list.
            if (lanroroComboBox1.SelectedItem != m_NewItem)
                lanroroComboBox1.SelectedItem = m_NewItem;
        }

        private void ModifyCombox(ComboBoxExItem itemNeedRemove, string itemLocation)
        {
            ComboBoxExItem newItem = null;
            // Contains is ordinal and case-sensitive. With root "C:\R", the location "C:\R\a" is
            // accepted, while "c:\r\a" or a folder outside the root returns without any change.
            if (itemLocation.Contains(_RootItem.Path))
                newItem = CreateNewComboItem(_RootItem, itemLocation);
            else
                return;

            // The target shows the open-folder icon, following the same rule as the other
            // overload.
            if (newItem.ImageIndex == 7)
                newItem.ImageIndex = 6;
            //Remove old mask
            if (itemNeedRemove != null)
            {
                if (itemNeedRemove.ImageIndex == 6)
                    itemNeedRemove.ImageIndex = 7;
                // itemNeedRemove is null only on the first call from BindComboxBox, when there is
                // nothing to collapse.
                RemoveComboItem(itemNeedRemove, newItem);
            }

            // Adds the target's ancestors and then the target, each right after its parent.
            AddComboItem(newItem);

            // The flag is set before selecting, for the same reason as in the other overload: the
            // SelectedIndexChanged handler must not rebuild the combo a second time.
            _IsComboBoxModified = true;
            lanroroComboBox1.Update();
            if (lanroroComboBox1.SelectedItem != newItem)
                lanroroComboBox1.SelectedItem = newItem;
        }

        /// <summary>
        /// Items without a parent, such as the root, are left as they are. They are placed by
        /// BindComboxBox.
        /// </summary>
        private void AddComboItem(ComboBoxExItem m_NewItem)
        {
            if (m_NewItem.ParentItem != null)
            {
                AddComboParentItem(m_NewItem.ParentItem);
                if (!lanroroComboBox1.Items.Contains(m_NewItem))
                {
                    // Example: combo [C:\R, a]. A new item b whose parent is a finds a at index 1
                    // and goes in at index 2.
                    int index = lanroroComboBox1.Items.IndexOf(m_NewItem.ParentItem);
                    lanroroComboBox1.Items.Insert(index + 1, m_NewItem);
                }
            }

        }

        /// <summary>
        /// Ancestors are inserted first, so each item lands right after its parent. The root has no
        /// parent, so IndexOf returns -1 and it goes in at index 0.
        /// </summary>
        private void AddComboParentItem(ComboBoxExItem comboItem)
        {
            if (comboItem.ParentItem != null)
                AddComboParentItem(comboItem.ParentItem);

            if (!lanroroComboBox1.Items.Contains(comboItem))
            {
                int index = lanroroComboBox1.Items.IndexOf(comboItem.ParentItem);
                lanroroComboBox1.Items.Insert(index + 1, comboItem);
            }
        }

        /// <summary>
        /// Removes the non-static children of the item being left and climbs through its parents
        /// until it reaches a static-visible item, whose own children are removed without climbing
        /// further.
        /// </summary>
        private void RemoveComboItem(ComboBoxExItem m_ItemNeedRemove, ComboBoxExItem m_NewItem)
        {
            // The recursion stops when it reaches a null parent above the root, or when it hits a
            // static-visible item.
            if (m_ItemNeedRemove != null)
            {
                if (!m_ItemNeedRemove.IsStaticVisible)
                {
                    foreach (ComboBoxExItem comboItem in m_ItemNeedRemove.ChildItems)
                    {
                        if (lanroroComboBox1.Items.Contains(comboItem) && !comboItem.IsStaticVisible)
                            lanroroComboBox1.Items.Remove(comboItem);
                    }
                    // Climbs to the parent, which removes the siblings of the branch being left,
                    // level by level.
                    RemoveComboItem(m_ItemNeedRemove.ParentItem, m_NewItem);
                }
                else
                {
                    foreach (ComboBoxExItem comboItem in m_ItemNeedRemove.ChildItems)
                    {
                        if (lanroroComboBox1.Items.Contains(comboItem) && !comboItem.IsStaticVisible)
                            lanroroComboBox1.Items.Remove(comboItem);
                    }
                }
            }
        }

        /// <summary>
        /// Walks one path segment per call from parentItem down to targetLocation, reusing existing
        /// child items or creating missing ones. Example: parent "C:\R" and target "C:\R\a\b" give
        /// the relative "\a\b" and the segments "", "a", "b". The empty first segment makes "a" the
        /// text, and the item "C:\R\a" is found or created before the call recurses toward "b".
        /// </summary>
        private ComboBoxExItem CreateNewComboItem(ComboBoxExItem parentItem, string targetLocation)
        {
            // Paths must match exactly. This equality ends the recursion once the walk reaches
            // targetLocation.
            if (parentItem.Path == targetLocation)
                return parentItem;
            else
            {
                string relativeName = targetLocation;
                // A parent with an empty path cannot be stripped, so the whole target is split.
                if (parentItem.Path.Length > 0)
                    relativeName = relativeName.Replace(parentItem.Path, "");
                string[] names = relativeName.Split('\\');
                string text = names[0];
                if (text.Length == 0)
                    text = names[1];

                ComboBoxExItem targetItem = null;

                // The loop does not break, so if several children match, the last one wins.
                foreach (ComboBoxExItem c in parentItem.ChildItems)
                {
                    // A child also matches when its path with backslashes removed equals the
                    // segment. Names are compared case-insensitively.
                    if (c.Text.ToLower() == text.ToLower() || c.Path.ToLower().Replace("\\", "") == text.ToLower())
                        targetItem = c;
                }
                if (targetItem == null)
                    targetItem = new ComboBoxExItem(text, 7, Path.Combine(parentItem.Path, text), parentItem);
                // Recurses one level deeper. For "C:\R\a\b" the next call starts from "C:\R\a" and
                // finds or creates "b".
                return CreateNewComboItem(targetItem, targetLocation);
            }

        }


        #endregion


        #region -- Event Handles --
        /// <summary>
        /// The single place that reacts to a folder change. It updates history, fixes the combo
        /// tree when the user picked from the drop-down, and always rebinds the list.
        /// </summary>
        private void lanroroComboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The first selection seeds the Back history with the starting folder.
            if (_LastComboItem == null)
            {
                _LastComboItem = ((ComboBoxExItem)this.lanroroComboBox1.SelectedItem);
                _GoBackList.Add(_LastComboItem);
            }
            else
            {
                // Reselecting the same item skips history and tree changes, but the list is still
                // rebound below.
                if (_LastComboItem != ((ComboBoxExItem)this.lanroroComboBox1.SelectedItem))
                {
                    // Going back must not record the folder being left, or Back would bounce
                    // between the same two entries.
                    if (!_IsGoBackClick)
                        _GoBackList.Add(_LastComboItem);

                    _IsGoBackClick = false;
                    // Edits made through ModifyCombox already fixed the combo items. Only a pick
                    // made directly in the drop-down still needs the tree expanded or collapsed
                    // here.
                    if (!_IsComboBoxModified)
                        ModifyCombox(_LastComboItem, ((ComboBoxExItem)this.lanroroComboBox1.SelectedItem));
                    // The new selection becomes the folder to push when the next change happens.
                    _LastComboItem = ((ComboBoxExItem)this.lanroroComboBox1.SelectedItem);
                }
            }
            // Cleared on every selection change, so the suppression set by ModifyCombox covers
            // just one event.
            _IsComboBoxModified = false;
            // Runs on every selection event, so each navigation path ends with a fresh listing.
            BindListView();
        }

        private void cmbxFileType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also fires when OnLanguageChange resets the filter items, so the list follows the
            // rebuilt filter.
            BindListView();
        }

        private void tsbtnGoBack_Click(object sender, System.EventArgs e)
        {
            // With an empty history, Back does nothing.
            if (_GoBackList.Count > 0)
            {
                // The flag must be set before ModifyCombox. The selection change it raises checks
                // the flag so the folder being left is not pushed back onto the history just
                // popped.
                _IsGoBackClick = true;
                // Example: history [root, a] while b is shown. Back pops a and selects it, and the
                // handler does not push b, which leaves [root].
                ComboBoxExItem item = (ComboBoxExItem)_GoBackList[_GoBackList.Count - 1];
                _GoBackList.RemoveAt(_GoBackList.Count - 1);
                ModifyCombox(((ComboBoxExItem)this.lanroroComboBox1.SelectedItem), item);
            }
        }

        private void tsbtnGoUp_Click(object sender, System.EventArgs e)
        {
            ComboBoxExItem item = (ComboBoxExItem)this.lanroroComboBox1.SelectedItem;
            // The root is created without a parent, so Up stops at the fixed root.
            if (item.ParentItem != null)
                ModifyCombox(((ComboBoxExItem)this.lanroroComboBox1.SelectedItem), item.ParentItem);
        }

        private void lvFilesDirectories_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvFilesDirectories.SelectedItems.Count > 0)
            {
                // Names are quoted to separate several picks. A single name has its quotes
                // stripped. Add is enabled only for exactly one non-folder item.
                System.Text.StringBuilder selectedFile = new System.Text.StringBuilder();
                // MultiSelect is off in the designer, so this usually counts one item. The loop
                // still handles several.
                int fileCount = 0;
                bool selectedDir = false;
                foreach (DirectoryListViewItem fi in lvFilesDirectories.SelectedItems)
                {
                    if (fi.IsDirectory)
                        selectedDir = true;
                    selectedFile.Append("\"");
                    selectedFile.Append(fi.Text);
                    selectedFile.Append("\"");
                    fileCount++;

                }
                // One pick "x.png" becomes "\"x.png\"" and then has its quotes stripped back to
                // "x.png". Two picks stay quoted, as "\"a\"\"b\"".
                if (fileCount == 1)
                    selectedFile.Replace("\"", "");
                cmbxFileName.Text = selectedFile.ToString();
                if (fileCount == 1 && !selectedDir)
                    this.btnAdd.Active = true;
                else
                    this.btnAdd.Active = false;
            }
            else
            {
                // Clearing the selection also clears the name box and turns Add off.
                cmbxFileName.Text = "";
                this.btnAdd.Active = false;
            }
        }

        private void lvFilesDirectories_ItemActivate(object sender, System.EventArgs e)
        {
            try
            {
                if (lvFilesDirectories.SelectedItems.Count > 0)
                {
                    // Only the first selected row is opened.
                    DirectoryListViewItem item = (DirectoryListViewItem)this.lvFilesDirectories.SelectedItems[0];
                    // An empty FullPath means an entry from the empty-path branch of BindListView,
                    // which is opened like a folder.
                    if (Directory.Exists(item.FullPath) || item.FullPath.Length == 0)
                        ModifyCombox(((ComboBoxExItem)this.lanroroComboBox1.SelectedItem), item.RelatedItem);
                    else if (File.Exists(item.FullPath))
                    {
                        FileInfo fi = new FileInfo(item.FullPath);
                        // Activating a plain file does nothing. Files are chosen with the Add
                        // button.
                        if (fi.Extension.ToLower() == ".lnk")
                        {
                            string linkTarget = SylelorShortcut.GetShortcutTarget(item.FullPath);
                            // Only a shortcut to a folder navigates. A shortcut to a file does
                            // nothing on activation and is picked with the Add button instead.
                            if (!File.Exists(linkTarget) && Directory.Exists(linkTarget))
                            {
                                // The string overload ignores a target that does not contain the
                                // root path, so shortcuts that lead outside the root don't
                                // navigate.
                                ModifyCombox(((ComboBoxExItem)this.lanroroComboBox1.SelectedItem), linkTarget);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("FolderDialogForm-lvFilesDirectories_ItemActivate: " + ex.Message);
            }
        }

        /// <summary>
        /// Each view handler makes its own entry the only checked one and sets View. Thumbnails and
        /// Titles are hidden in the designer, and Thumbnails sets the same LargeIcon view as Large
        /// Icons.
        /// </summary>
        private void tsmmniThumbnails_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniThumbnails.Checked)
            {
                tsmmniThumbnails.Checked = true;
                tsmmniDetails.Checked = false;
                tsmmniTitles.Checked = false;
                tsmmniSmallIcons.Checked = false;
                tsmmniList.Checked = false;
                tsmmniLargeIcons.Checked = false;
                this.lvFilesDirectories.View = View.LargeIcon;
            }
        }

        /// <summary>
        /// Titles maps to the Tile view.
        /// </summary>
        private void tsmmniTitles_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniTitles.Checked)
            {
                tsmmniThumbnails.Checked = false;
                tsmmniDetails.Checked = false;
                tsmmniTitles.Checked = true;
                tsmmniSmallIcons.Checked = false;
                tsmmniList.Checked = false;
                tsmmniLargeIcons.Checked = false;
                this.lvFilesDirectories.View = View.Tile;
            }
        }

        /// <summary>
        /// Wired to the Small Icons entry despite its name. It sets SmallIcon.
        /// </summary>
        private void tsmmniIcons_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniSmallIcons.Checked)
            {
                tsmmniThumbnails.Checked = false;
                tsmmniDetails.Checked = false;
                tsmmniTitles.Checked = false;
                tsmmniSmallIcons.Checked = true;
                tsmmniList.Checked = false;
                tsmmniLargeIcons.Checked = false;
                this.lvFilesDirectories.View = View.SmallIcon;
            }
        }

        private void tsmmniList_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniList.Checked)
            {
                tsmmniThumbnails.Checked = false;
                tsmmniDetails.Checked = false;
                tsmmniTitles.Checked = false;
                tsmmniSmallIcons.Checked = false;
                tsmmniList.Checked = true;
                tsmmniLargeIcons.Checked = false;
                this.lvFilesDirectories.View = View.List;
            }
        }

        private void tsmmniDetails_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniDetails.Checked)
            {
                tsmmniThumbnails.Checked = false;
                tsmmniDetails.Checked = true;
                tsmmniTitles.Checked = false;
                tsmmniSmallIcons.Checked = false;
                tsmmniList.Checked = false;
                tsmmniLargeIcons.Checked = false;
                this.lvFilesDirectories.View = View.Details;
            }
        }

        /// <summary>
        /// The same View as Thumbnails, but it tracks the Large Icons check mark.
        /// </summary>
        private void tsmmniLargeIcons_Click(object sender, System.EventArgs e)
        {
            if (!tsmmniLargeIcons.Checked)
            {
                tsmmniThumbnails.Checked = false;
                tsmmniDetails.Checked = false;
                tsmmniTitles.Checked = false;
                tsmmniSmallIcons.Checked = false;
                tsmmniList.Checked = false;
                tsmmniLargeIcons.Checked = true;
                this.lvFilesDirectories.View = View.LargeIcon;
            }
        }

        /// <summary>
        /// Takes the last selected item. A shortcut is replaced by the path of its target, so
        /// callers get the real file.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // If several rows were selected, the last one processed sets the result.
            foreach (DirectoryListViewItem item in this.lvFilesDirectories.SelectedItems)
            {
                // A shortcut row gives its resolved target path, so callers receive the real file
                // rather than the .lnk.
                if (!item.IsShortcut)
                    _selectedFile = item.FullPath;
                else
                    _selectedFile = SylelorShortcut.GetShortcutTarget(item.FullPath);
            }
            // Setting DialogResult closes the form when it was shown with ShowDialog, and the
            // caller then reads selectedFile.
            DialogResult = DialogResult.OK;

        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Leaves _selectedFile as it was. Callers should check DialogResult before reading it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnDefaultThumb_Click(object sender, EventArgs e)
        {
            // An empty string means "use the default thumbnail" with an OK result. On Cancel the
            // field keeps its earlier value, which is null if nothing was picked.
            this._selectedFile = "";
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The language handler is removed before the components are disposed, so no language
            // change reaches disposed controls.
            Dispose_Language(disposing);

            // The components container owns the image lists and other parts created with it, so
            // disposing it releases them together.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form then disposes its child controls and handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalvobexFixedDirDialogForm));
            this.imglstSmallIcons = new System.Windows.Forms.ImageList(this.components);
            this.imglistLargeIcons = new System.Windows.Forms.ImageList(this.components);
            this.pnlBodyBottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlBottom = new MelroRen.General.FlickFreeTable(this.components);
            this.btnClose = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnAdd = new MelroRen.ZaprButtons.ZpNormalButton();
            this.lblFileName = new System.Windows.Forms.Label();
            this.cmbxFileType = new System.Windows.Forms.ComboBox();
            this.lblFilesType = new System.Windows.Forms.Label();
            this.cmbxFileName = new System.Windows.Forms.ComboBox();
            this.btnThumbDefault = new MelroRen.ZaprButtons.ZpNormalButton();
            this.lvFilesDirectories = new MelroRen.General.RalvobexListViews.SharingListView(this.components);
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chSize = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chDateModified = new System.Windows.Forms.ColumnHeader();
            this.tblBodyTop = new MelroRen.General.FlickFreeTable(this.components);
            this.lanroroComboBox1 = new MelroRen.General.LanroroComboBox(this.components);
            this.lblSelect = new System.Windows.Forms.Label();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.tsControlBar = new System.Windows.Forms.ToolStrip();
            this.tsbtnGoBack = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGoUp = new System.Windows.Forms.ToolStripButton();
            this.tsddbtnViewType = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmmniThumbnails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmniTitles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmniLargeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmniSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmniList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmmniDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.pnlBodyBottom.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tblBodyTop.SuspendLayout();
            this.flickerFreePanel1.SuspendLayout();
            this.tsControlBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglstSmallIcons
            // 
            this.imglstSmallIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglstSmallIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imglstSmallIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imglistLargeIcons
            // 
            this.imglistLargeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglistLargeIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.imglistLargeIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlBodyBottom
            // 
            this.pnlBodyBottom.Controls.Add(this.pnlBottom);
            this.pnlBodyBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBodyBottom.Location = new System.Drawing.Point(12, 325);
            this.pnlBodyBottom.Name = "pnlBodyBottom";
            this.pnlBodyBottom.Size = new System.Drawing.Size(506, 55);
            this.pnlBodyBottom.TabIndex = 6;
            // 
            // pnlBottom
            // 
            this.pnlBottom.ColumnCount = 4;
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.pnlBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.pnlBottom.Controls.Add(this.btnClose, 2, 1);
            this.pnlBottom.Controls.Add(this.btnAdd, 2, 0);
            this.pnlBottom.Controls.Add(this.lblFileName, 0, 0);
            this.pnlBottom.Controls.Add(this.cmbxFileType, 1, 1);
            this.pnlBottom.Controls.Add(this.lblFilesType, 0, 1);
            this.pnlBottom.Controls.Add(this.cmbxFileName, 1, 0);
            this.pnlBottom.Controls.Add(this.btnThumbDefault, 3, 0);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 3);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RowCount = 2;
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.pnlBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.pnlBottom.Size = new System.Drawing.Size(506, 52);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Active = true;
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnClose.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnClose.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnClose.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnClose.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnClose.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnClose.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnClose.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.ImageDisable = null;
            this.btnClose.ImageFocus = null;
            this.btnClose.ImageHover = null;
            this.btnClose.ImageNormal = null;
            this.btnClose.Location = new System.Drawing.Point(362, 29);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnClose.NormalColorA = System.Drawing.Color.White;
            this.btnClose.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnClose.Size = new System.Drawing.Size(65, 18);
            this.btnClose.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            this.btnClose.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Active = false;
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAdd.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnAdd.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnAdd.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnAdd.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnAdd.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnAdd.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnAdd.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnAdd.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ImageDisable = null;
            this.btnAdd.ImageFocus = null;
            this.btnAdd.ImageHover = null;
            this.btnAdd.ImageNormal = null;
            this.btnAdd.Location = new System.Drawing.Point(362, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnAdd.NormalColorA = System.Drawing.Color.White;
            this.btnAdd.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnAdd.Size = new System.Drawing.Size(65, 18);
            this.btnAdd.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Select";
            this.btnAdd.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblFileName.Location = new System.Drawing.Point(3, 6);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(93, 13);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "File/folder &names:";
            // 
            // cmbxFileType
            // 
            this.cmbxFileType.BackColor = System.Drawing.Color.White;
            this.cmbxFileType.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbxFileType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxFileType.FormattingEnabled = true;
            this.cmbxFileType.Items.AddRange(new object[] {
            "Image Files (*.bmp,*.gif,*.jiff,*.jpe,*.jpeg,*.jpg,*.png,*.tif,*.tiff)"});
            this.cmbxFileType.Location = new System.Drawing.Point(105, 29);
            this.cmbxFileType.Name = "cmbxFileType";
            this.cmbxFileType.Size = new System.Drawing.Size(250, 21);
            this.cmbxFileType.TabIndex = 1;
            this.cmbxFileType.SelectedIndexChanged += new System.EventHandler(this.cmbxFileType_SelectedIndexChanged);
            // 
            // lblFilesType
            // 
            this.lblFilesType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFilesType.AutoSize = true;
            this.lblFilesType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilesType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblFilesType.Location = new System.Drawing.Point(3, 32);
            this.lblFilesType.Name = "lblFilesType";
            this.lblFilesType.Size = new System.Drawing.Size(70, 13);
            this.lblFilesType.TabIndex = 5;
            this.lblFilesType.Text = "Files of &type:";
            // 
            // cmbxFileName
            // 
            this.cmbxFileName.BackColor = System.Drawing.Color.White;
            this.cmbxFileName.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbxFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbxFileName.FormattingEnabled = true;
            this.cmbxFileName.Location = new System.Drawing.Point(105, 3);
            this.cmbxFileName.Name = "cmbxFileName";
            this.cmbxFileName.Size = new System.Drawing.Size(250, 21);
            this.cmbxFileName.TabIndex = 0;
            // 
            // btnThumbDefault
            // 
            this.btnThumbDefault.Active = true;
            this.btnThumbDefault.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnThumbDefault.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnThumbDefault.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnThumbDefault.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnThumbDefault.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnThumbDefault.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnThumbDefault.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnThumbDefault.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnThumbDefault.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnThumbDefault.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnThumbDefault.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnThumbDefault.ImageDisable = null;
            this.btnThumbDefault.ImageFocus = null;
            this.btnThumbDefault.ImageHover = null;
            this.btnThumbDefault.ImageNormal = null;
            this.btnThumbDefault.Location = new System.Drawing.Point(436, 3);
            this.btnThumbDefault.Name = "btnThumbDefault";
            this.btnThumbDefault.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnThumbDefault.NormalColorA = System.Drawing.Color.White;
            this.btnThumbDefault.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.pnlBottom.SetRowSpan(this.btnThumbDefault, 2);
            this.btnThumbDefault.Size = new System.Drawing.Size(65, 42);
            this.btnThumbDefault.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnThumbDefault.TabIndex = 2;
            this.btnThumbDefault.Text = "Default\r\nThumbnail";
            this.btnThumbDefault.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnThumbDefault.Click += new System.EventHandler(this.btnDefaultThumb_Click);
            // 
            // lvFilesDirectories
            // 
            this.lvFilesDirectories.BackColor = System.Drawing.Color.White;
            this.lvFilesDirectories.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFilesDirectories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chSize,
            this.chType,
            this.chDateModified});
            this.lvFilesDirectories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFilesDirectories.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFilesDirectories.ForeColor = System.Drawing.Color.Black;
            this.lvFilesDirectories.FullRowSelect = true;
            this.lvFilesDirectories.LargeImageList = this.imglistLargeIcons;
            this.lvFilesDirectories.Location = new System.Drawing.Point(12, 78);
            this.lvFilesDirectories.MultiSelect = false;
            this.lvFilesDirectories.Name = "lvFilesDirectories";
            this.lvFilesDirectories.Size = new System.Drawing.Size(506, 247);
            this.lvFilesDirectories.SmallImageList = this.imglstSmallIcons;
            this.lvFilesDirectories.TabIndex = 1;
            this.lvFilesDirectories.UseCompatibleStateImageBehavior = false;
            this.lvFilesDirectories.View = System.Windows.Forms.View.Details;
            this.lvFilesDirectories.ItemActivate += new System.EventHandler(this.lvFilesDirectories_ItemActivate);
            this.lvFilesDirectories.SelectedIndexChanged += new System.EventHandler(this.lvFilesDirectories_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 138;
            // 
            // chSize
            // 
            this.chSize.Text = "Size";
            this.chSize.Width = 77;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 65;
            // 
            // chDateModified
            // 
            this.chDateModified.Text = "Date Modified";
            this.chDateModified.Width = 91;
            // 
            // tblBodyTop
            // 
            this.tblBodyTop.ColumnCount = 3;
            this.tblBodyTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblBodyTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBodyTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.tblBodyTop.Controls.Add(this.lanroroComboBox1, 1, 0);
            this.tblBodyTop.Controls.Add(this.lblSelect, 0, 0);
            this.tblBodyTop.Controls.Add(this.flickerFreePanel1, 2, 0);
            this.tblBodyTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblBodyTop.Location = new System.Drawing.Point(12, 48);
            this.tblBodyTop.Name = "tblBodyTop";
            this.tblBodyTop.RowCount = 1;
            this.tblBodyTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBodyTop.Size = new System.Drawing.Size(506, 30);
            this.tblBodyTop.TabIndex = 0;
            // 
            // lanroroComboBox1
            // 
            this.lanroroComboBox1.BackColor = System.Drawing.Color.White;
            this.lanroroComboBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lanroroComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lanroroComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lanroroComboBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lanroroComboBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lanroroComboBox1.ForeColor = System.Drawing.Color.Black;
            this.lanroroComboBox1.FormattingEnabled = true;
            this.lanroroComboBox1.ImageList = this.imglstSmallIcons;
            this.lanroroComboBox1.Location = new System.Drawing.Point(63, 3);
            this.lanroroComboBox1.MaxDropDownItems = 50;
            this.lanroroComboBox1.Name = "lanroroComboBox1";
            this.lanroroComboBox1.Size = new System.Drawing.Size(339, 22);
            this.lanroroComboBox1.TabIndex = 0;
            this.lanroroComboBox1.SelectedIndexChanged += new System.EventHandler(this.lanroroComboBox1_SelectedIndexChanged);
            // 
            // lblSelect
            // 
            this.lblSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelect.AutoSize = true;
            this.lblSelect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblSelect.Location = new System.Drawing.Point(3, 8);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(40, 13);
            this.lblSelect.TabIndex = 1;
            this.lblSelect.Text = "Se&lect:";
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Controls.Add(this.tsControlBar);
            this.flickerFreePanel1.Location = new System.Drawing.Point(408, 3);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(95, 24);
            this.flickerFreePanel1.TabIndex = 0;
            // 
            // tsControlBar
            // 
            this.tsControlBar.AutoSize = false;
            this.tsControlBar.BackColor = System.Drawing.Color.Transparent;
            this.tsControlBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsControlBar.Dock = System.Windows.Forms.DockStyle.None;
            this.tsControlBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnGoBack,
            this.tsbtnGoUp,
            this.tsddbtnViewType});
            this.tsControlBar.Location = new System.Drawing.Point(-7, -7);
            this.tsControlBar.Name = "tsControlBar";
            this.tsControlBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsControlBar.Size = new System.Drawing.Size(115, 40);
            this.tsControlBar.TabIndex = 0;
            this.tsControlBar.Text = "toolStrip1";
            // 
            // tsbtnGoBack
            // 
            this.tsbtnGoBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGoBack.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnGoBack.Image")));
            this.tsbtnGoBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGoBack.Name = "tsbtnGoBack";
            this.tsbtnGoBack.Size = new System.Drawing.Size(23, 37);
            this.tsbtnGoBack.Text = "Back";
            this.tsbtnGoBack.Click += new System.EventHandler(this.tsbtnGoBack_Click);
            // 
            // tsbtnGoUp
            // 
            this.tsbtnGoUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGoUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnGoUp.Image")));
            this.tsbtnGoUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGoUp.Name = "tsbtnGoUp";
            this.tsbtnGoUp.Size = new System.Drawing.Size(23, 37);
            this.tsbtnGoUp.Text = "Up";
            this.tsbtnGoUp.Click += new System.EventHandler(this.tsbtnGoUp_Click);
            // 
            // tsddbtnViewType
            // 
            this.tsddbtnViewType.BackColor = System.Drawing.Color.Transparent;
            this.tsddbtnViewType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbtnViewType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmmniThumbnails,
            this.tsmmniTitles,
            this.tsmmniLargeIcons,
            this.tsmmniSmallIcons,
            this.tsmmniList,
            this.tsmmniDetails});
            this.tsddbtnViewType.Image = ((System.Drawing.Image)(Images_A.ThumbnailView));
            this.tsddbtnViewType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbtnViewType.Name = "tsddbtnViewType";
            this.tsddbtnViewType.Size = new System.Drawing.Size(29, 37);
            this.tsddbtnViewType.Text = "Views";
            // 
            // tsmmniThumbnails
            // 
            this.tsmmniThumbnails.Name = "tsmmniThumbnails";
            this.tsmmniThumbnails.Size = new System.Drawing.Size(130, 22);
            this.tsmmniThumbnails.Text = "Thumbnails";
            this.tsmmniThumbnails.Visible = false;
            this.tsmmniThumbnails.Click += new System.EventHandler(this.tsmmniThumbnails_Click);
            // 
            // tsmmniTitles
            // 
            this.tsmmniTitles.Name = "tsmmniTitles";
            this.tsmmniTitles.Size = new System.Drawing.Size(130, 22);
            this.tsmmniTitles.Text = "Titles";
            this.tsmmniTitles.Visible = false;
            this.tsmmniTitles.Click += new System.EventHandler(this.tsmmniTitles_Click);
            // 
            // tsmmniLargeIcons
            // 
            this.tsmmniLargeIcons.Name = "tsmmniLargeIcons";
            this.tsmmniLargeIcons.Size = new System.Drawing.Size(130, 22);
            this.tsmmniLargeIcons.Text = "Large Icons";
            this.tsmmniLargeIcons.Click += new System.EventHandler(this.tsmmniLargeIcons_Click);
            // 
            // tsmmniSmallIcons
            // 
            this.tsmmniSmallIcons.Name = "tsmmniSmallIcons";
            this.tsmmniSmallIcons.Size = new System.Drawing.Size(130, 22);
            this.tsmmniSmallIcons.Text = "Small Icons";
            this.tsmmniSmallIcons.Click += new System.EventHandler(this.tsmmniIcons_Click);
            // 
            // tsmmniList
            // 
            this.tsmmniList.Name = "tsmmniList";
            this.tsmmniList.Size = new System.Drawing.Size(130, 22);
            this.tsmmniList.Text = "List";
            this.tsmmniList.Click += new System.EventHandler(this.tsmmniList_Click);
            // 
            // tsmmniDetails
            // 
            this.tsmmniDetails.Checked = true;
            this.tsmmniDetails.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmmniDetails.Name = "tsmmniDetails";
            this.tsmmniDetails.Size = new System.Drawing.Size(130, 22);
            this.tsmmniDetails.Text = "Details";
            this.tsmmniDetails.Click += new System.EventHandler(this.tsmmniDetails_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTitle.Description = "";
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.HelpLink = "";
            this.pnlTitle.Location = new System.Drawing.Point(12, 14);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.ShareInfo = "";
            this.pnlTitle.ShowLink = true;
            this.pnlTitle.Size = new System.Drawing.Size(506, 34);
            this.pnlTitle.TabIndex = 3;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;
            this.pnlTitle.TitleName = "What would you like to share?";
            this.pnlTitle.ZaprURL = null;
            // 
            // RalvobexFixedDirDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(530, 394);
            this.Controls.Add(this.lvFilesDirectories);
            this.Controls.Add(this.pnlBodyBottom);
            this.Controls.Add(this.tblBodyTop);
            this.Controls.Add(this.pnlTitle);
            this.Name = "RalvobexFixedDirDialogForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RalvobexFixedDirDialogForm";
            this.pnlBodyBottom.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.tblBodyTop.ResumeLayout(false);
            this.tblBodyTop.PerformLayout();
            this.flickerFreePanel1.ResumeLayout(false);
            this.tsControlBar.ResumeLayout(false);
            this.tsControlBar.PerformLayout();
            this.ResumeLayout(false);

        }//end InitializeComponent()
        #endregion

    }//end class RalvobexFixedDirDialogForm

}//end namepace
