/*
 * Enums name the integer arguments of the shared-file picker. The form asks the application shell
 * for the user's records and lists the files among them, skipping folders, and when asked only
 * files with picture extensions. Add, or activating an item, goes to Choose. Choose builds the
 * selected file's address into sSelectURL and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Shell;

namespace MelroRen.RalvobexBrowser
{
    public enum RalvobexFileLibraryType
    {
        MyLibrary
    }

    public enum RalvobexFileTreeViewOperation
    {
        SelectOneFile
    }

    public enum LibrarySharedType
    {
        AllUploadedFiles,
        ImageFilesOnly
    }

    /// <summary>
    /// Chooses one of the files that the user shares (from the local database), pictures only
    /// when asked; sSelectURL is then the file's address on the user's space.
    /// </summary>
    public class RalvobexSharedDialogForm : Form
    {
        /// <summary>
        /// Extensions are compared after lower-casing, so ".JPG" matches ".jpg".
        /// </summary>
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
        private ListView lvFiles;
        private string _UserName;
        public string sSelectURL = "";

        public RalvobexSharedDialogForm(string userName, int libraryType, int operation, int sharedType)
        {
            _UserName = userName;
            this.Text = local.getString("Form", "BrowserShared_RootItem_Text");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.ClientSize = new Size(420, 320);
            this.StartPosition = FormStartPosition.CenterParent;

            lvFiles = new ListView();
            lvFiles.Dock = DockStyle.Fill;
            lvFiles.View = View.List;
            lvFiles.MultiSelect = false;
            lvFiles.ItemActivate += delegate { Choose(); };

            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 34;
            bottom.FlowDirection = FlowDirection.RightToLeft;
            Button btnClose = new Button();
            btnClose.Text = local.getString("Form", "Browser_Button_Close");
            btnClose.DialogResult = DialogResult.Cancel;
            Button btnAdd = new Button();
            btnAdd.Text = local.getString("Form", "Browser_Button_Add");
            btnAdd.Click += delegate { Choose(); };
            bottom.Controls.AddRange(new Control[] { btnClose, btnAdd });
            this.CancelButton = btnClose;
            this.Controls.Add(lvFiles);
            this.Controls.Add(bottom);

            // Columns of a record: RecordID, ZUserID, Security, LocalPath, HashCode, DisplayName,
            // IsDir, ...
            string records = AppShell.GetAppShellInstance().GetUserRecords(userName);
            // A null record string is treated as empty, and empty pieces are dropped, so no
            // records give an empty list.
            foreach (string record in (records ?? "").Split(Library.RecordSplitCharacter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                string[] columns = record.Split(Library.ColumnSplitCharacter.ToCharArray());
                // Records with fewer than seven columns are skipped, as are those whose IsDir
                // column is "1", so only files are listed.
                if (columns.Length < 7 || columns[6] == "1") continue;
                if (sharedType == (int)LibrarySharedType.ImageFilesOnly && Array.IndexOf(ImageExtensions, Path.GetExtension(columns[3]).ToLower()) < 0) continue;
                // The item shows the DisplayName column. Its Tag holds the HashCode column, which
                // Choose puts into the address.
                lvFiles.Items.Add(new ListViewItem(columns[5]) { Tag = columns[4] });
            }
        }

        private void Choose()
        {
            // With nothing selected, Add does nothing and the dialog stays open.
            if (lvFiles.SelectedItems.Count == 0) return;
            string domain = AppShell.GetAppShellInstance().GetPropertyValue(Library.DomainURL);
            sSelectURL = "http://" + _UserName + domain.Replace("http://www", "") + (string)lvFiles.SelectedItems[0].Tag + "F";
            this.DialogResult = DialogResult.OK;
        }
    }
}
