/*
 * Shows a dialog where the user fills in the options of a web template, one page at a time.
 * BindComboBox asks the web service for each page's options. It lists the pages that have any in a
 * combo box and builds htPageOpt, a list of settings per page seeded from earlier saved values.
 * Choosing a page, by the combo or by the wrapping previous and next buttons, makes
 * ShowPageOptions fetch the options again, load a preview image and rebuild a table with one
 * editor per option. Each editor keeps its PageOptionSettings in Tag and writes edits back into
 * it, so htPageOpt holds the results when Finish sets DialogResult to OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Xml.Serialization;
using Ralvobex.ContentSharing.ClientTemplate;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Networking;
using Sylelor.ContentSharing.ZWSAPI;
using Sylelor.ContentSharing.ZWSAPI.SylelorWS;
using Sylelor.ContentSharing.Shell;
using Ralvobex.ContentSharing.Localization;
using MelroRen.RalvobexBrowser;
using MelroRen.ZaprButtons;
using MelroRen.RalvobexPanels;
using MelroRen.RalvobexPanels.WebTemplate;
using MelroRen.Images;


namespace EvteNix
{
    /// <summary>
    /// Modal form whose results are read from htPageOpt after it closes with OK.
    /// </summary>
    public class WebTemplateOptionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The template being configured; its templateNodeName and page names are the keys for
        /// every service call and every settings lookup.
        /// </summary>
        private Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode templateNode;
        private WebTemplateOption webTemplateOption1;
        /// <summary>
        /// Maps a page name to a List&lt;PageOptionSettings&gt; in the service's option order. It
        /// is filled by BindComboBox, and the editors built by ShowPageOptions write into it.
        /// </summary>
        public Hashtable htPageOpt;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The user ID and password are placed into the preview URL built in ShowPageOptions.
        /// </summary>
        private int iUserID;
        private string sPassword;
        /// <summary>
        /// Passed to the shared file dialog opened by the browse buttons.
        /// </summary>
        private string sUserName;
        /// <summary>
        /// Runs parallel to comboBox1.Items: entry n is the page shown as combo item n, so
        /// SelectedIndex indexes straight into it.
        /// </summary>
        private List<Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplatePage> cmbItemDataList;

        /// <summary>
        /// Builds only the child controls; the public constructor chains to it before touching
        /// webTemplateOption1, which exists only after InitializeComponent.
        /// </summary>
        private WebTemplateOptionForm()
        {
            InitializeComponent();
        }

        public WebTemplateOptionForm(int userID, string password, string userName, Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode)
            : this()
        {
            this.Icon = Images.GetAppIcon();

            templateNode = wtNode;
            htPageOpt = new Hashtable();
            iUserID = userID;
            sPassword = password;
            sUserName = userName;
            cmbItemDataList = new List<Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplatePage>();

            // The buttons and the combo live inside the WebTemplateOption panel, so their events
            // are hooked up here rather than during component setup.
            webTemplateOption1.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            webTemplateOption1.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            webTemplateOption1.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            webTemplateOption1.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);

            // Subscribes to the shared language event; Dispose_Language removes the subscription
            // again so the form can be released.
            local.evtLanguageChange.OnLanguageChange += new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

            // The load-time localization hook is added only when the current process is not named
            // devenv.
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                // Language stuff.  Dipping it into the standard Form event cycle.
                this.Load += new System.EventHandler(this.Load_InitLanguage);
            }

            return;
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the language event before the components are disposed, so a language change
            // can no longer reach a disposed form.
            Dispose_Language(disposing);

            // The rest of the Dispose code.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }

            return;
        }

        // The OnLanguageChange method updates the form using the new language selection.
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();

            Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Replaces the title and button texts with the strings for the current language; it is
        /// called on load and on every language change.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "WebTemplateOption_Title");

            this.webTemplateOption1.pnlTitle.TitleName = local.getString("Form", "WebTemplateOption_Panel_Title");
            this.webTemplateOption1.pnlTitle.ShowLink = false;
            this.webTemplateOption1.btnPrevPage.Text = local.getString("Form", "WebTemplateOption_Button_PrevPage");
            this.webTemplateOption1.btnNextPage.Text = local.getString("Form", "WebTemplateOption_Button_NextPage");
            this.webTemplateOption1.btnFinish.Text = local.getString("Form", "WebTemplateOption_Button_Finish");
        }


        /// <summary>
        /// Fills the page combo and htPageOpt from the web service and returns true when at least
        /// one option has orderNo above zero. It must run once before the dialog is shown. A second
        /// call would add the same page names to htPageOpt again, which makes Hashtable.Add throw.
        /// </summary>
        public bool BindComboBox()
        {
            try
            {
                bool firstPresented = false;

                ZWService ws = Global.SingleInstance.GetZWSInstance();
                // The values kept from an earlier choice of this template, which the boxes show.
                Hashtable kept = (Hashtable)ZaprSettings.GetInstance().templateSettings.htPageOpts[templateNode.templateNodeName];

                foreach (WebTemplatePage page in templateNode.pages)
                {
                    // Null when the saved table has no entry for this page.
                    List<PageOptionSettings> keptPage = kept == null ? null : (List<PageOptionSettings>)kept[page.name];
                    WebTemplatePageOption[] pages = ws.GetWebTemplatePageDetails(this.templateNode.templateNodeName, page.name, local.getCurrentLanguage().ToLower());
                    // Pages with no options are left out, so they never appear in the combo, in
                    // cmbItemDataList or in htPageOpt.
                    if (pages.Length > 0)
                    {
                        webTemplateOption1.comboBox1.Items.Add(page.displayName);
                        cmbItemDataList.Add(page);

                        // Add the page name and blank list of options.
                        List<PageOptionSettings> optList = new List<PageOptionSettings>();
                        // A duplicate page name makes Add throw; the catch below shows the message
                        // and the method returns false with the combo only partly filled.
                        htPageOpt.Add(page.name, optList);

                        for (int i = 0; i < pages.Length; i++)
                        {
                            // Add an unpopulated copy of the template property to settings.
                            optList.Add(new PageOptionSettings());
                            optList[i].LoadFrom(pages[i]);
                            // Saved values are matched by position, not by name. For example, with
                            // two saved entries and three options, options 0 and 1 take the saved
                            // values and option 2 keeps what LoadFrom set.
                            if (keptPage != null && keptPage.Count > i)
                                optList[i].sValue = keptPage[i].sValue;

                            // orderNo marks the options the user can set; ShowPageOptions hides
                            // those below zero, but only a value above zero counts here.
                            if (pages[i].orderNo > 0)
                            {
                                firstPresented = true;
                            }
                        }
                    }
                }

                if (firstPresented)
                {
                    // Setting the index raises SelectedIndexChanged, which shows the first page's
                    // options; without any settable option nothing is selected and the table stays
                    // empty.
                    webTemplateOption1.comboBox1.SelectedIndex = 0;
                }

                // With a single page or none, paging is switched off.
                if (webTemplateOption1.comboBox1.Items.Count <= 1)
                {
                    this.webTemplateOption1.btnNextPage.Active = false;
                    this.webTemplateOption1.btnPrevPage.Active = false;
                }

                return firstPresented;
            }
            catch (Exception ex)
            {
                // Any service or cast failure ends up here and reports that binding failed.
                MessageBox.Show(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Returns the page for the current combo selection, or null when nothing is selected.
        /// Indexing the list with -1 throws, and the catch turns that into null.
        /// </summary>
        private WebTemplatePage getSelectWebTemplatePage()
        {
            WebTemplatePage wtPage = null;
            try
            {
                wtPage = (WebTemplatePage)cmbItemDataList[webTemplateOption1.comboBox1.SelectedIndex];
            }
            catch
            {
                wtPage = null;
            }

            return wtPage;
        }

        /// <summary>
        /// Moves to the next page and wraps around. With 3 pages, index 2 goes back to 0; with no
        /// selection (-1), the index becomes 0.
        /// </summary>
        private void btnNextPage_Click(object sender, System.EventArgs e)
        {
            int minIndex = 0;
            int maxIndex = webTemplateOption1.comboBox1.Items.Count - 1;
            int currentIndex = webTemplateOption1.comboBox1.SelectedIndex;

            if (currentIndex >= maxIndex)
            {
                webTemplateOption1.comboBox1.SelectedIndex = minIndex;
            }
            else
            {
                webTemplateOption1.comboBox1.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Moves to the previous page and wraps around. With 3 pages, index 0 goes to 2; with no
        /// selection (-1), it also jumps to the last page.
        /// </summary>
        private void btnPrevPage_Click(object sender, System.EventArgs e)
        {
            int minIndex = 0;
            int maxIndex = webTemplateOption1.comboBox1.Items.Count - 1;
            int currentIndex = webTemplateOption1.comboBox1.SelectedIndex;

            if (currentIndex <= minIndex)
            {
                webTemplateOption1.comboBox1.SelectedIndex = maxIndex;
            }
            else
            {
                webTemplateOption1.comboBox1.SelectedIndex -= 1;
            }
        }

        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it; the caller then
            // reads htPageOpt.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Does the same as the combo handler: shows the options of the selected page, if any.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            WebTemplatePage wtPage = getSelectWebTemplatePage();
            if (wtPage == null)
            {
                return;
            }

            ShowPageOptions(wtPage);
        }

        /// <summary>
        /// Rebuilds the option table whenever the page selection changes, including the change made
        /// inside BindComboBox.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            WebTemplatePage wtPage = getSelectWebTemplatePage();
            if (wtPage == null)
            {
                return;
            }

            ShowPageOptions(wtPage);
        }

        /// <summary>
        /// Rebuilds the editor table for one page. The values shown come from the saved settings,
        /// falling back to each option's htmlValue. Each editor's Tag points at the matching entry
        /// in htPageOpt, so edits go there and not into the saved settings.
        /// </summary>
        private void ShowPageOptions(WebTemplatePage wtPage)
        {
            ZWService ws = Global.SingleInstance.GetZWSInstance();

            // The preview is asked for in design mode for this template and page, with the user's
            // ID and password in the query string.
            string urlstrPreview = string.Format
                                    ("{0}://{1}:{2}/WebService/GetWebTemplatePageView.aspx?userId={3}&password={4}&templateNameKey={5}&pageKey={6}&isDesignMode={7}",
                                      "http",
                                      "www.contentsharing.example",
                                      "80",
                                      iUserID,
                                      sPassword,
                                      templateNode.templateNodeName,
                                      wtPage.name,
                                      "true"
                                      );
            // LoadAsync fetches the image in the background, so building the table below does not
            // wait for it.
            webTemplateOption1.pictureBox1.LoadAsync(urlstrPreview);
            List<PageOptionSettings> optList = (List<PageOptionSettings>)htPageOpt[wtPage.name];

            TableLayoutPanel layoutPanel = webTemplateOption1.tableLayoutPanel1;
            // Layout is suspended while all rows are replaced and resumed at the end, so the panel
            // is laid out once.
            layoutPanel.SuspendLayout();

            layoutPanel.Controls.Clear();
            layoutPanel.RowCount = 0;

            // The options are fetched again here. Row i, wtOptions[i] and optList[i] are paired by
            // position, which relies on this call returning the same list BindComboBox received.
            WebTemplatePageOption[] wtOptions = ws.GetWebTemplatePageDetails(this.templateNode.templateNodeName, wtPage.name, local.getCurrentLanguage().ToLower());

            Label lblNumber;
            Label lblDisplay;
            TextBox txt;
            ZpNormalButton btn;
            TableLayoutPanel layoutButton;
            ComboBox cmb;
            WebTemplatePageOption wtPageOption;
            ZaprSettings ralvobexClientSettings = ZaprSettings.GetInstance();

            List<PageOptionSettings> optionSettings = null;
            try
            {
                // This local shadows the field of the same name and holds the saved table for this
                // template. If either lookup fails, the catch leaves optionSettings null, and
                // every editor then falls back to htmlValue.
                Hashtable htPageOpt = (Hashtable)ralvobexClientSettings.templateSettings.htPageOpts[templateNode.templateNodeName];
                optionSettings = (List<PageOptionSettings>)htPageOpt[wtPage.name];
            }
            catch
            {
                optionSettings = null;
            }


            // Each option keeps its own row index i, so a skipped option leaves its row empty
            // instead of shifting the rows below it.
            layoutPanel.RowCount = wtOptions.Length;
            for (int i = 0; i < wtOptions.Length; i++)
            {
                wtPageOption = wtOptions[i];

                // Only show user settable variables.
                if (wtPageOption.orderNo < 0)
                {
                    continue;
                }

                lblNumber = new Label();
                lblNumber.Text = wtPageOption.orderNo.ToString();
                lblNumber.Dock = DockStyle.Fill;
                // The number label is bolded by building a new font from its current one with the
                // Bold style added.
                lblNumber.Font = new Font(lblNumber.Font, lblNumber.Font.Style | System.Drawing.FontStyle.Bold);
                lblNumber.TextAlign = ContentAlignment.MiddleLeft;
                layoutPanel.Controls.Add(lblNumber, 0, i);

                lblDisplay = new Label();
                lblDisplay.Text = wtPageOption.displayName;
                lblDisplay.Dock = DockStyle.Fill;
                lblDisplay.TextAlign = ContentAlignment.MiddleLeft;
                layoutPanel.Controls.Add(lblDisplay, 1, i);

                switch (wtPageOption.optionType)
                {
                    case PageOptionType.Text:
                        txt = new TextBox();
                        txt.Dock = System.Windows.Forms.DockStyle.Fill;
                        // A null optionSettings or a missing index throws here, and the catch
                        // falls back to the option's htmlValue.
                        try
                        {
                            txt.Text = optionSettings[i].sValue;
                        }
                        catch
                        {
                            txt.Text = wtPageOption.htmlValue;
                        }

                        // Get back to disk values.
                        txt.Tag = optList[i];
                        // The handler is attached after the initial text is set, so loading the
                        // box does not write into optList[i]; only later edits do.
                        txt.TextChanged += new System.EventHandler(TextBox_TextChange);

                        // Layout in table.
                        layoutPanel.Controls.Add(txt, 2, i);
                        break;

                    case PageOptionType.MultiText:
                        // The label stacks over the textbox.
                        lblNumber.Dock = DockStyle.Top;
                        lblDisplay.Dock = DockStyle.Top;

                        txt = new TextBox();
                        txt.Dock = System.Windows.Forms.DockStyle.Top;
                        txt.Multiline = true;
                        txt.Height = 100;
                        try
                        {
                            txt.Text = optionSettings[i].sValue;
                        }
                        catch
                        {
                            txt.Text = wtPageOption.htmlValue;
                        }

                        // Get back to disk values.
                        txt.Tag = optList[i];
                        txt.TextChanged += new System.EventHandler(TextBox_TextChange);

                        // Layout in table.
                        layoutPanel.Controls.Add(txt, 2, i);
                        break;

                    case PageOptionType.Image:
                        // A nested one-row table puts the text box in a column that takes all the
                        // width and the browse button in an auto-sized column beside it.
                        layoutButton = new TableLayoutPanel();
                        layoutButton.Margin = new Padding(0);
                        layoutButton.AutoSize = true;
                        layoutButton.Dock = System.Windows.Forms.DockStyle.Top;
                        layoutButton.ColumnCount = 2;
                        layoutButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                        layoutButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                        layoutButton.RowCount = 1;
                        layoutButton.RowStyles.Add(new System.Windows.Forms.RowStyle());

                        // Layout in table.
                        layoutPanel.Controls.Add(layoutButton, 2, i);

                        txt = new TextBox();
                        txt.Dock = System.Windows.Forms.DockStyle.Fill;
                        try
                        {
                            txt.Text = optionSettings[i].sValue;
                        }
                        catch
                        {
                            txt.Text = wtPageOption.htmlValue;
                        }

                        // Get back to disk values.
                        txt.Tag = optList[i];
                        txt.TextChanged += new System.EventHandler(TextBox_TextChange);
                        layoutButton.Controls.Add(txt, 0, 0);

                        btn = new ZpNormalButton();
                        btn.Dock = System.Windows.Forms.DockStyle.Right;
                        btn.Text = "...";
                        btn.Width = 30;
                        btn.Height = 20;
                        // The button keeps the text box in Tag; the browse handler reaches the
                        // settings through the text box's own Tag.
                        btn.Tag = txt;
                        btn.Click += new System.EventHandler(this.button_Click_BrowseImageFile);
                        layoutButton.Controls.Add(btn, 1, 0);
                        break;

                    case PageOptionType.File:
                        layoutButton = new TableLayoutPanel();
                        layoutButton.Margin = new Padding(0);
                        layoutButton.AutoSize = true;
                        layoutButton.Dock = System.Windows.Forms.DockStyle.Top;
                        layoutButton.ColumnCount = 2;
                        layoutButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                        layoutButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                        layoutButton.RowCount = 1;
                        layoutButton.RowStyles.Add(new System.Windows.Forms.RowStyle());

                        layoutPanel.Controls.Add(layoutButton, 2, i);

                        txt = new TextBox();
                        txt.Dock = System.Windows.Forms.DockStyle.Fill;
                        try
                        {
                            txt.Text = optionSettings[i].sValue;
                        }
                        catch
                        {
                            txt.Text = wtPageOption.htmlValue;
                        }

                        // Get back to disk values.
                        txt.Tag = optList[i];
                        txt.TextChanged += new System.EventHandler(TextBox_TextChange);
                        layoutButton.Controls.Add(txt, 0, 0);

                        btn = new ZpNormalButton();
                        btn.Dock = System.Windows.Forms.DockStyle.Right;
                        btn.Text = "...";
                        btn.Width = 30;
                        btn.Height = 20;
                        btn.Tag = txt;
                        // Same layout as the image case, but the browse dialog offers all uploaded
                        // files instead of only images.
                        btn.Click += new System.EventHandler(button_Click_BrowseAllFile);
                        layoutButton.Controls.Add(btn, 1, 0);
                        break;

                    case PageOptionType.ShowHide:
                        cmb = new System.Windows.Forms.ComboBox();
                        cmb.Dock = System.Windows.Forms.DockStyle.Fill;
                        cmb.Items.AddRange(new object[] { "Show", "Hide" });
                        cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                        try
                        {
                            // A saved value of exactly "true" selects Show; any other value
                            // selects Hide. If there is no saved value the lookup throws and Show
                            // is chosen.
                            if (optionSettings[i].sValue == "true")
                            {
                                cmb.SelectedIndex = 0;
                            }
                            else
                            {
                                cmb.SelectedIndex = 1;
                            }
                        }
                        catch
                        {
                            cmb.SelectedIndex = 0;
                        }
                        cmb.Tag = optList[i];
                        // The Tag and the handler are set after the initial selection, so that
                        // selection does not write a value.
                        cmb.SelectedIndexChanged += new System.EventHandler(cmb_SelectedIndexChanged);
                        layoutPanel.Controls.Add(cmb, 2, i);
                        break;

                    default:
                        break;
                }
            }

            layoutPanel.ResumeLayout();
        }


        #region BrowseEvent

        /// <summary>
        /// Opens the shared library dialog limited to image files. On OK it puts the chosen URL
        /// into the text box, whose TextChanged handler copies it into the option's settings.
        /// </summary>
        private void button_Click_BrowseImageFile(object sender, System.EventArgs e)
        {
            Control ctl = (Control)sender;
            TextBox txt = (TextBox)ctl.Tag;
            PageOptionSettings optionSettings = (PageOptionSettings)txt.Tag;

            RalvobexSharedDialogForm selectForm = new RalvobexSharedDialogForm(
                                                     sUserName,
                                                     (int)RalvobexFileLibraryType.MyLibrary,
                                                     (int)RalvobexFileTreeViewOperation.SelectOneFile,
                                                     (int)LibrarySharedType.ImageFilesOnly
                                                     );

            selectForm.ShowDialog(this);
            if (selectForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                txt.Text = selectForm.sSelectURL;
            }
            // The dialog is disposed by hand because a form shown with ShowDialog is not disposed
            // when it closes.
            selectForm.Dispose();
        }

        /// <summary>
        /// Same as the image browse handler, but the dialog lists all uploaded files.
        /// </summary>
        private void button_Click_BrowseAllFile(object sender, System.EventArgs e)
        {
            Control ctl = (Control)sender;
            TextBox txt = (TextBox)ctl.Tag;
            PageOptionSettings optionSettings = (PageOptionSettings)txt.Tag;

            RalvobexSharedDialogForm selectForm = new RalvobexSharedDialogForm(
                                                         sUserName,
                                                         (int)RalvobexFileLibraryType.MyLibrary,
                                                          (int)RalvobexFileTreeViewOperation.SelectOneFile,
                                                             (int)LibrarySharedType.AllUploadedFiles
                                                        );
            selectForm.ShowDialog(this);
            if (selectForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                txt.Text = selectForm.sSelectURL;
            }
            selectForm.Dispose();
        }

        #endregion


        /// <summary>
        /// Stores a ShowHide choice: Show (index 0) writes "true" and Hide writes an empty string.
        /// Nothing is written when no page is selected.
        /// </summary>
        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            WebTemplatePage wtPage = getSelectWebTemplatePage();
            if (wtPage == null)
            {
                return;
            }

            ComboBox ctl = (ComboBox)sender;
            PageOptionSettings optionSettings = (PageOptionSettings)ctl.Tag;
            List<PageOptionSettings> optList = (List<PageOptionSettings>)htPageOpt[wtPage.name];

            int index;
            int iSelected = ctl.SelectedIndex;
            if (iSelected == 0)
            {
                // The value is set only when an entry with the same sName exists in the current
                // page's list; the Tag normally points at one of those entries.
                for (index = 0; index < optList.Count; index++)
                {
                    if (optionSettings.sName == optList[index].sName)
                    {
                        optionSettings.sValue = "true";
                        break;
                    }
                }
                return;
            }

            optionSettings.sValue = "";
        }

        /// <summary>
        /// Copies the edited text into the PageOptionSettings held in the control's Tag; browse
        /// handlers reach this by setting the text.
        /// </summary>
        private void TextBox_TextChange(object sender, System.EventArgs e)
        {
            Control ctl = (Control)sender;
            PageOptionSettings optionSettings = (PageOptionSettings)ctl.Tag;
            optionSettings.sValue = ctl.Text;
        }

        /// <summary>
        /// Creates the options panel and docks it to fill a 592 by 358 client area in a light grey.
        /// The fixed title shown here is replaced by the localized one when the form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.webTemplateOption1 = new MelroRen.RalvobexPanels.WebTemplate.WebTemplateOption();

            this.SuspendLayout();

            // 
            // webTemplateOption1
            // 
            this.webTemplateOption1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.webTemplateOption1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webTemplateOption1.Location = new System.Drawing.Point(0, 0);
            this.webTemplateOption1.Name = "webTemplateOption1";
            this.webTemplateOption1.Size = new System.Drawing.Size(592, 358);
            this.webTemplateOption1.TabIndex = 0;


            //
            // WebTemplateOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(592, 358);
            this.Controls.Add(this.webTemplateOption1);
            this.Name = "WebTemplateOptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ralvobex - Theme Parameter";


            this.ResumeLayout(false);
        }

    }
}
