/*
 * Defines a string key-value settings store that callers reach through set and get or through an
 * indexer.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IConfig
    {
        void set(string key,string value);
        string get(string key);
        /// <summary>
        /// Nothing here makes the indexer share storage with set and get; each implementation
        /// decides that.
        /// </summary>
        string this[string key] { get; set; }
    }
}
