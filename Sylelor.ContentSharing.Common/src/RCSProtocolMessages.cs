namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Summary description for RCSProtocolMessages.
	/// </summary>
	public class RCSProtocolMessages
	{
		/// <summary>
		/// Message names with no "?" terminator, unlike PWSCommands.
		/// </summary>
		public const string pRCSCheck ="RCSCheck";
	    public const string pRCSConnect ="RCSConnect";
		public const string pRCSCheckHead ="RCSCheckHead";
	}
}
