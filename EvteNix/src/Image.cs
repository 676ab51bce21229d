/*
 * Loads the main window's background and icon from this assembly's EvteNix.Image resources. The
 * ResourceManager is created on first use and reused by both properties, each of which casts the
 * named object to its type.
 */
using System.Resources;

namespace EvteNix
{
    /// <summary>
    /// The pictures of Image.resx: the main window's background and icon.
    /// </summary>
    internal class Image
    {
        private static ResourceManager _ResourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_ResourceManager == null)
                    _ResourceManager = new ResourceManager("EvteNix.Image", typeof(Image).Assembly);
                return _ResourceManager;
            }
        }

        internal static System.Drawing.Bitmap Background
        {
            // GetObject gives null for a missing name, and the cast passes that null through.
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Background"); }
        }

        internal static System.Drawing.Icon zaprgear_icon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("zaprgear_icon"); }
        }
    }
}
