// Stand-in for the outside BSE.Windows.Forms panel library, which no package registry serves.
// Only the types and members that the program calls: an XPanderPanelList stacks its panels'
// captions and shows the one expanded panel below its caption; a click on a caption expands that
// panel and collapses the others.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public enum ColorScheme
    {
        Professional,
        Custom
    }

    public enum PanelStyle
    {
        Default,
        Office2007
    }

    public enum CaptionStyle
    {
        Normal,
        Flat
    }

    public class XPanderStateChangeEventArgs : EventArgs
    {
        public XPanderStateChangeEventArgs(bool expand)
        {
            Expand = expand;
        }

        public bool Expand { get; private set; }
    }

    /// <summary>The colours of a panel when ColorScheme is Custom.</summary>
    public class PanelColors
    {
        public Color BackColor = SystemColors.Window;
        public Color BorderColor = SystemColors.ControlDark;
        public Color CaptionCheckedGradientBegin, CaptionCheckedGradientEnd, CaptionCheckedGradientMiddle;
        public Color CaptionCloseIcon, CaptionExpandIcon;
        public Color CaptionGradientBegin = SystemColors.Control, CaptionGradientEnd = SystemColors.Control, CaptionGradientMiddle = SystemColors.Control;
        public Color CaptionPressedGradientBegin, CaptionPressedGradientEnd, CaptionPressedGradientMiddle;
        public Color CaptionSelectedGradientBegin, CaptionSelectedGradientEnd, CaptionSelectedGradientMiddle;
        public Color CaptionSelectedText = SystemColors.ControlText, CaptionText = SystemColors.ControlText;
        public Color FlatCaptionGradientBegin, FlatCaptionGradientEnd;
        public Color InnerBorderColor = SystemColors.Window;
    }

    /// <summary>
    /// A panel with a caption bar; its content shows while it is expanded.
    /// </summary>
    public class XPanderPanel : Panel
    {
        private bool _expand;
        private int _captionHeight = 19;
        private Font _captionFont = SystemFonts.DefaultFont;
        private readonly PanelColors _customColors = new PanelColors();

        public event EventHandler<XPanderStateChangeEventArgs> PanelExpanding;

        public XPanderPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            base.Padding = new Padding(0, _captionHeight, 0, 0);
        }

        public ColorScheme ColorScheme;
        public PanelStyle PanelStyle;

        public PanelColors CustomColors
        {
            get { return _customColors; }
        }

        public Font CaptionFont
        {
            get { return _captionFont; }
            set { _captionFont = value; Invalidate(); }
        }

        public int CaptionHeight
        {
            get { return _captionHeight; }
            set
            {
                Padding inner = Padding;
                _captionHeight = value;
                Padding = inner;
            }
        }

        /// <summary>The padding below the caption bar.</summary>
        public new Padding Padding
        {
            get { return new Padding(base.Padding.Left, base.Padding.Top - _captionHeight, base.Padding.Right, base.Padding.Bottom); }
            set { base.Padding = new Padding(value.Left, value.Top + _captionHeight, value.Right, value.Bottom); }
        }

        public bool Expand
        {
            get { return _expand; }
            set
            {
                if (_expand == value) return;
                if (PanelExpanding != null) PanelExpanding(this, new XPanderStateChangeEventArgs(value));
                _expand = value;
                if (Parent != null) Parent.PerformLayout();
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            XPanderPanelList list = Parent as XPanderPanelList;
            if (e.Y < _captionHeight && list != null) list.Expand(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, _captionHeight);
            // The stub fills the caption with one flat colour from CustomColors, whatever
            // ColorScheme, PanelStyle or CaptionStyle say. The library draws gradient captions and
            // takes its colours from CustomColors only when ColorScheme is Custom.
            using (Brush back = new SolidBrush(_expand ? _customColors.CaptionSelectedGradientMiddle : _customColors.CaptionGradientMiddle))
                e.Graphics.FillRectangle(back, caption);
            using (Pen border = new Pen(_customColors.BorderColor))
                e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, Text, _captionFont, new Rectangle(4, 0, Width - 8, _captionHeight),
                _expand ? _customColors.CaptionSelectedText : _customColors.CaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// Stacks its XPanderPanels: each shows its caption; the expanded one also fills the height
    /// that the captions leave.
    /// </summary>
    public class XPanderPanelList : Panel
    {
        public XPanderPanelList()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// In the stub, these list settings are plain fields that never reach the panels. In the
        /// library, setting CaptionHeight, ColorScheme or PanelStyle on the list passes the value
        /// on to each of its panels.
        /// </summary>
        public int CaptionHeight;
        public CaptionStyle CaptionStyle;
        public ColorScheme ColorScheme;
        public Color GradientBackground;
        public PanelColors PanelColors;
        public PanelStyle PanelStyle;

        public IList<XPanderPanel> XPanderPanels
        {
            get
            {
                List<XPanderPanel> panels = new List<XPanderPanel>();
                foreach (Control c in Controls)
                {
                    XPanderPanel p = c as XPanderPanel;
                    if (p != null) panels.Add(p);
                }
                return panels;
            }
        }

        /// <summary>Expands the panel and collapses the others.</summary>
        public void Expand(XPanderPanel panel)
        {
            foreach (XPanderPanel p in XPanderPanels)
            {
                if (p != panel) p.Expand = false;
            }
            panel.Expand = true;
            PerformLayout();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            PerformLayout();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            IList<XPanderPanel> panels = XPanderPanels;
            int captions = 0;
            foreach (XPanderPanel p in panels) captions += p.CaptionHeight;
            int y = 0;
            foreach (XPanderPanel p in panels)
            {
                int height = p.Expand ? Math.Max(p.CaptionHeight, ClientSize.Height - captions + p.CaptionHeight) : p.CaptionHeight;
                p.SetBounds(0, y, ClientSize.Width, height);
                y += height;
            }
            base.OnLayout(levent);
        }
    }
}
