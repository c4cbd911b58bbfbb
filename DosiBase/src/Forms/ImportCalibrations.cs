/*
 * Turns raw comma-separated lines into dosimeter calibration records and sends them to the
 * database in two passes: a check and then a save. The constructor parses the lines and shows
 * them. Verify and Confirm both call ManageCalibrations, which packs every record into
 * space-separated strings, calls pImportCalibrations and replaces the list with the rows the
 * procedure returns. Each pass redraws the list, colouring rows by the status text that comes
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    public partial class ImportCalibrations : Form
    {
        List<String> Items;
        List<ImpCalibration> ImpCalibrations = new List<ImpCalibration>();

        public ImportCalibrations(List<String> items)
        {
            InitializeComponent();

            // With no control box and a fixed border, the Close button is the only way out.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            Text = Program.Translate(Text) + "...";
            CNo.Text = Program.Translate(CNo.Text);
            CCalibrated.Text = Program.Translate(CCalibrated.Text);
            CStatuss.Text = Program.Translate(CStatuss.Text);
            bVerify.Text = Program.Translate(bVerify.Text);
            bConfirm.Text = Program.Translate(bConfirm.Text);
            bClose.Text = Program.Translate(bClose.Text);

            Items = items;
            Items2ImpCalibrations();
            FillItems();

            bVerify.Enabled = true;
            bConfirm.Enabled = false;
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Items2ImpCalibrations()
        {
            // A line is skipped without notice if it has fewer than six fields, a short third
            // field, or a number or date that cannot be converted, since every error is caught
            // here.
            foreach (string item in Items)
            {
                try
                {
                    string[] temp = item.Split(new char[] { ',' });
                    // Only lines whose trimmed third field has "T" as its second character are
                    // imported; " QT" trims to "QT" and qualifies.
                    string nc0 = temp[2].Trim().Substring(1, 1);

                    if (nc0 == "T")
                    {
                        ImpCalibration ic = new ImpCalibration();

                        ic.No = Convert.ToInt32(temp[0]);
                        ic.Calibrated = WinRemsDateTime.ToDateTime(temp[4], temp[5]);
                        ic.Status = "";

                        ImpCalibrations.Add(ic);
                    }
                }
                catch { }
            }

            // Duplicate removal depends on how ImpCalibration defines equality.
            ImpCalibrations = ImpCalibrations.Distinct().ToList();
        }

        private void FillItems()
        {
            lvItems.BeginUpdate();

            lvItems.Items.Clear();

            foreach (ImpCalibration ic in ImpCalibrations)
            {
                // Numbers are padded to seven digits, so 123 is shown as 0000123.
                ListViewItem lvi = new ListViewItem(ic.No.ToString("D7"));

                lvi.SubItems.Add(ic.Calibrated.ToShortDateString() + " " + ic.Calibrated.ToLongTimeString());
                lvi.SubItems.Add(Program.Translate(ic.Status));

                // The raw status is compared, not its translation: blank leaves the row
                // uncoloured, "Success!" turns it light green, any other text turns it red with
                // white text.
                if (!Program.IsNullOrWhiteSpace(ic.Status) && ic.Status != "Success!")
                {
                    lvi.BackColor = System.Drawing.Color.Red;
                    lvi.ForeColor = System.Drawing.Color.White;
                }

                if (ic.Status == "Success!")
                {
                    lvi.BackColor = System.Drawing.Color.LightGreen;
                }

                lvItems.Items.Add(lvi);
            }

            lvItems.EndUpdate();
        }

        private void bVerify_Click(object sender, EventArgs e)
        {
            // F checks without saving. Confirm opens only after a check that ran (a failed one
            // leaves Verify open), and both buttons close after the T pass, so the import is saved once.
            bool verified = ManageCalibrations("F");
            bVerify.Enabled = !verified;
            bConfirm.Enabled = verified;
        }

        private void bConfirm_Click(object sender, EventArgs e)
        {
            // The result is ignored; both buttons are disabled whether or not the save succeeded.
            ManageCalibrations("T");
            bVerify.Enabled = false;
            bConfirm.Enabled = false; 
        }

        private bool ManageCalibrations(string Insert)
        {
            string serial = "";
            string year = "";
            string month = "";
            string day = "";
            string hour = "";
            string minute = "";
            string second = "";
            // The seven strings are parallel lists: position i in each describes the same record,
            // and each value is followed by a space, so records 5 and 12 give the serial string "5
            // 12 ".
            foreach (ImpCalibration ic in ImpCalibrations)
            {
                serial = serial + ic.No.ToString() + " ";
                year = year + ic.Calibrated.Year.ToString() + " ";
                month = month + ic.Calibrated.Month.ToString() + " ";
                day = day + ic.Calibrated.Day.ToString() + " ";
                hour = hour + ic.Calibrated.Hour.ToString() + " ";
                minute = minute + ic.Calibrated.Minute.ToString() + " ";
                second = second + ic.Calibrated.Second.ToString() + " ";
            }

            bool done = true;
            try
            {
                // The returned rows replace the list, so Confirm sends what Verify returned. On
                // failure the list is unchanged and false is returned, so Verify can be retried.
                ImpCalibrations = Program.dc.ExecuteQuery<ImpCalibration>("EXEC pImportCalibrations {0},{1},{2},{3},{4},{5},{6},{7},{8}",
                    serial, year, month, day, hour, minute, second, Program.ProgramUser.Uid, Insert).ToList();
                Program.dc.Connection.Close();
            }
            catch (Exception ex)
            {
                Program.LogError(ex.Message);
                MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
                done = false;
            }

            // The list is redrawn on failure too, showing the unchanged records.
            FillItems();
            return done;
        }
    }
}
