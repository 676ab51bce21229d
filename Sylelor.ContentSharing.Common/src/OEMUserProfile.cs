/*
 * Holds one enterprise's id, name and expiry date as a value type.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	public struct OEMUserProfile
	{
		public int EntprID;
		public string EntrprName;
		public DateTime EntrprExpireDate;
	}
}
