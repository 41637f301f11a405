/*
 * The General tab of the preferences. Each control writes its setting the moment it changes. The
 * Load handler fills the controls with loading set, because setting their values raises the same
 * change events, and those must not write the settings back or save the document again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NWApp.DataDef;

namespace NWApp.Forms.Preferences
{
    /// <summary>
    /// The General tab of the preferences: pie chart labels, background, the PIN and whether
    /// documents are stored unprotected.
    /// </summary>
    public class GeneralPrefUC : UserControl
    {
        private CheckBox extendedLabelsCtl;
        private Label bgLbl;
        private ComboBox bgCtl;
        private Label pinLbl;
        private Button pinBtn;
        private CheckBox noPassCtl;
        private bool loading;

        public GeneralPrefUC()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            extendedLabelsCtl = new CheckBox();
            bgLbl = new Label();
            bgCtl = new ComboBox();
            pinLbl = new Label();
            pinBtn = new Button();
            noPassCtl = new CheckBox();
            SuspendLayout();

            extendedLabelsCtl.BackColor = Color.Transparent;
            extendedLabelsCtl.ForeColor = Color.Gray;
            extendedLabelsCtl.Location = new Point(30, 30);
            extendedLabelsCtl.Size = new Size(500, 22);
            extendedLabelsCtl.Text = "Show the item names in the labels of the pie charts";
            extendedLabelsCtl.Name = "extendedLabelsCtl";
            extendedLabelsCtl.CheckedChanged += new EventHandler(extendedLabelsCtl_CheckedChanged);

            bgLbl.BackColor = Color.Transparent;
            bgLbl.ForeColor = Color.Gray;
            bgLbl.Location = new Point(30, 72);
            bgLbl.Size = new Size(150, 20);
            bgLbl.Text = "Background:";

            bgCtl.DropDownStyle = ComboBoxStyle.DropDownList;
            bgCtl.Location = new Point(190, 70);
            bgCtl.Size = new Size(200, 21);
            bgCtl.Name = "bgCtl";
            bgCtl.Items.AddRange(new object[] { "Paper", "Paper (light)", "Paper (warm)", "Plain" });
            bgCtl.SelectedIndexChanged += new EventHandler(bgCtl_SelectedIndexChanged);

            pinLbl.BackColor = Color.Transparent;
            pinLbl.ForeColor = Color.Gray;
            pinLbl.Location = new Point(30, 114);
            pinLbl.Size = new Size(150, 20);
            pinLbl.Text = "Start-up PIN:";

            pinBtn.Location = new Point(190, 110);
            pinBtn.Size = new Size(200, 24);
            pinBtn.Text = "Set or change the PIN ...";
            pinBtn.Name = "pinBtn";
            pinBtn.Click += new EventHandler(pinBtn_Click);

            noPassCtl.BackColor = Color.Transparent;
            noPassCtl.ForeColor = Color.Gray;
            noPassCtl.Location = new Point(30, 156);
            noPassCtl.Size = new Size(560, 22);
            noPassCtl.Text = "Store documents unprotected (plain XML)";
            noPassCtl.Name = "noPassCtl";
            noPassCtl.CheckedChanged += new EventHandler(noPassCtl_CheckedChanged);

            Controls.Add(extendedLabelsCtl);
            Controls.Add(bgLbl);
            Controls.Add(bgCtl);
            Controls.Add(pinLbl);
            Controls.Add(pinBtn);
            Controls.Add(noPassCtl);
            Name = "GeneralPrefUC";
            Size = new Size(629, 410);
            Load += new EventHandler(GeneralPrefUC_Load);
            ResumeLayout(false);
        }

        private void GeneralPrefUC_Load(object sender, EventArgs e)
        {
            loading = true;
            extendedLabelsCtl.Checked = Properties.Settings.Default.ExtendedPieChartLabels;
            // The combo items are matched to Globals.APPBG_ENUM by position, so their order has to
            // match the enum's.
            bgCtl.SelectedIndex = (int)Globals.currentBG;
            noPassCtl.Checked = Properties.Settings.Default.NoPass;
            loading = false;
        }

        private void extendedLabelsCtl_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Properties.Settings.Default.ExtendedPieChartLabels = extendedLabelsCtl.Checked;
            Properties.Settings.Default.Save();
            // The new label choice is pushed to the open pie charts at once.
            MainForm.Instance.UpdatePieChartLabels();
        }

        private void bgCtl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 (nothing selected) is ignored.
            if (loading || bgCtl.SelectedIndex < 0)
                return;
            Globals.SwitchAppBg((Globals.APPBG_ENUM)bgCtl.SelectedIndex);
        }

        private void pinBtn_Click(object sender, EventArgs e)
        {
            // Opens the PIN dialog in CHANGE mode, not the OPEN mode used at start-up.
            PinForm pinForm = new PinForm();
            pinForm.SetSource(PINSource.CHANGE);
            pinForm.ShowDialog();
        }

        /// <summary>
        /// Documents are read and written in the chosen form from now on; the open document is
        /// written again at once in that form, so it can still be opened.
        /// </summary>
        private void noPassCtl_CheckedChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            // The setting is stored before the save below, because DataStore.Save reads NoPass to
            // choose the format.
            Properties.Settings.Default.NoPass = noPassCtl.Checked;
            Properties.Settings.Default.Save();
            try
            {
                // DataStore.Save does nothing when no document path is known. If it fails, the new
                // setting stays stored and only the message is shown.
                DataStore.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message + " - Unable to save the document!", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
