/*
 * Displays one dosimeter read-only and lets a sysadmin switch it between enabled and disabled. The
 * constructor does all the loading. It translates captions, fills fields from the vDosimeter it is
 * given, and loads the history rows once through the pGetDosimeterHistory procedure. It then works
 * out the read count and the days since the latest "C" and "R" rows against server time. The
 * Enabled checkbox handler confirms the change, writes it through pDosimetersUpdate and raises
 * EnabledStateChanged for the caller. Print reuses the cached history, translating copies and
 * sorting them newest first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Shows one dosimeter's details and its history, colouring the read count, days since
    /// calibration and days since last read red when they pass the dosimeter's limits.
    /// </summary>
    public class DosimetersView : Form
    {
        /// <summary>
        /// Set from the constructor argument. cbEnabled_Click writes its Enabled field and reads
        /// Did, Tid and No from it for the update call.
        /// </summary>
        private vDosimeter Dosimeter;
        /// <summary>
        /// Filled once in the constructor and read again by bPrint_Click. It is not reloaded after
        /// an enabled-state change, so a print shows the history as it was when the form opened.
        /// </summary>
        private List<cDosimetersHistory> listDosimetersHistory = new List<cDosimetersHistory>();
        /// <summary>
        /// Starts false and is only ever set to true. After one successful update it stays true,
        /// even if the user later switches the state back.
        /// </summary>
        public bool EnabledStateChanged;

        private IContainer components;
        private Button bClose;
        private TextBox tbNo;
        private Label lNo;
        private TextBox tbType;
        private Label lType;
        private Label lTypeName;
        private TextBox tbTypeName;
        private Label lMaxTimes;
        private TextBox tbMaxTimes;
        private Label lMaxCalibration;
        private TextBox tbMaxCalibration;
        private TextBox tbMaxDays;
        private Label lMaxDays;
        private Label lKas;
        private Label lKad;
        private TextBox tbKas;
        private TextBox tbKad;
        private CheckBox cbEnabled;
        private TextBox tbDays;
        private TextBox tbCalibration;
        private TextBox tbTimes;
        private Label lLatestInfo;
        private ListView lvHistory;
        private ColumnHeader CWhen;
        private ColumnHeader CStatus;
        private ColumnHeader CHp1000;
        private ColumnHeader CHp0300;
        private ColumnHeader CHp0007;
        private ColumnHeader CHn;
        private ColumnHeader CKas;
        private ColumnHeader CKad;
        private Button bPrint;
        private Label lUnit;

        /// <summary>
        /// InitializeComponent has to run first because every control and column header used below
        /// is created there.
        /// </summary>
        public DosimetersView(vDosimeter d)
        {
            InitializeComponent();
            int daysRest, daysRestCalibration;
            // Read once, so the calibration and last-read day counts are both measured from the
            // same moment.
            DateTime currentDate = Program.GetSeverDateTime();

            // Without a control box the form closes only through Close, which is also the
            // CancelButton for Escape.
            ControlBox = false;

            FormBorderStyle = FormBorderStyle.FixedDialog;

            Dosimeter = d;

            Text = Program.Translate(Text);

            lUnit.Text = Program.UnitText.Replace("uSv", "µSv"); // Show letter 'μ'

            lNo.Text = Program.Translate(lNo.Text);
            lType.Text = Program.Translate(lType.Text);
            lTypeName.Text = Program.Translate(lTypeName.Text);
            lMaxTimes.Text = Program.Translate(lMaxTimes.Text);
            lMaxCalibration.Text = Program.Translate(lMaxCalibration.Text);
            lMaxDays.Text = Program.Translate(lMaxDays.Text);
            lKas.Text = Program.Translate(lKas.Text);
            lKad.Text = Program.Translate(lKad.Text);
            cbEnabled.Text = Program.Translate(cbEnabled.Text);
            bClose.Text = Program.Translate(bClose.Text);

            bPrint.Text = Program.Translate(bPrint.Text);

            CWhen.Text = Program.Translate(CWhen.Text);
            CStatus.Text = Program.Translate(CStatus.Text);
            CKas.Text = Program.Translate(CKas.Text);
            CKad.Text = Program.Translate(CKad.Text);

            // Each of these four element types must be in AvailableElementTypes, otherwise Find
            // returns null and reading Name throws.
            CHp1000.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10).Name;
            CHp0300.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10G).Name;
            CHp0007.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp07).Name;
            CHn.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10N).Name;
            lLatestInfo.Text = Program.Translate(lLatestInfo.Text);

            // Fill in the data
            tbNo.Text = Dosimeter.No.ToString("D7");
            tbType.Text = Dosimeter.Type;
            tbTypeName.Text = Dosimeter.TypeName;
            tbMaxTimes.Text = Dosimeter.MaxTimes.ToString();
            tbMaxCalibration.Text = Dosimeter.MaxCalibration.ToString();
            tbMaxDays.Text = Dosimeter.MaxDays.ToString();
            tbKas.Text = Dosimeter.Kas;

            // Kad is nullable on the dosimeter, so when it has no value the field stays empty.
            if (Dosimeter.Kad != null)
                tbKad.Text = Dosimeter.Kad.Value.ToShortDateString() + " " + Dosimeter.Kad.Value.ToLongTimeString();
            
            // Any value other than "T" shows as disabled.
            if (Dosimeter.Enabled == "T")
                cbEnabled.Checked = true;
            else
                cbEnabled.Checked = false;

            // Only sysadmins may change the enabled state.
            if (Program.ProgramUser.IsSysadmin == 1)
                cbEnabled.Enabled = true;
            else
                cbEnabled.Enabled = false;


            // Fill in the history data
            listDosimetersHistory = Program.dc.ExecuteQuery<cDosimetersHistory>("EXEC pGetDosimeterHistory {0}", d.Did).ToList();
            // ToList has already run the query and buffered the rows, so the connection can be
            // closed here.
            Program.dc.Connection.Close();

            // With no history there is nothing to report, so Print stays disabled.
            if (listDosimetersHistory.Count == 0)
                bPrint.Enabled = false;
            else
            {
                // Rows go into the list in the order the procedure returns them, while the printed
                // report sorts them newest first.
                foreach (cDosimetersHistory drow in listDosimetersHistory)
                {
                    ListViewItem aRow = new ListViewItem(drow.When.ToShortDateString() + " " + drow.When.ToLongTimeString());
                    // Sub-items must be added in column order: When, Status, the four doses, Kas,
                    // Kad.
                    aRow.SubItems.Add(ConvertHistoryStatus(drow.Status));
                    // A zero dose shows as an empty cell rather than "0". Non-zero values are
                    // divided by UnitCoefficient, so a stored 2500 with a coefficient of 1000
                    // shows as 2.5.
                    if (drow.Hp10 != 0)
                        aRow.SubItems.Add((drow.Hp10 / Program.UnitCoefficient).ToString(Program.NumberFormat));
                    else
                        aRow.SubItems.Add("");
                    if (drow.Hp10G != 0)
                        aRow.SubItems.Add((drow.Hp10G / Program.UnitCoefficient).ToString(Program.NumberFormat));
                    else
                        aRow.SubItems.Add("");
                    if (drow.Hp07 != 0)
                        aRow.SubItems.Add((drow.Hp07 / Program.UnitCoefficient).ToString(Program.NumberFormat));
                    else
                        aRow.SubItems.Add("");
                    if (drow.Hp10N != 0)
                        aRow.SubItems.Add((drow.Hp10N / Program.UnitCoefficient).ToString(Program.NumberFormat));
                    else
                        aRow.SubItems.Add("");
                    // Unlike Dosimeter.Kad, the history Kad is formatted directly with no null
                    // check.
                    aRow.SubItems.Add(drow.Kas);
                    aRow.SubItems.Add(drow.Kad.ToShortDateString() + " " + drow.Kad.ToLongTimeString());
                    lvHistory.Items.Add(aRow);
                }
            }

            // With no "R" rows, both the read count and the days since last read stay blank.
            if (listDosimetersHistory.Count(i => i.Darbiba == "R") > 0)
            {
                // Gives the same count as the condition above, so it is always at least 1 here.
                int rTimes = listDosimetersHistory.Count(i => i.Darbiba == "R");
                tbTimes.Text = rTimes.ToString();
                // The read count turns red on reaching the limit (>=), while the two day checks
                // below need to go strictly over it. With MaxTimes 10, the tenth read is already
                // red.
                if (rTimes >= d.MaxTimes)
                {
                    tbTimes.BackColor = System.Drawing.Color.Red;
                    tbTimes.ForeColor = System.Drawing.Color.White;
                }
            }

            if (listDosimetersHistory.Count(i => i.Darbiba == "C") > 0)
            {
                // TimeSpan.Days counts whole days only, so 2 days 23 hours gives 2. Both ends come
                // from server time. With MaxCalibration 365, 365 days stays normal and 366 turns
                // red.
                daysRestCalibration = (currentDate - listDosimetersHistory.Where(i => i.Darbiba == "C").OrderByDescending(i => i.When).First().When).Days; 
                tbCalibration.Text = daysRestCalibration.ToString();
                if (daysRestCalibration > d.MaxCalibration)
                {
                    tbCalibration.BackColor = System.Drawing.Color.Red;
                    tbCalibration.ForeColor = System.Drawing.Color.White;
                }
            }

            if (listDosimetersHistory.Count(i => i.Darbiba == "R") > 0)
            {
                // Of all "R" rows, the one with the latest When sets the count. With MaxDays 30,
                // 30 days stays normal and 31 turns red.
                daysRest = (currentDate - listDosimetersHistory.Where(i => i.Darbiba == "R").OrderByDescending(i => i.When).First().When).Days; 
                tbDays.Text = daysRest.ToString();
                if (daysRest > d.MaxDays)
                {
                    tbDays.BackColor = System.Drawing.Color.Red;
                    tbDays.ForeColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Only the known English prefix is translated. The rest of the text is kept as it is.
        /// "Data for X" becomes the translated "Data for" followed by " X". Any other status is
        /// translated as a whole.
        /// </summary>
        private string ConvertHistoryStatus(string status)
        {
            // The prefixes are tested in this order and the first match wins. For "Assigned to
            // 123", the result is the translation of "Assigned to", a space, then "123", with Trim
            // removing the leftover leading space. A null status throws on StartsWith.
            string DataForStart = "Data for";
            string AssignedToStart = "Assigned to";
            string ReassignedFromStart = "Reassigned from";
            string ReturnStart = "Returned without data reading from";

            // Data for
            if (status.StartsWith(DataForStart))
                return Program.Translate(DataForStart) + " " + status.Substring(DataForStart.Length).Trim();

            // Assigned to
            if (status.StartsWith(AssignedToStart))
                return Program.Translate(AssignedToStart) + " " + status.Substring(AssignedToStart.Length).Trim();

            // Reassigned from
            if (status.StartsWith(ReassignedFromStart))
                return Program.Translate(ReassignedFromStart) + " " + status.Substring(ReassignedFromStart.Length).Trim();
            
            // Return to account
            if (status.StartsWith(ReturnStart))
                return Program.Translate(ReturnStart) + " " + status.Substring(ReturnStart.Length).Trim();

            // A status that matches no prefix must be a whole phrase the translator knows for it
            // to change.
            return Program.Translate(status);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            // bClose also has DialogResult Cancel, so the caller sees Cancel whether the form
            // closes by click or by Escape.
            Close();
        }

        /// <summary>
        /// Click fires after the checkbox has already toggled, so Checked holds the requested new
        /// state. Setting Checked from code does not raise Click again, so the revert does not
        /// re-prompt.
        /// </summary>
        private void cbEnabled_Click(object sender, EventArgs e)
        {
            string ques;

            // The question asks about the state the user just clicked to, not the current stored
            // one.
            if (cbEnabled.Checked)
                ques = Program.Translate("Do you really want to ENABLE dosimeter?");
            else
                ques = Program.Translate("Do you really want to DISABLE dosimeter?");

            // Button2 is the default, so pressing Enter answers No and reverts the checkbox.
            if (MessageBox.Show(ques, Program.Translate("Change dosimeter state") + "...", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Change db value
                if (cbEnabled.Checked)
                    Dosimeter.Enabled = "T";
                else
                    Dosimeter.Enabled = "F";
                try
                {
                    // Passes the dosimeter's Did, Tid, new Enabled value and No, together with the
                    // current user's Uid.
                    Program.dc.pDosimetersUpdate(Dosimeter.Did, Dosimeter.Tid, Dosimeter.Enabled, Dosimeter.No, Program.ProgramUser.Uid);

                    // Set only after the stored procedure succeeds, so callers can tell whether
                    // the list needs reloading.
                    EnabledStateChanged = true;
                }
                catch (Exception ex)
                {
                    // The error is logged first, then shown to the user with the exception
                    // message.
                    Program.LogError(ex.Message);

                    MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);

                    // Re-load last state
                    if (cbEnabled.Checked)
                        cbEnabled.Checked = false;
                    else
                        cbEnabled.Checked = true;
                    // Keeps Dosimeter.Enabled matching the reverted checkbox, so a failed update
                    // does not leave the record holding the rejected state.
                    Dosimeter.Enabled = cbEnabled.Checked ? "T" : "F";
                }
            }
            else // Return to last state
            {
                // Only the checkbox is reverted here. Dosimeter.Enabled was never changed on the
                // No path, so it still matches.
                if (cbEnabled.Checked)
                    cbEnabled.Checked = false;
                else
                    cbEnabled.Checked = true;
            }
        }

        // Report dosimeter history
        private void bPrint_Click(object sender, EventArgs e)
        {
            // Copies are converted so the cached history keeps its raw status text. Converting the
            // originals would feed already translated text back in on the next print.
            var data = listDosimetersHistory
                            .Select(i => i.DeepCopy())
                            .OrderByDescending(i => i.When).ToList();
            // Status is rewritten on the copies only, in place, before they are handed to the
            // report.
            foreach (var row in data)
                row.Status = ConvertHistoryStatus(row.Status);

            // D7 pads the number to seven digits, so 42 becomes "0000042".
            Program.ReportShowDialog(Text + " " + Dosimeter.No.ToString("D7"), "rDosimetersView", new string[] { }, new object[] { data });
        }

        /// <summary>
        /// Releases the designer components container when there is one, then lets Form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets its layout and wires the Click handlers. The lvHistory column
        /// order set here must match the sub-item order added in the constructor. The four dose
        /// headers start empty because the constructor fills them from AvailableElementTypes.
        /// bClose is also the CancelButton, which is how Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DosimetersView));
            this.bClose = new Button();
            this.tbNo = new TextBox();
            this.lNo = new Label();
            this.tbType = new TextBox();
            this.lType = new Label();
            this.lTypeName = new Label();
            this.tbTypeName = new TextBox();
            this.lMaxTimes = new Label();
            this.tbMaxTimes = new TextBox();
            this.lMaxCalibration = new Label();
            this.tbMaxCalibration = new TextBox();
            this.tbMaxDays = new TextBox();
            this.lMaxDays = new Label();
            this.lKas = new Label();
            this.lKad = new Label();
            this.tbKas = new TextBox();
            this.tbKad = new TextBox();
            this.cbEnabled = new CheckBox();
            this.tbDays = new TextBox();
            this.tbCalibration = new TextBox();
            this.tbTimes = new TextBox();
            this.lLatestInfo = new Label();
            this.lvHistory = new ListView();
            this.CWhen = new ColumnHeader();
            this.CStatus = new ColumnHeader();
            this.CHp1000 = new ColumnHeader();
            this.CHp0300 = new ColumnHeader();
            this.CHp0007 = new ColumnHeader();
            this.CHn = new ColumnHeader();
            this.CKas = new ColumnHeader();
            this.CKad = new ColumnHeader();
            this.bPrint = new Button();
            this.lUnit = new Label();
            this.SuspendLayout();
            // 
            // bClose
            // 
            this.bClose.DialogResult = DialogResult.Cancel;
            this.bClose.Location = new Point(1165, 591);
            this.bClose.Margin = new Padding(4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(127, 32);
            this.bClose.TabIndex = 0;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new EventHandler(this.bClose_Click);
            // 
            // tbNo
            // 
            this.tbNo.Location = new Point(18, 40);
            this.tbNo.Margin = new Padding(4);
            this.tbNo.Name = "tbNo";
            this.tbNo.ReadOnly = true;
            this.tbNo.Size = new Size(148, 24);
            this.tbNo.TabIndex = 2;
            this.tbNo.TextAlign = HorizontalAlignment.Center;
            // 
            // lNo
            // 
            this.lNo.AutoSize = true;
            this.lNo.Location = new Point(14, 12);
            this.lNo.Margin = new Padding(4, 0, 4, 0);
            this.lNo.Name = "lNo";
            this.lNo.Size = new Size(77, 18);
            this.lNo.TabIndex = 1;
            this.lNo.Text = "Dosimeter";
            // 
            // tbType
            // 
            this.tbType.Location = new Point(18, 94);
            this.tbType.Margin = new Padding(4);
            this.tbType.Name = "tbType";
            this.tbType.ReadOnly = true;
            this.tbType.Size = new Size(148, 24);
            this.tbType.TabIndex = 4;
            // 
            // lType
            // 
            this.lType.AutoSize = true;
            this.lType.Location = new Point(14, 72);
            this.lType.Margin = new Padding(4, 0, 4, 0);
            this.lType.Name = "lType";
            this.lType.Size = new Size(40, 18);
            this.lType.TabIndex = 3;
            this.lType.Text = "Type";
            // 
            // lTypeName
            // 
            this.lTypeName.AutoSize = true;
            this.lTypeName.Location = new Point(172, 72);
            this.lTypeName.Margin = new Padding(4, 0, 4, 0);
            this.lTypeName.Name = "lTypeName";
            this.lTypeName.Size = new Size(81, 18);
            this.lTypeName.TabIndex = 5;
            this.lTypeName.Text = "Type name";
            // 
            // tbTypeName
            // 
            this.tbTypeName.Location = new Point(177, 94);
            this.tbTypeName.Margin = new Padding(4);
            this.tbTypeName.Name = "tbTypeName";
            this.tbTypeName.ReadOnly = true;
            this.tbTypeName.Size = new Size(466, 24);
            this.tbTypeName.TabIndex = 6;
            // 
            // lMaxTimes
            // 
            this.lMaxTimes.AutoSize = true;
            this.lMaxTimes.Location = new Point(822, 22);
            this.lMaxTimes.Margin = new Padding(4, 0, 4, 0);
            this.lMaxTimes.Name = "lMaxTimes";
            this.lMaxTimes.Size = new Size(76, 18);
            this.lMaxTimes.TabIndex = 8;
            this.lMaxTimes.Text = "Max times";
            // 
            // tbMaxTimes
            // 
            this.tbMaxTimes.Location = new Point(826, 44);
            this.tbMaxTimes.Margin = new Padding(4);
            this.tbMaxTimes.Name = "tbMaxTimes";
            this.tbMaxTimes.ReadOnly = true;
            this.tbMaxTimes.Size = new Size(148, 24);
            this.tbMaxTimes.TabIndex = 9;
            this.tbMaxTimes.TextAlign = HorizontalAlignment.Right;
            // 
            // lMaxCalibration
            // 
            this.lMaxCalibration.AutoSize = true;
            this.lMaxCalibration.Location = new Point(980, 22);
            this.lMaxCalibration.Margin = new Padding(4, 0, 4, 0);
            this.lMaxCalibration.Name = "lMaxCalibration";
            this.lMaxCalibration.Size = new Size(107, 18);
            this.lMaxCalibration.TabIndex = 10;
            this.lMaxCalibration.Text = "Max calibration";
            // 
            // tbMaxCalibration
            // 
            this.tbMaxCalibration.Location = new Point(985, 44);
            this.tbMaxCalibration.Margin = new Padding(4);
            this.tbMaxCalibration.Name = "tbMaxCalibration";
            this.tbMaxCalibration.ReadOnly = true;
            this.tbMaxCalibration.Size = new Size(148, 24);
            this.tbMaxCalibration.TabIndex = 11;
            this.tbMaxCalibration.TextAlign = HorizontalAlignment.Right;
            // 
            // tbMaxDays
            // 
            this.tbMaxDays.Location = new Point(1144, 44);
            this.tbMaxDays.Margin = new Padding(4);
            this.tbMaxDays.Name = "tbMaxDays";
            this.tbMaxDays.ReadOnly = true;
            this.tbMaxDays.Size = new Size(148, 24);
            this.tbMaxDays.TabIndex = 13;
            this.tbMaxDays.TextAlign = HorizontalAlignment.Right;
            // 
            // lMaxDays
            // 
            this.lMaxDays.AutoSize = true;
            this.lMaxDays.Location = new Point(1140, 22);
            this.lMaxDays.Margin = new Padding(4, 0, 4, 0);
            this.lMaxDays.Name = "lMaxDays";
            this.lMaxDays.Size = new Size(71, 18);
            this.lMaxDays.TabIndex = 12;
            this.lMaxDays.Text = "Max days";
            // 
            // lKas
            // 
            this.lKas.AutoSize = true;
            this.lKas.Location = new Point(194, 570);
            this.lKas.Margin = new Padding(4, 0, 4, 0);
            this.lKas.Name = "lKas";
            this.lKas.Size = new Size(83, 18);
            this.lKas.TabIndex = 20;
            this.lKas.Text = "Modified by";
            // 
            // lKad
            // 
            this.lKad.AutoSize = true;
            this.lKad.Location = new Point(512, 570);
            this.lKad.Margin = new Padding(4, 0, 4, 0);
            this.lKad.Name = "lKad";
            this.lKad.Size = new Size(64, 18);
            this.lKad.TabIndex = 22;
            this.lKad.Text = "Modified";
            // 
            // tbKas
            // 
            this.tbKas.Location = new Point(199, 592);
            this.tbKas.Margin = new Padding(4);
            this.tbKas.Name = "tbKas";
            this.tbKas.ReadOnly = true;
            this.tbKas.Size = new Size(307, 24);
            this.tbKas.TabIndex = 21;
            // 
            // tbKad
            // 
            this.tbKad.Location = new Point(517, 592);
            this.tbKad.Margin = new Padding(4);
            this.tbKad.Name = "tbKad";
            this.tbKad.ReadOnly = true;
            this.tbKad.Size = new Size(307, 24);
            this.tbKad.TabIndex = 23;
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new Point(18, 597);
            this.cbEnabled.Margin = new Padding(4);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new Size(80, 22);
            this.cbEnabled.TabIndex = 19;
            this.cbEnabled.Text = "Enabled";
            this.cbEnabled.UseVisualStyleBackColor = false;
            this.cbEnabled.Click += new EventHandler(this.cbEnabled_Click);
            // 
            // tbDays
            // 
            this.tbDays.Location = new Point(1144, 98);
            this.tbDays.Margin = new Padding(4);
            this.tbDays.Name = "tbDays";
            this.tbDays.ReadOnly = true;
            this.tbDays.Size = new Size(148, 24);
            this.tbDays.TabIndex = 17;
            this.tbDays.TextAlign = HorizontalAlignment.Right;
            // 
            // tbCalibration
            // 
            this.tbCalibration.Location = new Point(985, 98);
            this.tbCalibration.Margin = new Padding(4);
            this.tbCalibration.Name = "tbCalibration";
            this.tbCalibration.ReadOnly = true;
            this.tbCalibration.Size = new Size(148, 24);
            this.tbCalibration.TabIndex = 16;
            this.tbCalibration.TextAlign = HorizontalAlignment.Right;
            // 
            // tbTimes
            // 
            this.tbTimes.Location = new Point(826, 98);
            this.tbTimes.Margin = new Padding(4);
            this.tbTimes.Name = "tbTimes";
            this.tbTimes.ReadOnly = true;
            this.tbTimes.Size = new Size(148, 24);
            this.tbTimes.TabIndex = 15;
            this.tbTimes.TextAlign = HorizontalAlignment.Right;
            // 
            // lLatestInfo
            // 
            this.lLatestInfo.AutoSize = true;
            this.lLatestInfo.Location = new Point(822, 76);
            this.lLatestInfo.Margin = new Padding(4, 0, 4, 0);
            this.lLatestInfo.Name = "lLatestInfo";
            this.lLatestInfo.Size = new Size(126, 18);
            this.lLatestInfo.TabIndex = 14;
            this.lLatestInfo.Text = "Latest information";
            // 
            // lvHistory
            // 
            this.lvHistory.Columns.AddRange(new ColumnHeader[] {
            this.CWhen,
            this.CStatus,
            this.CHp1000,
            this.CHp0300,
            this.CHp0007,
            this.CHn,
            this.CKas,
            this.CKad});
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.HideSelection = false;
            this.lvHistory.Location = new Point(18, 148);
            this.lvHistory.Margin = new Padding(4);
            this.lvHistory.MultiSelect = false;
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.Size = new Size(1274, 418);
            this.lvHistory.TabIndex = 18;
            this.lvHistory.UseCompatibleStateImageBehavior = false;
            this.lvHistory.View = View.Details;
            // 
            // CWhen
            // 
            this.CWhen.Text = "When";
            this.CWhen.Width = 120;
            // 
            // CStatus
            // 
            this.CStatus.Text = "Status";
            this.CStatus.Width = 350;
            // 
            // CHp1000
            // 
            this.CHp1000.Text = "";
            this.CHp1000.TextAlign = HorizontalAlignment.Right;
            // 
            // CHp0300
            // 
            this.CHp0300.Text = "";
            this.CHp0300.TextAlign = HorizontalAlignment.Right;
            // 
            // CHp0007
            // 
            this.CHp0007.Text = "";
            this.CHp0007.TextAlign = HorizontalAlignment.Right;
            // 
            // CHn
            // 
            this.CHn.Text = "";
            this.CHn.TextAlign = HorizontalAlignment.Right;
            // 
            // CKas
            // 
            this.CKas.Text = "Modified by";
            this.CKas.Width = 120;
            // 
            // CKad
            // 
            this.CKad.Text = "Modified";
            this.CKad.Width = 120;
            // 
            // bPrint
            // 
            this.bPrint.Location = new Point(1019, 592);
            this.bPrint.Margin = new Padding(4);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new Size(127, 32);
            this.bPrint.TabIndex = 24;
            this.bPrint.Text = "Print";
            this.bPrint.UseVisualStyleBackColor = true;
            this.bPrint.Click += new EventHandler(this.bPrint_Click);
            // 
            // lUnit
            // 
            this.lUnit.AutoSize = true;
            this.lUnit.Location = new Point(14, 126);
            this.lUnit.Margin = new Padding(4, 0, 4, 0);
            this.lUnit.Name = "lUnit";
            this.lUnit.Size = new Size(20, 18);
            this.lUnit.TabIndex = 7;
            this.lUnit.Text = "...";
            // 
            // DosimetersView
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new Size(1313, 640);
            this.Controls.Add(this.lUnit);
            this.Controls.Add(this.bPrint);
            this.Controls.Add(this.lvHistory);
            this.Controls.Add(this.lLatestInfo);
            this.Controls.Add(this.tbDays);
            this.Controls.Add(this.tbCalibration);
            this.Controls.Add(this.tbTimes);
            this.Controls.Add(this.cbEnabled);
            this.Controls.Add(this.tbKad);
            this.Controls.Add(this.tbKas);
            this.Controls.Add(this.lKad);
            this.Controls.Add(this.lKas);
            this.Controls.Add(this.lMaxDays);
            this.Controls.Add(this.tbMaxDays);
            this.Controls.Add(this.tbMaxCalibration);
            this.Controls.Add(this.lMaxCalibration);
            this.Controls.Add(this.tbMaxTimes);
            this.Controls.Add(this.lMaxTimes);
            this.Controls.Add(this.tbTypeName);
            this.Controls.Add(this.lTypeName);
            this.Controls.Add(this.lType);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.lNo);
            this.Controls.Add(this.tbNo);
            this.Controls.Add(this.bClose);
            this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.Name = "DosimetersView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Dosimeter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
