/*
 * Builds the template chooser in code and exposes its controls as public fields for the owning
 * form to fill and wire. The only behaviour kept here is the wait picture. LoadProgressPic shows
 * it over the page preview, and the browser's DocumentCompleted event hides it again. A caller
 * therefore shows it just before starting a navigation.
 */
using System.Drawing;
using System.Windows.Forms;
using Dalbetra.Windows.Forms;
using MelroRen.General;
using MelroRen.ZaprButtons;

namespace MelroRen.RalvobexPanels.WebTemplate
{
    /// <summary>
    /// The body of the template chooser: the template list on the left, the page tabs, the page
    /// preview and the style choices (panel1) on the right, Select and Close below.
    /// WebTemplateSelectForm fills and wires the controls.
    /// </summary>
    public class WebTemplateSelect : UserControl
    {
        public PanelTitle pnlTitle;
        public ListView listView1;
        public TabStrip tabStrip1;
        public WebBrowser webBrowser1;
        public Panel panel1;
        public ZpNormalButton btnSelect;
        public ZpNormalButton btnClose;
        /// <summary>
        /// Only LoadProgressPic and the DocumentCompleted handler change it, and it starts hidden.
        /// </summary>
        private PictureBox pctProgress;

        public WebTemplateSelect()
        {
            pnlTitle = new PanelTitle();
            pnlTitle.Dock = DockStyle.Top;

            listView1 = new ListView();
            listView1.Dock = DockStyle.Left;
            listView1.Width = 200;
            // With MultiSelect off, only one template can be marked. With HideSelection off, it
            // stays highlighted when focus moves to the buttons.
            listView1.MultiSelect = false;
            listView1.HideSelection = false;

            tabStrip1 = new TabStrip();
            tabStrip1.Dock = DockStyle.Top;

            panel1 = new Panel();
            panel1.Dock = DockStyle.Bottom;
            panel1.Height = 30;

            pctProgress = new PictureBox();
            pctProgress.Dock = DockStyle.Fill;
            // CenterImage shows the wait image at its own size in the middle of the preview area.
            pctProgress.SizeMode = PictureBoxSizeMode.CenterImage;
            pctProgress.Visible = false;

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 36;
            pnlButtons.Padding = new Padding(0, 6, 6, 6);
            btnClose = new ZpNormalButton();
            btnClose.Size = new Size(90, 24);
            btnClose.Dock = DockStyle.Right;
            btnSelect = new ZpNormalButton();
            btnSelect.Size = new Size(90, 24);
            // Both buttons dock right, and the one added later docks first. Close therefore sits
            // against the right edge with Select to its left.
            btnSelect.Dock = DockStyle.Right;
            pnlButtons.Controls.Add(btnSelect);
            pnlButtons.Controls.Add(btnClose);

            Panel pnlPreview = new Panel();
            pnlPreview.Dock = DockStyle.Fill;
            webBrowser1 = new WebBrowser();
            webBrowser1.Dock = DockStyle.Fill;
            // Hides the wait picture once the browser reports that the document has loaded.
            webBrowser1.DocumentCompleted += delegate { pctProgress.Visible = false; };
            pnlPreview.Controls.Add(webBrowser1);
            // Inside pnlPreview the tab strip docks top and panel1 docks bottom first. The browser
            // and the wait picture then both fill the same middle area, with the browser in front
            // because it was added first.
            pnlPreview.Controls.Add(pctProgress);
            pnlPreview.Controls.Add(panel1);
            pnlPreview.Controls.Add(tabStrip1);

            this.Controls.Add(pnlPreview);
            this.Controls.Add(listView1);
            this.Controls.Add(pnlButtons);
            this.Controls.Add(pnlTitle);
        }

        /// <summary>
        /// Shows the wait picture over the preview until the page has loaded.
        /// </summary>
        public void LoadProgressPic()
        {
            pctProgress.Image = Images_A.pleasewait;
            pctProgress.Visible = true;
            // BringToFront is needed because otherwise the browser, which fills the same area,
            // covers the picture.
            pctProgress.BringToFront();
        }
    }
}
