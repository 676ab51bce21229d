namespace Ralvobex.ContentSharing.Plugin.Param
{
    /// <summary>
    /// Contact record passed to the add-contact hook.
    /// </summary>
    public class ContactInfo
    {
    }
}
