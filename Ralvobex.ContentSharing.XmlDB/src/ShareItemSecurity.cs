namespace Ralvobex.ContentSharing.XmlDB
{
    /// <summary>
    /// Security level of a share-item
    /// </summary>
    public enum ShareItemSecurity
    {
        Public = 0,
        General = 1,
        Secure = 2,
        // The names 003 uses for a password-protected item.
        Secured = Secure,
        Private = Secure,
        PRIVATE = Secure
    }
}
