/*
 * Draws a button by hand in OnPaint, as a rectangle or an ellipse filled with a two-colour linear
 * gradient, with an optional image and text placed by content alignment. Mouse enter, down, up and
 * leave move a private state between Normal, MouseOver and Clicked. Each state change calls
 * Invalidate, so OnPaint redraws with that state's colours, border, focus frame and image. Active
 * gates all of this: when it is false, the mouse and focus handlers do nothing and OnPaint uses
 * the disabled colours and image. GetImageLocation and GetTextLocation turn the alignment settings
 * and the control size into drawing points, and releasing Enter raises Click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace MelroRen.ZaprButtons
{
    /// <summary>
    /// The Designer attribute names ButtonDesigner for design-time behaviour, and the toolbox shows
    /// the standard Button bitmap.
    /// </summary>
    [Description("Zapr Button Control"), ToolboxBitmap(typeof(Button)), Designer(typeof(ButtonDesigner))]
    public class ZpNormalButton : Control
    {
        #region "Enums"

        /// <summary>
        /// Only Rectangle and Ellipse have their own values. The aliases share Rectangle's value,
        /// so a stored ButtonStyle reads back as Rectangle rather than as the alias name, and
        /// OnPaint needs only two cases.
        /// </summary>
        public enum ButtonStyles
        {
            Rectangle,
            Ellipse,
            // The names the forms' designers use; each draws as a rectangle.
            Normal = Rectangle,
            Default = Rectangle,
            Contained = Rectangle,
            Flat = Rectangle,
            Focus = Rectangle,
            ImageOnly = Rectangle,
            Light = Rectangle,
            RoundRectangave = Rectangle,
            ShowBorder = Rectangle,
        }

        /// <summary>
        /// The four distinct values map one to one onto LinearGradientMode in OnPaint. Aliases
        /// share those values, so for instance OnlyMiddle paints the same vertical gradient as
        /// Vertical.
        /// </summary>
        public enum GradientStyles
        {
            Horizontal,
            Vertical,
            ForwardDiagonal,
            BackwardDiagonal,
            // The names the forms' designers use.
            HorizontalGradient = Horizontal,
            Vert = Vertical,
            UpDown = Vertical,
            OnlyMiddle = Vertical,
            TopLeftToBottomRight = ForwardDiagonal,
            DiagonalB = BackwardDiagonal,
        }

        /// <summary>
        /// Each distinct value selects a GDI+ SmoothingMode in OnPaint; None maps to
        /// SmoothingMode.Default rather than SmoothingMode.None.
        /// </summary>
        public enum SmoothingQualities
        {
            None,
            HighSpeed,
            AntiAlias,
            HighQuality,
            // The names the forms' designers use.
            AntiAlias_ClearType = AntiAlias,
            High = HighQuality,
            Best = HighQuality
        }

        /// <summary>
        /// Visual state driven by the mouse. Focus is not a state here; OnPaint
        /// reads Focused directly.
        /// </summary>
        enum States
        {
            Normal,
            MouseOver,
            Clicked
        }

        #endregion

        #region "Variables"

        /// <summary>
        /// Starts as Normal, the enum's zero value; only the mouse handlers change it, and only
        /// while _Active is true.
        /// </summary>
        States _State;
        /// <summary>
        /// No initialiser, so the style starts as Rectangle, the zero value.
        /// </summary>
        ButtonStyles _ButtonStyle;
        /// <summary>
        /// Kept in step with Enabled by the Active setter; OnPaint and every mouse and focus
        /// handler test this field, not Enabled.
        /// </summary>
        bool _Active = true;
        GradientStyles _GradientStyle = GradientStyles.Vertical;
        SmoothingQualities _SmoothingQuality = SmoothingQualities.AntiAlias;
        Color _NormalBorderColor = Color.FromArgb(0, 51, 102);
        Color _NormalColorA = Color.White;
        Color _NormalColorB = Color.FromArgb(203, 203, 203);
        Color _HoverBorderColor = Color.FromArgb(0, 51, 102);
        Color _HoverColorA = Color.FromArgb(226, 225, 218);
        Color _HoverColorB = Color.FromArgb(226, 225, 218);
        /// <summary>
        /// Colour of the 2-pixel frame drawn in the MouseOver state, whether or not the control has
        /// keyboard focus.
        /// </summary>
        Color _FocusColorWithMouse = Color.FromArgb(248, 183, 59);
        /// <summary>
        /// Colour of the frame drawn in the Normal state, and only while the control has focus.
        /// </summary>
        Color _FocusColorWithoutMouse = Color.FromArgb(152, 184, 233);
        Color _DisableBorderColor = Color.FromArgb(192, 192, 192);
        Color _DisableColor = Color.FromArgb(241, 241, 241);
        Color _DisableForeColor = Color.FromArgb(192, 192, 192);
        /// <summary>
        /// One image per look: normal for Normal, focus for MouseOver, hover for Clicked, disable
        /// when inactive; a null image is simply not drawn.
        /// </summary>
        Image _NormalImage;
        Image _HoverImage;
        Image _FocusImage;
        Image _DisableImage;
        ContentAlignment _ImageAlignment = ContentAlignment.MiddleCenter;
        ContentAlignment _TextAlignment = ContentAlignment.MiddleCenter;

        #endregion

        /// <summary>
        /// Default size is 200 by 40 with a bold Verdana font. ResizeRedraw repaints on every
        /// resize, so the alignment maths sees the new size. UserMouse has the control process
        /// mouse input itself, and AllPaintingInWmPaint with DoubleBuffer draws off screen so
        /// repaints do not flicker.
        /// </summary>
        public ZpNormalButton()
        {
            this.Size = new System.Drawing.Size(200, 40);
            this.Font = new Font("Verdana", 10, FontStyle.Bold);
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        #region "Properties"

        /// <summary>
        /// Setters in this group call Invalidate so the change shows at once.
        /// </summary>
        [Category("ColorButton"), Description("Smoothing Quality")]
        public SmoothingQualities SmoothingQuality
        {
            get { return _SmoothingQuality; }
            set { _SmoothingQuality = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Gradient Style")]
        public GradientStyles GradientStyle
        {
            get { return _GradientStyle; }
            set { _GradientStyle = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Button Style")]
        public ButtonStyles ButtonStyle
        {
            get { return _ButtonStyle; }
            set { _ButtonStyle = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("The normal border color")]
        public Color NormalBorderColor
        {
            get { return _NormalBorderColor; }
            set { _NormalBorderColor = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("The hover border color")]
        public Color HoverBorderColor
        {
            get { return _HoverBorderColor; }
            set { _HoverBorderColor = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Normal color A")]
        public Color NormalColorA
        {
            get { return _NormalColorA; }
            set { _NormalColorA = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Normal color B")]
        public Color NormalColorB
        {
            get { return _NormalColorB; }
            set { _NormalColorB = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Hover color A")]
        public Color HoverColorA
        {
            get { return _HoverColorA; }
            set { _HoverColorA = value; Invalidate(); }
        }

        [Category("ColorButton"), Description("Hover color B")]
        public Color HoverColorB
        {
            get { return _HoverColorB; }
            set { _HoverColorB = value; Invalidate(); }
        }

        /// <summary>
        /// Unlike the properties above, this setter does not invalidate, so the new colour shows
        /// from the next repaint.
        /// </summary>
        public Color FocusColorWithMouse
        {
            get { return _FocusColorWithMouse; }
            set { _FocusColorWithMouse = value; }
        }

        public Color FocusColorWithoutMouse
        {
            get { return _FocusColorWithoutMouse; }
            set { _FocusColorWithoutMouse = value; }
        }

        /// <summary>
        /// Setting false also disables the underlying control. The stored state is not reset, so a
        /// button switched off while hovered keeps MouseOver. It draws that look again once
        /// reactivated, until the next mouse event.
        /// </summary>
        [Category("ColorButton"), Description("Enable the button?")]
        public bool Active
        {
            get { return _Active; }
            set
            {
                _Active = value;
                Invalidate();
                //override Control
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Image setters do not invalidate; a new image appears on the next repaint.
        /// </summary>
        public Image ImageNormal
        {
            get { return _NormalImage; }
            set { _NormalImage = value; }
        }

        public Image ImageHover
        {
            get { return _HoverImage; }
            set { _HoverImage = value; }
        }

        public Image ImageFocus
        {
            get { return _FocusImage; }
            set { _FocusImage = value; }
        }

        public Image ImageDisable
        {
            get { return _DisableImage; }
            set { _DisableImage = value; }
        }

        /// <summary>
        /// Read by GetImageLocation and applied to whichever image the current state draws.
        /// </summary>
        public ContentAlignment ImageAligns
        {
            get { return _ImageAlignment; }
            set { _ImageAlignment = value; Invalidate(); }
        }

        /// <summary>
        /// Read by GetTextLocation on every paint.
        /// </summary>
        public ContentAlignment TextAligns
        {
            get { return _TextAlignment; }
            set { _TextAlignment = value; Invalidate(); }
        }

        /// <summary>
        /// Text colour used only in the disabled branch of OnPaint, while the other looks use
        /// ForeColor; setting it does not invalidate.
        /// </summary>
        public Color DisableForeColor
        {
            get { return _DisableForeColor; }
            set { _DisableForeColor = value; }
        }

        #endregion

        #region "Methods"

        // Overrides the Text property
        public override string Text
        {
            get { return base.Text; }
            // OnPaint measures and draws the caption itself, so Invalidate is what makes a new
            // caption appear straight away.
            set { base.Text = value; Invalidate(); }
        }

        /// <summary>
        /// Returns the top-left point for the current state's image, 4 pixels in from the edges
        /// except on centred axes. OnPaint calls it only after a null check on the same image, and
        /// the Width and Height reads below depend on that. Example: a 200 by 40 button with a 32
        /// by 32 image aligned MiddleRight gives x = 200 - 32 - 4 = 164 and y = (40 - 32) / 2 = 4.
        /// </summary>
        PointF GetImageLocation()
        {
            // Margin from the edges, and the result kept when the alignment matches no case.
            float num = 4;
            PointF location = new PointF(num, num);

            Image CurrentImage = null;
            // This choice must match the image that OnPaint actually draws for each state, so the
            // image's size and position come from the image that is drawn.
            if (!_Active)
            {
                CurrentImage = _DisableImage;
            }
            else
            {
                if (_State == States.MouseOver)
                {
                    CurrentImage = _FocusImage;
                }
                else
                {
                    if (_State == States.Clicked)
                    {
                        CurrentImage = _HoverImage;
                    }
                    else
                    {
                        CurrentImage = _NormalImage;
                    }
                }
            }

            // Centred axes split the free space in half, near edges use the margin, and far edges
            // subtract both the image size and the margin.
            switch (_ImageAlignment)
            {
                case ContentAlignment.TopLeft:
                    {
                        location = new PointF(num, num);
                        break;
                    }

                case ContentAlignment.TopCenter:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) / 2.0f, num);
                        break;
                    }

                case ContentAlignment.TopRight:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) - num, num);
                        break;
                    }

                case ContentAlignment.MiddleLeft:
                    {
                        location = new PointF(num, ((float)this.Height - (float)CurrentImage.Height) / 2.0f);
                        break;
                    }

                case ContentAlignment.MiddleCenter:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) / 2.0f, ((float)this.Height - (float)CurrentImage.Height) / 2.0f);
                        break;
                    }

                case ContentAlignment.MiddleRight:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) - num, ((float)this.Height - (float)CurrentImage.Height) / 2.0f);
                        break;
                    }

                case ContentAlignment.BottomLeft:
                    {
                        location = new PointF(num, ((float)this.Height - (float)CurrentImage.Height) - num);
                        break;
                    }

                case ContentAlignment.BottomCenter:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) / 2.0f, ((float)this.Height - (float)CurrentImage.Height) - num);
                        break;
                    }

                case ContentAlignment.BottomRight:
                    {
                        location = new PointF(((float)this.Width - (float)CurrentImage.Width) - num, ((float)this.Height - (float)CurrentImage.Height) - num);
                        break;
                    }
            }
            return location;
        }

        /// <summary>
        /// Same layout as GetImageLocation but with no margin, so text touches the edges on axes
        /// that are not centred. Example: on 200 by 40, text measuring 80 by 16 with MiddleCenter
        /// is placed at ((200 - 80) / 2, (40 - 16) / 2) = (60, 12). Text larger than the control
        /// gives negative coordinates.
        /// </summary>
        PointF GetTextLocation(SizeF textSize)
        {
            float num = 0;
            PointF location = new PointF(num, num);
            switch (_TextAlignment)
            {
                case ContentAlignment.TopLeft:
                    {
                        location = new PointF(num, num);
                        break;
                    }
                case ContentAlignment.TopCenter:
                    {
                        location = new PointF((((float)this.Width) - textSize.Width) / 2.0f, num);
                        break;
                    }
                case ContentAlignment.TopRight:
                    {
                        location = new PointF((((float)this.Width) - textSize.Width) - num, num);
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                    {
                        location = new PointF(num, (((float)this.Height) - textSize.Height) / 2.0f);
                        break;
                    }
                case ContentAlignment.MiddleCenter:
                    {
                        location = new PointF((((float)this.Width) - textSize.Width) / 2.0f, (((float)this.Height) - textSize.Height) / 2.0f);
                        break;
                    }
                case ContentAlignment.MiddleRight:
                    {
                        location = new PointF((((float)this.Width) - textSize.Width) - num, (((float)this.Height) - textSize.Height) / 2.0f);
                        break;
                    }
                case ContentAlignment.BottomLeft:
                    {
                        location = new PointF(num, (((float)this.Height) - textSize.Height) - num);
                        break;
                    }
                case ContentAlignment.BottomCenter:
                    {
                        // Only BottomCenter lifts the text by a further 5 pixels: on a
                        // 40-pixel-high control with 16-pixel text, y is 40 - 16 - 0 - 5 = 19
                        // rather than 24.
                        location = new PointF((((float)this.Width) - textSize.Width) / 2.0f, ((((float)this.Height) - textSize.Height) - num) - 5);
                        break;
                    }
                case ContentAlignment.BottomRight:
                    {
                        location = new PointF((((float)this.Width) - textSize.Width) - num, (((float)this.Height) - textSize.Height) - num);
                        break;
                    }
            }

            return location;
        }

        /// <summary>
        /// Sets the smoothing and gradient mode and measures the text, then draws one of four
        /// looks: Normal, MouseOver or Clicked while active, or the disabled look. Each look fills
        /// the shape and draws its border, then any focus frame, then the image and then the text,
        /// so the text ends up on top.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Declared outside the try so the finally block can dispose whichever brush the chosen
            // branch created.
            LinearGradientBrush brush = null;
            try
            {
                // A value outside these four cases leaves the Graphics smoothing mode as it was.
                switch (_SmoothingQuality)
                {
                    case SmoothingQualities.None:
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.Default;
                            break;
                        }
                    case SmoothingQualities.HighSpeed:
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
                            break;
                        }
                    case SmoothingQualities.AntiAlias:
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            break;
                        }
                    case SmoothingQualities.HighQuality:
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                            break;
                        }
                }

                // Set static gradient style based on what is selected in the designer
                LinearGradientMode gradientMode;
                // Aliases land in the matching case because they share its value; the default case
                // covers numbers cast in from outside the enum.
                switch (this._GradientStyle)
                {
                    case GradientStyles.Horizontal:
                        {
                            gradientMode = LinearGradientMode.Horizontal;
                            break;
                        }
                    case GradientStyles.Vertical:
                        {
                            gradientMode = LinearGradientMode.Vertical;
                            break;
                        }
                    case GradientStyles.ForwardDiagonal:
                        {
                            gradientMode = LinearGradientMode.ForwardDiagonal;
                            break;
                        }
                    case GradientStyles.BackwardDiagonal:
                        {
                            gradientMode = LinearGradientMode.BackwardDiagonal;
                            break;
                        }

                    default:
                        {
                            gradientMode = LinearGradientMode.Vertical;
                            break;
                        }
                }

                // Set static text locaction based on what is selected in the designer and passing the size of text
                SizeF textSize = e.Graphics.MeasureString(this.Text, this.Font);
                // Measured on every paint with the current font, so a new Font or Text moves the
                // text on the next repaint.
                PointF textLocation = GetTextLocation(textSize);

                // Smaller rectangle for button/border
                Rectangle miniRec = new Rectangle(ClientRectangle.X + 1,
                    ClientRectangle.Y + 1,
                    ClientRectangle.Width - 3,
                    ClientRectangle.Height - 3);

                // Smaller rectangle to draw the focused border
                Rectangle FocusRec = new Rectangle(ClientRectangle.X + 2,
                         ClientRectangle.Y + 2,
                         ClientRectangle.Width - 5,
                         ClientRectangle.Height - 5);

                // Enabled
                if (_Active)
                {
                    // _State only ever holds these three values, since only the mouse handlers
                    // assign it.
                    switch (_State)
                    {
                        // Normal
                        case States.Normal:
                            {
                                // In both shapes the gradient spans the full client rectangle, so
                                // the colours run across the whole control, not just the ellipse.
                                brush = new LinearGradientBrush(ClientRectangle,
                                    _NormalColorA,
                                    _NormalColorB,
                                    gradientMode);

                                switch (_ButtonStyle)
                                {
                                    // Rectangle
                                    case ButtonStyles.Rectangle:
                                        {
                                            // The fill covers the whole client area, but the
                                            // 1-pixel border uses miniRec, inset by 1 and shrunk
                                            // by 3, because DrawRectangle includes its right and
                                            // bottom edges. On 200 by 40, miniRec is (1, 1, 197,
                                            // 37), so the border's far edges land at x 198 and y
                                            // 38.
                                            e.Graphics.FillRectangle(brush, this.ClientRectangle);
                                            e.Graphics.DrawRectangle(new Pen(_NormalBorderColor, 1f), miniRec);

                                            // If selected, draw a focused border
                                            if (this.Focused)
                                            {
                                                // The 2-pixel frame uses FocusRec, one pixel further
                                                // in than miniRec, which is (2, 2, 195, 35) on 200
                                                // by 40, so it lies inside the outer border.
                                                e.Graphics.DrawRectangle(new Pen(_FocusColorWithoutMouse, 2f), FocusRec);
                                            }
                                            break;
                                        }
                                    // Ellipse
                                    case ButtonStyles.Ellipse:
                                        {
                                            // The ellipse style draws no focus frame in any state.
                                            e.Graphics.FillEllipse(brush, miniRec);
                                            e.Graphics.DrawEllipse(new Pen(_NormalBorderColor, 1f), miniRec);
                                            break;
                                        }
                                }
                                // Draw image
                                if (_NormalImage != null)
                                {
                                    // In the Normal state GetImageLocation also resolves to
                                    // _NormalImage, so the position is computed from the image
                                    // drawn here.
                                    e.Graphics.DrawImage(_NormalImage, GetImageLocation());
                                }
                                // Text is drawn last, so it sits over the image where the two
                                // overlap.
                                e.Graphics.DrawString(Text, this.Font, new SolidBrush(ForeColor), textLocation.X, textLocation.Y);
                                break;
                            }
                        // MouseOver
                        case States.MouseOver:
                            {
                                // The hover look reuses the normal colours; what changes is the
                                // focus frame and the focus image.
                                brush = new LinearGradientBrush(ClientRectangle,
                                    _NormalColorA,
                                    _NormalColorB,
                                    gradientMode);

                                switch (_ButtonStyle)
                                {
                                    // Rectangle
                                    case ButtonStyles.Rectangle:
                                        {
                                            e.Graphics.FillRectangle(brush, this.ClientRectangle);
                                            e.Graphics.DrawRectangle(new Pen(_NormalBorderColor, 1f), miniRec);
                                            // Always draw a focused border
                                            e.Graphics.DrawRectangle(new Pen(_FocusColorWithMouse, 2f), FocusRec);
                                            break;
                                        }
                                    // Ellipse
                                    case ButtonStyles.Ellipse:
                                        {
                                            e.Graphics.FillEllipse(brush, miniRec);
                                            e.Graphics.DrawEllipse(new Pen(_NormalBorderColor, 1f), miniRec);
                                            break;
                                        }
                                }
                                // Draw focused image
                                if (_FocusImage != null)
                                {
                                    e.Graphics.DrawImage(_FocusImage, GetImageLocation());
                                }
                                e.Graphics.DrawString(Text, this.Font, new SolidBrush(ForeColor), textLocation.X, textLocation.Y);
                                break;
                            }
                        // Clicked
                        case States.Clicked:
                            {
                                // While pressed, the hover colour pair and hover border are used,
                                // and no focus frame is drawn even when the control has focus.
                                brush = new LinearGradientBrush(ClientRectangle,
                                    _HoverColorA,
                                    _HoverColorB,
                                    gradientMode);

                                switch (_ButtonStyle)
                                {
                                    // Rectangle
                                    case ButtonStyles.Rectangle:
                                        {
                                            e.Graphics.FillRectangle(brush, this.ClientRectangle);
                                            e.Graphics.DrawRectangle(new Pen(_HoverBorderColor, 1f), miniRec);
                                            break;
                                        }
                                    // Ellipse
                                    case ButtonStyles.Ellipse:
                                        {
                                            e.Graphics.FillEllipse(brush, miniRec);
                                            e.Graphics.DrawEllipse(new Pen(_HoverBorderColor, 1f), miniRec);
                                            break;
                                        }
                                }
                                if (_HoverImage != null)
                                {
                                    e.Graphics.DrawImage(_HoverImage, GetImageLocation());
                                }
                                e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(ForeColor), textLocation.X, textLocation.Y);
                                break;
                            }
                    }
                }
                // Disabled
                else
                {
                    // Both gradient stops are _DisableColor, so the disabled fill is flat whatever
                    // the gradient mode.
                    brush = new LinearGradientBrush(ClientRectangle,
                        _DisableColor,
                        _DisableColor,
                        gradientMode);

                    switch (_ButtonStyle)
                    {
                        // Rectangle
                        case ButtonStyles.Rectangle:
                            {
                                e.Graphics.FillRectangle(brush, this.ClientRectangle);
                                e.Graphics.DrawRectangle(new Pen(_DisableBorderColor, 1f), miniRec);
                                break;
                            }
                        // Ellipse
                        case ButtonStyles.Ellipse:
                            {
                                e.Graphics.FillEllipse(brush, miniRec);
                                e.Graphics.DrawEllipse(new Pen(_DisableBorderColor, 1f), miniRec);
                                break;
                            }
                    }
                    // Draw disabled image
                    if (_DisableImage != null)
                    {
                        e.Graphics.DrawImage(_DisableImage, GetImageLocation());
                    }
                    // Disabled text uses DisableForeColor instead of ForeColor.
                    e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(_DisableForeColor), textLocation.X, textLocation.Y);
                }

            }
            finally
            {
                // Runs even when a draw call throws, so the brush is always released.
                if (brush != null)
                {
                    brush.Dispose();
                }
            }



        }

        /// <summary>
        /// Returning to Normal removes the hover frame and image. While inactive the state is left
        /// as it is, and MouseLeave subscribers are not notified.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (_Active)
            {
                _State = States.Normal;
                Invalidate();
                base.OnMouseLeave(e);
            }
        }

        /// <summary>
        /// While inactive, the hover look is not entered and MouseEnter subscribers are not
        /// notified.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (_Active)
            {
                _State = States.MouseOver;
                Invalidate();
                base.OnMouseEnter(e);
            }
        }

        /// <summary>
        /// Releasing the mouse returns to MouseOver rather than Normal; a later MouseLeave sets
        /// Normal.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_Active)
            {
                _State = States.MouseOver;
                Invalidate();
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// While inactive, MouseDown is swallowed here, so base handling and MouseDown subscribers
        /// never see it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (_Active)
            {
                _State = States.Clicked;
                Invalidate();
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Repaints so the focus frame follows focus. The
        /// base GotFocus and LostFocus events are also suppressed while inactive.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (_Active)
            {
                this.Invalidate();
                base.OnGotFocus(e);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            if (_Active)
            {
                this.Invalidate();
                base.OnLostFocus(e);
            }
        }

        /// <summary>
        /// base.OnKeyUp runs first, then Click is raised when Enter is released. This step does not
        /// test Active, but the Active setter also disables the control, which normally stops it
        /// getting key input at all.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Enter)
            {
                OnClick(EventArgs.Empty);
            }
        }
        #endregion

        #region "Code Gen"

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "Component Designer generated code"

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion
    }

}
