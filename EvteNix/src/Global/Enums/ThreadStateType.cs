/*
 * Selects which thread state applies: plain PWS or RCS-backed PWS.
 */
namespace EvteNix.Global.Enums
{
    public enum ThreadStateType
    {
        PWS,
        RCSPWS
    }
}
