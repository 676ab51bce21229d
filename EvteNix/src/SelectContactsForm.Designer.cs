using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DalveNia;
using MelroRen.General;

namespace EvteNix
{
    public partial class SelectContactsForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zptrvContactView = new DalveNia.ZpTreeView();
            this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnAdd = new MelroRen.ZaprButtons.ZpNormalButton();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.ralvobexPanel1 = new MelroRen.General.ZaprPanel();
            this.pnlBottom.SuspendLayout();
            this.ralvobexPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zptrvContactView
            // 
            this.zptrvContactView.AllowDrop = true;
            this.zptrvContactView.BackColor = System.Drawing.Color.White;
            this.zptrvContactView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.zptrvContactView.CheckBoxes = true;
            this.zptrvContactView.Cursor = System.Windows.Forms.Cursors.Default;
            this.zptrvContactView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zptrvContactView.DragCursor = null;
            this.zptrvContactView.DragCursorType = DalveNia.DragCursorType.Normal;
            this.zptrvContactView.DragImageIndex = 0;
            this.zptrvContactView.DragMode = System.Windows.Forms.DragDropEffects.None;
            this.zptrvContactView.DragNodeFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zptrvContactView.DragNodeOpacity = 0.3;
            this.zptrvContactView.DragOverNodeBackColor = System.Drawing.Color.DodgerBlue;
            this.zptrvContactView.DragOverNodeForeColor = System.Drawing.Color.Transparent;
            this.zptrvContactView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zptrvContactView.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.zptrvContactView.Indent = 25;
            this.zptrvContactView.ItemHeight = 20;
            this.zptrvContactView.Location = new System.Drawing.Point(1, 1);
            this.zptrvContactView.Name = "zptrvContactView";
            this.zptrvContactView.ShowLines = false;
            this.zptrvContactView.Size = new System.Drawing.Size(321, 156);
            this.zptrvContactView.TabIndex = 0;
            this.zptrvContactView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.zptrvContactView_AfterCheck);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAdd);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlBottom.Location = new System.Drawing.Point(12, 222);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(323, 34);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Active = true;
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Light;
            this.btnAdd.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnAdd.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnAdd.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = System.Drawing.Color.Black;
            this.btnAdd.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnAdd.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnAdd.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnAdd.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnAdd.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.ImageDisable = null;
            this.btnAdd.ImageFocus = null;
            this.btnAdd.ImageHover = null;
            this.btnAdd.ImageNormal = null;
            this.btnAdd.Location = new System.Drawing.Point(258, 13);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnAdd.NormalColorA = System.Drawing.Color.White;
            this.btnAdd.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnAdd.Size = new System.Drawing.Size(65, 21);
            this.btnAdd.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.High;
            this.btnAdd.TabIndex = 18;
            this.btnAdd.Text = "Ok";
            this.btnAdd.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Description = "Tick the Contacts you want to share with and click OK";
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.Black;
            this.pnlTitle.HelpLink = "";
            this.pnlTitle.Location = new System.Drawing.Point(12, 14);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.ShareInfo = "";
            this.pnlTitle.ShowLink = true;
            this.pnlTitle.Size = new System.Drawing.Size(323, 50);
            this.pnlTitle.TabIndex = 1;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Share;
            this.pnlTitle.TitleName = "Select Contact";
            this.pnlTitle.ZaprURL = null;
            // 
            // ralvobexPanel1
            // 
            this.ralvobexPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.ralvobexPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ralvobexPanel1.Controls.Add(this.zptrvContactView);
            this.ralvobexPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ralvobexPanel1.Location = new System.Drawing.Point(12, 64);
            this.ralvobexPanel1.Name = "ralvobexPanel1";
            this.ralvobexPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.ralvobexPanel1.Size = new System.Drawing.Size(323, 158);
            this.ralvobexPanel1.TabIndex = 0;
            // 
            // SelectContactsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(347, 270);
            this.Controls.Add(this.ralvobexPanel1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(353, 295);
            this.Name = "SelectContactsForm";
            this.Padding = new System.Windows.Forms.Padding(12, 14, 12, 14);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ralvobex - Select Contact";
            this.pnlBottom.ResumeLayout(false);
            this.ralvobexPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ZpTreeView zptrvContactView;
        private MelroRen.ZaprButtons.ZpNormalButton btnAdd;
        private MelroRen.General.FlickerFreePanel pnlBottom;
        private MelroRen.General.PanelTitle pnlTitle;
        private MelroRen.General.ZaprPanel ralvobexPanel1;

    }
}
