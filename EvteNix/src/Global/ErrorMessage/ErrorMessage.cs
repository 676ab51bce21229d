/*
 * Shows numbered entries of the error-message table as modal dialogs tied to an owner form. Every
 * CallMessage overload casts its code to int and funnels into CallMessage(int, string[]). That
 * method first moves the call onto the owner's thread, then looks up the entry and fills its
 * placeholders. It shows the entry over the owner when the owner is visible and stores the button
 * pressed. ErrorMessageCollection holds more int codes for the same method.
 */
using System;
using System.Windows.Forms;
using MelroRen.ErrorMessage;
using MelroRen.General;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;

namespace EvteNix.Global.ErrorMessage
{
    /// <summary>
    /// Shows an entry of the error-message table over its owner form, with the entry's {0}, {1}
    /// ... replaced by the given strings; MessageResult holds the button pressed.
    /// </summary>
    public class ErrorMessage : IDisposable
    {
        /// <summary>
        /// Each value is a table code, cast to int before lookup.
        /// </summary>
        public enum ErrorCode
        {
            ConnectToSpecificInternetFailed = 10,
            FailedToReadSourceFile = 32,
            FailToCreateNewLink = 33,
            ShareLinkExistForThisUserAlready = 39
        }

        public enum Error
        {
            SaveChange = 23
        }

        private Form _Owner;
        /// <summary>
        /// None until a message has been shown; each call overwrites it.
        /// </summary>
        private DialogResult _MessageResult = DialogResult.None;

        public ErrorMessage(Form owner)
        {
            _Owner = owner;
        }

        public DialogResult MessageResult
        {
            get { return _MessageResult; }
        }

        public void CallMessage(int errorCode)
        {
            // A null replace shows the stored text unformatted, so its braces stay as they are.
            CallMessage(errorCode, null);
        }

        public void CallMessage(ErrorCode errorCode, string[] replace)
        {
            CallMessage((int)errorCode, replace);
        }

        public void CallMessage(Enums.LoginMessage errorCode, string[] replace)
        {
            CallMessage((int)errorCode, replace);
        }

        public void CallMessage(Enums.ErrorMessage errorCode, string[] replace)
        {
            CallMessage((int)errorCode, replace);
        }

        public void CallMessage(int errorCode, string[] replace)
        {
            // Invoke is synchronous: a caller on another thread waits until the dialog closes and
            // MessageResult is set.
            if (_Owner != null && _Owner.InvokeRequired)
            {
                _Owner.Invoke(new Action<int, string[]>(CallMessage), errorCode, replace);
                return;
            }
            ObjectErrorMessage message = ErrorMessages.GetErrorMessage(errorCode);
            string text = message.ErrorText;
            // The string[] is passed as the format arguments, so replace[0] fills {0}; "Cannot
            // read {0}" with { "a.txt" } gives "Cannot read a.txt". A placeholder beyond the array
            // throws FormatException.
            if (replace != null)
                text = String.Format(text, replace);
            using (ErrorMessageForm form = new ErrorMessageForm(message.ButtonType, message.Title, text, PanelTitle.IamgeType.Warning, message.HelpLink, errorCode))
            {
                // A hidden owner, such as a window hidden in the tray, gets an unowned dialog
                // instead.
                _MessageResult = (_Owner != null && _Owner.Visible) ? form.ShowDialog(_Owner) : form.ShowDialog();
            }
        }

        public void Dispose()
        {
            // After this, calls skip the thread switch and show unowned dialogs.
            _Owner = null;
        }
    }

    /// <summary>
    /// Codes of the error-message table for the checks on a new contact.
    /// </summary>
    public class ErrorMessageCollection
    {
        /// <summary>
        /// Plain int codes, meant for CallMessage(int) or CallMessage(int, string[]).
        /// </summary>
        public const int CHECK_CONTACT_EMPTY = 17;
        public const int USERNAME_INVALID_CHARACTER = 18;
        public const int USERNAME_INVALID_LENGTH = 19;
        public const int CONTACT_YOURSELF = 20;
        public const int EXISTED_CONTACT = 21;
        public const int WRONG_USERNAME = 22;
    }
}
