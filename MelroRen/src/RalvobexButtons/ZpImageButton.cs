/*
 * Draws a button from a four-image strip, picking the image from the current mouse state. Setting
 * ButtomName calls CreateButton, which fetches the shared image list for that type through the
 * Get…ImageList methods and hands it to the ImageList setter. That setter stores the list in
 * _Images and sizes the control to it. Mouse and focus handlers move _State and call Invalidate,
 * and OnPaint draws _Images[(int)_State]. OnLanguageChange drops this button's shared list so that
 * it is rebuilt on the next fetch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MelroRen.General;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.RalvobexButtons
{
    public partial class ZpImageButton : Control
    {
        
        /// <summary>
        /// Chooses which shared image list CreateButton loads; the numeric values are not used by
        /// the code.
        /// </summary>
        public enum ButtonType
        {
            Login = 0,
            Cancel,
            AddShare,
            AddContact,
            DeleteLink,
            EditLink,
            SendNotification,
            CopyURL,
            NewShare,
            MsgNext,
            MsgPrev,
            NewLink,
            GroupJoin,
            GroupLink,
            /// <summary>
            /// No case in CreateButton matches None, so a button of this type gets no images and
            /// paints nothing.
            /// </summary>
            None
        }
        

        /// <summary>
        /// Each value is the index of its image in the list, matching the order the Get…ImageList
        /// methods add them: cold, hover, down, disabled.
        /// </summary>
        private enum States
        {
            Clod = 0,
            Hot = 1,
            Depress = 2,
            Disable = 3
        }

        /// <summary>
        /// The default of None means nothing is drawn until ButtomName is set.
        /// </summary>
        private ButtonType _BottonName = ButtonType.None;
        /// <summary>
        /// When false, OnPaint draws the disabled image whatever _State holds.
        /// </summary>
        private bool _Active = true;

        public ZpImageButton()
            : base()
        {
            InitializeComponent();
            // SupportsTransparentBackColor is required because the ImageList setter assigns
            // Color.Transparent to BackColor, which WinForms rejects otherwise. DoubleBuffer and
            // AllPaintingInWmPaint cut flicker on the frequent Invalidate calls. ResizeRedraw
            // repaints after the Size change.
            SetStyle( ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
        }

        /// <summary>
        /// Rebuilds the images after a language switch: the cached shared list is disposed and
        /// cleared, then CreateButton builds a fresh one through the Get…ImageList method. Types
        /// with no case here, such as MsgNext or GroupLink, keep their cached list, and
        /// CreateButton simply fetches it again.
        /// </summary>
        public void OnLanguageChange()
        {
            switch (_BottonName)
            {
                   
                case ButtonType.Login:
                    // The shared list is disposed only if this button is the one holding it. A
                    // second button of the same type calling this afterwards finds a new list and
                    // leaves it alone.
                    if (RalvobexImageList._LoginImageList != null && ReferenceEquals(RalvobexImageList._LoginImageList, _Images))
                    {
                        RalvobexImageList._LoginImageList.Dispose();
                        RalvobexImageList._LoginImageList = null;
                    }
                    break;
                case ButtonType.Cancel:
                    if (RalvobexImageList._CancelImageList != null && ReferenceEquals(RalvobexImageList._CancelImageList, _Images))
                    {
                        RalvobexImageList._CancelImageList.Dispose();
                        RalvobexImageList._CancelImageList = null;
                    }
                    break;
                case ButtonType.AddContact:
                    if (RalvobexImageList._AddContactImageList != null && ReferenceEquals(RalvobexImageList._AddContactImageList, _Images))
                    {
                        RalvobexImageList._AddContactImageList.Dispose();
                        RalvobexImageList._AddContactImageList = null;
                    }
                    break;
                case ButtonType.AddShare:
                    if (RalvobexImageList._AddShareImageList != null && ReferenceEquals(RalvobexImageList._AddShareImageList, _Images))
                    {
                        RalvobexImageList._AddShareImageList.Dispose();
                        RalvobexImageList._AddShareImageList = null;
                    }
                    break;
                case ButtonType.CopyURL:
                    if (RalvobexImageList._CopyURLImageList != null && ReferenceEquals(RalvobexImageList._CopyURLImageList, _Images))
                    {
                        RalvobexImageList._CopyURLImageList.Dispose();
                        RalvobexImageList._CopyURLImageList = null;
                    }
                    break;
                case ButtonType.DeleteLink:
                    if (RalvobexImageList._DeleteLinkImageList != null && ReferenceEquals(RalvobexImageList._DeleteLinkImageList, _Images))
                    {
                        RalvobexImageList._DeleteLinkImageList.Dispose();
                        RalvobexImageList._DeleteLinkImageList = null;
                    }
                    break;
                case ButtonType.EditLink:
                    if (RalvobexImageList._EditLinkImageList != null && ReferenceEquals(RalvobexImageList._EditLinkImageList, _Images))
                    {
                        RalvobexImageList._EditLinkImageList.Dispose();
                        RalvobexImageList._EditLinkImageList = null;
                    }
                    break;
                case ButtonType.SendNotification:
                    if (RalvobexImageList._SendNotificationImageList != null && ReferenceEquals(RalvobexImageList._SendNotificationImageList, _Images))
                    {
                        RalvobexImageList._SendNotificationImageList.Dispose();
                        RalvobexImageList._SendNotificationImageList = null;
                    }
                    break;
                case ButtonType.NewShare:
                    if (RalvobexImageList._NewShareImageList != null && ReferenceEquals(RalvobexImageList._NewShareImageList, _Images))
                    {
                        RalvobexImageList._NewShareImageList.Dispose();
                        RalvobexImageList._NewShareImageList = null;
                    }
                    break;
            }
            // Clearing _Images first means that if CreateButton assigns nothing, for example for
            // None, OnPaint skips drawing.
            _Images = null;
            CreateButton();
        }

        /// <summary>
        /// Maps _BottonName to its shared image list and assigns it through the ImageList setter,
        /// which also resizes the control.
        /// </summary>
        private void CreateButton()
        {
            switch (_BottonName)
            {

                case ButtonType.Login:
                    ImageList = GetLoginImageList();
                    break;
                case ButtonType.Cancel:
                    ImageList = GetCancelButtonImageList();
                    break;

                case ButtonType.AddContact:
                    ImageList = GetAddContactImageList();
                    break;
                case ButtonType.AddShare:
                    ImageList = GetAddShareImageList();
                    break;
                case ButtonType.CopyURL:
                    ImageList = GetCopyURLImageList();
                    break;
                case ButtonType.DeleteLink:
                    ImageList = GetDeleteLinkImageList();
                    break;
                case ButtonType.EditLink:
                    ImageList = GetEditLinkImageList();
                    break;
                case ButtonType.SendNotification:
                    ImageList = GetSendNotificationImageList();
                    break;
                case ButtonType.NewShare:
                    ImageList = GetNewShareImageList();
                    break;
                case ButtonType.MsgPrev:
                    ImageList = GetMsgPrevImageList();
                    break;
                case ButtonType.MsgNext:
                    ImageList = GetMsgNextImageList();
                    break;
                case ButtonType.NewLink:
                    ImageList = GetNewLinkImageList();
                    break;

                case ButtonType.GroupJoin:
                    ImageList = GetGroupJoinImageList();
                    break;
                case ButtonType.GroupLink: 
                    ImageList = GetGroupLinkImageList();
                    break;
                    
            }
            // Repaints even when no list was assigned, so a None button clears its old image.
            Invalidate();
        }

        /// <summary>
        /// Write-only. The list becomes the button's image source, and the control takes the list's
        /// image size.
        /// </summary>
        public RalvobexImageList ImageList
        {
            set 
            {
                // A list with a zero ImageSize is ignored entirely: _Images, BackColor and Size
                // all stay as they were.
                if (value.ImageSize != new Size(0, 0))
                {
                    BackColor = Color.Transparent;
                    _Images = value;
                    // A new list clears a Disable state back to cold but leaves _Active untouched,
                    // so an inactive button still paints its disabled image.
                    if (_State == States.Disable)
                    {
                        _State = States.Clod;
                        Invalidate();
                    }
                    // The control is sized to one image, for example 80×24 for 80×24 images, so
                    // OnPaint's stretch is then one to one.
                    Size = value.ImageSize;
                }
            }
        }

        /// <summary>
        /// Setting the type immediately loads and applies its image list. Setting the same value
        /// again re-fetches the cached list.
        /// </summary>
        public ButtonType ButtomName
        {
            get { return _BottonName; }
             
            set 
            {
             
                _BottonName = value;
                CreateButton();
            }
        }

        /// <summary>
        /// Also sets Enabled, and sets _State to cold or disabled so the mouse handlers stop
        /// changing it while inactive.
        /// </summary>
        public bool Active
        {
            get { return _Active; }
            set 
            {
                _Active = value;
                if (_Active==true)
                {
                    Enabled = value;
                    _State = ZpImageButton.States.Clod;
                    Invalidate();
                }
                else
                {
                    Enabled = value;
                    _State = ZpImageButton.States.Disable;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// Draws the image for _State, stretched over the whole client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {

            base.OnPaint(pe);

            if (_Images != null)
            {

                // A list holding fewer than four images cannot cover every state index, so it is
                // dropped and fetched again. If nothing is assigned after that, painting stops.
                if (_Images.Count < 4)
                {
                    _Images = null;
                    CreateButton();
                    if (_Images == null)
                        return;
                }

                // Uses the control's current Size, so an image is scaled if the control was
                // resized after the ImageList setter ran.
                Rectangle ReDraw = new Rectangle(new Point(0, 0), Size);

                if (_Active)
                    switch (_State)
                    {
                        case States.Clod:
                            pe.Graphics.DrawImage((Bitmap)_Images[0], ReDraw);
                            break;
                        case States.Hot:
                            pe.Graphics.DrawImage((Bitmap)_Images[1], ReDraw);
                            break;
                        case States.Depress:
                            pe.Graphics.DrawImage((Bitmap)_Images[2], ReDraw);
                            break;
                        case States.Disable:
                            pe.Graphics.DrawImage((Bitmap)_Images[3], ReDraw);
                            break;
                    }
                else
                {
                    // An inactive button always shows index 3, the disabled image.
                    pe.Graphics.DrawImage((Bitmap)_Images[3], ReDraw);
                }
            }
        }

        /// <summary>
        /// Each mouse and focus handler calls its base method only when the button is not disabled,
        /// so subscribers get none of these events while disabled.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (_State != States.Disable)
            {
                _State = States.Clod;
                Invalidate();
                base.OnMouseLeave(e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (_State != States.Disable)
            {
                _State = States.Hot;
                Invalidate();
                base.OnMouseEnter(e);
            }
        }

        /// <summary>
        /// Goes back to hover rather than cold, since the pointer is normally still over the button
        /// after release.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_State != States.Disable)
            {
                _State = States.Hot;
                Invalidate();
                base.OnMouseUp(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_State != States.Disable)
            {
                _State = States.Depress;
                Invalidate();
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Only repaints; _State is not changed here.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (_State != States.Disable)
            {
                Invalidate();
                base.OnGotFocus(e);
            }

        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_State != States.Disable)
            {
                _State = States.Clod;
                Invalidate();
                base.OnLostFocus(e);
            }
        }

        /// <summary>
        /// Return raises Click on key release, giving keyboard activation. base.OnKeyUp runs for
        /// every key.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnClick(EventArgs.Empty);
            }
            base.OnKeyUp(e);
        }




    }
}
