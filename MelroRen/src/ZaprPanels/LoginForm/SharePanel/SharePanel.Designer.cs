namespace MelroRen.ZaprPanels.LoginForm.SharePanel
{
    partial class SharePanel
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xPanelList = new BSE.Windows.Forms.XPanderPanelList();
            this.pnlToolFrm = new MelroRen.ZaprPanels.LoginForm.SharePanel.ToolPanel();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlShareView = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlShareView.SuspendLayout();
            this.SuspendLayout();
            // 
            // xPanelList
            // 
            this.xPanelList.CaptionHeight = 19;
            this.xPanelList.CaptionStyle = BSE.Windows.Forms.CaptionStyle.Normal;
            this.xPanelList.ColorScheme = BSE.Windows.Forms.ColorScheme.Custom;
            this.xPanelList.Dock = System.Windows.Forms.DockStyle.Top;
            this.xPanelList.GradientBackground = System.Drawing.Color.Empty;
            this.xPanelList.Location = new System.Drawing.Point(0, 0);
            this.xPanelList.Name = "xPanelList";
            this.xPanelList.PanelColors = null;
            this.xPanelList.PanelStyle = BSE.Windows.Forms.PanelStyle.Office2007;
            this.xPanelList.Size = new System.Drawing.Size(354, 210);
            this.xPanelList.TabIndex = 1;
            this.xPanelList.Text = "xPanderPanelList1";
            // 
            // pnlToolFrm
            // 
            this.pnlToolFrm.BackColor = System.Drawing.Color.White;
            this.pnlToolFrm.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolFrm.Location = new System.Drawing.Point(0, 0);
            this.pnlToolFrm.Name = "pnlToolFrm";
            this.pnlToolFrm.Size = new System.Drawing.Size(354, 65);
            this.pnlToolFrm.TabIndex = 0;
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flickerFreePanel1.Location = new System.Drawing.Point(0, 65);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(354, 2);
            this.flickerFreePanel1.TabIndex = 2;
            // 
            // pnlShareView
            // 
            this.pnlShareView.AutoScroll = true;
            this.pnlShareView.Controls.Add(this.xPanelList);
            this.pnlShareView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlShareView.Location = new System.Drawing.Point(0, 67);
            this.pnlShareView.Name = "pnlShareView";
            this.pnlShareView.Size = new System.Drawing.Size(354, 315);
            this.pnlShareView.TabIndex = 3;
            this.pnlShareView.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlShareView_Layout);
            // 
            // SharePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlShareView);
            this.Controls.Add(this.flickerFreePanel1);
            this.Controls.Add(this.pnlToolFrm);
            this.Name = "SharePanel";
            this.Size = new System.Drawing.Size(354, 382);
            this.pnlShareView.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public ToolPanel pnlToolFrm;
        public BSE.Windows.Forms.XPanderPanelList xPanelList;
        private General.FlickerFreePanel flickerFreePanel1;
        private General.FlickerFreePanel pnlShareView;
    }
}
