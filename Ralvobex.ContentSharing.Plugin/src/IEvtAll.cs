namespace Ralvobex.ContentSharing.Plugin
{
    /// <summary>
    /// Every event hook at once; the host implements it to pass each event on to its plugins.
    /// </summary>
    public interface IEvtAll : IEvtShareNew, IEvtShareEdit, IEvtShareDel, IEvtStat, IEvtGroup, IEvtContact, IEvtPlugin
    {
    }
}
