using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// A class, so a missing answer is null. VersionNumber is text, so ordering versions needs parsing, not string comparison.
	/// </summary>
	public class ZaprVersion
	{
		public string VersionNumber;
		public DateTime CreateDate;
		public string UpdateFileUrl;
		public bool IsFullyUpdate;
		public string Message;
	}
}
