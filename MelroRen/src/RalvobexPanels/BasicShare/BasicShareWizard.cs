/*
 * Presents a six-step share wizard as one user control, with a title bar on top, a button bar at
 * the bottom and six step panels stacked in between. Assigning CurrentWizardStep stores the step
 * and calls SwtichWizard. SwtichWizard hides the other five panels, docks the chosen one to fill,
 * and sets the title, the text, active state and visibility of Back, Next and Cancel, and the
 * advanced-mode link. Whether Next is active also depends on the first panel's file path and the
 * fourth panel's recipient text, checked when a step is entered and as recipients are typed.
 * Generic texts come from the shared localization tables on the first Load and on each language
 * change event, and that static subscription is dropped in Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MelroRen.RalvobexPanels.BasicShare
{
    /// <summary>
    /// Hosts the six share steps as stacked panels and shows one at a time. Only the step panel for
    /// the current step is visible, and the bottom bar's buttons are reconfigured for each step.
    /// Navigation itself is driven from outside through the exposed buttons and panels.
    /// </summary>
    public class BasicShareWizard : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The declaration order matches the order the steps are shown to the user.
        /// </summary>
        public enum WizardStep { LoadLink,FillDescription,CreateURL,SelectContacts,AddPersonalMessage,NotificationComfirm,
            // The names the share form uses for the same steps.
            ShareLink = LoadLink, TitleAndDescription = FillDescription, GetLinkURL = CreateURL,
            SelectContact = SelectContacts, SendingMessage = AddPersonalMessage, ConfirmEmail = NotificationComfirm};

        /// <summary>
        /// Backing field for RalvobexURL. The property getter and setter are the only places that
        /// touch it.
        /// </summary>
        private string ralvobexUrl;
		/// <summary>
		/// Assigned only through the CurrentWizardStep setter, so every change of step is followed
		/// by a SwtichWizard call that brings the panels and buttons into line with it.
		/// </summary>
		private WizardStep _CurrentWizardStep;

		/// <summary>
		/// Container handed to pnlBottom's constructor. Dispose disposes it when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MelroRen.General.PanelTitle pnlTitle;

		private MelroRen.General.FlickerFreePanel pnlBottom;
        private System.Windows.Forms.LinkLabel lklblUseAdvanced;

		/// <summary>
		/// Its FilePath decides whether Next is active, both when LoadLink is entered and in the
		/// recipient TextChanged handler.
		/// </summary>
		private MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel1 pnlWizard1;
		private MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel2 pnlWizard2;
		private MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel3 pnlWizard3;
        /// <summary>
        /// Its TextBoxEmails is subscribed in the constructor, and its text decides Next's state in
        /// the SelectContacts step.
        /// </summary>
        private MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel4 pnlWizard4;
        private MelroRen.ZaprPanels.ShareWizard.ShareWizardPanel5 pnlWizard5;
        private MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel6 pnlWizard6;

        /// <summary>
        /// Back's position changes at run time: CreateURL moves it into Cancel's slot, and
        /// AddPersonalMessage moves it back to the left of Cancel.
        /// </summary>
        private MelroRen.ZaprButtons.ZpNormalButton btnBack;
        private MelroRen.ZaprButtons.ZpNormalButton btnNext;
        private MelroRen.ZaprButtons.ZpNormalButton btnCancel;
        /// <summary>
        /// The order matters. InitializeComponent must create the child controls before the step is
        /// set, because SwtichWizard reads and writes them at once.
        /// </summary>
        public BasicShareWizard()
        {
            InitializeComponent();

			
			// Setting the property, rather than the field, runs SwtichWizard so that the first
			// panel and the button states are applied immediately. Without this, the designer
			// state, with every panel visible, would remain.
			CurrentWizardStep = WizardStep.LoadLink;

            // Typing recipients toggles Next live, in addition to the check made when the step is
            // entered.
            pnlWizard4.TextBoxEmails.TextChanged+=new EventHandler(TextBoxEmails_TextChanged);



            // This subscribes to a static event, which keeps this control reachable until
            // Dispose_Language unsubscribes it.
            Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange +=new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);

            // The language texts are only loaded when the host process is not devenv. This keeps
            // the Visual Studio designer from reaching into the localization tables.
            if(System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                // Load runs once the control is placed in a form, so the localized texts replace
                // the designer's English defaults before the control is first shown.
                this.Load += new EventHandler(Load_InitLanguage);
            }
        }
        /// <summary>
        /// Called by Dispose with the same flag. When disposing is false, the static event is left
        /// as it is.
        /// </summary>
        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegates compare equal by
                // target and method.
                Ralvobex.ContentSharing.Localization.local.evtLanguageChange.OnLanguageChange -= new Ralvobex.ContentSharing.Localization.LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }
        /// <summary>
        /// Subscribed in the constructor only when the process is not devenv, so it never runs in
        /// the designer.
        /// </summary>
        private void Load_InitLanguage(object sender,EventArgs e)
        {
            // These generic texts are the same ones SwtichWizard sets for the LoadLink step, so on
            // a first Load at that step the two agree.
            OnLanguageChange();
            // The handler removes itself, so the localized texts are applied only on the first
            // Load.
            this.Load -= new EventHandler(Load_InitLanguage);
        }
        /// <summary>
        /// Sets the generic title, button and link texts. Step-specific wording, such as Back_No or
        /// Next_Send, is applied by SwtichWizard when CurrentWizardStep is set.
        /// </summary>
        public void OnLanguageChange()
        {
            // The same key is used for the title of the LoadLink and FillDescription steps.
            // CreateURL and the three notify steps use other keys.
            this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_Share");
            this.lklblUseAdvanced.Text = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Link_AdvMode");

			// Back and Next get their plain labels here whatever step is current. Only a later
			// assignment to CurrentWizardStep brings back step wordings such as Back_No or
			// Next_OK.
			this.btnBack.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back");
			this.btnCancel.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
			this.btnNext.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next");

            // This overwrites the designer value and anything set earlier through the HelpLink
            // property, on the first Load and on every language change.
            this.pnlTitle.HelpLink = Ralvobex.ContentSharing.Localization.local.getString("Form", "Help_Link_Default");

            // Only the link label is passed, so the three buttons keep the Tahoma font set in
            // InitializeComponent.
            Ralvobex.ContentSharing.Localization.local.ApplyFontStyle(new object[] { lklblUseAdvanced }, "09");

        }


        /// <summary>
        /// The value is only stored and returned here.
        /// </summary>
        public string RalvobexURL
        {
            set
            {
                
                ralvobexUrl = value;
            }
            get
            {
                return ralvobexUrl;
            }
        }

        /// <summary>
        /// The handler does not check which step is shown, so any change to the recipient text
        /// updates Next even while another panel is visible. It is stricter than the SelectContacts
        /// entry check, because it also needs a file path. For example, typing "a" while FilePath
        /// is "" leaves Next inactive.
        /// </summary>
        private void TextBoxEmails_TextChanged(object sender,EventArgs e)
        {
            // Next is enabled only when at least one character of recipients has been typed and a
            // file has been chosen in the first step.
            if (pnlWizard4.TextBoxEmails.Text.Length > 0 && pnlWizard1.FilePath.Length > 0)
            {
                btnNext.Active = true;
            }
            else
            {
                btnNext.Active = false;
            }
        }

		#region Switch Wizard
		/// <summary>
		/// Each case hides the other five panels before showing its own, so only one panel is
		/// docked to fill and visible at a time. The switch has no default, so a value outside the
		/// six named steps is stored but leaves the layout as it was.
		/// </summary>
		private void SwtichWizard()
		{
			switch (_CurrentWizardStep)
			{
				case WizardStep.LoadLink:
					this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Panel_Title_Share");
                    // The first three steps use the Arrow image and the last three use Mail. This
                    // matches the split between the share titles and the notify titles.
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;


					pnlWizard2.Visible = false;
					pnlWizard3.Visible = false;
					pnlWizard4.Visible = false;
					pnlWizard5.Visible = false;
					pnlWizard6.Visible = false;
					
					pnlWizard1.Visible = true;
					// The panels sit at small designer positions. Each one is only docked to fill
					// when its step is shown.
					pnlWizard1.Dock = DockStyle.Fill;

					btnCancel.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
					btnBack.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back");
					btnNext.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next");

					btnCancel.Active = true;
					// Back stays visible but inactive on the first step, so the bar keeps its
					// layout with nothing to go back to.
					btnBack.Active = false;
                    // Next stays inactive until a file path is set, because an empty path means
                    // there is nothing to share.
                    if (pnlWizard1.FilePath.Length > 0)
                    {
                        btnNext.Active = true;
                    }
                    else
                    {
                        btnNext.Active = false;
                    }

					btnCancel.Visible = true;
					btnBack.Visible = true;
					btnNext.Visible = true;

                    // The link text is set again here because the NotificationComfirm step changes
                    // it to the "more" variant.
                    lklblUseAdvanced.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Link_AdvMode");
                    lklblUseAdvanced.Visible = true;
				break;
				// Next is made active here without checking the title or description fields, so
				// this step never blocks on empty input.
				case WizardStep.FillDescription:
                    this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_Share");
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;

					pnlWizard1.Visible = false;
					pnlWizard3.Visible = false;
					pnlWizard4.Visible = false;
					pnlWizard5.Visible = false;
					pnlWizard6.Visible = false;


					pnlWizard2.Visible = true;
					pnlWizard2.Dock = DockStyle.Fill;
                    pnlWizard2.TextBoxTitle.Focus();

					btnCancel.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
					btnBack.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back");
					btnNext.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next");

					btnCancel.Active = true;
					btnBack.Active = true;
					btnNext.Active = true;

					btnCancel.Visible = true;
					btnBack.Visible = true;
					btnNext.Visible = true;

                    lklblUseAdvanced.Visible = false;
				break;
				case WizardStep.CreateURL:
                    // This is the only step that uses the ShareOK title.
                    this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_ShareOK");
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;


					pnlWizard1.Visible = false;
					pnlWizard2.Visible = false;
					pnlWizard4.Visible = false;
					pnlWizard5.Visible = false;
					pnlWizard6.Visible = false;


					pnlWizard3.Visible = true;
					pnlWizard3.Dock = DockStyle.Fill;

					
					btnCancel.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
					// The CreateURL step uses the yes/no wording on Back and Next rather than the
					// plain navigation texts.
					btnBack.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back_No");
					btnNext.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next_Yes");

					// Cancel's Active state is not set in this case because Cancel is hidden. It
					// keeps whatever value the previous step left.
					btnBack.Active = true;
					btnNext.Active = true;

					btnCancel.Visible = false;
					btnBack.Visible = true;
					btnNext.Visible = true;

					// Cancel is hidden in this step, so Back takes over Cancel's slot (302, 13) to
					// avoid leaving a gap beside Next.
					btnBack.Location = new Point(btnCancel.Location.X,btnCancel.Location.Y);


                    lklblUseAdvanced.Visible = false;

				break;

				// Unlike the live TextChanged check, entering this step looks only at the
				// recipient text and not at the first panel's file path.
				case WizardStep.SelectContacts:
                    this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_Notify");
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Mail;

					pnlWizard1.Visible = false;
					pnlWizard2.Visible = false;
					pnlWizard3.Visible = false;
					pnlWizard5.Visible = false;
					pnlWizard6.Visible = false;

					pnlWizard4.Visible = true;
                    pnlWizard4.TextBoxEmails.Focus();

					
					pnlWizard4.Dock = DockStyle.Fill;
					
					btnCancel.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
					btnBack.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back");
					btnNext.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next");

					btnCancel.Active = true;
					// In this step Back is both inactive and hidden, so the user cannot return to
					// the link creation steps.
					btnBack.Active = false;
                    // For example, entering the step with an empty recipient box leaves Next
                    // inactive until the TextChanged handler sees at least one character.
                    if (pnlWizard4.TextBoxEmails.Text.Length > 0)
                    {
                        btnNext.Active = true;
                    }
                    else
                    {
                        btnNext.Active = false;
                    }

					btnCancel.Visible = true;
					btnBack.Visible = false;
					btnNext.Visible = true;
                    lklblUseAdvanced.Visible = false;
				break;


				// Next is active unconditionally, so an empty personal message can be sent.
				case WizardStep.AddPersonalMessage:
                    this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_Notify");
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Mail;

					pnlWizard1.Visible = false;
					pnlWizard2.Visible = false;
					pnlWizard3.Visible = false;
					pnlWizard4.Visible = false;
					pnlWizard6.Visible = false;

					pnlWizard5.Visible = true;
					pnlWizard5.TextBoxPersonalMessage.Focus();
					pnlWizard5.Dock = DockStyle.Fill;	
					
					btnCancel.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Cancel");
					btnBack.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Back");
					btnNext.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next_Send");
                    // This puts Back back at its designer position after the CreateURL step moved
                    // it. For example, Next at X 373 minus 142 gives X 231.
                    btnBack.Location = new System.Drawing.Point(btnNext.Location.X - 142, btnCancel.Location.Y);


					btnCancel.Active = true;
					btnBack.Active = true;
					btnNext.Active = true;

					btnCancel.Visible = true;
					btnBack.Visible = true;
					btnNext.Visible = true;
                    lklblUseAdvanced.Visible = false;
				break;
				// Cancel and Back keep their previous Active values and texts because they are
				// hidden. Only their visibility is changed.
				case WizardStep.NotificationComfirm:
                    this.pnlTitle.TitleName = Ralvobex.ContentSharing.Localization.local.getString("Form", "BasicShare_Wizard_Panel_Title_Notify");
                    this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Mail;


					pnlWizard1.Visible = false;
					pnlWizard2.Visible = false;
					pnlWizard3.Visible = false;
					pnlWizard4.Visible = false;
					pnlWizard5.Visible = false;

					pnlWizard6.Visible = true;
					pnlWizard6.Dock = DockStyle.Fill;
					
					// Only Next is relabelled here, because Cancel and Back are hidden in this
					// step.
					btnNext.Text =  Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Button_Next_OK");
					
					// Next is the only button left visible here, relabelled as OK.
					btnNext.Active = true;

					btnCancel.Visible = false;
					btnBack.Visible = false;
					btnNext.Visible = true;
                    // On the final step the link shows the "more" wording and becomes visible
                    // again, after being hidden since the first step.
                    lklblUseAdvanced.Text = Ralvobex.ContentSharing.Localization.local.getString("Form","BasicShare_Wizard_Link_AdvMode_More");
                    lklblUseAdvanced.Visible = true;


				break;

			}

		}
		#endregion
		#region interface

		/// <summary>
		/// Every assignment re-applies the layout, even when the value is unchanged. This makes
		/// reassigning the current step a way to refresh texts and button states.
		/// </summary>
		public  WizardStep CurrentWizardStep
		{
			// There is no equality check before the layout is re-applied, so assigning the same
			// step again still resets Back's position, focus and button states.
			set
			{
				_CurrentWizardStep = value;
				SwtichWizard();
			}
			get
			{
				return _CurrentWizardStep;
			}
		}
        /// <summary>
        /// Passes straight through to the title panel. OnLanguageChange replaces the value with the
        /// localized default, so a host value must be set again after a language change.
        /// </summary>
        public string HelpLink
        {
            get
            {
                return pnlTitle.HelpLink;
            }
            set
            {
                pnlTitle.HelpLink = value;
            }
        }
		/// <summary>
		/// The host may change the title, but SwtichWizard overwrites TitleName and TitleImageType
		/// on every step assignment.
		/// </summary>
		public MelroRen.General.PanelTitle PanelTitle
		{
			get
			{
				return pnlTitle;
			}
		}
		/// <summary>
		/// The host handles Click on this button. Its Active state is rewritten by SwtichWizard and
		/// by the recipient TextChanged handler, so a value the host sets can be replaced on the
		/// next step change or keystroke.
		/// </summary>
		public MelroRen.ZaprButtons.ZpNormalButton ButtonNext
		{
			get
			{
				return btnNext;
			}
		}
		/// <summary>
		/// The Location and Visible values the host sees change between steps: CreateURL moves it,
		/// and SelectContacts and NotificationComfirm hide it.
		/// </summary>
		public MelroRen.ZaprButtons.ZpNormalButton ButtonBack
		{
			get
			{
				return btnBack;
			}
		}
		/// <summary>
		/// Hidden in the CreateURL and NotificationComfirm steps and visible in the other four.
		/// </summary>
		public MelroRen.ZaprButtons.ZpNormalButton ButtonCancel
		{
			get
			{
				return btnCancel;
			}
		}
        /// <summary>
        /// Shown only on the first and last steps. Its text switches between the AdvMode and
        /// AdvMode_More keys.
        /// </summary>
        public LinkLabel LinkLabelSwitchAdvance
        {
            get
            {
                return lklblUseAdvanced;
            }
        }
		/// <summary>
		/// Its FilePath is read to decide whether Next is active, so the host should assign
		/// CurrentWizardStep again after setting a path to refresh Next on the first step.
		/// </summary>
		public MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel1 PanelWizard1 
		{
			get
			{
				return pnlWizard1;
			}
		}
		public MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel2 PanelWizard2
		{
			get
			{
				return pnlWizard2;
			}
		}
		public MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel3 PanelWizard3
		{
			get
			{
				return pnlWizard3;
			}
		}
		/// <summary>
		/// The host reads recipients from this panel. Its TextBoxEmails drives Next through the
		/// handler subscribed in the constructor.
		/// </summary>
		public MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel4 PanelWizard4
		{
			get
			{
				return pnlWizard4;
			}
		}
        public MelroRen.ZaprPanels.ShareWizard.ShareWizardPanel5 PanelWizard5
        {
            get
            {
                return pnlWizard5;
            }
        }
        public MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel6 PanelWizard6
        {
            get
            {
                return pnlWizard6;
            }
        }

		#endregion

		private void btnNext_Click(object sender, EventArgs e)
		{
			
		}
		#region Component Designer generated code
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The static language handler is detached before the components are disposed, so a
			// language change cannot touch disposed controls.
			Dispose_Language(disposing);
            // Only the managed path disposes the container. The finalizer path, with disposing
            // false, skips it.
            if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs last, so the base class disposes the child controls after the event
			// subscription is gone.
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pnlWizard6 = new MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel6();
            this.pnlWizard5 = new MelroRen.ZaprPanels.ShareWizard.ShareWizardPanel5();
            this.pnlWizard4 = new MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel4();
            this.pnlWizard3 = new MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel3();
            this.pnlWizard2 = new MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel2();
            this.pnlWizard1 = new MelroRen.RalvobexPanels.ShareWizard.ShareWizardPanel1();
            this.pnlBottom = new MelroRen.General.FlickerFreePanel(this.components);
            this.btnBack = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnNext = new MelroRen.ZaprButtons.ZpNormalButton();
            this.btnCancel = new MelroRen.ZaprButtons.ZpNormalButton();
            this.lklblUseAdvanced = new System.Windows.Forms.LinkLabel();
            this.pnlTitle = new MelroRen.General.PanelTitle();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWizard6
            // 
            this.pnlWizard6.EmailsConfirmed = "";
            this.pnlWizard6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard6.Location = new System.Drawing.Point(315, 133);
            this.pnlWizard6.Name = "pnlWizard6";
            this.pnlWizard6.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard6.TabIndex = 7;
            // 
            // pnlWizard5
            // 
            this.pnlWizard5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard5.Location = new System.Drawing.Point(164, 133);
            this.pnlWizard5.Name = "pnlWizard5";
            this.pnlWizard5.PersonalMessage = "";
            this.pnlWizard5.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard5.TabIndex = 6;
            // 
            // pnlWizard4
            // 
            this.pnlWizard4.Emails = "";
            this.pnlWizard4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard4.Location = new System.Drawing.Point(26, 133);
            this.pnlWizard4.Name = "pnlWizard4";
            this.pnlWizard4.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard4.TabIndex = 5;
            // 
            // pnlWizard3
            // 
            this.pnlWizard3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard3.LinkURL = "-";
            this.pnlWizard3.Location = new System.Drawing.Point(315, 38);
            this.pnlWizard3.Name = "pnlWizard3";
            this.pnlWizard3.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard3.TabIndex = 4;
            // 
            // pnlWizard2
            // 
            this.pnlWizard2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard2.LinkDescription = "";
            this.pnlWizard2.LinkTitle = "";
            this.pnlWizard2.Location = new System.Drawing.Point(164, 38);
            this.pnlWizard2.Name = "pnlWizard2";
            this.pnlWizard2.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard2.TabIndex = 3;
            // 
            // pnlWizard1
            // 
            this.pnlWizard1.BackColor = System.Drawing.Color.White;
            this.pnlWizard1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.pnlWizard1.Location = new System.Drawing.Point(17, 38);
            this.pnlWizard1.Name = "pnlWizard1";
            this.pnlWizard1.Size = new System.Drawing.Size(118, 75);
            this.pnlWizard1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnBack);
            this.pnlBottom.Controls.Add(this.btnNext);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.lklblUseAdvanced);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 223);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(450, 45);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Active = true;
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnBack.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnBack.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnBack.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.ForeColor = System.Drawing.Color.Black;
            this.btnBack.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnBack.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnBack.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnBack.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnBack.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBack.ImageDisable = null;
            this.btnBack.ImageFocus = null;
            this.btnBack.ImageHover = null;
            this.btnBack.ImageNormal = null;
            this.btnBack.Location = new System.Drawing.Point(231, 13);
            this.btnBack.Name = "btnBack";
            this.btnBack.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnBack.NormalColorA = System.Drawing.Color.White;
            this.btnBack.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnBack.Size = new System.Drawing.Size(65, 21);
            this.btnBack.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnBack.TabIndex = 0;
            this.btnBack.Text = "< Back";
            this.btnBack.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNext
            // 
            this.btnNext.Active = false;
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnNext.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnNext.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnNext.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnNext.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnNext.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnNext.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnNext.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.ImageDisable = null;
            this.btnNext.ImageFocus = null;
            this.btnNext.ImageHover = null;
            this.btnNext.ImageNormal = null;
            this.btnNext.Location = new System.Drawing.Point(373, 13);
            this.btnNext.Name = "btnNext";
            this.btnNext.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnNext.NormalColorA = System.Drawing.Color.White;
            this.btnNext.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnNext.Size = new System.Drawing.Size(65, 21);
            this.btnNext.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next >";
            this.btnNext.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Active = true;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonStyle = MelroRen.ZaprButtons.ZpNormalButton.ButtonStyles.Rectangle;
            this.btnCancel.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btnCancel.FocusColorWithMouse = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(183)))), ((int)(((byte)(59)))));
            this.btnCancel.FocusColorWithoutMouse = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(184)))), ((int)(((byte)(233)))));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.GradientStyle = MelroRen.ZaprButtons.ZpNormalButton.GradientStyles.Vertical;
            this.btnCancel.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnCancel.HoverColorA = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnCancel.HoverColorB = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(225)))), ((int)(((byte)(218)))));
            this.btnCancel.ImageAligns = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.ImageDisable = null;
            this.btnCancel.ImageFocus = null;
            this.btnCancel.ImageHover = null;
            this.btnCancel.ImageNormal = null;
            this.btnCancel.Location = new System.Drawing.Point(302, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(102)))));
            this.btnCancel.NormalColorA = System.Drawing.Color.White;
            this.btnCancel.NormalColorB = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(203)))));
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.SmoothingQuality = MelroRen.ZaprButtons.ZpNormalButton.SmoothingQualities.AntiAlias;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAligns = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lklblUseAdvanced
            // 
            this.lklblUseAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lklblUseAdvanced.AutoSize = true;
            this.lklblUseAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.lklblUseAdvanced.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lklblUseAdvanced.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(113)))), ((int)(((byte)(113)))));
            this.lklblUseAdvanced.Location = new System.Drawing.Point(13, 16);
            this.lklblUseAdvanced.Name = "lklblUseAdvanced";
            this.lklblUseAdvanced.Size = new System.Drawing.Size(98, 14);
            this.lklblUseAdvanced.TabIndex = 3;
            this.lklblUseAdvanced.TabStop = true;
            this.lklblUseAdvanced.Text = "Advanced Mode";
            // 
            // pnlTitle
            // 
            this.pnlTitle.Description = "";
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitle.ForeColor = System.Drawing.Color.Black;
            this.pnlTitle.HelpLink = "help/share_wizard.aspx";
            this.pnlTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.ShareInfo = "";
            this.pnlTitle.ShowLink = true;
            this.pnlTitle.Size = new System.Drawing.Size(450, 45);
            this.pnlTitle.TabIndex = 2;
            this.pnlTitle.TitleImageType = MelroRen.General.PanelTitle.IamgeType.Arrow;
            this.pnlTitle.TitleName = "Share";
            this.pnlTitle.ZaprURL = null;
            // 
            // BasicShareWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWizard6);
            this.Controls.Add(this.pnlWizard5);
            this.Controls.Add(this.pnlWizard4);
            this.Controls.Add(this.pnlWizard3);
            this.Controls.Add(this.pnlWizard2);
            this.Controls.Add(this.pnlWizard1);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTitle);
            this.Name = "BasicShareWizard";
            this.Size = new System.Drawing.Size(450, 268);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
        
    }
}
