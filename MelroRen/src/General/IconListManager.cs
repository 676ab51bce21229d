using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MelroRen.General
{
    /// <summary>
    /// Keeps one icon per file extension in a small and a large image list, and gives the index
    /// of a file's icon in both.
    /// </summary>
    public class IconListManager
    {
        private readonly ImageList _small;
        private readonly ImageList _large;
        private readonly Hashtable _indexByExtension = new Hashtable();

        public IconListManager(ImageList small, ImageList large)
        {
            _small = small;
            _large = large;
        }

        public int AddFileIcon(string filePath)
        {
            string ext = Path.GetExtension(filePath).ToLower();
            if (_indexByExtension.ContainsKey(ext)) return (int)_indexByExtension[ext];

            Image icon = null;
            try
            {
                Icon associated = Icon.ExtractAssociatedIcon(filePath);
                if (associated != null) icon = associated.ToBitmap();
            }
            catch (Exception)
            {
            }
            if (icon == null) icon = new Bitmap(16, 16);

            _small.Images.Add(icon);
            _large.Images.Add(icon);
            int index = _small.Images.Count - 1;
            _indexByExtension[ext] = index;
            return index;
        }
    }
}
