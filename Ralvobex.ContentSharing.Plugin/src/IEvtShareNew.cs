/*
 * Callback contract that receives the ShareInfo of a new share.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtShareNew
    {
        void OnNewShare(Param.ShareInfo info);
    }
}
