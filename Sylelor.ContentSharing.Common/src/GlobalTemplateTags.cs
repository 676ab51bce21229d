/*
 * Holds the placeholder tokens substituted into page templates and the names of those templates;
 * Templates.GetTemplate switches on the template names to fetch the template text.
 */
namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Tags that are used in the xslt.
	/// </summary>
	public class GlobalTemplateTags
	{
		public const string Comments ="<< VAR_Comments >>";
		public const string SylelorUserID = "<< VAR_SylelorUserID >>";
		/// <summary>
		/// The constant name and its token differ: SenderReceiverInfo holds the
		/// VAR_SylelorContactUserID token.
		/// </summary>
		public const string SenderReceiverInfo ="<< VAR_SylelorContactUserID >>";
		public const string DeviceFriendlyName = "<< VAR_DeviceFriendlyName >>";
		public const string ProfileLink = "<< VAR_ProfileLink >>";
		public const string BreadCrumb = "<< VAR_BreadCrumb >>";
		public const string Heading = "<< VAR_Heading >>";
		public const string Navigation = "<< VAR_Navigation >>";
		public const string MainComments = "<< VAR_MainComments >>";
		public const string ListData = "<< VAR_ListData >>";
		public const string ListDataPublic = "<< VAR_ListDataPublic >>";
		public const string ListDataSecure = "<< VAR_ListDataSecure >>";
		public const string CategoryTags = "<< VAR_CategoryTags >>";
		public const string CallbackURL ="<< VAR_CallBackUrl >>";
		public const string GetThumbURL ="<< VAR_Thumbnail >>";
		public const string DownloadURL ="<< VAR_DownloadUrl >>";
		public const string CopyURL ="<< VAR_CopyURL >>";
        public const string DomnainURL = "<< VAR_DomainURL >>";
        public const string PWSErrorText = "<< VAR_PWSErrorText >>";

		/// <summary>
		/// The property name and the token differ here too: the token text is VAR_LogoLink.
		/// </summary>
		public const string PWSTLLogoImage ="<< VAR_LogoLink >>";
		
		//For DownloadImage File Information
		public const string DownloadImageCss="<< VAR_cssClass >>";

		//SecurityPassword
		public const string SecurityPasswordUrl ="<< VAR_SecurityPasswordUrl >>";

		/// <summary>
		/// These six names are the case labels in Templates.GetTemplate and the keys looked up in
		/// each language's template page table; any other name falls back to ErrorTemplate.
		/// </summary>
		public const string ListViewTemplate="ListViewTemplate";
		public const string MainTemplate="MainTemplate";
        public const string OnePageTemplate = "OnePageTemplate";
		public const string EmptyTemplate="EmptyTemplate";
		public const string ErrorTemplate="ErrorTemplate";
		public const string SecurityPasswordTemplate="SecurityPasswordTemplate";	
	
		public const string MetaKeywords = "<< VAR_MetaKeywords >>";
		public const string MetaDescription = "<< VAR_MetaDescription >>";

		public const string HrefTarget = "<< VAR_HrefTarget >>";
		/// <summary>
		/// Unlike the other tokens, this one has no VAR_ prefix.
		/// </summary>
		public const string CssStyleHrefTarget = "<< CssStyleHrefTarget >>";
	}
}
