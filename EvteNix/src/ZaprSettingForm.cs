/*
 * Shows a resizable window filled by a property grid bound to the settings object from
 * Global.SingleInstance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvteNix
{
    /// <summary>
    /// Shows the program's settings as they stand (View Setting).
    /// </summary>
    public class ZaprSettingForm : Form
    {
        public ZaprSettingForm()
        {
            this.Text = "Ralvobex";
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.ClientSize = new Size(420, 480);
            this.StartPosition = FormStartPosition.CenterParent;
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            // The grid shows that object's public properties and writes edits straight back to it.
            grid.SelectedObject = Global.SingleInstance.GetRalvobexSetting();
            this.Controls.Add(grid);
        }
    }
}
