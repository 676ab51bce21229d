/*
 * Shared constants for message timing and link templates, plus a test for round-numbered counts.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	//parameters
	public class ZaprMsgParams
	{
		public static DateTime DefaultLastDateTime = new DateTime(2000, 01, 01);

		public const int ScrollTimerDue		= 1000;	//Timer Due param (miliseconds)
		public const int ScrollTimerPeriod  = 5000; //Timer Period param (miliseconds)

		/// <summary>
		/// In these link templates {0} takes the first value and {1}, where present, takes an id.
		/// </summary>
		public const string MsgLink = "{0}/sysmsg.aspx?id={1}";
		public const string UserLink = "http://{0}.sharing.example";
		public const string GroupLink = "{0}/group.aspx?GroupID={1}";
		public const string UserGroupLink = "http://{0}.sharing.example/gid_{1}";

		public const string MsgLangAll = "all";

		public const int NotifyTimerShow = 250;
		public const int NotifyTimerStay = 5000;
		public const int NotifyTimerHide = 250;
	}

	public sealed class ZaprMessageAlgorithm
	{
		/// <summary>
		/// True for 5, for multiples of 10 below 100, for multiples of 100 below 1000 and for
		/// multiples of 1000 above that: 30, 300 and 12000 pass, while 250, 0 and any negative
		/// value fail.
		/// </summary>
		public static bool IsSpecialNumber(Int64 value)
		{
			if (value < 10)
			{
				if (value == 5) return true;
			}
			else if (value < 100)
			{
				if ((value % 10) == 0) return true;
			}
			else if (value < 1000)
			{
				if ((value % 100) == 0) return true;
			}
			else
			{
				if ((value % 1000) == 0) return true;
			}
			return false;
		}
	}


}
