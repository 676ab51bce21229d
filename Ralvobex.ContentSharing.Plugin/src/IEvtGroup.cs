/*
 * Callback contract that receives a GroupInfo when a group is joined or left.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtGroup
    {
        void OnJoinGroup(Param.GroupInfo info);
        void OnQuitGroup(Param.GroupInfo info);
    }
}
