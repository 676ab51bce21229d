/*
 * Draws a 270x24 header strip with fixed 4-pixel left and right edge images around a middle panel
 * that holds a 12-pixel icon and a left-aligned, vertically centred title. Title and Icon read and
 * write the label text and the icon's background image directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MelroRen.General;
using System.Drawing;

namespace MelroRen.RalvobexPanels.LoginForm
{
    public class StatHeadPanel : UserControl
    {
        private IContainer components;
        private PictureBox pctxTopRight;
        private PictureBox pctxTopLeft;
        /// <summary>
        /// Added to Controls before the edge boxes, so the edges dock first and this Fill panel
        /// takes the remaining 262 pixels.
        /// </summary>
        private FlickerFreePanel pnlTop;
        private PictureBox pctxIcon;
        private Label lblTitle;

        public StatHeadPanel()
        {
            InitializeComponent();
        }

        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
            }
        }

        public Image Icon
        {
            get
            {
                return pctxIcon.BackgroundImage;
            }
            set
            {
                pctxIcon.BackgroundImage = value;
            }
        }

        /// <summary>
        /// The components container also holds pnlTop, which was constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pctxTopRight = new PictureBox();
            this.pctxTopLeft = new PictureBox();
            this.pnlTop = new FlickerFreePanel(this.components);
            this.lblTitle = new Label();
            this.pctxIcon = new PictureBox();
            ((ISupportInitialize)(this.pctxTopRight)).BeginInit();
            ((ISupportInitialize)(this.pctxTopLeft)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.pctxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pctxTopRight
            // 
            this.pctxTopRight.Dock = DockStyle.Right;
            this.pctxTopRight.Image = Images_A.PanelHeadFrameRight;
            this.pctxTopRight.Location = new Point(266, 0);
            this.pctxTopRight.Name = "pctxTopRight";
            this.pctxTopRight.Size = new Size(4, 24);
            this.pctxTopRight.TabIndex = 1;
            this.pctxTopRight.TabStop = false;
            // 
            // pctxTopLeft
            // 
            this.pctxTopLeft.Dock = DockStyle.Left;
            this.pctxTopLeft.Image = Images_A.PanelHeadFrameLeft;
            this.pctxTopLeft.Location = new Point(0, 0);
            this.pctxTopLeft.Name = "pctxTopLeft";
            this.pctxTopLeft.Size = new Size(4, 24);
            this.pctxTopLeft.TabIndex = 0;
            this.pctxTopLeft.TabStop = false;
            // 
            // pnlTop
            // 
            this.pnlTop.BackgroundImage = Images_A.PanelHeadFrameTop;
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.pctxIcon);
            this.pnlTop.Dock = DockStyle.Fill;
            this.pnlTop.Location = new Point(4, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(262, 24);
            this.pnlTop.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Location = new Point(12, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(250, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pctxIcon
            // 
            this.pctxIcon.BackColor = Color.Transparent;
            this.pctxIcon.BackgroundImageLayout = ImageLayout.Center;
            this.pctxIcon.Dock = DockStyle.Left;
            this.pctxIcon.Location = new Point(0, 0);
            this.pctxIcon.Name = "pctxIcon";
            this.pctxIcon.Size = new Size(12, 24);
            this.pctxIcon.TabIndex = 0;
            this.pctxIcon.TabStop = false;
            // 
            // StatHeadPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pctxTopLeft);
            this.Controls.Add(this.pctxTopRight);
            this.Name = "StatHeadPanel";
            this.Size = new Size(270, 24);
            ((ISupportInitialize)(this.pctxTopRight)).EndInit();
            ((ISupportInitialize)(this.pctxTopLeft)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((ISupportInitialize)(this.pctxIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
