/*
 * Issues an electronic dosimeter to a person and records the issue in the database. The user
 * resolves a person from the registration-number box by typing, pressing Enter, leaving the box or
 * using the find dialog, and may pick a device threshold. Issue then reads the connected device,
 * checks it against the database, writes the wearer to the device and stores an issue row plus a
 * status row. Client and DeviceThreshold are the shared state every handler reads and replaces.
 * DeviceThreshold also mirrors the static EPDDeviceThreshold.SelectedDeviceThreshold, so an
 * earlier choice is preloaded when the form is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DosiBase.Classes;
using Newtonsoft.Json;

namespace DosiBase.Forms
{
    public partial class EPDsIssueAdd : Form
    {
        /// <summary>
        /// The person currently resolved from the registration box. The constructor and every
        /// handler read Client.RegNo, so it must not be null; a null RegNo means no person is
        /// selected.
        /// </summary>
        private vClient Client;
        /// <summary>
        /// Created anew on each Issue click.
        /// </summary>
        private EPD Epd;

        /// <summary>
        /// Captured after InitializeComponent so that SwitchStatussEPD's default case can restore
        /// the label's designer look.
        /// </summary>
        Color InitialBackColor;
        string InitialText;

        /// <summary>
        /// Null, or an id that is not positive, means no threshold is chosen; the issue row then
        /// stores a null threshold id.
        /// </summary>
        private tEPDsDeviceThresholds DeviceThreshold;

        public EPDsIssueAdd(vClient client)
        {
            InitializeComponent();
            
            // With no title-bar buttons, the dialog closes only through bClose or Escape, since
            // bClose is the CancelButton.
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            
            this.Text = Program.Translate(this.Text);

            // Runs before the name and registration boxes are filled, so only designer captions
            // are translated.
            foreach (Control control in this.Controls)
            {
                control.Text = Program.Translate(control.Text);
            }

            this.Client = client;
            // Setting tbRegNo.Text fires tbRegNo_TextChanged, which queries the database again and
            // replaces Client with the matching row or an empty vClient.
            if (this.Client.RegNo != null)
            {
                tbName.Text = this.Client.Name;
                tbRegNo.Text = this.Client.RegNo;
            }

            InitialBackColor = lStatussEPD.BackColor;
            InitialText = lStatussEPD.Text;

            FillDeviceThreshold();
        }

        /// <summary>
        /// Codes: 1 is failure in red, 2 is ready in yellow, 3 is success in green, and any other
        /// value restores the initial look. Refresh repaints at once, because the Issue handler
        /// blocks the UI thread during device and database work.
        /// </summary>
        private void SwitchStatussEPD(int status)
        {
            switch (status)
            {
                case 1:
                    lStatussEPD.Text = Program.Translate("FAILED");
                    lStatussEPD.BackColor = Color.Red;
                    break;
                case 2:
                    lStatussEPD.Text = Program.Translate("READY");
                    lStatussEPD.BackColor = Color.Yellow;
                    break;
                case 3:
                    lStatussEPD.Text = Program.Translate("SUCCESS");
                    lStatussEPD.BackColor = Color.Green;
                    break;
                default:
                    lStatussEPD.Text = InitialText;
                    lStatussEPD.BackColor = InitialBackColor;
                    break;
            }
            this.Refresh();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bIssue_Click(object sender, EventArgs e)
        {
            try
            {
                if (Client.RegNo == null)
                {
                    SwitchStatussEPD(1);
                    tbRegNo.SelectAll();
                    tbRegNo.Focus();
                    MessageBox.Show(Program.Translate("Person not found!"));
                    return;
                }

                // Opened on the port in Program.comNoString.
                Epd = new EPD(Program.comNoString);

                // Connection is read from Program.EpdStack, not from the new Epd object.
                if (!Program.EpdStack.EpdConnected)
                {
                    MessageBox.Show(Program.Translate("Dosimeter not found!"));
                    return;
                }

                DateTime dateDue = Epd.CalDueDate();
                // An expired calibration date only warns, and only when CheckEPDCalibration is
                // set; answering Yes continues the issue.
                if (Program.CheckEPDCalibration && dateDue < DateTime.Now)
                {
                    DialogResult dlMessage = MessageBox.Show(Program.Translate("Dosimeter calibration date is expired! Continue?"),
                        "Dosibase",
                        MessageBoxButtons.YesNo);

                    if (dlMessage == DialogResult.No)
                        return;
                }

                //connect to EPD
                Epd.InitDevice();

                // A DeviceID of 0 after InitDevice is treated as no device answering.
                if (Epd.DeviceID == 0)
                {
                    SwitchStatussEPD(1);
                    MessageBox.Show(Program.Translate("EPD not found!"));
                    return;
                }

                this.tbNo.Text = Epd.DeviceID.ToString();
                this.tbType.Text = Epd.EPDTypeName;
                this.tbHardVersion.Text = Epd.HardVersion.ToString();
                this.tbSoftVersion.Text = Epd.SoftVersion.ToString();

                //show data
                this.Refresh();

                //check for deleted epd
                var tEPDs = Program.dc.ExecuteQuery<vEPD>("SELECT * FROM vEPDs a WITH (NOLOCK) WHERE a.No = " + Epd.DeviceID.ToString()).ToList();
                // Exactly one vEPDs row must match the device number, because its Did is what the
                // issue row stores.
                if (tEPDs.Count == 0)
                {
                    SwitchStatussEPD(1);
                    MessageBox.Show(Program.Translate("EPD does not exist!  Please Add Dosimeter."));
                    return;
                }
                if (tEPDs.Count > 1)
                {
                    SwitchStatussEPD(1);
                    MessageBox.Show(Program.Translate("There are more than one EPD with this NO in system!"));
                    return;
                }

                //check for already issued
                var tEPDIssue = Program.dc.ExecuteQuery<vEPDIssue>("SELECT TOP 1 * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.No = " + Epd.DeviceID.ToString() + " ORDER BY a.Kad DESC").ToList();
                // Reads only the newest issue row by Kad. A Statuss of "I", the same value this
                // form writes, blocks the issue and names the current holder.
                if (tEPDIssue.Count > 0 && tEPDIssue.First().Statuss == "I")
                {
                    SwitchStatussEPD(1);
                    MessageBox.Show(Program.Translate("EPD already issued!") + Environment.NewLine + Environment.NewLine + tEPDIssue.First().Name);
                    return;
                }

                SwitchStatussEPD(2);

                // Stays disabled from here on, including when a later step fails.
                this.bIssue.Enabled = false;

                if (Client.RegNo == null)
                {
                    SwitchStatussEPD(1);
                    tbRegNo.SelectAll();
                    tbRegNo.Focus();
                    MessageBox.Show(Program.Translate("Person not found!"));
                    return;
                }

                // Without ReIssue the wearer id is a 12-digit string: the four-digit year, then
                // month, day, hour and minute, each padded to two digits.
                DateTime dateTime = Program.GetSeverDateTime();
                string wearerId;
                if (Program.ReIssue)
                    wearerId = Client.RegNo;
                else
                    wearerId = dateTime.Year.ToString("D4") +
                                     dateTime.Month.ToString("D2") +
                                     dateTime.Day.ToString("D2") +
                                     dateTime.Hour.ToString("D2") +
                                     dateTime.Minute.ToString("D2");

                // Writes the wearer to the device; the returned status is stored only if the
                // device accepts the issue.
                var status = this.Epd.Issue(wearerId, this.Client.Name, DeviceThreshold);

                // When the device rejects the issue, nothing is written to the database.
                if (!Epd.IssueAccept())
                {
                    SwitchStatussEPD(1);
                    MessageBox.Show(Program.Translate("EPD cannot be issued!"));
                    return;
                }

                // If DeviceThreshold is null, the lifted comparison is false, so the id becomes
                // null just as it does for a non-positive id.
                long? deviceThresholdId = DeviceThreshold?.EPDDeviceThresholdId > 0 ? DeviceThreshold.EPDDeviceThresholdId : (long?)null;

                // The server time is read again here, so it can differ from the time used for the
                // wearer id. Result is the new issue id, which the status insert uses as its key.
                var insertId = Program.dc.pEPDsIssue(0, Client.Cid, tEPDs.First().Did, "I", Program.ProgramUser.Uid, Program.GetSeverDateTime(), deviceThresholdId).First().Result;
                // Dose alarms are stored as JSON text, or null when the device reported none.
                var alarmsJson = status.DoseAlarms != null ? JsonConvert.SerializeObject(status.DoseAlarms) : null;
                Program.dc.pEpdStatus_Insert(
                    insertId,
                    (uint)status.OperatingStatus,
                    (uint)status.FaultStatus,
                    (uint)status.AlarmStatus,
                    (short)status.IssueCount,
                    (short)status.FaultCode,
                    status.FaultCodeDecoded,
                    (uint)status.OtherBits,
                    alarmsJson);
                SwitchStatussEPD(3);
            }
            catch (Exception ex)
            {
                // Any exception from the device or the database marks the attempt failed, logs it
                // and shows its message.
                SwitchStatussEPD(1);
                Program.LogError(ex.Message);
                MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
            }
        }

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
                // Enter in the registration box resolves the person and is consumed here, so it
                // does not reach the form's default handling.
                if ((keyData == Keys.Return)  &&  ActiveControl == tbRegNo)
                {
                   UpdateClient();
                   return true;
                }

            return false;
        }
        /// <summary>
        /// Shared by the Enter key, leaving the box and the find dialog. It shows a message on no
        /// match, which the TextChanged lookup never does.
        /// </summary>
        private void UpdateClient()
        {
            Client = FindClient(tbRegNo.Text.Trim());

            if (Client.RegNo == null)
            {
                tbName.Text = ""; 
                tbRegNo.SelectAll();
                tbRegNo.Focus();
                MessageBox.Show(Program.Translate("Person not found!"));
            }
            else
            {
                // Rewriting the box with the stored RegNo fires TextChanged, which runs the lookup
                // once more.
                tbRegNo.Text = Client.RegNo;
                tbName.Text = Client.Name;
            }
        }

        private vClient FindClient(String RegNo)
        {
            // The value is passed as the {0} parameter. Only enabled rows of type 'U' match, and
            // the first of several matches is used.
            var tClients = Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients a WITH (NOLOCK) WHERE a.Enabled = 'T' AND a.Type = 'U' AND a.RegNo = {0}", RegNo).ToList();
            return tClients.Count > 0 ? tClients.First() : new vClient();
        }

        private void tbRegNo_Leave(object sender, EventArgs e)
        {
            // Skips the lookup when the text already matches, or when focus moved to Close or the
            // find button, so those clicks raise no "Person not found" message.
            if ((Client.RegNo != tbRegNo.Text.Trim())  &&  (ActiveControl != this.bClose)  && (ActiveControl != this.bRegNo))
                UpdateClient();
        }

        private void bRegNo_Click(object sender, EventArgs e)
        {
            // Needs an open Main form, whose lvImages list is handed to the find dialog.
            var images = (from f in Application.OpenForms.OfType<Main>() select f.lvImages).First();

            ClientsFind findForm = new ClientsFind(images, true, true);
            findForm.ShowDialog();
            // GoTo stays null when the find dialog closes without a choice.
            if (findForm.GoTo != null)
            {
                tbRegNo.Text = findForm.GoTo.RegNo;
                UpdateClient();
            }
            findForm.Dispose();

            tbRegNo.SelectAll();
            tbRegNo.Focus();
        }

        private void btnDeviceAlarmThreshold_Click(object sender, EventArgs e)
        {
            using (var thresholdSelectForm = new EPDsDeviceThresholdSelect())
            {
                if (thresholdSelectForm.ShowDialog() == DialogResult.OK)
                {
                    DeviceThreshold = thresholdSelectForm.SelectedDeviceThreshold;
                }
            }
            // The shared selection is written back even when the dialog was cancelled, keeping it
            // equal to DeviceThreshold.
            txtDeviceAlarmThreshold.Text = DeviceThreshold != null && DeviceThreshold.EPDDeviceThresholdId > 0
                                                ? DeviceThreshold.Description
                                                : string.Empty;
            EPDDeviceThreshold.SelectedDeviceThreshold = DeviceThreshold;
        }

        private void FillDeviceThreshold()
        {
            // Preloads only a shared selection with a positive id.
            if (EPDDeviceThreshold.SelectedDeviceThreshold != null
                && EPDDeviceThreshold.SelectedDeviceThreshold.EPDDeviceThresholdId > 0)
            {
                DeviceThreshold = EPDDeviceThreshold.SelectedDeviceThreshold;
                txtDeviceAlarmThreshold.Text = DeviceThreshold.Description;
            }
        }

        private void EPDsIssueAdd_Load(object sender, EventArgs e)
        {
            DeviceThresholdAutocomplete();
        }

        /// <summary>
        /// Suggestions hold every threshold description, read once when the form loads.
        /// </summary>
        private void DeviceThresholdAutocomplete()
        {
            AutoCompleteStringCollection source = new AutoCompleteStringCollection();
            source.AddRange(EPDDeviceThreshold.ReadEpdDeviceThresholds().Select(o => o.Description).ToArray());
            txtDeviceAlarmThreshold.AutoCompleteCustomSource = source;
            txtDeviceAlarmThreshold.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtDeviceAlarmThreshold.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        private void txtDeviceAlarmThreshold_Leave(object sender, EventArgs e)
        {
            // A blank box leaves the current selection unchanged. Text that matches no threshold
            // clears the box, DeviceThreshold and the shared selection.
            if (!string.IsNullOrWhiteSpace(txtDeviceAlarmThreshold.Text))
            {
                var selectedDeviceThreshold = EPDDeviceThreshold.ReadEpdDeviceThreshold(txtDeviceAlarmThreshold.Text);
                if (selectedDeviceThreshold != null)
                {
                    EPDDeviceThreshold.SelectedDeviceThreshold = selectedDeviceThreshold;
                    DeviceThreshold = selectedDeviceThreshold;
                }
                else
                {
                    txtDeviceAlarmThreshold.Text = string.Empty;
                    DeviceThreshold = null;
                    EPDDeviceThreshold.SelectedDeviceThreshold = null;
                }
            }
        }

        private void tbRegNo_TextChanged(object sender, EventArgs e)
        {
            // Runs a database query on every text change, so Client always follows the current
            // text and bIssue uses the last match.
            Client = FindClient(tbRegNo.Text.Trim());

            if (Client.RegNo == null)
            {
                tbName.Text = "";
            }
            else
            {
                tbName.Text = Client.Name;
            }
        }
    }
}
