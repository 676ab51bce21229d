namespace Sylelor.ContentSharing.Common.Objects
{
    /// <summary>
    /// The content of a message box, as ErrorMessages reads it from the error-message table.
    /// </summary>
    public class ObjectErrorMessage
    {
        public string ErrorText;
        public string Title;
        public string HelpLink;
        public string Caption;
        public string CheckBoxMessage;
        public ErrorMessages.ZpMessageBoxButtons ButtonType;
    }
}
