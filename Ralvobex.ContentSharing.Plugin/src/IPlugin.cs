namespace Ralvobex.ContentSharing.Plugin
{
    /// <summary>
    /// What every plugin offers to the host: the host sets Host, then calls Initialize; Dispose
    /// releases the plugin when the host unloads it.
    /// </summary>
    public interface IPlugin
    {
        IPluginHost Host { get; set; }
        string Name { get; }
        string Description { get; }
        string Author { get; }
        string Version { get; }

        void Initialize();
        void Dispose();
    }
}
