/*
 * Callback signature that passes one received string to a subscriber.
 */
namespace Sylelor.ContentSharing.PWSLibrary
{
    public delegate void InformMe(string paramReceived);
}
