namespace Ralvobex.ContentSharing.Plugin
{
    /// <summary>
    /// The host that loads the plugins and is handed to each of them through IPlugin.Host.
    /// </summary>
    public interface IPluginHost
    {
    }
}
