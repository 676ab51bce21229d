namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Summary description for UrlParam.
	/// </summary>
	public class UrlParam
	{
		/// <summary>
		/// Query string parameter name for the group id.
		/// </summary>
		public const string GroupID ="gid";
		/// <summary>
		/// Query string parameter name for the requested page.
		/// </summary>
		public const string RequestPage = "cp";

	}
}
