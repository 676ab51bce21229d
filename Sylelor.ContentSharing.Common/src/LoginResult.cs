using System;
using System.Collections;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// A class, so a failed sign-in can leave it null; the web service's answer to AuthenticateUserTest.
	/// </summary>
	public class LoginResult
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
		/// An object array holds untyped items, so readers must cast each entry.
		/// </summary>
		public object[] RCSIPAddressList;

	}
}
