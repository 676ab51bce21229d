using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// VersionNumber is text, so ordering versions needs parsing, not string comparison.
	/// </summary>
	public struct ZaprVersion
	{
		public string VersionNumber;
		public DateTime CreateDate;
		public string UpdateFileUrl;
		public bool IsFullyUpdate;
		public string Message;
	}
}
