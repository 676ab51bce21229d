using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// lastLoginTime is text while keepAliveTime is a DateTime, so the two compare only after
	/// parsing.
	/// </summary>
	public struct UserDevice {
		public int sylelorUserID;
		public string deviceFriendlyName;
		public int deviceID;
		public string publicIP;
		public string pvtIP;
		public string lastLoginTime;
		// latest time that we recieved the keep alive from this device
		public DateTime keepAliveTime;
	};
}
