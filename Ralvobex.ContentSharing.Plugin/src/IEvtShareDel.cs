/*
 * Callback contract that receives the ShareInfo of a deleted share.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtShareDel
    {
        void OnDelShare(Param.ShareInfo info);
    }
}
