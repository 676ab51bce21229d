namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Xslt Template Hyper Link that are used to create the xslt templates
	/// </summary>
	public class XsltLink
	{
		public const string List ="List";
		public const string Empty ="Empty";
		public const string Password ="Password";
        /// <summary>
        /// Stylesheet file name; the other three are link names.
        /// </summary>
        public const string Url = @"viewtemplate.xsl";
	}
}
