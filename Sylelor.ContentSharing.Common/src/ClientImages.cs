using System.Drawing;

namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// Default thumbnails for a folder and for a file that is no image: blank placeholders of the
    /// thumbnail size. Each call gives a new bitmap that the caller owns.
    /// </summary>
    public class ClientImages
    {
        public static Bitmap thumbnail_folder
        {
            get { return Blank(); }
        }

        public static Bitmap thumbnail_generic
        {
            get { return Blank(); }
        }

        private static Bitmap Blank()
        {
            Bitmap bmp = new Bitmap(128, 128);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
            }
            return bmp;
        }
    }
}
