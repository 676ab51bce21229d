/*
 * Callback contract that receives a ContactInfo for an added contact.
 */
namespace Ralvobex.ContentSharing.Plugin
{
    public interface IEvtContact
    {
        void OnAddContact(Param.ContactInfo info);
    }
}
