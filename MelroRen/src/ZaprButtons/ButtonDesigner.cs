using System.Windows.Forms.Design;

namespace MelroRen.ZaprButtons
{
    /// <summary>
    /// The form designer's support for ZpNormalButton.
    /// </summary>
    public class ButtonDesigner : ControlDesigner
    {
    }
}
