namespace Ralvobex.ContentSharing.XmlDB
{
    /// <summary>
    /// Security level of a share-item
    /// </summary>
    public enum ShareItemSecurity
    {
        Public = 0,
        General = 1,
        Secure = 2
    }
}
