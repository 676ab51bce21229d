/*
 * PWS lifecycle states for this namespace; the default value 0 is Off.
 */
namespace EvteNix.Global.Enums
{
    public enum PWSStatus
    {
        Off,
        On,
        Launching,
        Closing,
        Failed,
        RCSRedirecting,
        RCSRestart,
        PWSRestart,
        None
    }
}
