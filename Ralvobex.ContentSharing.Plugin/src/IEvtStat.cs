/*
 * Callback contract for stat changes that is passed the affected ShareInfo.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtStat
    {
        void OnStatChange(Param.ShareInfo info);
    }
}
