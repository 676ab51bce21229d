/*
 * Outcome of an operation: processing, canceled, completed or failed.
 */
namespace EvteNix.Global.Enums
{
    public enum  StatusType
    {
        Processing,
        Canceled,
        Completed,
        Failed
    }
}
