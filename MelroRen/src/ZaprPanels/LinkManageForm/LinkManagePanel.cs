/*
 * A user control that stacks a title bar, a description strip, a toolbar and a detail-view list of
 * links, and hands the list, toolbar, description text and help link to the hosting form.
 * Localized texts are applied once when the control first loads and again each time the shared
 * language event fires. Dispose removes that event handler. Selecting rows in the list turns the
 * toolbar buttons on, and clearing the selection turns them off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using MelroRen.ZaprPanels.LinkManageForm;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.LinkManageForm
{
	/// <summary>
	/// Panel listing the user's links, with a toolbar whose buttons follow the list selection and
	/// texts that follow the chosen language.
	/// </summary>
	public class LinkManagePanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private MelroRen.ZaprPanels.LinkManageForm.ControlBars.ControlBar ctlbarShars;
		private MelroRen.General.RalvobexListViews.SharingListView lvShares;
		private MelroRen.General.FlickerFreePanel pnlTop;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ColumnHeader chFileName;
		private System.Windows.Forms.ColumnHeader chTitle;
		private System.Windows.Forms.ColumnHeader chDateModified;
		private System.Windows.Forms.ColumnHeader chSize;
		private MelroRen.General.ZaprPanel zaprPanel1;
		private MelroRen.General.PanelTitle pnlTitle;


		public LinkManagePanel()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// These three styles together let the control paint into an off-screen buffer, which
			// reduces flicker on redraw.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			// Subscribes to a shared language event, so the handler must be removed in
			// Dispose_Language or this panel stays referenced after disposal.
			local.evtLanguageChange.OnLanguageChange+=new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			// Skipped when hosted by the Visual Studio designer, where localized strings are not
			// loaded.
			if (Process.GetCurrentProcess().ProcessName != "devenv")
				this.Load += new EventHandler(Load_InitLanguage);
		}

		/// <summary>
		/// The handler is removed only when disposing is true, so the finalizer path never touches
		/// the shared event.
		/// </summary>
		protected void Dispose_Language(bool disposing)
		{
			if(disposing)
			{
				// Removing works with a new delegate because delegates compare equal by target and
				// method.
				local.evtLanguageChange.OnLanguageChange-=new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
			}
		}

		private void Load_InitLanguage(object sender, EventArgs e)
		{
			OnLanguageChange();
			// Unhooks itself so the texts are applied once on first load; later changes arrive
			// through the language event.
			this.Load -= new EventHandler(Load_InitLanguage);
		}

		// 언어 변경 처리
		public void OnLanguageChange()
		{
			// Panel Title
			pnlTitle.TitleName = local.getString("Form","PanelLinkMgr_Title");

			// ListView의 컬럼 셋팅
			int cntCol=this.lvShares.Columns.Count;

			// Each language change resets the help link to the default key, which overwrites any
			// value set earlier through the HelpLink property.
			pnlTitle.HelpLink=local.getString("Form","Help_Link_Default");

			// The count comes from the list itself, so with the four designer columns the keys
			// read are _0 through _3.
			for (int i=0; i<cntCol; i++)
			{
				// Column headers use keys numbered by position, so reordering columns also needs
				// the resource keys renumbered.
				this.lvShares.Columns[i].Text = local.getString("Form","PanelLinkMgr_ListView_Column_" + i.ToString());
			}

			// 기타 폰트 변경
			local.ApplyFontStyle(new Object[]{this.lblDescription},"09");
			local.ApplyFontStyle(new Object[]{ this.lvShares },"08");
			

		}


		/// <summary>
		/// Writes the label in the strip under the title, replacing its designer text, not
		/// pnlTitle's own ShareInfo.
		/// </summary>
		public string ShareInfo
		{
			get
			{
				return lblDescription.Text;
			}
			set
			{
				this.lblDescription.Text=value;
			}
		}

		public string HelpLink
		{
			get
			{
				return pnlTitle.HelpLink;
			}
			set
			{
				pnlTitle.HelpLink = value;
			}
		}

		/// <summary>
		/// Returns the live control, so items added or removed by callers still raise
		/// SelectedIndexChanged and drive the toolbar.
		/// </summary>
		public System.Windows.Forms.ListView ListViewShares
		{
			get
			{
				return lvShares;
			}
		}

		public MelroRen.ZaprPanels.LinkManageForm.ControlBars.ControlBar ToolBarLinks
		{
			get
			{
				return ctlbarShars;
			}
		}

		private void lvShares_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With no selected row the toolbar actions have nothing to act on, so they are
			// disabled.
			if(lvShares.SelectedItems.Count > 0)
				EnableButtons();
			else
				DisableButtons();
		}
		private void EnableButtons()
		{
			ctlbarShars.EnableButtons();
		}

		/// <summary>
		/// Unlike EnableButtons this is public, so outside code can turn the buttons off, and a
		/// later selection turns them back on.
		/// </summary>
		public void DisableButtons()
		{
			ctlbarShars.DisableButtons();
		}

		protected override void Dispose( bool disposing )
		{
			// Unsubscribes first, before components and the base control are torn down.
			Dispose_Language(disposing);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs last so the base control is torn down after the event handler and components
			// are released.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.zaprPanel1 = new MelroRen.General.ZaprPanel();
            this.lvShares = new MelroRen.General.RalvobexListViews.SharingListView(this.components);
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chTitle = new System.Windows.Forms.ColumnHeader();
            this.chDateModified = new System.Windows.Forms.ColumnHeader();
            this.chSize = new System.Windows.Forms.ColumnHeader();
            this.ctlbarShars = new MelroRen.ZaprPanels.LinkManageForm.ControlBars.ControlBar();
            this.pnlTop = new MelroRen.General.FlickerFreePanel(this.components);
            this.lblDescription = new System.Windows.Forms.Label();
            this.zaprPanel1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTitle.Description = "";
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.HelpLink = "";
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.ShareInfo = "";
            this.pnlTitle.ShowLink = true;
            this.pnlTitle.Size = new System.Drawing.Size(439, 38);
            this.pnlTitle.TabIndex = 16;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;
            this.pnlTitle.TitleName = "Sharing";
            this.pnlTitle.ZaprURL = null;
            // 
            // zaprPanel1
            // 
            this.zaprPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.zaprPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zaprPanel1.Controls.Add(this.lvShares);
            this.zaprPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zaprPanel1.Location = new System.Drawing.Point(0, 87);
            this.zaprPanel1.Name = "zaprPanel1";
            this.zaprPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.zaprPanel1.Size = new System.Drawing.Size(439, 236);
            this.zaprPanel1.TabIndex = 17;
            // 
            // lvShares
            // 
            this.lvShares.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.lvShares.BackColor = System.Drawing.Color.White;
            this.lvShares.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvShares.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chTitle,
            this.chDateModified,
            this.chSize});
            this.lvShares.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvShares.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvShares.ForeColor = System.Drawing.Color.Black;
            this.lvShares.FullRowSelect = true;
            this.lvShares.Location = new System.Drawing.Point(1, 1);
            this.lvShares.Name = "lvShares";
            this.lvShares.Size = new System.Drawing.Size(437, 234);
            this.lvShares.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvShares.TabIndex = 1;
            this.lvShares.UseCompatibleStateImageBehavior = false;
            this.lvShares.View = System.Windows.Forms.View.Details;
            this.lvShares.SelectedIndexChanged += new System.EventHandler(this.lvShares_SelectedIndexChanged);
            // 
            // chFileName
            // 
            this.chFileName.Text = "File Name";
            this.chFileName.Width = 136;
            // 
            // chTitle
            // 
            this.chTitle.Text = "Title";
            this.chTitle.Width = 111;
            // 
            // chDateModified
            // 
            this.chDateModified.Text = "Date Modified";
            this.chDateModified.Width = 104;
            // 
            // chSize
            // 
            this.chSize.Text = "Size";
            // 
            // ctlbarShars
            // 
            this.ctlbarShars.BackColor = System.Drawing.Color.Transparent;
            this.ctlbarShars.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlbarShars.Location = new System.Drawing.Point(0, 66);
            this.ctlbarShars.Name = "ctlbarShars";
            this.ctlbarShars.Size = new System.Drawing.Size(439, 21);
            this.ctlbarShars.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlTop.Controls.Add(this.lblDescription);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 38);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(439, 28);
            this.pnlTop.TabIndex = 4;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(439, 28);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "This is a list of links you have created. You can edit, delete or email notificat" +
                "ions to those you have shared with.";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LinkManagePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.zaprPanel1);
            this.Controls.Add(this.ctlbarShars);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlTitle);
            this.Name = "LinkManagePanel";
            this.Size = new System.Drawing.Size(439, 323);
            this.zaprPanel1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
