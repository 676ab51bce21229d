/*
 * Lets the user name this computer and registers that name for the given device with the service.
 * The text box starts with the machine name. OK sends the trimmed name with the user's addresses,
 * the program version and a PC key. Only a positive answer writes the device ID and name into the
 * settings, the user info and the app shell, and then closes the dialog with OK. An empty name, a
 * failed call or a non-positive answer leaves the dialog open, and Cancel closes it with nothing
 * stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvteNix.Global;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

namespace EvteNix
{
    /// <summary>
    /// Registers this computer as a new device of the user: the name typed is given to the
    /// service (UpdateDeviceName_r) and kept in the settings and the local database.
    /// </summary>
    public class AddDeviceForm : Form
    {
        private TextBox tbxDeviceName;
        /// <summary>
        /// Used only to derive the PC key sent with the name.
        /// </summary>
        private string _UserName;
        private int _UserID;
        /// <summary>
        /// Sent with the name and, after a positive answer, written to the settings, the user info
        /// and the app shell.
        /// </summary>
        private int _DeviceID;
        /// <summary>
        /// Supplies the addresses for the call and is updated in place after success, so the
        /// caller's object carries the new device ID and name.
        /// </summary>
        private UserInstanceInfo _UserInfo;

        public AddDeviceForm(string userName, int userID, int deviceID, UserInstanceInfo userInfo)
        {
            _UserName = userName;
            _UserID = userID;
            _DeviceID = deviceID;
            _UserInfo = userInfo;

            this.Text = local.getString("Form", "AddDevice_Title");
            this.Icon = MelroRen.Images.Images.GetAppIcon();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(340, 110);

            Label lblTitle = new Label();
            lblTitle.Location = new Point(12, 12);
            lblTitle.AutoSize = true;
            lblTitle.Text = local.getString("Form", "AddDevice_Panel_Title");
            tbxDeviceName = new TextBox();
            tbxDeviceName.Location = new Point(12, 36);
            tbxDeviceName.Width = 316;
            // Caps typed input at 50 characters, while the default below is the machine name.
            tbxDeviceName.MaxLength = 50;
            tbxDeviceName.Text = Environment.MachineName;

            Button btnOK = new Button();
            btnOK.Location = new Point(172, 72);
            btnOK.Text = local.getString("Form", "AddDevice_Button_OK");
            // OK has no DialogResult of its own, so clicking it doesn't close the form;
            // btnOK_Click closes it only by setting DialogResult after success.
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Location = new Point(254, 72);
            btnCancel.Text = local.getString("Form", "AddDevice_Button_Cancel");
            // Cancel closes without calling the service, so nothing is stored.
            btnCancel.DialogResult = DialogResult.Cancel;
            // Enter presses OK and Esc presses Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { lblTitle, tbxDeviceName, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string deviceName = tbxDeviceName.Text.Trim();
            // A blank or whitespace-only name leaves the dialog open with no message.
            if (deviceName.Length == 0)
                return;
            try
            {
                // The second address is the RCS address in RCS mode and the private IP otherwise.
                int result = SingleInstance.GetZWSInstance().UpdateDeviceName_r(_UserID, _DeviceID, deviceName,
                    _UserInfo.PublicIPAddress, _UserInfo.IsRCSMode ? _UserInfo.RCSAddress : _UserInfo.PrivateIPAddress,
                    Application.ProductVersion, Library.getPCKey(_UserName, _DeviceID));
                // Zero or a negative answer keeps the dialog open with nothing saved and no
                // message.
                if (result <= 0)
                    return;
            }
            catch (Exception ex)
            {
                TraceLog.WriteToExceptionLog("AddDeviceForm-UpdateDeviceName: " + ex.Message);
                // After an exception, only the log records it; the dialog stays open.
                return;
            }
            ZaprSettings settings = SingleInstance.GetRalvobexSetting();
            settings.DeviceID = _DeviceID;
            settings.DeviceFriendlyName = deviceName;
            _UserInfo.DeviceID = _DeviceID;
            _UserInfo.DeviceName = deviceName;
            SingleInstance.GetAppShell().SetPropertyValue(Library.SylelorUserDeviceName, deviceName);
            // The device ID is stored as its decimal string, e.g. 42 becomes "42".
            SingleInstance.GetAppShell().SetPropertyValue(Library.SylelorUserDeviceGUID, _DeviceID.ToString());
            // Setting DialogResult on a modal form closes it with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
