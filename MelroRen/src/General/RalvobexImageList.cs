using System.Collections.Generic;
using System.Drawing;

namespace MelroRen.General
{
    /// <summary>
    /// The pictures of an image button's states (cold, hover, down, disabled). The lists of each
    /// kind of button are kept in the static fields and shared by all buttons of that kind.
    /// </summary>
    public class RalvobexImageList
    {
        public static RalvobexImageList _PanelTitleImageList, _LoginImageList, _CancelImageList, _AddContactImageList,
            _AddShareImageList, _CopyURLImageList, _DeleteLinkImageList, _EditLinkImageList, _SendNotificationImageList,
            _NewShareImageList, _MsgPrevImageList, _MsgNextImageList, _NewLinkImageList, _GroupJoinImageList, _GroupLinkImageList;

        private readonly List<Bitmap> _images = new List<Bitmap>();

        public void AddImage(Bitmap image)
        {
            _images.Add(image);
        }

        public Bitmap this[int index]
        {
            get { return _images[index]; }
        }

        public int Count
        {
            get { return _images.Count; }
        }

        /// <summary>
        /// The size of the first picture, or 0,0 while there is none.
        /// </summary>
        public Size ImageSize
        {
            get { return _images.Count > 0 && _images[0] != null ? _images[0].Size : new Size(0, 0); }
        }

        public void Dispose()
        {
            _images.Clear();
        }
    }
}
