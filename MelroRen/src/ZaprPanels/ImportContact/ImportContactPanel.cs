/*
 * Runs a step-by-step import wizard as a state machine on _CurrentWizardStep. The chosen services
 * decide which file steps are visited, and ShowStep makes the current step's panel visible and
 * sets the three buttons for it. The owning form calls CheckSelectType when a service box changes,
 * and NextStep or BackStep from its buttons. Leaving the last file step reads the chosen files
 * into the Finish step's grid. Both the sorting of chosen steps and every step comparison rely on
 * the enum's declared order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MelroRen.RalvobexPanels.ImportContact.Wizard;
using MelroRen.ZaprPanels.ImportContact.Wizard;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.ImportContact
{
    /// <summary>
    /// Declaration order is the wizard's order. NextStep, BackStep and ShowStep compare steps with
    /// &lt; and &gt;, and the chosen steps are sorted by these values, so inserting or moving a
    /// member changes the flow.
    /// </summary>
    public enum icWizardStep
    {
        ICWS_SelectTyp,
        ICWS_Msn,
        ICWS_Gmail,
        ICWS_Finish,
        ICWS_Importing,
        ICWS_Invite
    }

    /// <summary>
    /// The import-contact wizard: choose the services, the address-book files exported from them
    /// (MSN Hotmail, Gmail: comma-separated files), tick the addresses found, import, and choose
    /// whether the imported addresses are invited. ImportContactForm drives it with its buttons.
    /// Outlook and Hanmail have no reader here: ticking them adds no step.
    /// </summary>
    public class ImportContactPanel : UserControl
    {
        /// <summary>
        /// Public and starts at the service choice. Setting it directly does not refresh the screen
        /// until ShowStep runs through a public method or a language change.
        /// </summary>
        public icWizardStep _CurrentWizardStep = icWizardStep.ICWS_SelectTyp;
        public Button _icWizardBackBtn;
        public Button _icWizardNextBtn;
        public Button _icWizardCancelBtn;
        public ImportContactWizardPanel1 _icWizardPanel;
        public ImportContactWizardPanel2 _icWizardPanel2;
        public ImportContactWizardPanel3 _icWizardPanel3;
        public ImportContactWizardPanel7 _icWizardPanel7;
        public ImportContactWizardPanel8 _icWizardPanel8;
        public ImportContactWizardPanel9 _icWizardPanel9;

        private ArrayList _ImportedEmail = new ArrayList();
        /// <summary>
        /// Only ICWS_Msn and ICWS_Gmail are ever added, kept sorted and without duplicates. This
        /// list decides which file steps are visited and which files are read.
        /// </summary>
        private List<icWizardStep> _SelectedSteps = new List<icWizardStep>();
        private Panel _StepHost;

        /// <summary>
        /// The addresses imported so far; never null.
        /// </summary>
        public ArrayList _importedEmail
        {
            get { return _ImportedEmail; }
            // A null value is replaced by an empty list so ShowStep can always read Count.
            set { _ImportedEmail = value ?? new ArrayList(); }
        }

        public ImportContactPanel()
        {
            _icWizardPanel = new ImportContactWizardPanel1();
            _icWizardPanel2 = new ImportContactWizardPanel2();
            _icWizardPanel3 = new ImportContactWizardPanel3();
            _icWizardPanel7 = new ImportContactWizardPanel7();
            _icWizardPanel8 = new ImportContactWizardPanel8();
            _icWizardPanel9 = new ImportContactWizardPanel9();

            _StepHost = new Panel();
            _StepHost.Dock = DockStyle.Fill;
            // All step panels share one host and fill it, stacked on each other; only their
            // visibility decides which one shows.
            foreach (Control step in new Control[] { _icWizardPanel, _icWizardPanel2, _icWizardPanel3, _icWizardPanel7, _icWizardPanel8, _icWizardPanel9 })
            {
                step.Dock = DockStyle.Fill;
                _StepHost.Controls.Add(step);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            // Right-to-left flow puts the first-added Cancel at the right edge, Next to its left,
            // and Back leftmost.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            _icWizardCancelBtn = new Button();
            _icWizardNextBtn = new Button();
            _icWizardBackBtn = new Button();
            buttons.Controls.AddRange(new Control[] { _icWizardCancelBtn, _icWizardNextBtn, _icWizardBackBtn });

            this.Controls.Add(_StepHost);
            this.Controls.Add(buttons);
            // ShowStep is subscribed so the button texts are fetched again in the new language.
            // The constructor then calls it once to set up the first step.
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(ShowStep);
            ShowStep();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(ShowStep);
            base.Dispose(disposing);
        }

        /// <summary>
        /// A service check box (named SltTypChk1..4) was ticked or cleared.
        /// </summary>
        public void CheckSelectType(string name, bool isChecked)
        {
            icWizardStep step;
            // SltTypChk1, SltTypChk4 and any other name return here without touching the steps or
            // the screen.
            if (name == "SltTypChk2") step = icWizardStep.ICWS_Msn;
            else if (name == "SltTypChk3") step = icWizardStep.ICWS_Gmail;
            else return;
            // Removing before adding keeps a step listed at most once, whether a box is ticked
            // twice or cleared when not listed. Sorting then restores enum order: ticking Gmail
            // and then MSN gives [Msn, Gmail].
            _SelectedSteps.Remove(step);
            if (isChecked) _SelectedSteps.Add(step);
            _SelectedSteps.Sort();
            ShowStep();
        }

        public void NextStep()
        {
            icWizardStep next;
            switch (_CurrentWizardStep)
            {
                case icWizardStep.ICWS_SelectTyp:
                case icWizardStep.ICWS_Msn:
                case icWizardStep.ICWS_Gmail:
                    next = icWizardStep.ICWS_Finish;
                    // Takes the first chosen step after the current one. With [Msn, Gmail],
                    // SelectTyp goes to Msn, Msn to Gmail, and Gmail finds none and goes to
                    // Finish. With only [Gmail], SelectTyp goes straight to Gmail.
                    foreach (icWizardStep step in _SelectedSteps)
                    {
                        if (step > _CurrentWizardStep) { next = step; break; }
                    }
                    // The files are read only when moving onto Finish, so the grid reflects the
                    // paths as they are at that moment. Going back and forward again rereads them.
                    if (next == icWizardStep.ICWS_Finish) LoadContacts();
                    break;
                case icWizardStep.ICWS_Finish:
                    next = icWizardStep.ICWS_Importing;
                    break;
                // From Importing and from Invite the next step is Invite.
                default:
                    next = icWizardStep.ICWS_Invite;
                    break;
            }
            _CurrentWizardStep = next;
            ShowStep();
        }

        public void BackStep()
        {
            // Only the file steps and Finish can go back, which matches when ShowStep enables
            // Back.
            if (_CurrentWizardStep != icWizardStep.ICWS_Finish && _CurrentWizardStep != icWizardStep.ICWS_Msn && _CurrentWizardStep != icWizardStep.ICWS_Gmail)
                return;
            icWizardStep previous = icWizardStep.ICWS_SelectTyp;
            // Because the list is sorted, the last chosen step below the current one wins. With
            // [Msn, Gmail], Finish goes back to Gmail and Gmail to Msn. Msn finds none and goes
            // back to the service choice.
            foreach (icWizardStep step in _SelectedSteps)
            {
                if (step < _CurrentWizardStep) previous = step;
            }
            _CurrentWizardStep = previous;
            ShowStep();
        }

        private void ShowStep()
        {
            _icWizardPanel.Visible = _CurrentWizardStep == icWizardStep.ICWS_SelectTyp;
            _icWizardPanel2.Visible = _CurrentWizardStep == icWizardStep.ICWS_Msn;
            _icWizardPanel3.Visible = _CurrentWizardStep == icWizardStep.ICWS_Gmail;
            _icWizardPanel7.Visible = _CurrentWizardStep == icWizardStep.ICWS_Finish;
            _icWizardPanel8.Visible = _CurrentWizardStep == icWizardStep.ICWS_Importing;
            _icWizardPanel9.Visible = _CurrentWizardStep == icWizardStep.ICWS_Invite;
            // Refreshes the last step's title and radio buttons with the current count on every
            // call, whichever step is shown.
            _icWizardPanel9.ShowResult(_ImportedEmail.Count);

            _icWizardBackBtn.Text = local.getString("Form", "ImportContactWizard_Button_Back");
            // Back is enabled on the file steps and on Finish, and nowhere else.
            _icWizardBackBtn.Enabled = _CurrentWizardStep != icWizardStep.ICWS_SelectTyp && _CurrentWizardStep < icWizardStep.ICWS_Importing;
            _icWizardNextBtn.Text = local.getString("Form", _CurrentWizardStep == icWizardStep.ICWS_Finish ? "ImportContactWizard_Button_Finish" : "ImportContactWizard_Button_Next");
            // On the service choice, Next needs at least one chosen reader step. It is disabled on
            // Importing and Invite, so leaving Importing takes a NextStep call from the owning
            // form.
            _icWizardNextBtn.Enabled = (_CurrentWizardStep != icWizardStep.ICWS_SelectTyp || _SelectedSteps.Count > 0) && _CurrentWizardStep < icWizardStep.ICWS_Importing;
            // On the last step the same button is relabelled OK. It is disabled only while
            // importing.
            _icWizardCancelBtn.Text = local.getString("Form", _CurrentWizardStep == icWizardStep.ICWS_Invite ? "ImportContactWizard_Button_Ok" : "ImportContactWizard_Button_Cancel");
            _icWizardCancelBtn.Enabled = _CurrentWizardStep != icWizardStep.ICWS_Importing;
        }

        // Reads the chosen files: a line names a contact when one of its fields is an e-mail
        // address; the first other non-empty field is the name.
        private void LoadContacts()
        {
            List<string> files = new List<string>();
            // A file step's path is used only if its service is still chosen, even if a path was
            // typed before unticking it.
            if (_SelectedSteps.Contains(icWizardStep.ICWS_Msn)) files.Add(_icWizardPanel2._msnFileTxt.Text.Trim());
            if (_SelectedSteps.Contains(icWizardStep.ICWS_Gmail)) files.Add(_icWizardPanel3._gmailFileTxt.Text.Trim());

            DataGridView grid = _icWizardPanel7._dataGridView1;
            // Cleared first so that repeated visits to Finish do not add rows twice.
            grid.Rows.Clear();
            // Holds the lower-cased addresses already added. An address repeated in either file,
            // in any letter case, therefore appears once, with the first name met.
            List<string> seen = new List<string>();
            Regex emailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            foreach (string file in files)
            {
                // A missing path is skipped without any message.
                if (!File.Exists(file)) continue;
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] fields = line.Split(',');
                    string email = null, name = null;
                    foreach (string raw in fields)
                    {
                        // Trims spaces, then surrounding double quotes, then spaces again, so a
                        // quoted field padded with spaces becomes just its text.
                        string field = raw.Trim().Trim('"').Trim();
                        // The first field matching the pattern becomes the address. A line with no
                        // match, such as a header line, is skipped below.
                        if (email == null && emailPattern.IsMatch(field)) email = field;
                        else if (name == null && field.Length > 0) name = field;
                    }
                    if (email == null || seen.Contains(email.ToLower())) continue;
                    seen.Add(email.ToLower());
                    // New rows start ticked. When no name field exists, the address also fills the
                    // name column.
                    grid.Rows.Add(true, name ?? email, email);
                }
            }
            _icWizardPanel7.ShowTotal();
        }
    }
}
