/*
 * PWS notification kinds: ping or die ping received, request ping completed or failed.
 */
namespace EvteNix.Global.Enums
{
    public enum PWSDelegateType
    {
        PingReceived,
        DiePingReceived,
        RequestPingCompleted,
        RequestPingFailed
    }
}
