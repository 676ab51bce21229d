/*
 * Lists the web templates a web service returns for the given user, previews each template's pages
 * in an embedded browser, and lets the user pick a CSS style and confirm a template. Construction
 * fills the list and preselects the template the service flags as in use. Selecting a list item
 * rebuilds the page tabs, choosing a tab navigates the browser to a preview URL, and the browser's
 * completion event builds one radio button per style. The bApplyTabSelectEvent flag and
 * selectedCssKey are shared by these handlers, and after an OK result callers read
 * selectedWebTempateNode and SelectedCssKey.
 */
namespace EvteNix
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using MelroRen.RalvobexPanels.WebTemplate;
    using Sylelor.ContentSharing.ZWSAPI;
    using MelroRen.Images;

    public class WebTemplateSelectForm : Form
    {
        /// <summary>
        /// Matches the two-argument ShowPreviewImage overload, which tab changes reach through the
        /// ShowPreview field; that overload does not read its styleLink argument.
        /// </summary>
        private delegate void LoadPreviewImage(Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateStyleLink styleLink, String Url);
        private LoadPreviewImage ShowPreview;
        /// <summary>
        /// Set by BindTemplateList to the node flagged IsSelect and compared by reference with the
        /// current selection, so the select button reads as edit for that node and as select for
        /// any other.
        /// </summary>
        private Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode usedWebTemplateNode = null;
        /// <summary>
        /// Assigned only by btnSelect_Click, so it stays null after a cancel unless it was set
        /// earlier.
        /// </summary>
        public Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode selectedWebTempateNode = null;

        /// <summary>
        /// Reset to the previewed template's default style key, or to an empty string, on every
        /// ShowPreviewImage call; it changes again when ChangeCss matches a clicked style.
        /// </summary>
        private string selectedCssKey = null;
        /// <summary>
        /// False while ShowPreviewImage clears and refills the tabs, so those changes cannot start
        /// a navigation. It is also set false once the dialog is confirmed or closed.
        /// </summary>
        private bool bApplyTabSelectEvent = false;

        /// <summary>
        /// Both values are passed to the template service call and written into each preview URL.
        /// </summary>
        int iUserID;
        string sPassword;

        private System.ComponentModel.IContainer components = null;
        private WebTemplateSelect webTemplateSelect1;

        public WebTemplateSelectForm(int userID, string password)
        {
            InitializeComponent();
            this.Icon = Images.GetAppIcon();
            iUserID = userID;
            sPassword = password;

            ShowPreview = new LoadPreviewImage(this.ShowPreviewImage);
            this.webTemplateSelect1.btnClose.Click += new EventHandler(btnClose_Click);
            this.webTemplateSelect1.btnSelect.Click += new EventHandler(btnSelect_Click);
            this.webTemplateSelect1.listView1.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            this.webTemplateSelect1.tabStrip1.SelectedTabChanged += new EventHandler<Dalbetra.Windows.Forms.SelectedTabChangedEventArgs>(this.tabStrip1_SelectedTabChanged);
            this.webTemplateSelect1.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // Runs after the handlers above are attached, so they are in place for the selection
            // BindTemplateList makes on the in-use item.
            this.BindTemplateList();

            // Dispose_Language removes this subscription again when the form is disposed.
            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange += this.OnLanguageChange;
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")//throw Exception while design view now
            {
                // The handler applies the texts on the first Load and then detaches itself.
                this.Load += new EventHandler(Load_InitLanguage);
            }
        }

        /// <summary>
        /// Unsubscribes only on a managed dispose, that is when disposing is true.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= this.OnLanguageChange;
            }
        }

        private void Load_InitLanguage(object sender, System.EventArgs e)
        {
            OnLanguageChange();
            this.Load -= new EventHandler(Load_InitLanguage);
        }

        /// <summary>
        /// Rebuilds every text in the current language; the select button label follows the same
        /// in-use test as listView_SelectedIndexChanged, and it falls back to the select label when
        /// nothing is selected.
        /// </summary>
        public void OnLanguageChange()
        {
            this.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Title");
            this.webTemplateSelect1.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Panel_Title");
            this.webTemplateSelect1.pnlTitle.ShowLink = false;

            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();
            if (wtNode != null)
            {
                if (wtNode == this.usedWebTemplateNode)
                {
                    this.webTemplateSelect1.btnSelect.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Button_Edit");
                }
                else
                {
                    this.webTemplateSelect1.btnSelect.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Button_Select");
                }
            }
            else
            {
                this.webTemplateSelect1.btnSelect.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Button_Select");
            }
            this.webTemplateSelect1.btnClose.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Close");
        }

        public string SelectedCssKey
        {
            get
            {
                return this.selectedCssKey;
            }
        }

        /// <summary>
        /// Asks the service for the user's templates in the lower-cased current language and adds
        /// one item per node, with image index 0 for an IsSelect node and 1 otherwise, keeping the
        /// node in Tag. If several nodes are flagged, the last one becomes lviUsed and
        /// usedWebTemplateNode. When none is flagged, or the call fails, the message is shown in a
        /// box and nothing is preselected, though items already added stay in the list.
        /// </summary>
        private void BindTemplateList()
        {
            try
            {
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode[] wtnodes = (Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode[])Global.SingleInstance.GetZWSInstance().GetWebTemplates(
                                iUserID, Ralvobex.ContentSharing.Localization.local.getCurrentLanguage().ToLower());
                ListView lstView = this.webTemplateSelect1.listView1;
                int imageID = 0;
                ListViewItem lviUsed = null;
                foreach (Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtnode in wtnodes)
                {
                    if (wtnode.IsSelect)
                    {
                        imageID = 0;
                    }
                    else
                    {
                        imageID = 1;
                    }
                    ListViewItem item = new ListViewItem(wtnode.templateLanguageNodeName, imageID);
                    item.Tag = wtnode;
                    lstView.Items.Add(item);

                    if (imageID == 0)
                    {
                        lviUsed = item;
                        usedWebTemplateNode = wtnode;
                    }
                }

                // Throwing sends the no-template-in-use case to the same message box as a service
                // error.
                if (lviUsed == null)
                {
                    throw new Exception("Select None of Template");
                }
                lviUsed.Selected = true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the Tag of the selected item only when exactly one item is selected. A tag that
        /// is not a WebTemplateNode fails the cast, and the catch turns that into null.
        /// </summary>
        private Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode getSelectWebTemplateNode()
        {
            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = null;
            try
            {
                ListView lstView = this.webTemplateSelect1.listView1;
                if (lstView.SelectedIndices.Count == 1)
                {
                    int idx = lstView.SelectedIndices[0];
                    ListViewItem item = lstView.Items[idx];
                    wtNode = (Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode)item.Tag;
                }
            }
            catch
            {
                wtNode = null;
            }

            return wtNode;
        }

        /// <summary>
        /// When no single item is selected the helper returns null, and the tabs and button text
        /// are left as they were.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView listView = (ListView)sender;
            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();
            if (wtNode != null)
            {
                this.ShowPreviewImage(wtNode);
                if (wtNode == this.usedWebTemplateNode)
                {
                    this.webTemplateSelect1.btnSelect.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Button_Edit");
                }
                else
                {
                    this.webTemplateSelect1.btnSelect.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "WebTemplateSelect_Button_Select");
                }
            }
        }

        /// <summary>
        /// Adds one tab per page, with the page object kept in Tag, while the flag is off. The
        /// default CSS key is kept only when the style link has an id and a default style with a
        /// non-empty key. Selecting the first tab after the flag is back on lets
        /// tabStrip1_SelectedTabChanged load that page. With zero pages no tab is selected and the
        /// browser keeps its previous page.
        /// </summary>
        private void ShowPreviewImage(Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode)
        {
            this.bApplyTabSelectEvent = false;

            Dalbetra.Windows.Forms.TabStrip tabStrip = this.webTemplateSelect1.tabStrip1;
            tabStrip.Items.Clear();

            for (int i = 0; i < wtNode.pages.Length; i++)
            {
                Dalbetra.Windows.Forms.TabStripButton tsbItem = new Dalbetra.Windows.Forms.TabStripButton();
                tsbItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                tsbItem.Text = wtNode.pages[i].displayName;
                tsbItem.Tag = wtNode.pages[i];
                tabStrip.Items.Add(tsbItem);
            }

            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateStyleLink styleLink = wtNode.webTemplateStyleLink;
            if (!String.IsNullOrEmpty(styleLink.StyleLinkId) && styleLink.DefaultStyle != null && !String.IsNullOrEmpty(styleLink.DefaultStyle.StyleKey))
            {
                this.selectedCssKey = styleLink.DefaultStyle.StyleKey;
            }
            else
            {
                this.selectedCssKey = String.Empty;
            }

            this.bApplyTabSelectEvent = true;
            if (wtNode.pages.Length > 0)
            {
                tabStrip.SelectedTab = (Dalbetra.Windows.Forms.TabStripButton)tabStrip.Items[0];
            }
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged; each radio button's Name holds its style
        /// name, which is passed on to ChangeCss.
        /// </summary>
        private void cssselect_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton comp = (RadioButton)sender;
            this.ChangeCss(comp.Name);
        }

        /// <summary>
        /// Looks for a style whose StyleName equals cssName, stores its key, and sets the href of
        /// the element whose id is StyleLinkId in the loaded page, so the stylesheet changes
        /// without a reload. If several styles share a name, the last match's key remains. A null
        /// or empty name does nothing.
        /// </summary>
        private void ChangeCss(String cssName)
        {
            if (!String.IsNullOrEmpty(cssName))
            {
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateStyleLink styleLink = wtNode.webTemplateStyleLink;
                if (!String.IsNullOrEmpty(styleLink.StyleLinkId))
                {
                    foreach (Sylelor.ContentSharing.ZWSAPI.SylelorWS.CssStyle style in styleLink.Styles)
                    {
                        if (cssName.Equals(style.StyleName))
                        {
                            this.selectedCssKey = style.StyleKey;
                            HtmlElement element = this.webTemplateSelect1.webBrowser1.Document.GetElementById(styleLink.StyleLinkId);
                            if (element != null)
                            {
                                element.SetAttribute("href", style.HrefLink);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the previous page's style radio buttons before navigating, so
        /// webBrowser_DocumentCompleted adds a fresh set for the new page.
        /// </summary>
        private void ShowPreviewImage(Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateStyleLink styleLink, String Url)
        {
            this.webTemplateSelect1.panel1.Controls.Clear();
            this.webTemplateSelect1.webBrowser1.Navigate(Url);
        }

        /// <summary>
        /// The page comes from the tab's Tag set in ShowPreviewImage. Each string in the query is
        /// escaped with Uri.EscapeDataString, and a null is sent as empty; a page named "About Us",
        /// for example, is sent as "About%20Us". isDesignMode is always false here.
        /// </summary>
        private void tabStrip1_SelectedTabChanged(object sender, Dalbetra.Windows.Forms.SelectedTabChangedEventArgs e)
        {
            if (this.bApplyTabSelectEvent == false) return;

            Dalbetra.Windows.Forms.TabStrip tabStrip = (Dalbetra.Windows.Forms.TabStrip)sender;
            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();

            if (wtNode != null)
            {
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplatePage page = (Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplatePage)e.SelectedTab.Tag;

                String url = String.Format("{0}://{1}:{2}/WebService/GetWebTemplatePageView.aspx?userId={3}&password={4}&templateNameKey={5}&pageKey={6}&isDesignMode={7}",
                    "http", "www.contentportal.example", "80", iUserID,
                    Uri.EscapeDataString(sPassword ?? String.Empty),
                    Uri.EscapeDataString(wtNode.templateNodeName ?? String.Empty),
                    Uri.EscapeDataString(page.name ?? String.Empty), "false");

                this.webTemplateSelect1.LoadProgressPic();
                this.ShowPreview(wtNode.webTemplateStyleLink, url);
            }
        }

        /// <summary>
        /// DocumentCompleted can fire for each frame of a page; comparing the event's Url with the
        /// browser's own Url limits the work to the top-level document.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, EventArgs e)
        {
            WebBrowserDocumentCompletedEventArgs dce = (WebBrowserDocumentCompletedEventArgs)e;

            if (dce.Url.Equals(this.webTemplateSelect1.webBrowser1.Url))
            {
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();
                Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateStyleLink styleLink = wtNode.webTemplateStyleLink;
                if (!String.IsNullOrEmpty(styleLink.StyleLinkId) && styleLink.Styles != null)
                {
                    // Each button sits 100 pixels to the right of the previous one: i=0 at x=15,
                    // i=1 at 115, i=2 at 215.
                    int i = 0;
                    foreach (Sylelor.ContentSharing.ZWSAPI.SylelorWS.CssStyle style in styleLink.Styles)
                    {
                        RadioButton radioButton = new RadioButton();
                        radioButton.Name = style.StyleName;
                        radioButton.Text = style.StyleName;
                        radioButton.AutoSize = true;
                        radioButton.Location = new Point(100 * i + 15, 7);
                        radioButton.TabIndex = i;
                        radioButton.TabStop = true;
                        radioButton.UseVisualStyleBackColor = true;
                        radioButton.Click += new EventHandler(cssselect_CheckedChanged);

                        // For the in-use template, matched by templateNodeId, with a key set, the
                        // style whose key equals selectedCssKey is checked and ChangeCss also
                        // applies it to the page. For any other template the default style is only
                        // checked, and ChangeCss is not called.
                        if (!String.IsNullOrEmpty(this.selectedCssKey) &&
                            usedWebTemplateNode != null && wtNode.templateNodeId == usedWebTemplateNode.templateNodeId)//default is we has select item
                        {
                            if (style.StyleKey.Equals(this.selectedCssKey))
                            {
                                radioButton.Checked = true;
                                this.ChangeCss(style.StyleName);
                            }
                        }
                        else if (styleLink.DefaultStyle != null && style.StyleKey.Equals(styleLink.DefaultStyle.StyleKey))
                        {
                            radioButton.Checked = true;
                        }

                        this.webTemplateSelect1.panel1.Controls.Add(radioButton);
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Turning the flag off stops further tab navigation. Nothing happens unless exactly one
        /// item is selected; otherwise the node is stored and setting DialogResult closes a modally
        /// shown dialog with OK.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.bApplyTabSelectEvent = false;

            Sylelor.ContentSharing.ZWSAPI.SylelorWS.WebTemplateNode wtNode = this.getSelectWebTemplateNode();
            if (wtNode == null)
            {
                return;
            }

            selectedWebTempateNode = wtNode;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Leaves selectedWebTempateNode untouched, so callers checking the Cancel result should
        /// not read it.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.bApplyTabSelectEvent = false;

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Removes the language subscription first, then disposes the designer components, then the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Dispose_Language(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webTemplateSelect1 = new WebTemplateSelect();
            this.SuspendLayout();
            // 
            // webTemplateSelect1
            // 
            this.webTemplateSelect1.BackColor = Color.FromArgb(241, 241, 241);
            this.webTemplateSelect1.Dock = DockStyle.Fill;
            this.webTemplateSelect1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.webTemplateSelect1.Location = new Point(0, 0);
            this.webTemplateSelect1.Name = "webTemplateSelect1";
            this.webTemplateSelect1.Size = new Size(792, 573);
            this.webTemplateSelect1.TabIndex = 0;
            // 
            // WebTemplateSelectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.ClientSize = new Size(792, 573);
            this.Controls.Add(this.webTemplateSelect1);
            this.Name = "WebTemplateSelectForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ralvobex - Select Theme";
            this.ResumeLayout(false);
        }
    }
}
