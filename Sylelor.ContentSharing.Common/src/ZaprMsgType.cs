/*
 * Message sources; Client is -1, so System is 0 and Group is 2.
 */
namespace Sylelor.ContentSharing.Common
{
	public enum ZaprMsgType
	{
		Client=-1,
		System,
		User,
		Group
	}
}
