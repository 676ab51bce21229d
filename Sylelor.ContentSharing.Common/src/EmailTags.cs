/*
 * Holds the string constants for outgoing email: placeholder tokens of the form "<< VAR_Name >>",
 * subject lines, template names and a link fragment.
 */
using System;

namespace Sylelor.ContentSharing.Common
{
	/// <summary>
	/// Summary description for EmailTags.
	/// </summary>
	public class EmailTags
	{
		public const string UserName = "<< VAR_UserName >>";
		public const string Links = "<< VAR_link >>";
		public const string UserEmail = "<< VAR_UserEmail >>";
		public const string UserRoot = "<< VAR_UserRoot >>";
	    public const string OptionalMessage = "<< VAR_OptionalMessage >>";
	    public const string ToAddress = "<< VAR_toAddress >>";
        public const string Title = "<< VAR_Title >>";
        public const string EmailBody = "<< VAR_EmailBody >>";
        public const string Description ="<< VAR_Description >>";
		/// <summary>
		/// Both notification subjects begin with a space, so they are meant to follow other text,
		/// such as a name, placed directly before them.
		/// </summary>
		public const string NotificationSubjectSingle = " has shared new file with you via Zapr";
		public const string NotificationSubjectMultiple = " has shared some files with you via Zapr";
		public const string NotificationTemplateSingle = "emailtemplatesingle";
		public const string NotificationTemplateMultiple = "emailtemplatemultiple";
		/// <summary>
		/// Ends in "email=", so an address appended to it completes the query value.
		/// </summary>
		public const string UnSubscribelink = "unsubscribe.aspx?email=";
		public const string AccountActivationTemplate = "accountActivationtemplate";
		public const string ActivationSubject = "Zapr Account Activation.";
		public const string ResetPasswordSubject="Zapr: Username reminder and password reset link";
		public const string ResetPasswordTemplateName="resetPasswordTemplate";
		/// <summary>
		/// Template names and tokens are kept exactly as written, spelling and letter case
		/// included, such as "inviateContactsTemplate".
		/// </summary>
		public const string InviteContactsTemplatename = "inviateContactsTemplate";
	    public const string BetaTesterInvitationTemplate = "betatesterInvitationTemplate";
		public const string BetaTesterInvitationSubject = "Zapr Sign Up - Email Confirmation";
		public const string EmailException = "Exception in Client";
	}
}
