namespace Sylelor.ContentSharing.Common
{
    /// <summary>
    /// A contact's status at the web service (1 to 4, as the local database stores it), and the
    /// two changes UpdateContact asks for.
    /// </summary>
    public enum ContactStatus
    {
        Allowed = 1,
        Pending = 2,
        Blocked = 3,
        Deleted = 4,
        UPDATE = 5,
        DELETE = 6
    }
}
