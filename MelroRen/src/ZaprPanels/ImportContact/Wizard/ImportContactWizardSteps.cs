/*
 * Builds the wizard's step panels in code: two file steps that hold only a path box, the list of
 * found addresses with tick boxes and a total, and the closing step with the invite choice.
 * Panel7's static AddFileChooser builds the title, path box and Browse button for both file steps.
 * It returns the box that the wizard later reads. Texts come from the localization table when each
 * panel is created. The wizard calls ShowTotal after filling the grid and ShowResult whenever it
 * refreshes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvobex.ContentSharing.Localization;

namespace MelroRen.ZaprPanels.ImportContact.Wizard
{
    /// <summary>
    /// The MSN Hotmail step: the exported address-book file.
    /// </summary>
    public class ImportContactWizardPanel2 : UserControl
    {
        /// <summary>
        /// The wizard reads this box when moving onto the Finish step. It is filled by typing or by
        /// Browse.
        /// </summary>
        public TextBox _msnFileTxt;

        public ImportContactWizardPanel2()
        {
            _msnFileTxt = ImportContactWizardPanel7.AddFileChooser(this, "ImportContactWizard_Panel_2_lblBodyTitle");
        }
    }

    /// <summary>
    /// The Gmail step: the exported address-book file.
    /// </summary>
    public class ImportContactWizardPanel3 : UserControl
    {
        /// <summary>
        /// The wizard reads this box when moving onto the Finish step.
        /// </summary>
        public TextBox _gmailFileTxt;

        public ImportContactWizardPanel3()
        {
            _gmailFileTxt = ImportContactWizardPanel7.AddFileChooser(this, "ImportContactWizard_Panel_3_lblBodyTitle");
        }
    }

    /// <summary>
    /// The addresses found: a tick, the friend's name and the e-mail address, with select all.
    /// </summary>
    public class ImportContactWizardPanel7 : UserControl
    {
        /// <summary>
        /// Public so the wizard can clear and fill it. Column 0 holds the tick, 1 the name and 2
        /// the address, which is the order the wizard's Rows.Add uses.
        /// </summary>
        public DataGridView _dataGridView1;
        private Label lblTotal;

        public ImportContactWizardPanel7()
        {
            _dataGridView1 = new DataGridView();
            _dataGridView1.Dock = DockStyle.Fill;
            // With no new-row line, Rows.Count is the number of real addresses, which ShowTotal
            // reports.
            _dataGridView1.AllowUserToAddRows = false;
            _dataGridView1.RowHeadersVisible = false;
            _dataGridView1.Columns.Add(new DataGridViewCheckBoxColumn());
            _dataGridView1.Columns.Add("FriendName", local.getString("Form", "ImportContactWizard_Panel_7_List_FriendName"));
            _dataGridView1.Columns.Add("Email", local.getString("Form", "ImportContactWizard_Panel_7_List_Email"));
            _dataGridView1.Columns[0].Width = 30;
            // The address column takes the width left after the 30-pixel tick column and the name
            // column.
            _dataGridView1.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            FlowLayoutPanel bar = new FlowLayoutPanel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 30;
            Button selectAll = new Button();
            selectAll.AutoSize = true;
            selectAll.Text = local.getString("Form", "ImportContactWizard_Button_SelectAll");
            selectAll.Click += delegate { SetAll(true); };
            Button deselectAll = new Button();
            deselectAll.AutoSize = true;
            deselectAll.Text = local.getString("Form", "ImportContactWizard_Button_DesSelectAll");
            deselectAll.Click += delegate { SetAll(false); };
            lblTotal = new Label();
            lblTotal.AutoSize = true;
            bar.Controls.AddRange(new Control[] { selectAll, deselectAll, lblTotal });

            Label title = new Label();
            title.Dock = DockStyle.Top;
            title.Text = local.getString("Form", "ImportContactWizard_Panel_7_lblBodyTitle");
            // Docking runs from the last-added control: the title takes the top, the bar the
            // bottom, and the grid fills the space between.
            this.Controls.Add(_dataGridView1);
            this.Controls.Add(bar);
            this.Controls.Add(title);
        }

        internal void ShowTotal()
        {
            // The count sits between two localized pieces of text. A grid of 12 rows shows the
            // first piece, then 12, then the second piece.
            lblTotal.Text = local.getString("Form", "ImportContactWizard_Total_Contact_1") + _dataGridView1.Rows.Count + local.getString("Form", "ImportContactWizard_Total_Contact_2");
        }

        private void SetAll(bool isChecked)
        {
            // Sets the tick cell of every row, including rows already in that state.
            foreach (DataGridViewRow row in _dataGridView1.Rows)
                row.Cells[0].Value = isChecked;
        }

        // A title, a file box and Browse on the step; returns the file box.
        internal static TextBox AddFileChooser(UserControl step, string titleKey)
        {
            Label title = new Label();
            // The title sits at y 12. The path box spans x 12 to 342 at y 40, and Browse starts at
            // x 350.
            title.Location = new Point(12, 12);
            title.AutoSize = true;
            title.Text = local.getString("Form", titleKey);
            TextBox file = new TextBox();
            file.Location = new Point(12, 40);
            file.Width = 330;
            Button browse = new Button();
            browse.Location = new Point(350, 38);
            browse.AutoSize = true;
            browse.Text = local.getString("Form", "ImportContactWizard_Button_Browse");
            browse.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // The list offers CSV files first, then every file.
                    dialog.Filter = "CSV (*.csv)|*.csv|*.*|*.*";
                    // The dialog is owned by the step. Cancelling leaves the typed path as it was,
                    // and using disposes the dialog after each use.
                    if (dialog.ShowDialog(step) == DialogResult.OK) file.Text = dialog.FileName;
                }
            };
            step.Controls.AddRange(new Control[] { title, file, browse });
            return file;
        }
    }

    /// <summary>
    /// The last step: how many addresses were imported, and whether to invite them.
    /// </summary>
    public class ImportContactWizardPanel9 : UserControl
    {
        /// <summary>
        /// Public and checked at start so the caller can read the choice from this one button. With
        /// only two buttons in the panel, unchecked means the second is chosen.
        /// </summary>
        public RadioButton _rbEmailOpt1;
        private RadioButton rbEmailOpt2;
        private Label lblBodyTitle;

        public ImportContactWizardPanel9()
        {
            lblBodyTitle = new Label();
            lblBodyTitle.Location = new Point(12, 12);
            lblBodyTitle.AutoSize = true;
            _rbEmailOpt1 = new RadioButton();
            _rbEmailOpt1.Location = new Point(12, 50);
            _rbEmailOpt1.AutoSize = true;
            _rbEmailOpt1.Checked = true;
            _rbEmailOpt1.Text = local.getString("Form", "ImportContactWizard_Panel_9_radio1Txt");
            rbEmailOpt2 = new RadioButton();
            rbEmailOpt2.Location = new Point(12, 76);
            rbEmailOpt2.AutoSize = true;
            rbEmailOpt2.Text = local.getString("Form", "ImportContactWizard_Panel_9_radio2Txt");
            this.Controls.AddRange(new Control[] { lblBodyTitle, _rbEmailOpt1, rbEmailOpt2 });
        }

        internal void ShowResult(int importedCount)
        {
            lblBodyTitle.Text = local.getString("Form", importedCount > 0 ? "ImportContactWizard_Panel_9_lblBodyTitle" : "ImportContactWizard_Panel_9_lblBodyTitle_Fail");
            // With no addresses imported, the failure title shows and both choices are hidden. Any
            // positive count shows the normal title and both choices.
            _rbEmailOpt1.Visible = rbEmailOpt2.Visible = importedCount > 0;
        }
    }
}
