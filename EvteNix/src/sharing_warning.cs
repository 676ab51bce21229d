/*
 * Shows a warning dialog before content is shared and holds it open until a countdown ends. Texts
 * come from the shared localization object, on the first Load and again on every language-change
 * event. After Load, a one-second timer shows the remaining count on the OK button, then activates
 * the button and the checkbox. OK, or Enter once the countdown is over, stores the opt-out if it
 * is ticked and closes the form. While the button is inactive, ProcessCmdKey swallows one key
 * message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteNix
{
	public class sharing_warning : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private MelroRen.General.PanelTitle panelTitle1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.RichTextBox richTextBox2;
		private MelroRen.ZaprButtons.ZpNormalButton btnOK;
		private MelroRen.RalvobexCheckBox.ZpCheckBox chbxShowWarning;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Remaining countdown value, shown on the button and decremented each tick. It is never
		/// reset, so the countdown runs once for each form instance.
		/// </summary>
		private int _Count = 10;
		private MelroRen.General.ZaprPanel ralvobexPanel1;
		private MelroRen.General.FlickerFreePanel flickerFreePanel1;
		private MelroRen.General.FlickerFreePanel flickerFreePanel2;
		private MelroRen.General.FlickerFreePanel flickerFreePanel3;

		public sharing_warning()
		{
			InitializeComponent();

			this.Icon = MelroRen.Images.Images.GetAppIcon();
			// The subscription starts in the constructor, so a language change can reach this form
			// even before it is first shown.
			Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

			// Texts are not loaded when the form is opened in the designer.
			if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
			{
				// This handler is added after InitializeComponent registered sharing_warning_Load,
				// so it runs second. Because that first handler defers the timer start through
				// BeginInvoke, texts are set before the countdown begins.
				this.Load += new System.EventHandler(this.Load_InitLanguage);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// This unsubscribes from the shared language event first, so the event no longer keeps
			// this form alive or updates disposed controls.
			Dispose_Language(disposing);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sharing_warning));
			this.panelTitle1 = new MelroRen.General.PanelTitle();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.richTextBox2 = new System.Windows.Forms.RichTextBox();
			this.btnOK = new MelroRen.ZaprButtons.ZpNormalButton();
			this.chbxShowWarning = new MelroRen.RalvobexCheckBox.ZpCheckBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
			this.flickerFreePanel3 = new MelroRen.General.FlickerFreePanel(this.components);
			this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
			this.flickerFreePanel2 = new MelroRen.General.FlickerFreePanel(this.components);
			this.ralvobexPanel1.SuspendLayout();
			this.flickerFreePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTitle1
			// 
			this.panelTitle1.Description = "";
			this.panelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTitle1.HelpLink = "";
			this.panelTitle1.Location = new System.Drawing.Point(12, 14);
			this.panelTitle1.Name = "panelTitle1";
			this.panelTitle1.Padding = new System.Windows.Forms.Padding(3);
			this.panelTitle1.ShareInfo = "";
			this.panelTitle1.ShowLink = false;
			this.panelTitle1.Size = new System.Drawing.Size(338, 41);
			this.panelTitle1.TabIndex = 0;
			this.panelTitle1.TabStop = false;
			this.panelTitle1.TitleImageType = MelroRen.General.PanelTitle.IamgeType.WHITE_OTHERS;
			this.panelTitle1.TitleName = "IMPORTANT";
			this.panelTitle1.ZaprURL = null;
			this.panelTitle1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sharing_warning_KeyUp);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.richTextBox1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.richTextBox1.ForeColor = System.Drawing.Color.Red;
			this.richTextBox1.Location = new System.Drawing.Point(12, 55);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(338, 55);
			this.richTextBox1.TabIndex = 5;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "DO NOT SHARE OUT SENSITIVE, CONFIDENTIAL OR COPYRIGHT PROTECTED INFORMATION";
			// 
			// richTextBox2
			// 
			this.richTextBox2.BackColor = System.Drawing.Color.White;
			this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox2.Font = new System.Drawing.Font("Tahoma", 9F);
			this.richTextBox2.ForeColor = System.Drawing.Color.Black;
			this.richTextBox2.Location = new System.Drawing.Point(1, 5);
			this.richTextBox2.Name = "richTextBox2";
			this.richTextBox2.ReadOnly = true;
			this.richTextBox2.Size = new System.Drawing.Size(336, 165);
			this.richTextBox2.TabIndex = 6;
			this.richTextBox2.TabStop = false;
			this.richTextBox2.Text = resources.GetString("richTextBox2.Text");
			// 
			// btnOK
			// 
			this.btnOK.Active = false;
			this.btnOK.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Normal;
			this.btnOK.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.btnOK.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
			this.btnOK.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
			this.btnOK.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.btnOK.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.DiagonalB;
			this.btnOK.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
			this.btnOK.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
			this.btnOK.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
			this.btnOK.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.ImageDisable = null;
			this.btnOK.ImageFocus = null;
			this.btnOK.ImageHover = null;
			this.btnOK.ImageNormal = null;
			this.btnOK.Location = new System.Drawing.Point(273, 3);
			this.btnOK.Name = "btnOK";
			this.btnOK.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
			this.btnOK.NormalColorA = System.Drawing.Color.White;
			this.btnOK.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
			this.btnOK.Size = new System.Drawing.Size(65, 23);
			this.btnOK.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chbxShowWarning
			// 
			this.chbxShowWarning.Active = false;
			this.chbxShowWarning.Checked = false;
			this.chbxShowWarning.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.chbxShowWarning.LabelText = "Don\'t show me this warning again";
			this.chbxShowWarning.Location = new System.Drawing.Point(3, 3);
			this.chbxShowWarning.Name = "chbxShowWarning";
			this.chbxShowWarning.Size = new System.Drawing.Size(264, 28);
			this.chbxShowWarning.TabIndex = 0;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ralvobexPanel1
			// 
			this.ralvobexPanel1.Controls.Add(this.richTextBox2);
			this.ralvobexPanel1.Controls.Add(this.flickerFreePanel3);
			this.ralvobexPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ralvobexPanel1.Location = new System.Drawing.Point(12, 120);
			this.ralvobexPanel1.Name = "ralvobexPanel1";
			this.ralvobexPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.ralvobexPanel1.Size = new System.Drawing.Size(338, 171);
			this.ralvobexPanel1.TabIndex = 7;
			// 
			// flickerFreePanel3
			// 
			this.flickerFreePanel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.flickerFreePanel3.Location = new System.Drawing.Point(1, 1);
			this.flickerFreePanel3.Name = "flickerFreePanel3";
			this.flickerFreePanel3.Size = new System.Drawing.Size(336, 4);
			this.flickerFreePanel3.TabIndex = 14;
			// 
			// flickerFreePanel1
			// 
			this.flickerFreePanel1.Controls.Add(this.chbxShowWarning);
			this.flickerFreePanel1.Controls.Add(this.btnOK);
			this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flickerFreePanel1.Location = new System.Drawing.Point(12, 291);
			this.flickerFreePanel1.Name = "flickerFreePanel1";
			this.flickerFreePanel1.Size = new System.Drawing.Size(338, 31);
			this.flickerFreePanel1.TabIndex = 8;
			// 
			// flickerFreePanel2
			// 
			this.flickerFreePanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.flickerFreePanel2.Location = new System.Drawing.Point(12, 110);
			this.flickerFreePanel2.Name = "flickerFreePanel2";
			this.flickerFreePanel2.Size = new System.Drawing.Size(338, 10);
			this.flickerFreePanel2.TabIndex = 9;
			// 
			// sharing_warning
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
			this.ClientSize = new System.Drawing.Size(362, 336);
			this.ControlBox = false;
			this.Controls.Add(this.ralvobexPanel1);
			this.Controls.Add(this.flickerFreePanel2);
			this.Controls.Add(this.flickerFreePanel1);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.panelTitle1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(370, 363);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(370, 363);
			this.Name = "sharing_warning";
			this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WARNING";
			this.Load += new System.EventHandler(this.sharing_warning_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sharing_warning_KeyUp);
			this.ralvobexPanel1.ResumeLayout(false);
			this.flickerFreePanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected void Dispose_Language(bool disposing)
		{
			if (disposing)
			{
				// A new delegate instance is enough to remove the handler, because delegates
				// compare equal by target and method.
				Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}
		private void Load_InitLanguage(object sender, System.EventArgs e)
		{
			this.OnLanguageChange();
			// The handler removes itself, so texts load only on the first Load. Later changes
			// arrive through OnLanguageChange.
			this.Load -= new System.EventHandler(this.Load_InitLanguage);
		}

		/// <summary>
		/// This also sets btnOK.Text to the OK string, even mid-countdown. The next tick writes the
		/// digit back.
		/// </summary>
		public void OnLanguageChange()
		{
			this.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Title");
			panelTitle1.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Panel_Title");
			richTextBox1.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Label_Red");
			richTextBox2.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Label_Detail");
			chbxShowWarning.LabelText = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Check_Show");
			btnOK.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Button_OK");
			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { richTextBox1 }, "11");
			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { richTextBox2 }, "08");
			Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { chbxShowWarning }, "09");
		}

		/// <summary>
		/// Lets callers read the checkbox state or reach the button without touching the private
		/// fields.
		/// </summary>
		public MelroRen.RalvobexCheckBox.ZpCheckBox CheckboxShowWarning
		{
			get { return chbxShowWarning; }
		}

		public MelroRen.ZaprButtons.ZpNormalButton ButtonOK
		{
			get { return btnOK; }
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (this.chbxShowWarning.Checked)
			{
				// The setting is written only when the box is ticked. Leaving it unticked never
				// clears an earlier opt-out.
				EvteNix.Global.SingleInstance.GetRalvobexSetting().SavedUser.IsNotShowWarning = true;
				EvteNix.Global.SingleInstance.GetRalvobexSetting().Serialize();
			}
			Close();
		}

		private void sharing_warning_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter confirms only once the button shows the localized OK text again. During the
			// countdown the text is a digit, so Enter does nothing.
			if (e.KeyCode == Keys.Enter && btnOK.Text == Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Button_OK"))
			{
				// btnOK_Click ignores its arguments, so passing the key event data is harmless.
				btnOK_Click(sender, e);
			}
		}

		private void sharing_warning_Load(object sender, EventArgs e)
		{
			// The timer is started after Load has finished, so the countdown begins only once the
			// form is up.
			this.BeginInvoke(new EventHandler(AfterLoadForm));
		}

		private void AfterLoadForm(object sender, EventArgs e)
		{
			// The first tick comes about 1000 ms later and shows 10, so the button never shows a
			// digit before that.
			timer1.Enabled = true;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			UpdateGUI();
		}

		private void UpdateGUI()
		{
			// Counts down from 10. Ticks one to ten show 10 down to 1 on the button, and the
			// eleventh tick, about eleven seconds after the timer starts, unlocks both controls
			// and stops the timer.
			if (_Count == 0)
			{
				timer1.Enabled = false;
				// This restores the exact string that sharing_warning_KeyUp compares against,
				// which is what makes Enter work from now on.
				btnOK.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "ShareWarning_Button_OK");
				chbxShowWarning.Active = true;
				btnOK.Active = true;
				btnOK.Update();
				return;
			}
			btnOK.Text = _Count.ToString();
			// The disabled colour is set to black so the countdown digits stay readable while the
			// button is inactive.
			btnOK.ForeColor = System.Drawing.Color.Black;
			btnOK.DisableForeColor = System.Drawing.Color.Black;
			btnOK.Update();
			// Decrementing after display means _Count 1 shows "1" and becomes 0. The following
			// tick then takes the unlock branch above.
			_Count--;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// While the button is inactive, this one key message is reported as handled and
			// swallowed. Once the button is active, the message is left for normal processing.
			if ((int)msg.LParam == 540934145)
			{
				// Returning true marks the key as handled, so the form and its controls never see
				// it.
				return !btnOK.Active;
			}
			return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
