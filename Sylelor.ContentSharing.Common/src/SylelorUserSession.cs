/*
 * Serializable user id with an untyped Hashtable of device info, so readers must cast its entries.
 */
using System;
using System.Collections;

namespace Sylelor.ContentSharing.Common
{
	[Serializable]
	public struct SylelorUserSession
	{
		public int sylelorUserID;
		public Hashtable deviceInfo;
	}
}
