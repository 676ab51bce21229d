/*
 * A composite control: a multiline address box fills the left side and a column of two buttons
 * sits on the right. It only lays out and labels these parts. The box and buttons are exposed
 * through properties so that the owning panel can read the addresses and handle the clicks. Button
 * captions follow the language through a subscription made in the constructor and removed in
 * Dispose.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.RalvobexPanels.AdvanceShare.ContactView
{
    /// <summary>
    /// The advanced share panel's notification part: the e-mail addresses, a button to choose
    /// them from the contacts and one for the personal message.
    /// </summary>
    public class ContactEmailPanel : UserControl
    {
        private readonly MelroRen.General.ZaprEmailText tbxEmails = new MelroRen.General.ZaprEmailText();
        private readonly MelroRen.ZaprButtons.ZpNormalButton btnSelectContact = new MelroRen.ZaprButtons.ZpNormalButton();
        private readonly MelroRen.ZaprButtons.ZpNormalButton btnPersonalMessage = new MelroRen.ZaprButtons.ZpNormalButton();

        public ContactEmailPanel()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Right;
            buttons.FlowDirection = FlowDirection.TopDown;
            buttons.Width = 130;
            btnSelectContact.Size = new Size(120, 22);
            btnPersonalMessage.Size = new Size(120, 22);
            buttons.Controls.Add(btnSelectContact);
            buttons.Controls.Add(btnPersonalMessage);
            tbxEmails.Multiline = true;
            tbxEmails.Dock = DockStyle.Fill;
            Controls.Add(tbxEmails);
            // The Fill box is added before the right-docked column, so the column takes its 130
            // pixels first and the box fills what remains.
            Controls.Add(buttons);
            Size = new Size(400, 60);
            // Captions are set once here, because the language event fires only on later changes.
            OnLanguageChange();
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
        }

        public void OnLanguageChange()
        {
            btnSelectContact.Text = local.getString("Form", "PanelContactEmail_Button_SelectContacts");
            btnPersonalMessage.Text = local.getString("Form", "PanelContactEmail_Button_PersonalMessage");
        }

        public MelroRen.General.ZaprEmailText TextBoxEmails
        {
            get { return tbxEmails; }
        }

        public MelroRen.ZaprButtons.ZpNormalButton ButtonSelectContact
        {
            get { return btnSelectContact; }
        }

        public MelroRen.ZaprButtons.ZpNormalButton ButtonPersonalMessage
        {
            get { return btnPersonalMessage; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate with the same target and method detaches the one added
                // in the constructor. Without this, the static event would keep the disposed panel
                // alive and go on setting its buttons' texts.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
            base.Dispose(disposing);
        }
    }
}
