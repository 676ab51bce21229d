/*
 * Hosts an import-contacts wizard panel in a fixed dialog and routes its Back, Next and Cancel
 * buttons and its four type checkboxes to the panel's step methods. Next checks that the chosen
 * file exists on the file-based steps. On the finish step it starts worker threads that walk the
 * checked grid rows, call the injected import handler for each contact on the UI thread and record
 * the ones that succeed. Cancel can then send invitations for the recorded addresses through the
 * shared web-service instance before closing. Title text follows the static language-change event,
 * which the form leaves when disposed.
 */
namespace EvteNix
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Ralvobex.ContentSharing.Localization;
    using MelroRen.Images;
    using MelroRen.ZaprPanels.ImportContact;
    using EvteNix.Global;
    using EvteNix.Global.ErrorMessage;
    using Sylelor.ContentSharing.Common;
    using Sylelor.ContentSharing.ZWSAPI.SylelorWS;

    public class ImportContactForm : Form
    {
        private IContainer components = null;
        private ImportContactPanel plnBody;
        /// <summary>
        /// Set by the owner through the properties below; sent as the sender's name and address
        /// when invitations go out on Cancel.
        /// </summary>
        private string currentUserName = "";
        private string currentuserEmail = "";
        private ErrorMessage _MessageController;
        private UserInstanceInfo _UserInfo;
        /// <summary>
        /// Called once per checked contact with the contact name; a return of 0 adds the name to
        /// the panel's imported list.
        /// </summary>
        private EvteNix.Global.Delegates.Handler_ImportContact _importContactHandler;

        /// <summary>
        /// Unsubscribes from the language event first, since the event lives on a type and would
        /// otherwise keep this form reachable and call it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Dispose_Language(disposing);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the wizard panel fills the client area inside the padding and starts on
        /// the select-type step; the icon loaded here is replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportContactForm));
            this.plnBody = new ImportContactPanel();
            base.SuspendLayout();
            this.plnBody._CurrentWizardStep = icWizardStep.ICWS_SelectTyp;
            this.plnBody._importedEmail = (ArrayList) resources.GetObject("plnBody._importedEmail");
            this.plnBody.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.plnBody.Dock = DockStyle.Fill;
            this.plnBody.Location = new Point(12, 14);
            this.plnBody.Name = "plnBody";
            this.plnBody.Size = new Size(0x1dd, 0x164);
            this.plnBody.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            base.ClientSize = new Size(0x1f5, 0x180);
            base.ControlBox = false;
            base.Controls.Add(this.plnBody);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ImportContactForm";
            base.Padding = new Padding(12, 14, 12, 14);
            this.Text = "ImportContactForm";
            base.ResumeLayout(false);
        }

        public string _currentUserName
        {
            get
            {
                return this.currentUserName;
            }
            set
            {
                this.currentUserName = value;
            }
        }

        public string _currentuserEmail
        {
            get
            {
                return this.currentuserEmail;
            }
            set
            {
                this.currentuserEmail = value;
            }
        }

        /// <summary>
        /// Fields and the message controller are set before InitializeComponent, and events are
        /// wired only after it, because ConfigureEvents needs the panel's controls to exist. When
        /// the process is named devenv the language hook is skipped, so the title keeps its
        /// designer text there.
        /// </summary>
        public ImportContactForm(UserInstanceInfo UserInstanceInfo, EvteNix.Global.Delegates.Handler_ImportContact importContactHandler)
        {
            this._UserInfo = UserInstanceInfo;
            this._importContactHandler = importContactHandler;
            this._MessageController = new ErrorMessage(this);
            this.InitializeComponent();
            base.Icon = Images.GetAppIcon();
            this.ConfigureEvents();
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            if (Process.GetCurrentProcess().ProcessName != "devenv")
            {
                base.Load += new EventHandler(this.Load_InitLanguage);
            }
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(this.OnLanguageChange);
            }
        }

        /// <summary>
        /// Applies localized text on the first load, then detaches itself so later loads do not
        /// repeat it.
        /// </summary>
        private void Load_InitLanguage(object sender, EventArgs e)
        {
            this.OnLanguageChange();
            base.Load -= new EventHandler(this.Load_InitLanguage);
        }

        public void OnLanguageChange()
        {
            this.Text = local.getString("Form", "ImportContact_Title");
        }

        private void ConfigureEvents()
        {
            this.plnBody._icWizardBackBtn.Click += new EventHandler(this.Back_Click);
            this.plnBody._icWizardCancelBtn.Click += new EventHandler(this.Cancel_Click);
            this.plnBody._icWizardNextBtn.Click += new EventHandler(this.Next_Click);
            this.plnBody._icWizardPanel._SltTypChk1.CheckedChanged += new EventHandler(this.SelectType_Checked);
            this.plnBody._icWizardPanel._SltTypChk2.CheckedChanged += new EventHandler(this.SelectType_Checked);
            this.plnBody._icWizardPanel._SltTypChk3.CheckedChanged += new EventHandler(this.SelectType_Checked);
            this.plnBody._icWizardPanel._SltTypChk4.CheckedChanged += new EventHandler(this.SelectType_Checked);
        }

        /// <summary>
        /// Invitations are sent only when contacts were recorded and the first email option on the
        /// last panel is checked. A failure is shown in a message box but the form still closes.
        /// The list is cleared in both cases, leaving it empty for any later call.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            if ((this.plnBody._importedEmail != null) && (this.plnBody._importedEmail.Count > 0))
            {
                if (this.plnBody._icWizardPanel9._rbEmailOpt1.Checked)
                {
                    try
                    {
                        ZWService currentInstance = SingleInstance.GetZWSInstance();
                        ImportedContactEmailList list = new ImportedContactEmailList {
                            username = this._currentUserName,
                            userEmail = this._currentuserEmail,
                            emailList = this.plnBody._importedEmail.ToArray(),
                            languageid = Ralvobex.ContentSharing.Localization.local.getCurrentLanguage()
                        };
                        currentInstance.ImportedContactEmailListValue = list;
                        currentInstance.InviteImportedContacts();
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message, "");
                    }
                }
                this.plnBody._importedEmail.Clear();
            }
            base.DialogResult = DialogResult.Cancel;
        }

        private void Back_Click(object sender, EventArgs e)
        {
            this.plnBody.BackStep();
        }

        /// <summary>
        /// On the file steps the wizard stays put and shows message 0x32 when the trimmed path does
        /// not name an existing file. On the finish step one thread advances to the progress panel
        /// while another runs the import, which advances once more when done. Every other step just
        /// moves forward.
        /// </summary>
        private void Next_Click(object sender, EventArgs e)
        {
            if (this.plnBody._CurrentWizardStep == icWizardStep.ICWS_Msn)
            {
                if (!File.Exists(this.plnBody._icWizardPanel2._msnFileTxt.Text.Trim()))
                {
                    this._MessageController.CallMessage(0x32, null);
                }
                else
                {
                    this.plnBody.NextStep();
                }
            }
            else if (this.plnBody._CurrentWizardStep == icWizardStep.ICWS_Gmail)
            {
                if (!File.Exists(this.plnBody._icWizardPanel3._gmailFileTxt.Text.Trim()))
                {
                    this._MessageController.CallMessage(0x32, null);
                }
                else
                {
                    this.plnBody.NextStep();
                }
            }
            else if (this.plnBody._CurrentWizardStep == icWizardStep.ICWS_Finish)
            {
                new Thread(new ThreadStart(this.NextPanel)).Start();
                new Thread(new ThreadStart(this.processImport)).Start();
            }
            else
            {
                this.plnBody.NextStep();
            }
        }

        private void SelectType_Checked(object sender, EventArgs e)
        {
            CheckBox box = (CheckBox) sender;
            this.plnBody.CheckSelectType(box.Name, box.Checked);
        }

        /// <summary>
        /// Signature fits a callback taking one state object; it only starts processImport on a new
        /// thread.
        /// </summary>
        private void doProcessImport(object state)
        {
            new Thread(new ThreadStart(this.processImport)).Start();
        }

        /// <summary>
        /// Runs off the UI thread. For each row whose first cell is true, it reads the name from
        /// the third cell, runs the handler on the UI thread with BeginInvoke and blocks on
        /// EndInvoke for its int result. It then updates the status label and waits one second
        /// before the next row, so three checked rows take at least three seconds before the final
        /// step change.
        /// </summary>
        private void processImport()
        {
            CBJTraceLog.WriteLog(2, "[processImport] 1 : currentUserName: ");
            int rowCount = this.plnBody._icWizardPanel7._dataGridView1.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                if ((bool) this.plnBody._icWizardPanel7._dataGridView1.Rows[i].Cells[0].Value)
                {
                    string contactName = (string) this.plnBody._icWizardPanel7._dataGridView1.Rows[i].Cells[2].Value;
                    object[] args = new object[] { contactName };
                    IAsyncResult asyncResult = this.BeginInvoke(this._importContactHandler, args);
                    int num = (int) this.EndInvoke(asyncResult);
                    if (num == 0)
                    {
                        this.plnBody._importedEmail.Add(contactName);
                    }
                    this.setImportStatus(contactName);
                    Thread.Sleep(0x3e8);
                }
            }
            this.NextPanel();
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it queues itself with BeginInvoke and
        /// returns at once, so the caller does not wait for the step change.
        /// </summary>
        private void NextPanel()
        {
            if (this.plnBody.InvokeRequired)
            {
                Handler_nextPanel nextPanel = new Handler_nextPanel(this.NextPanel);
                this.BeginInvoke(nextPanel);
            }
            else
            {
                this.plnBody.NextStep();
            }
        }

        /// <summary>
        /// Same marshaling pattern as NextPanel; the label shows the two localized fragments placed
        /// around the contact name.
        /// </summary>
        private void setImportStatus(string contactName)
        {
            if (this.plnBody._icWizardPanel8._importLable.InvokeRequired)
            {
                Handler_setImportStatusBack method = new Handler_setImportStatusBack(this.setImportStatus);
                object[] objArray1 = new object[] { contactName };
                this.BeginInvoke(method, objArray1);
            }
            else
            {
                this.plnBody._icWizardPanel8._importLable.Text = local.getString("Form", "ImportContactWizard_Importing1") + contactName + local.getString("Form", "ImportContactWizard_Importing2");
            }
        }

        /// <summary>
        /// Reports any key message whose LParam equals this one constant as handled, so it goes no
        /// further; all others get the default handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (((int) msg.LParam) == 0x203e0001)
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private delegate void Handler_nextPanel();

        private delegate void Handler_setImportStatusBack(string str);
    }
}
