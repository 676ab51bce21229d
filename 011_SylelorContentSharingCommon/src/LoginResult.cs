using System;
using System.Collections;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// A struct, so assigning it copies the fields, but RCSIPAddressList stays a shared reference.
	/// </summary>
	public struct LoginResult
	{
		public int sylelorUserID;
		public string sylelorUserName;
		public bool isDeviceRegistered;
		public string displayName;
		public string PublicIPAddress;
		public string Email;
		public bool IsRCSMode;
		public string RCSIPAddress;
		public string deviceFriendlyName;
		public int deviceID;
		public int sylelorExtendID;
		public DateTime expireDate;
		public string sylelorUserArea;
		/// <summary>
		/// An ArrayList holds untyped items, so readers must cast each entry.
		/// </summary>
		public ArrayList RCSIPAddressList;

	}
}
