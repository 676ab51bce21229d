/*
 * Wraps one file system entry as a list view row: a file, a directory, or a path taken from a
 * ComboBoxExItem. Each row keeps its full path, whether it is a directory, a shortcut flag and an
 * optional link back to the combo item. Each constructor stores the image index it is given but
 * sets the visible ImageIndex to -1, so the row shows no icon until SetImage copies the stored
 * index across.
 */
using System.IO;
using System.Windows.Forms;
using MelroRen.General;

namespace MelroRen.ZaprBrowser.UserControls
{
    public class DirectoryListViewItem : ListViewItem 
    {
        private string _FullPath;
        private ComboBoxExItem _RelatedItem;
        private bool _IsDirectory;
        private bool _IsShortcut;
        /// <summary>
        /// Icon index held back from the base ImageIndex until SetImage runs.
        /// </summary>
        private int _ImageIndex;

        /// <summary>
        /// File row: RelatedItem stays null and IsDirectory is false; the shortcut flag is taken
        /// from the caller, not worked out here.
        /// </summary>
        public DirectoryListViewItem(FileInfo m_SubFile, int imageIndex, bool isShortcut)
        {
            _FullPath = m_SubFile.FullName;
            _RelatedItem = null;
            
            // The row shows only the entry's name, while FullPath keeps the whole path used to
            // find it again.
            this.Text = m_SubFile.Name;
           
            _ImageIndex = imageIndex;
            this.ImageIndex = -1;

            _IsDirectory = false;
            _IsShortcut = isShortcut;
        }

        public DirectoryListViewItem(DirectoryInfo m_DirInfo, int imageIndex)                        
        {
            InitializeComponent();
            _FullPath = m_DirInfo.FullName;
            _RelatedItem = null;
            
            this.Text = m_DirInfo.Name;
            
            _ImageIndex = imageIndex;

            this.ImageIndex = -1;
            _IsDirectory = true;
            _IsShortcut = false;
        }

        /// <summary>
        /// Directory row built from a combo entry. Its path and label come from that item, which is
        /// kept in RelatedItem; relatedItem must not be null, since its Path is read at once.
        /// </summary>
        public DirectoryListViewItem(ComboBoxExItem relatedItem, int imageIndex)
        {
            InitializeComponent();
            _FullPath = relatedItem.Path;
            _RelatedItem = relatedItem;
            
            this.Text = relatedItem.Text; 
            _ImageIndex = imageIndex;

            this.ImageIndex = -1;
            _IsDirectory = true;
            _IsShortcut = false;
        }

        private void InitializeComponent()
        {
            
        }


        public bool IsDirectory
        {
            get
            {
                return _IsDirectory;
            }
            set
            {
                _IsDirectory = value;
            }
        }

        public bool IsShortcut
        {
            get
            {
                return _IsShortcut;
            }
            set
            {
                _IsShortcut = value;
            }
        }

        public string FullPath
        {
            get
            {
                return _FullPath;
            }
            set
            {
                _FullPath = value;
            }
        }

        public ComboBoxExItem RelatedItem
        {
            get
            {
                return _RelatedItem;
            }
            set
            {
                _RelatedItem = value;
            }
        }

        /// <summary>
        /// Shows the icon stored by the constructor; calling it again has no further effect unless
        /// ImageIndex was changed elsewhere.
        /// </summary>
        public void SetImage()
        {
            this.ImageIndex = _ImageIndex;
        }
        
    }
}
