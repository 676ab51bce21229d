using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MelroRen.RalvobexButtons
{
    /// <summary>
    /// A button of the login panel's tab row; the checked one stands for the tab shown.
    /// </summary>
    public class ZpTabButton : Button
    {
        private bool _checked;

        public ZpTabButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        public ZpTabButton(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular);
                Invalidate();
            }
        }
    }
}
