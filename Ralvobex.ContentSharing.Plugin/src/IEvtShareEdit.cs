/*
 * Callback contract that receives the ShareInfo of an edited share.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtShareEdit
    {
        void OnEditShare(Param.ShareInfo info);
    }
}
