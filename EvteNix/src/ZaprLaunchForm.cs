/*
 * Shows a borderless, centred 500×400 window with a stretched background image. Its timer is
 * enabled from creation, so it starts fading at once. A close request made before the fade ends is
 * cancelled, and the fade continues.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MelroRen.Images;

namespace EvteNix
{

    public class ZaprLaunchForm : Form
    {
        private IContainer components;
        private Timer timer1;
        private bool _IsFadeNeeded = true;
        
        public ZaprLaunchForm()
        {
            InitializeComponent();
            Icon = Images.GetAppIcon();
            Closing += new CancelEventHandler(ZaprLaunchForm_Closing);
        }

        /// <summary>
        /// The first close is cancelled and the fade timer enabled; _IsFadeNeeded is then false, so
        /// the Close call in timer1_Tick goes through.
        /// </summary>
        private void ZaprLaunchForm_Closing(object sender, CancelEventArgs e)
        {
            if (_IsFadeNeeded)
            {
                e.Cancel = true;
                _IsFadeNeeded = false;
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Each tick lowers opacity by 0.01, so from 1.0 it reaches 0 after 100 ticks, about one
        /// second at the 10 ms interval, before the form closes and disposes itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Interval = 10;
            Opacity -= 0.01;
            if (Opacity == 0)
            {
                timer1.Enabled = false;
                Close();
                Dispose();
            }
        }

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
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZaprLaunchForm));
            timer1 = new Timer(components);
            SuspendLayout();
            // 
            // timer1
            // 
            timer1.Enabled = true;
            timer1.Interval = 5;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // ZaprLaunchForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(500, 400);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ZaprLaunchForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Zapr";
            ResumeLayout(false);

        }

    }
}
