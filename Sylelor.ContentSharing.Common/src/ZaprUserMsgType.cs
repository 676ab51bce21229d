/*
 * User message kinds numbered from 1, so AddContact is 3.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum ZaprUserMsgType
	{
		NewShare=1,
		AddContactNotify,
		AddContact
    }
}
