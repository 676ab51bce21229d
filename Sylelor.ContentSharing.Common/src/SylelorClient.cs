/*
 * Carries one client's id, user name, password, email and host address by value.
 */
namespace Sylelor.ContentSharing.Common
{
	public struct SylelorClient
	{
		public int sylelorUserID;
		public string userName;
		public string password;
		public string emailAddress;
		public string userHostAddress;
	}
}
