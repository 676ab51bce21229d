namespace Ralvobex.ContentSharing.Plugin
{
    /// <summary>
    /// Marks a plugin that runs on its own.
    /// </summary>
    public interface IRunable
    {
    }
}
