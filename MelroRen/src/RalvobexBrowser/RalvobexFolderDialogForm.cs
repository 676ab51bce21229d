/*
 * A modal browser over the local file system. ShowDirectory records the folder in LastDirectory
 * and fills the list with its subfolders, then its files, each item's Tag holding the full path.
 * Up, Enter in the path box, and activating a folder item all navigate through ShowDirectory. Add,
 * or activating a file, goes to ChooseSelection, which stores the chosen paths in SelectedFiles
 * and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.RalvobexBrowser
{
    /// <summary>
    /// Chooses files or folders to share: the folders and files of the current folder, Up to its
    /// parent, a double-click opens a folder, Add returns the selected items (or the current
    /// folder when nothing is selected). A single-choice dialog returns one item.
    /// </summary>
    public class RalvobexFolderDialogForm : Form
    {
        private TextBox txtPath;
        private ListView lvFilesDirectories;
        private Button btnAdd;
        private string _LastDirectory;
        private string[] _SelectedFiles = new string[0];

        public RalvobexFolderDialogForm(string initDirectory, bool isSingleSelect)
        {
            this.Text = local.getString("Form", "Browser_Title");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.ClientSize = new Size(560, 400);
            this.StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel top = new FlowLayoutPanel();
            top.Dock = DockStyle.Top;
            top.Height = 32;
            Button btnUp = new Button();
            btnUp.AutoSize = true;
            btnUp.Text = local.getString("Form", "Browser_ToolBtn_GoUp");
            btnUp.Click += delegate
            {
                // The trailing separator is trimmed so that GetParent goes up one level:
                // "C:\Data\Docs\" becomes "C:\Data\Docs", whose parent is "C:\Data". Where
                // GetParent finds no parent, the click does nothing.
                DirectoryInfo parent = Directory.GetParent(_LastDirectory.TrimEnd(Path.DirectorySeparatorChar));
                if (parent != null) ShowDirectory(parent.FullName);
            };
            txtPath = new TextBox();
            txtPath.Width = 440;
            txtPath.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                // A typed path that is not an existing folder is ignored and the list stays as it
                // is.
                if (e.KeyCode == Keys.Enter && Directory.Exists(txtPath.Text)) ShowDirectory(txtPath.Text);
            };
            top.Controls.AddRange(new Control[] { btnUp, txtPath });

            lvFilesDirectories = new ListView();
            lvFilesDirectories.Dock = DockStyle.Fill;
            lvFilesDirectories.View = View.Details;
            // In single-choice mode only one item can be selected, so SelectedFiles then holds
            // exactly one path.
            lvFilesDirectories.MultiSelect = !isSingleSelect;
            lvFilesDirectories.HideSelection = false;
            lvFilesDirectories.Columns.Add(local.getString("Form", "Browser_FileListView_Column_0"), 300);
            lvFilesDirectories.Columns.Add(local.getString("Form", "Browser_FileListView_Column_1"), 100);
            lvFilesDirectories.ItemActivate += delegate
            {
                // ItemActivate fires for selected items (double-click or Enter), so SelectedItems
                // has at least one entry. A folder is opened; a file chooses the whole current
                // selection.
                string path = (string)lvFilesDirectories.SelectedItems[0].Tag;
                if (Directory.Exists(path)) ShowDirectory(path);
                else ChooseSelection();
            };

            FlowLayoutPanel bottom = new FlowLayoutPanel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 34;
            bottom.FlowDirection = FlowDirection.RightToLeft;
            Button btnClose = new Button();
            btnClose.Text = local.getString("Form", "Browser_Button_Close");
            btnClose.DialogResult = DialogResult.Cancel;
            btnAdd = new Button();
            btnAdd.Text = local.getString("Form", "Browser_Button_Add");
            btnAdd.Click += delegate { ChooseSelection(); };
            bottom.Controls.AddRange(new Control[] { btnClose, btnAdd });
            this.CancelButton = btnClose;

            // The Fill list is added first because docking is laid out from the last-added control
            // backwards. The top and bottom strips therefore take their space before the list
            // fills the rest.
            this.Controls.Add(lvFilesDirectories);
            this.Controls.Add(top);
            this.Controls.Add(bottom);

            // A start folder that does not exist falls back to the user's Personal (documents)
            // folder.
            ShowDirectory(Directory.Exists(initDirectory) ? initDirectory : Environment.GetFolderPath(Environment.SpecialFolder.Personal));
        }

        /// <summary>
        /// The chosen files and folders, full paths.
        /// </summary>
        public string[] SelectedFiles
        {
            get { return _SelectedFiles; }
        }

        /// <summary>
        /// The folder shown last, to start there next time.
        /// </summary>
        public string LastDirectory
        {
            get { return _LastDirectory; }
        }

        public void ShowDirectory(string directory)
        {
            // The folder is stored as a full path, so LastDirectory, the path box and Up all work
            // from an absolute path even when a relative one was passed.
            _LastDirectory = Path.GetFullPath(directory);
            txtPath.Text = _LastDirectory;
            lvFilesDirectories.BeginUpdate();
            lvFilesDirectories.Items.Clear();
            try
            {
                foreach (string dir in Directory.GetDirectories(_LastDirectory))
                    lvFilesDirectories.Items.Add(new ListViewItem(new string[] { Path.GetFileName(dir), "" }) { Tag = dir });
                // Sizes are in bytes, with the current culture's group separators; for example
                // 1234567 shows as "1,234,567" in an English culture.
                foreach (string file in Directory.GetFiles(_LastDirectory))
                    lvFilesDirectories.Items.Add(new ListViewItem(new string[] { Path.GetFileName(file), new FileInfo(file).Length.ToString("N0") }) { Tag = file });
            }
            catch (UnauthorizedAccessException)
            {
            }
            // EndUpdate lies outside the try, so the list redraws even when a folder cannot be
            // read. Items added before an access error stay in the list; any other exception
            // reaches the caller with updating still suspended.
            lvFilesDirectories.EndUpdate();
        }

        private void ChooseSelection()
        {
            List<string> chosen = new List<string>();
            foreach (ListViewItem item in lvFilesDirectories.SelectedItems)
                chosen.Add((string)item.Tag);
            // With nothing selected, the folder being shown is itself the choice.
            if (chosen.Count == 0)
                chosen.Add(_LastDirectory);
            _SelectedFiles = chosen.ToArray();
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.OK;
        }
    }
}
