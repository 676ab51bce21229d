/*
 * Lets a component provide a Windows Forms configuration panel, read and write its settings
 * through an IConfig, and announce changes through a parameterless event.
 */
using System.Windows.Forms;

namespace Ralvobex.ContentSharing.Plugin
{
    public delegate void ConfigChanged();

    public interface IConfigable
    {
        event ConfigChanged evtConfigChanged;
        UserControl pnlConfig { get; }

        void Load(IConfig config);
        void Save(IConfig config);
    }
}
