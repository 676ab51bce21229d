/*
 * Serializable pair of user id and device id, both kept as strings.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	[Serializable]
	public struct SylelorClientSessionInfo
	{
		public string sylelorUserID;
		public string deviceID;
	}
}
