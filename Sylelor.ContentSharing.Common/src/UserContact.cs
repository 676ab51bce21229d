/*
 * Describes one contact together with a single device: ids, names, public and private addresses,
 * current status, registration and notification flags, and last keep-alive time.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public struct UserContact
	{
		public int sylelorContactUserID;
		public string userName;
		public string emailAddress;
		public string nickName;
		public string PublicIPAddress;
		public string PvtIPAddress;
		public ContactStatus currentStatus;
		public bool isRegistered;
		public bool IsNotificationBlock;
		public DateTime keepAliveTime;

		public int deviceID;
		public string deviceFriendlyName;
	}
}
