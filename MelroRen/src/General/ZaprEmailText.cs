/*
 * A lower-cased text box holds a comma-separated list of email addresses and keeps it in step with
 * two outside collections: a table of contacts keyed by address and a list of custom addresses.
 * The owner sets ListContactsWithEmailKey and ListContactEmails, then calls LoadEmails or
 * ChangeEmailsInBox to rebuild the text from each contact's selection flags. Each text change
 * reselects the address around the caret (or around the last remembered start while editing). When
 * _IsCommaTyped is set, CheckEmail runs instead: it validates the selected address, marks its
 * contact selected or records it as custom, and appends a comma after it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Sylelor.ContentSharing.Common;
using Sylelor.ContentSharing.Common.Objects;

namespace MelroRen.General
{
	public class ZaprEmailText : TextBox
	{
		#region Private members

		private IContainer components;
		/// <summary>
		/// Bounds of the address last selected by SelectEmail: start is the first character after a
		/// comma, end is the next comma or the text length.
		/// </summary>
		private int _LastStartIndex;
		private int _LastEndIndex;
		private string _SelectedText = string.Empty;
		private ArrayList _ListCustomEmails = new ArrayList();
		/// <summary>
		/// Set just before CheckEmail rewrites Text, so the TextChanged raised by that rewrite runs
		/// CheckEmail again instead of reselecting.
		/// </summary>
		private bool _IsCommaTyped;
		/// <summary>
		/// When true, SelectEmail anchors on _LastStartIndex rather than the caret; JumpToEnd
		/// clears it.
		/// </summary>
		private bool _IsEditing;

		private Hashtable _ListContactsWithEmailKey;
		private ArrayList _ListContactEmails;

		#endregion

		#region Constructors and Destructors

		public ZaprEmailText()
		{
			this.InitializeComponent();
		}

		public ZaprEmailText(IContainer container)
		{
			container.Add(this);
            this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();

			CharacterCasing = CharacterCasing.Lower;
			this.KeyPress += new KeyPressEventHandler(this.ZaprEmailText_KeyPress);
			this.TextChanged += new EventHandler(this.ZaprEmailText_TextChanged);

			this.ResumeLayout(false);
		}

		#endregion

		#region Private methods

		private Boolean IsNumberInRange(int value)
		{
			if (value >= ((int)'0') && value <= ((int)'9'))
				return true;
			return false;
		}

		/// <summary>
		/// Is Alphabet.
		/// </summary>
		/// <param name="value">
		/// The value.
		/// </param>
		private Boolean IsAlphabet(int value)
		{
            if (value >= ((int)'A') && value <= ((int)'Z') || value >= ((int)'a') && value <= ((int)'z'))
				return true;
			return false;
		}

		/// <summary>
		/// Is Allowed Character.
		/// </summary>
		/// <param name="value">
		/// The value.
		/// </param>
		private Boolean IsAllowedChar(int value)
		{
			// True only for the underscore and three other fixed character codes.
			switch (value)
			{
                case 45:
				case ((int)'_'):
                case 64:
                case 46:
					return true;
			}
			return false;
		}

		private void JumpNextEmail()
		{
			// A caret just after a comma already sits at the start of an address, so it is
			// selected without moving.
			if (SelectionStart != 0 && Text[SelectionStart - 1] == ',')
			{
				SelectEmail();
				return;
			}

			var i = SelectionStart;

			for (; i < Text.Length; i++)
			{
				if (Text[i] == ',')
					break;
			}

			SelectionStart = i + 1;
			SelectionLength = 0;
			SelectEmail();
		}

		private void JumpPreviousEmail()
		{
			var i = SelectionStart;

			for (; i > 0; i--)
			{
				if (Text[i] == ',')
					break;
			}

			if (i != 0)
				SelectionStart = i - 1;

			SelectionLength = 0;
			SelectEmail();
		}

		private void GoBackLastEmail()
		{
			SelectionStart = _LastStartIndex;
			SelectEmail();
		}

		private void JumpToEnd()
		{
			SelectionStart = Text.Length;
            _LastStartIndex = SelectionStart;
            _LastEndIndex = SelectionStart;
			_IsEditing = false;
		}

		private void SelectEmail()
		{
			if (Text.Length > 0)
			{
				// Start is computed first, and while editing the end search begins from that new
				// start rather than from the caret.
				if (_IsEditing)
				{
					_LastStartIndex = GetEmailStartChar(_LastStartIndex);
					_LastEndIndex = GetEmailEndChar(_LastStartIndex);
				}
				else
				{
					_LastStartIndex = GetEmailStartChar(SelectionStart);
					_LastEndIndex = GetEmailEndChar(SelectionStart);
				}
				Select(_LastStartIndex, _LastEndIndex - _LastStartIndex);
				_SelectedText = SelectedText;
			}
		}

		private int GetEmailStartChar(int targetChar)
		{
			if (targetChar <= 0)
				return 0;

			var i = targetChar - 1;

			for (; i != 0; i--)
			{
				if (Text[i] == ',')
				{
					i++;
					break;
				}
			}

			return i;
		}

		private int GetEmailEndChar(int targetChar)
		{
            int i = 0;

			if (targetChar > 0)
				i = targetChar;

			for (; i < Text.Length; i++)
			{
				if (Text[i] == ',')
					break;
			}

			return i;
		}

		#endregion

		#region Event methods

		private void ZaprEmailText_TextChanged(object sender, EventArgs e)
		{
			if (_IsCommaTyped)
			{
				_IsCommaTyped = false;
				CheckEmail();
				return;
			}
			
			SelectEmail();
		}

		private void CheckEmail()
		{
			// An empty selection means a comma was typed with no address before it; the character
			// at _LastEndIndex is removed and the caret goes to the end.
			if (_SelectedText.Length == 0)
			{
				if( _LastEndIndex < Text.Length)
					Text = Text.Remove(_LastEndIndex, 1);

				JumpToEnd();
				return;
			}

			if (IsEmailAddress(_SelectedText))
			{
				CheckContactUser();

				// Replace changes every occurrence of the address. The flag set first makes the
				// resulting TextChanged call CheckEmail again, which now finds "address," and
				// moves to the end.
				if (!Text.Contains(_SelectedText.ToLower() + ","))
				{
					_IsCommaTyped = true;
					Text = Text.Replace(_SelectedText.ToLower(), _SelectedText.ToLower() + ',');
					return;
				}
				
				JumpToEnd();
			}
		}

		private Boolean IsEmailAddress(string emailAddress)
		{
			// Only the start is anchored, so any text that begins with an address-shaped run
			// matches.
			var regex = new Regex(@"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

			if (regex.IsMatch(emailAddress))
			{
				return true;
			}
			return false;
		}

		private void ZaprEmailText_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void UnCheckContactUser()
		{
			var contact = (ObjectContact)_ListContactsWithEmailKey[_SelectedText];

			if (contact != null)
			{
				if (contact.IsEmailSelected)
					contact.IsEmailSelected = false;
			}
			else
			{
				if (_ListCustomEmails.Contains(_SelectedText.ToLower()))
					_ListCustomEmails.Remove(_SelectedText.ToLower());
			}
		}

		private void CheckContactUser()
		{
			// Contacts are looked up by the selected text as typed. Custom addresses are stored
			// lower-cased and without duplicates.
			var contact = (ObjectContact)_ListContactsWithEmailKey[_SelectedText];

			if (contact != null)
			{
				contact.IsEmailSelected = true;
			}
			else
			{
				if (!_ListCustomEmails.Contains(_SelectedText.ToLower()))
					_ListCustomEmails.Add(_SelectedText.ToLower());
			}
		}

		#endregion

		#region Public methods

		#region Properties

		public ArrayList ListCustomEmails
		{
			get { return _ListCustomEmails; }
		}

		public Hashtable ListContactsWithEmailKey
		{
			set { _ListContactsWithEmailKey = value; }
		}

		public ArrayList ListContactEmails
		{
			set { _ListContactEmails = value; }
		}

		#endregion

		public void LoadEmails()
		{
			try
			{
				var emailsBuilder = new StringBuilder();

				foreach (string email in _ListContactEmails)
				{
					ObjectContact contact = (ObjectContact)_ListContactsWithEmailKey[email];

					// An address not in the table gives a null contact, and the exception is
					// logged by the catch below, leaving Text unchanged.
					if (contact.IsEmailSelected || contact.EmailSelectedByGroups.Count > 0)
					{
						emailsBuilder.Append(contact.EmailAddress);
						emailsBuilder.Append(',');
					}
				}

				foreach (string customEmail in _ListCustomEmails)
				{
					emailsBuilder.Append(customEmail);
					emailsBuilder.Append(',');
				}

				Text = emailsBuilder.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-LoadContactToGUI: " + ex.Message);
			}
		}

		public void ChangeEmailsInBox()
		{
			try
			{
				var emailsBuilder = new StringBuilder();

				foreach (string email in _ListContactEmails)
				{
					ObjectContact contact = (ObjectContact)_ListContactsWithEmailKey[email];
					// The box is lower-cased; commas around the address keep it from matching the
					// end of a longer one.
					string listed = "," + contact.EmailAddress.ToLower() + ",";

					if (contact.IsEmailSelected || contact.EmailSelectedByGroups.Count > 0)
					{
						// Selected contacts that are already listed are skipped, so they are not
						// repeated; only new ones are collected and appended after the loop.
						if (!(("," + Text).Contains(listed)))
						{
							emailsBuilder.Append(contact.EmailAddress);
							emailsBuilder.Append(',');
						}
					}
					else
					{
						if (("," + Text).Contains(listed))
							Text = ("," + Text).Replace(listed, ",").Substring(1);
					}
				}

				Text += emailsBuilder.ToString();
			}
			catch (Exception ex)
			{
				TraceLog.WriteToExceptionLog("AddLinkForm-LoadContactToGUI: " + ex.Message);
			}
		}

		#endregion
	}
}
