using System.Windows.Forms;

namespace MelroRen.RalvobexCheckBox
{
    /// <summary>
    /// A check box whose caption is LabelText; an inactive one cannot be changed.
    /// </summary>
    public class ZpCheckBox : CheckBox
    {
        public ZpCheckBox()
        {
            AutoSize = true;
        }

        public string LabelText
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool Active
        {
            get { return Enabled; }
            set { Enabled = value; }
        }
    }
}
