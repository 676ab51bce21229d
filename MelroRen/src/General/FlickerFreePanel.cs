/*
 * Supplies Windows Forms containers and a label that draw through a double buffer, some with a
 * hand-drawn frame. FlickerFreePanel draws a one-pixel line on the sides its BorderMode picks,
 * BorderPanel draws a full frame of adjustable width, and ZaprPanel paints a top-to-bottom
 * gradient from BackColor to BackColor2 inside a one-pixel frame. Each setter that changes a
 * color, width or mode invalidates the control so the next paint shows the change.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelroRen.General
{
    /// <summary>
    /// Which sides of a FlickerFreePanel get a border line.
    /// </summary>
    public enum FlickerFreePanelBorderMode
    {
        None,
        All,
        Bottom,
        Right
    }

    /// <summary>
    /// A double-buffered panel that draws a one-pixel border of BorderColor on the sides BorderMode
    /// names.
    /// </summary>
    public class FlickerFreePanel : Panel
    {
        private Color _borderColor = Color.LightGray;
        private FlickerFreePanelBorderMode _borderMode = FlickerFreePanelBorderMode.None;

        public FlickerFreePanel()
        {
            // UserPaint makes OnPaint draw the control, and OptimizedDoubleBuffer draws into an
            // off-screen buffer before copying it. AllPaintingInWmPaint skips the separate erase
            // step, and ResizeRedraw repaints the whole area on resize so the border moves with
            // the edges.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public FlickerFreePanel(IContainer container) : this()
        {
            // Registering with the container lets it dispose the panel along with its other
            // components.
            container.Add(this);
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public FlickerFreePanelBorderMode BorderMode
        {
            get { return _borderMode; }
            set { _borderMode = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(_borderColor))
            {
                // DrawRectangle and DrawLine include their end pixel, so for a 100-pixel-wide
                // panel right is 99, the last column. Using Width would fall one pixel outside.
                int right = Width - 1, bottom = Height - 1;
                // None, or any other value, draws no border.
                switch (_borderMode)
                {
                    case FlickerFreePanelBorderMode.All:
                        e.Graphics.DrawRectangle(pen, 0, 0, right, bottom);
                        break;
                    case FlickerFreePanelBorderMode.Bottom:
                        e.Graphics.DrawLine(pen, 0, bottom, right, bottom);
                        break;
                    case FlickerFreePanelBorderMode.Right:
                        e.Graphics.DrawLine(pen, right, 0, right, bottom);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// A double-buffered table layout.
    /// </summary>
    public class FlickFreeTable : TableLayoutPanel
    {
        public FlickFreeTable()
        {
            // Unlike the panels, it keeps default painting and does not set ResizeRedraw, so only
            // double buffering and the skipped erase step change.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public FlickFreeTable(IContainer container) : this()
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// A double-buffered label.
    /// </summary>
    public class FlickerFreeLabel : Label
    {
        public FlickerFreeLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }

    /// <summary>
    /// A panel framed by a border of BorderColor, BorderWidth pixels wide.
    /// </summary>
    public class BorderPanel : Panel
    {
        private Color _borderColor = Color.LightGray;
        private int _borderWidth = 1;

        public BorderPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public BorderPanel(IContainer container) : this()
        {
            container.Add(this);
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A width of zero or less draws no frame.
            if (_borderWidth <= 0) return;
            using (Pen pen = new Pen(_borderColor, _borderWidth))
            {
                // Inset keeps the whole stroke inside the rectangle. With the default centered
                // alignment, half of a wider pen would fall outside the control and be clipped.
                pen.Alignment = PenAlignment.Inset;
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    /// <summary>
    /// How the corners of a ZaprPanel are drawn.
    /// </summary>
    public enum CornerCurveMode
    {
        None
    }

    /// <summary>
    /// The direction of a ZaprPanel's background gradient.
    /// </summary>
    public enum LinearGradientMode
    {
        Vertical
    }

    /// <summary>
    /// A panel whose background runs from BackColor to BackColor2, framed by BorderColor.
    /// </summary>
    public class ZaprPanel : Panel
    {
        private Color _backColor2 = Color.White;
        private Color _borderColor = Color.LightGray;

        public ZaprPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color BackColor2
        {
            get { return _backColor2; }
            set { _backColor2 = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        public CornerCurveMode CurveMode;

        public LinearGradientMode GradientMode;

        /// <summary>
        /// Replaces the normal background fill without calling the base, and because the frame is
        /// drawn in this background pass, child controls lying over the edge hide it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // LinearGradientBrush throws for an empty rectangle, which a panel of zero width or
            // height would give.
            if (Width <= 0 || Height <= 0) return;
            // An angle of 90 degrees runs the gradient top to bottom, with BackColor at the top
            // and BackColor2 at the bottom.
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, BackColor, _backColor2, 90f))
                e.Graphics.FillRectangle(brush, ClientRectangle);
            using (Pen pen = new Pen(_borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
