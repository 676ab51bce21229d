/*
 * Shows a borderless, topmost popup that slides up from the bottom-right corner of the screen's
 * work area, stays for a set time, then slides back down. It displays either a text message with
 * an icon or a web page. ShowNotify fills the content through UpdateContent: text starts the slide
 * at once through ShowForm, while a page is navigated first and ShowForm runs from the browser's
 * DocumentCompleted handler with the stored times. One WinForms timer drives OnTimer, whose work
 * and interval depend on _state, using step sizes that ShowForm computes. HideNotify ends any
 * phase, clears the current message and hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelroRen.Images;
using Sylelor.ContentSharing.Common;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Shell;

namespace EvteNix
{
    /// <summary>
    /// MessageNotifyForm - A popup notification form we use to 
    /// show messages to the user in a non obtrusive way
    /// similar to the ones used by Instant Messaging applications
    /// </summary>
    public class MessageNotifyForm : Form
    {
        // Declare our states
        /// <summary>
        /// States the notification window can be in
        /// </summary>		
        public enum MessageNotifyFormStates
        {
            /// <summary>
            /// In hidden the timer is stopped and the form is not shown. Appearing and disappearing
            /// are the sliding phases stepped by OnTimer. Visible is the stay phase, which a single
            /// timer tick ends.
            /// </summary>
            hidden,
            appearing,
            visible,
            disappearing,
            navigating
        }

        protected MessageNotifyFormStates 	_state;
        /// <summary>
        /// Refreshed on each ShowForm; its Bottom is the fixed edge the form slides up from and
        /// back down to.
        /// </summary>
        protected Rectangle 		WorkAreaRectangle;
        protected Timer				timer;
        protected Size				sizeNotifyForm;
        /// <summary>
        /// iShowEvents, iHideEvents and iVisibleEvents are timer intervals in milliseconds; the two
        /// increments are pixels added to or taken from the height on each slide tick.
        /// </summary>
        protected int				iShowEvents;
        protected int				iHideEvents;
        protected int				iVisibleEvents;
        protected int				iIncrementShow;
        protected int				iIncrementHide;

        /// <summary>
        /// The message being shown; HideNotify sets it to null, which stops a page that finishes
        /// loading later from reopening the form.
        /// </summary>
        protected ZaprClientMsg msgNotify;
        // Used to delay showing the form ...
        protected int iTimeShow;
        /// <summary>
        /// Together with iTimeShow, these are written only on the web-page path of ShowNotify and
        /// read back when the page has loaded.
        /// </summary>
        protected int iTimeStay;
        protected int iTimeHide;

        /// <summary>
        /// Returns the current state of the notification window. Possibly useful if
        /// the state is "navigating" so we can take some action when the user clicks
        /// on a link in the notification window.
        /// </summary>		
        public MessageNotifyFormStates State
        {
            get { return _state; }
        }

        /// <summary>
        /// Raw API Call to show the window *without* activating/taking focus!
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="nCmdShow"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);



        /// <summary>
        /// Dispose of event handlers and clear up resources.
        /// </summary>
        public MessageNotifyForm()
        {
            InitializeComponent();
            // The window slides in and out from its designed size; it starts hidden.
            sizeNotifyForm = this.Size;
            _state = MessageNotifyFormStates.hidden;
            timer = new Timer();
            timer.Tick += new EventHandler(OnTimer);
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            local.evtLanguageChange.OnLanguageChange += new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            // Under a process named devenv the Load handler is not attached, so OnLanguageChange
            // does not run on the first Load.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
                Load += new EventHandler(Load_InitLanguage);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks from the language event before the components are disposed, so the event no
            // longer references this form.
            Dispose_Language(disposing);

             if (disposing && (components != null))
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlContentFrm = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlTextContentFrm = new MelroRen.General.FlickerFreePanel(this.components);
            this.lklbMsgText = new System.Windows.Forms.LinkLabel();
            this.flickerFreePanel1 = new MelroRen.General.FlickerFreePanel(this.components);
            this.pctxMsgIcon = new System.Windows.Forms.PictureBox();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.pnlCloseFrm = new MelroRen.General.FlickerFreePanel(this.components);
            this.pnlContentFrm.SuspendLayout();
            this.pnlTextContentFrm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContentFrm
            // 
            this.pnlContentFrm.BackColor = System.Drawing.Color.Transparent;
            this.pnlContentFrm.Controls.Add(this.pnlTextContentFrm);
            this.pnlContentFrm.Controls.Add(this.webBrowser);
            this.pnlContentFrm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContentFrm.Location = new System.Drawing.Point(11, 35);
            this.pnlContentFrm.Name = "pnlContentFrm";
            this.pnlContentFrm.Size = new System.Drawing.Size(272, 30);
            this.pnlContentFrm.TabIndex = 0;
            // 
            // pnlTextContentFrm
            // 
            this.pnlTextContentFrm.Controls.Add(this.lklbMsgText);
            this.pnlTextContentFrm.Controls.Add(this.flickerFreePanel1);
            this.pnlTextContentFrm.Controls.Add(this.pctxMsgIcon);
            this.pnlTextContentFrm.Location = new System.Drawing.Point(16, 0);
            this.pnlTextContentFrm.Name = "pnlTextContentFrm";
            this.pnlTextContentFrm.Size = new System.Drawing.Size(117, 30);
            this.pnlTextContentFrm.TabIndex = 1;
            // 
            // lklbMsgText
            // 
            this.lklbMsgText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lklbMsgText.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(146)))), ((int)(((byte)(220)))));
            this.lklbMsgText.Location = new System.Drawing.Point(23, 0);
            this.lklbMsgText.Name = "lklbMsgText";
            this.lklbMsgText.Size = new System.Drawing.Size(94, 30);
            this.lklbMsgText.TabIndex = 2;
            this.lklbMsgText.TabStop = true;
            this.lklbMsgText.Text = "linkLabel1";
            this.lklbMsgText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklbMsgText_LinkClicked);
            // 
            // flickerFreePanel1
            // 
            this.flickerFreePanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flickerFreePanel1.Location = new System.Drawing.Point(18, 0);
            this.flickerFreePanel1.Name = "flickerFreePanel1";
            this.flickerFreePanel1.Size = new System.Drawing.Size(5, 30);
            this.flickerFreePanel1.TabIndex = 1;
            // 
            // pctxMsgIcon
            // 
            this.pctxMsgIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pctxMsgIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pctxMsgIcon.Location = new System.Drawing.Point(0, 0);
            this.pctxMsgIcon.Name = "pctxMsgIcon";
            this.pctxMsgIcon.Size = new System.Drawing.Size(18, 30);
            this.pctxMsgIcon.TabIndex = 0;
            this.pctxMsgIcon.TabStop = false;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(177, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(92, 30);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // pnlCloseFrm
            // 
            this.pnlCloseFrm.BackColor = System.Drawing.Color.Transparent;
            this.pnlCloseFrm.BackgroundImage = global::EvteNix.Properties.Resources.message_x;
            this.pnlCloseFrm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlCloseFrm.Location = new System.Drawing.Point(274, 8);
            this.pnlCloseFrm.Name = "pnlCloseFrm";
            this.pnlCloseFrm.Size = new System.Drawing.Size(9, 9);
            this.pnlCloseFrm.TabIndex = 1;
            this.pnlCloseFrm.Click += new System.EventHandler(this.pnlCloseFrm_Click);
            // 
            // MessageNotifyForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.BackgroundImage = global::EvteNix.Properties.Resources.message_bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(294, 70);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCloseFrm);
            this.Controls.Add(this.pnlContentFrm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageNotifyForm";
            this.Padding = new System.Windows.Forms.Padding(11, 35, 11, 5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NotifyForm";
            this.TopMost = true;
            this.pnlContentFrm.ResumeLayout(false);
            this.pnlTextContentFrm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctxMsgIcon)).EndInit();
            this.ResumeLayout(false);
        }


        private System.ComponentModel.IContainer components;
        private MelroRen.General.FlickerFreePanel pnlContentFrm;
        private MelroRen.General.FlickerFreePanel pnlCloseFrm;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.PictureBox pctxMsgIcon;
        private MelroRen.General.FlickerFreePanel flickerFreePanel1;
        private System.Windows.Forms.LinkLabel lklbMsgText;
        private MelroRen.General.FlickerFreePanel pnlTextContentFrm;

        #region Call Once Methods

        protected void Dispose_Language(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly built delegate works because delegates compare equal by target
                // and method, so this undoes the subscription made in the constructor.
                local.evtLanguageChange.OnLanguageChange -= new LanguageChangeEvent.LanguageChangeDelegate(OnLanguageChange);
            }
        }


        private void Load_InitLanguage(object sender, EventArgs e)
        {
            OnLanguageChange();
            // Detaches itself after the first run, so later Load events do not reapply the
            // language.
            Load -= Load_InitLanguage;
        }


        public void OnLanguageChange()
        {
            // Passing false refreshes the text and icon of a text message but never navigates the
            // browser again, so a page already shown is not reloaded.
            if(msgNotify != null)
                UpdateContent(msgNotify, false);

            local.ApplyFontStyle(new object[] { this.lklbMsgText }, "08");
        }
        #endregion

        //note: DocumentComplete can fire even when you have not navigated to the
        //page by using HTTPOpen (like setting webBrowser.URL) because about:blank
        //is the default. If you don't cancel that first load you will have the form
        //showing and navigating the previous URL almost immediately.
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The null test ignores loads that happen with no message, such as after HideNotify
            // cleared it.
            if (msgNotify != null)
            {
                ShowForm(iTimeShow, iTimeStay, iTimeHide);
            }
        }

        private void webBrowser_NewWindow(string URL, int Flags, string TargetFrameName, ref object PostData, string Headers, ref bool Processed)
        {
            try
            {
                if (msgNotify != null && IsWebLink(msgNotify.Link))
                {
                    System.Diagnostics.Process.Start(msgNotify.Link);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Set in finally, so Processed is true whether the link opened, was refused by
                // IsWebLink or made Process.Start throw.
                Processed = true;
            }
        }

        private void ShowForm(int iTimeToShow, int iTimeToStay, int iTimeToHide)
        {

            // Passing the last work area picks the screen from the rectangle of the previous show.
            WorkAreaRectangle = Screen.GetWorkingArea(WorkAreaRectangle);

            iVisibleEvents = iTimeToStay;

            int Events;

            // Splits the slide into at most one step per pixel of height and about 10 ms per step.
            // With 2000 ms and height 70, Events = min(200, 70) = 70, the interval is 2000 / 70 =
            // 28 ms and each step adds 70 / 70 = 1 px.
            if (iTimeToShow > 10)
            {
                Events = Math.Min(iTimeToShow / 10, sizeNotifyForm.Height);
                iShowEvents = iTimeToShow / Events;
                iIncrementShow = sizeNotifyForm.Height / Events;
            }
            else
            {
                // At 10 ms or less the whole height is added in one 10 ms tick, so the form
                // appears at once.
                iShowEvents = 10;
                iIncrementShow = sizeNotifyForm.Height;
            }

            if (iTimeToHide > 10)
            {
                Events = Math.Min(iTimeToHide / 10, sizeNotifyForm.Height);
                iHideEvents = iTimeToHide / Events;
                iIncrementHide = sizeNotifyForm.Height / Events;
            }
            else
            {
                iHideEvents = 10;
                iIncrementHide = sizeNotifyForm.Height;
            }

            // A call while the form is already up does not restart the slide. Appearing just keeps
            // going, while visible and disappearing restart the stay time.
            switch (_state)
            {
                case MessageNotifyFormStates.hidden:

                    _state = MessageNotifyFormStates.appearing;

                    // Starts at zero height with its top on the work area's bottom edge, 17 px in
                    // from the right; OnTimer grows it upward.
                    this.SetBounds(WorkAreaRectangle.Right - sizeNotifyForm.Width - 17,
                                              WorkAreaRectangle.Bottom - 1,
                                              sizeNotifyForm.Width, 0);

                    timer.Interval = iShowEvents;
                    timer.Start();
                    try
                    {
                        // 4 is SW_SHOWNOACTIVATE, which shows the window without taking focus from
                        // the active window.
                        ShowWindow(this.Handle, 4);
                    }
                    catch (EntryPointNotFoundException)
                    {
                        // Mono has no user32 ShowWindow; the window is shown the plain way.
                        this.Show();
                    }
                    break;

                case MessageNotifyFormStates.appearing:
                    
                    this.Refresh();
                    break;

                case MessageNotifyFormStates.visible:

                    // Restarting the timer makes the stay period count again from now.
                    timer.Stop();
                    timer.Interval = iVisibleEvents;
                    timer.Start();
                    
                    this.Refresh();
                    break;

                case MessageNotifyFormStates.disappearing:

                    // Cancels the slide-out by snapping back to full height and starting a fresh
                    // stay period.
                    timer.Stop();

                    _state = MessageNotifyFormStates.visible;

                    this.SetBounds(WorkAreaRectangle.Right - sizeNotifyForm.Width - 17,
                                    WorkAreaRectangle.Bottom - sizeNotifyForm.Height - 1,
                                    sizeNotifyForm.Width, sizeNotifyForm.Height);
                    
                    timer.Interval = iVisibleEvents;
                    timer.Start();
                    
                    this.Refresh();
                    break;
            }
        }


        /// <summary>
        /// Display the notification window
        /// </summary>
        /// <param name="msg">Message to display</param>
        /// <param name="iTimeToShow">Milliseconds to move the window in</param>
        /// <param name="iTimeToStay">Milliseconds to display the window</param>
        /// <param name="iTimeToHide">Milliseconds to move the window out</param>
        public void ShowNotify(ZaprClientMsg msg, int iTimeToShow, int iTimeToStay, int iTimeToHide)
        {
            msgNotify = msg;

            if (!UpdateContent(msg, true))
            {
                iTimeShow = iTimeToShow;
                iTimeStay = iTimeToStay;
                iTimeHide = iTimeToHide;
                return;
            }

            ShowForm(iTimeToShow, iTimeToStay, iTimeToHide);            
        }

        public void HideNotify()
        {
            // Does nothing when already hidden; otherwise it works from any state, including
            // mid-slide.
            if (MessageNotifyFormStates.hidden != _state)
            {
                msgNotify = null;
                timer.Stop();
                _state = MessageNotifyFormStates.hidden;
                this.Hide();
            }
        }

        // This function does the appearing/disappearing of the window
        protected void OnTimer(Object obj, EventArgs ea)
        {
            switch (_state)
            {
                case MessageNotifyFormStates.appearing:
                    // Each tick moves the top up by iIncrementShow and adds the same height, so
                    // the bottom edge stays put. Integer steps can overshoot: with height 70 and
                    // 23 steps the increment is 3 and heights run 0, 3, … 69, 72. The next tick
                    // then lands in the else branch, which sets the height back to 70.
                    if (Height < sizeNotifyForm.Height)
                    {
                        this.SetBounds(Left, Top - iIncrementShow,
                                       Width, Height + iIncrementShow);
                    }
                    else
                    {
                        timer.Stop();

                        // A window manager may have started the window taller than asked, so the
                        // last step also puts its bottom back on the work area's.
                        this.SetBounds(Left, WorkAreaRectangle.Bottom - sizeNotifyForm.Height - 1, Width, sizeNotifyForm.Height);

                        timer.Interval = iVisibleEvents;

                        _state = MessageNotifyFormStates.visible;

                        timer.Start();
                    }
                    break;

                case MessageNotifyFormStates.visible:

                    // A tick while visible means the whole stay interval has passed, so the timer
                    // switches to the hide interval and the slide-out begins.
                    timer.Stop();

                    timer.Interval = iHideEvents;

                    _state = MessageNotifyFormStates.disappearing;

                    timer.Start();

                    break;

                case MessageNotifyFormStates.disappearing:

                    // Moves the top down and shrinks the height by iIncrementHide until the top
                    // reaches the work area's bottom, then hides the form and clears the message.
                    if (Top < WorkAreaRectangle.Bottom)
                    {
                        this.SetBounds(Left, Top + iIncrementHide,
                                        Width, Height - iIncrementHide);
                    }
                    else
                    {
                        HideNotify();
                    }
                    break;
            }
        }

        private void pnlCloseFrm_Click(object sender, EventArgs e)
        {
            HideNotify();
        }

        private bool UpdateContent(ZaprClientMsg msg, bool bUpdatePage)
        {
            // A message with no ContentLink is shown as text with an icon, and true tells
            // ShowNotify it can slide in at once.
            if (msg.ContentLink == null || msg.ContentLink.Length == 0)
            {
                webBrowser.Dock = DockStyle.None;
                webBrowser.Visible = false;

                pnlTextContentFrm.Dock = DockStyle.Fill;
                pnlTextContentFrm.Visible = true;
                
                // Icon values 0, 1 and 2 take the image from GetMsgSysIcon, GetMsgUserIcon and
                // GetMsgGroupIcon; any other value leaves no image.
                switch (msg.Icon)
                {
                    case 0:
                        pctxMsgIcon.Image = Images.GetMsgSysIcon();
                        break;
                    case 1:
                        pctxMsgIcon.Image = Images.GetMsgUserIcon();
                        break;
                    case 2:
                        pctxMsgIcon.Image = Images.GetMsgGroupIcon();
                        break;
                    default:
                        pctxMsgIcon.Image = null;
                        break;
                }
                lklbMsgText.Text = msg.Content;
                return true;
            }
            else
            {
                // With a ContentLink the result is always false. Only when bUpdatePage is true
                // does it swap the browser in and start navigation, whose DocumentCompleted then
                // shows the form.
                if (bUpdatePage)
                {
                    pnlTextContentFrm.Dock = DockStyle.None;
                    pnlTextContentFrm.Visible = false;

                    webBrowser.Dock = DockStyle.Fill;
                    webBrowser.Visible = true;
                    webBrowser.Navigate(msg.ContentLink);
                }
            }
            return false;
        }

        private void lklbMsgText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the message's Link, not the label text, and only for http or https; errors
                // from Process.Start are swallowed.
                if (msgNotify != null && msgNotify.Link != null && msgNotify.Link.Length > 0 && IsWebLink(msgNotify.Link))
                {
                    System.Diagnostics.Process.Start(msgNotify.Link);
                }
            }
            catch (Exception)
            {
                
            }
        }

        private static bool IsWebLink(string link)
        {
            Uri uri;
            // Accepts only absolute http or https URIs: a relative path such as /page, or a file:
            // URI, gives false.
            return Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }
}
