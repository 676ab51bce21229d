/*
 * Callback contract for installing, removing and changing plugins, each given PluginInfo.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtPlugin
    {
        void OnInstallPlugin(Param.PluginInfo info);
        void OnRemovePlugin(Param.PluginInfo info);
        /// <summary>
        /// The new info comes first and the old info second.
        /// </summary>
        void OnPluginChange(Param.PluginInfo infoNew, Param.PluginInfo infoOld);
    }
}
