/*
 * Device registration progress: start, success, failure or cancellation.
 */
namespace EvteNix.Global.Enums
{
    public enum RegisterDeviceStatus
    {
        Start,
        Success,
        Fail,
        Cancel
    }
}
