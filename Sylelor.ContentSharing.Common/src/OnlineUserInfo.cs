using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// The fields are copied on assignment; updating a copy leaves the stored entry unchanged.
	/// </summary>
	public struct OnlineUserInfo
	{
		public int userId;
		public string userName;
		/// <summary>
		/// last time when the user ownline information was update
		/// </summary>
		public DateTime lastKeepAliveTime;

		public string displayName;
		
		public int pageView;

		public int download;

		public string UserArea;

		public bool isOnline;

	}
}
