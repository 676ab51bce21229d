/*
 * Builds the template options screen in code and exposes each control as a public field, so the
 * owning form can fill the page list, preview and options and handle the buttons. The constructor
 * only creates and places the controls. It attaches no events and loads no data.
 */
using System.Drawing;
using System.Windows.Forms;
using MelroRen.General;
using MelroRen.ZaprButtons;

namespace MelroRen.RalvobexPanels.WebTemplate
{
    /// <summary>
    /// The body of the template options: the page chooser with previous/next, the page's preview
    /// picture, its options (tableLayoutPanel1) and Finish. WebTemplateOptionForm fills and wires
    /// the controls.
    /// </summary>
    public class WebTemplateOption : UserControl
    {
        public PanelTitle pnlTitle;
        public ComboBox comboBox1;
        public ZpNormalButton btnPrevPage;
        public ZpNormalButton btnNextPage;
        public ZpNormalButton btnFinish;
        public PictureBox pictureBox1;
        public TableLayoutPanel tableLayoutPanel1;

        public WebTemplateOption()
        {
            pnlTitle = new PanelTitle();
            pnlTitle.Dock = DockStyle.Top;

            // A fixed 34-pixel bar. Previous sits at x 12 and is 90 wide, ending at 102. The list
            // starts at 110 and is 220 wide, ending at 330. Next starts at 338, so there are 8
            // pixels between each control.
            Panel pnlPages = new Panel();
            pnlPages.Dock = DockStyle.Top;
            pnlPages.Height = 34;
            btnPrevPage = new ZpNormalButton();
            btnPrevPage.Location = new Point(12, 5);
            btnPrevPage.Size = new Size(90, 24);
            comboBox1 = new ComboBox();
            // DropDownList lets the user pick only a listed page, not type one.
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Location = new Point(110, 6);
            comboBox1.Width = 220;
            btnNextPage = new ZpNormalButton();
            btnNextPage.Location = new Point(338, 5);
            btnNextPage.Size = new Size(90, 24);
            pnlPages.Controls.Add(btnPrevPage);
            pnlPages.Controls.Add(comboBox1);
            pnlPages.Controls.Add(btnNextPage);

            pictureBox1 = new PictureBox();
            pictureBox1.Dock = DockStyle.Left;
            pictureBox1.Width = 320;
            // Zoom scales the preview to fit the 320-pixel column and keeps its aspect ratio.
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel1.Dock = DockStyle.Fill;
            // AutoScroll lets a long set of options scroll inside the remaining space instead of
            // being cut off.
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.ColumnCount = 2;

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 36;
            // The bar is 36 high, and 6 pixels of padding top and bottom leave 24, which is the
            // Finish button's height. The right padding keeps the button 6 pixels from the edge.
            pnlButtons.Padding = new Padding(0, 6, 6, 6);
            btnFinish = new ZpNormalButton();
            btnFinish.Size = new Size(90, 24);
            btnFinish.Dock = DockStyle.Right;
            pnlButtons.Controls.Add(btnFinish);

            // Docking is laid out from the last-added control back to the first. The title takes
            // the top edge first, the page bar goes below it, the button bar takes the bottom, the
            // picture takes the left of what remains, and the options table, added first, fills
            // the rest. Changing this order changes the layout.
            this.Controls.Add(tableLayoutPanel1);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(pnlButtons);
            this.Controls.Add(pnlPages);
            this.Controls.Add(pnlTitle);
        }
    }
}
