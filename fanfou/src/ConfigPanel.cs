/*
 * A WinForms control that holds the account, the password and two publish options. The four public
 * properties read and write the controls directly. Every text or check change runs Config_Changed,
 * which raises evtConfigChange only when a handler is attached.
 */
using System;
using System.Windows.Forms;

using Ralvobex.ContentSharing.Plugin;

namespace fanfou
{
	/// <summary>
	/// The plug-in's config page, shown by the plug-in manager: the account and the kinds of
	/// share to publish. Each edit raises evtConfigChange.
	/// </summary>
	public class ConfigPanel : UserControl
	{
		private Label lblAccount;
		private Label lblPassword;
		private TextBox txtAccount;
		private TextBox txtPassword;
		private CheckBox chkPublicShare;
		private CheckBox chkSecureShare;

		public event ConfigChanged evtConfigChange;

		public ConfigPanel()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblAccount = new Label();
			this.lblPassword = new Label();
			this.txtAccount = new TextBox();
			this.txtPassword = new TextBox();
			this.chkPublicShare = new CheckBox();
			this.chkSecureShare = new CheckBox();
			this.SuspendLayout();

			this.lblAccount.Location = new System.Drawing.Point(8, 11);
			this.lblAccount.Size = new System.Drawing.Size(80, 20);
			this.lblAccount.Text = "Account";
			this.txtAccount.Location = new System.Drawing.Point(96, 8);
			this.txtAccount.Size = new System.Drawing.Size(180, 20);
			this.txtAccount.TextChanged += new EventHandler(Config_Changed);

			this.lblPassword.Location = new System.Drawing.Point(8, 39);
			this.lblPassword.Size = new System.Drawing.Size(80, 20);
			this.lblPassword.Text = "Password";
			this.txtPassword.Location = new System.Drawing.Point(96, 36);
			this.txtPassword.Size = new System.Drawing.Size(180, 20);
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new EventHandler(Config_Changed);

			this.chkPublicShare.Location = new System.Drawing.Point(8, 66);
			this.chkPublicShare.Size = new System.Drawing.Size(268, 20);
			this.chkPublicShare.Text = "Publish public shares";
			this.chkPublicShare.Checked = true;
			this.chkPublicShare.CheckedChanged += new EventHandler(Config_Changed);

			this.chkSecureShare.Location = new System.Drawing.Point(8, 90);
			this.chkSecureShare.Size = new System.Drawing.Size(268, 20);
			this.chkSecureShare.Text = "Publish secure shares";
			this.chkSecureShare.CheckedChanged += new EventHandler(Config_Changed);

			this.Controls.AddRange(new Control[] { lblAccount, txtAccount, lblPassword, txtPassword, chkPublicShare, chkSecureShare });
			this.Size = new System.Drawing.Size(290, 120);
			this.ResumeLayout(false);
		}

		void Config_Changed(object sender, EventArgs e)
		{
			// Setting a property from code also raises the event whenever the value actually
			// changes.
			if (evtConfigChange != null)
			{
				evtConfigChange();
			}
		}

		public string Account
		{
			get { return txtAccount.Text; }
			set { txtAccount.Text = value; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		public bool IsPublishPublicShare
		{
			get { return chkPublicShare.Checked; }
			set { chkPublicShare.Checked = value; }
		}

		public bool IsPublishSecureShare
		{
			get { return chkSecureShare.Checked; }
			set { chkSecureShare.Checked = value; }
		}
	}
}
