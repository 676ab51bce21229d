#pragma warning disable 1591

namespace EvteNix
{
    partial class DataSetViewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView1 = new System.Windows.Forms.ListView();
            this.chUserName = new System.Windows.Forms.ColumnHeader();
            this.chUserID = new System.Windows.Forms.ColumnHeader();
            this.chDeviceName = new System.Windows.Forms.ColumnHeader();
            this.chDeviceID = new System.Windows.Forms.ColumnHeader();
            this.chPublicIP = new System.Windows.Forms.ColumnHeader();
            this.chPrivateIP = new System.Windows.Forms.ColumnHeader();
            this.chPingAddress = new System.Windows.Forms.ColumnHeader();
            this.chLastUpdate = new System.Windows.Forms.ColumnHeader();
            this.chIsOnline = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUserName,
            this.chUserID,
            this.chDeviceName,
            this.chDeviceID,
            this.chPublicIP,
            this.chPrivateIP,
            this.chLastUpdate,
            this.chIsOnline,
            this.chPingAddress});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(701, 425);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // chUserName
            // 
            this.chUserName.Text = "User Name";
            this.chUserName.Width = 91;
            // 
            // chUserID
            // 
            this.chUserID.Text = "UserID";
            this.chUserID.Width = 51;
            // 
            // chDeviceName
            // 
            this.chDeviceName.Text = "Device Name";
            this.chDeviceName.Width = 92;
            // 
            // chDeviceID
            // 
            this.chDeviceID.Text = "DeviceID";
            // 
            // chPublicIP
            // 
            this.chPublicIP.Text = "PublicIP";
            this.chPublicIP.Width = 73;
            // 
            // chPrivateIP
            // 
            this.chPrivateIP.Text = "PrivateIP";
            this.chPrivateIP.Width = 70;
            // 
            // chPingAddress
            // 
            this.chPingAddress.Text = "PingAddress";
            // 
            // chLastUpdate
            // 
            this.chLastUpdate.Text = "LastUpdate";
            this.chLastUpdate.Width = 116;
            // 
            // chIsOnline
            // 
            this.chIsOnline.Text = "Online";
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DataSetViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 425);
            this.Controls.Add(this.listView1);
            this.Name = "DataSetViewForm";
            this.Text = "DataSetViewForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader chUserName;
        private System.Windows.Forms.ColumnHeader chUserID;
        private System.Windows.Forms.ColumnHeader chDeviceName;
        private System.Windows.Forms.ColumnHeader chDeviceID;
        private System.Windows.Forms.ColumnHeader chPublicIP;
        private System.Windows.Forms.ColumnHeader chPrivateIP;
        private System.Windows.Forms.ColumnHeader chLastUpdate;
        private System.Windows.Forms.ColumnHeader chIsOnline;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ColumnHeader chPingAddress;
    }
}
#pragma warning restore 1591
