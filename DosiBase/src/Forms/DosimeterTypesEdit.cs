/*
 * Shows a modal dialog that fills its fields from a dosimeter type record, lets the user change
 * them and saves them through one of two stored procedure calls on Program.dc. The constructor
 * decides between add and edit mode from the record's Tid and fills the controls with defaults or
 * stored values. bDoseType_Click opens a separate picker and keeps the chosen id in the DoseType
 * field. bOk_Click validates every field in turn, then sends that id and the parsed values to the
 * insert or update call and stores the returned id in Tid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Callers construct it with a record, call ShowDialog and read Tid only when the result is OK,
    /// because Tid is assigned only on a successful save.
    /// </summary>
    public class DosimeterTypesEdit : Form
    {
        /// <summary>
        /// Stays 0 unless the insert or update call returns a row; the update branch also
        /// overwrites it with whatever the procedure returns, not with DosimeterType.Tid.
        /// </summary>
        public long Tid;
        /// <summary>
        /// Held by reference from the caller. Its Tid chooses insert or update in bOk_Click, and
        /// its DTid is what the dose type picker starts from; a picker selection does not change
        /// that DTid.
        /// </summary>
        private vDosimeterType DosimeterType;
        /// <summary>
        /// The dose type id sent to the database. It starts as DosimeterType.DTid and is replaced
        /// only when the picker closes with OK.
        /// </summary>
        private long DoseType;

        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lType;
        private Label lTypeName;
        private TextBox tbType;
        private TextBox tbTypeName;
        private Button bOk;
        private Button bCancel;
        private Label lMaxTimes;
        private Label lMaxDays;
        private MaskedTextBox mtbMaxTimes;
        private MaskedTextBox mtbMaxDays;
        private MaskedTextBox mtbMaxCalibration;
        private Label lMaxCalibration;
        private GroupBox gbElements;
        private cbDosimeterElementType cbElement4;
        private cbDosimeterElementType cbElement3;
        private cbDosimeterElementType cbElement2;
        private cbDosimeterElementType cbElement1;
        private Label lIV;
        private Label lIII;
        private Label lII;
        private Label lI;
        private TextBox tbCoef4;
        private TextBox tbCoef3;
        private TextBox tbCoef2;
        private TextBox tbCoef1;
        private Label lCoef;
        private Label lDoseType;
        private TextBox tbDTCode;
        private Button bDoseType;
        private TextBox tbDTName;

        public DosimeterTypesEdit(vDosimeterType dosimeterType)
        {
            // This must run first, because every later line reads or writes controls that it
            // creates.
            InitializeComponent();
            DosimeterType = dosimeterType;
            // With no control box the dialog has no close button in the title bar. It closes
            // through OK, Cancel or Escape, since CancelButton is bCancel.
            ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            // The designer texts are passed through Program.Translate, so this step only works
            // after InitializeComponent has set them.
            lType.Text = Program.Translate(lType.Text);
            lTypeName.Text = Program.Translate(lTypeName.Text);
            lMaxTimes.Text = Program.Translate(lMaxTimes.Text);
            lMaxCalibration.Text = Program.Translate(lMaxCalibration.Text);
            gbElements.Text = Program.Translate(gbElements.Text);
            lMaxDays.Text = Program.Translate(lMaxDays.Text);
            lCoef.Text = Program.Translate(lCoef.Text);
            lDoseType.Text = Program.Translate(lDoseType.Text);
            bOk.Text = Program.Translate(bOk.Text);
            bCancel.Text = Program.Translate(bCancel.Text);
            
            // Each combo gets its own list copy; combos bound to one shared list would share a
            // currency manager and change selection together.
            cbElement1.DataSource = Program.AvailableElementTypes.ToList();
            cbElement2.DataSource = Program.AvailableElementTypes.ToList();
            cbElement3.DataSource = Program.AvailableElementTypes.ToList();
            cbElement4.DataSource = Program.AvailableElementTypes.ToList();

            // A Tid of 0 marks a new record; any other value edits an existing one and decides
            // insert or update in bOk_Click.
            if (DosimeterType.Tid == 0)
            {
                this.Text = Program.Translate("Add dosimeter type");
                tbType.Text = "0110";
                tbTypeName.Text = Program.Translate("Two element whole body");
                mtbMaxTimes.Text = "0";
                mtbMaxCalibration.Text = "30";
                mtbMaxDays.Text = "0";
                cbElement1.SelectedValue = ElementType.None;
                cbElement2.SelectedValue = ElementType.Hp10;
                cbElement3.SelectedValue = ElementType.Hp07;
                cbElement4.SelectedValue = ElementType.None;

                // Written in the current culture, as Convert.ToDecimal in bOk_Click reads them.
                tbCoef1.Text = 1.00m.ToString();
                tbCoef2.Text = 1.00m.ToString();
                tbCoef3.Text = 1.00m.ToString();
                tbCoef4.Text = 1.00m.ToString();

                // This writes to the caller's object, so the dose type boxes below start empty and
                // the picker opens with id 0.
                DosimeterType.DTid = 0;
                DosimeterType.DTCode = "";
                DosimeterType.DTName = "";
            }
            else
            {
                this.Text = Program.Translate("Edit dosimeter type");
                tbType.Text = DosimeterType.Type;
                tbTypeName.Text = DosimeterType.TypeName;
                mtbMaxTimes.Text = DosimeterType.MaxTimes.ToString().Trim();
                mtbMaxCalibration.Text = DosimeterType.MaxCalibration.ToString().Trim();
                mtbMaxDays.Text = DosimeterType.MaxDays.ToString().Trim();
                // SelectedValue must be an ElementType to match the combo items, as in the add
                // branch, so the stored ints are cast back.
                cbElement1.SelectedValue = (ElementType)DosimeterType.Element1;
                cbElement2.SelectedValue = (ElementType)DosimeterType.Element2;
                cbElement3.SelectedValue = (ElementType)DosimeterType.Element3;
                cbElement4.SelectedValue = (ElementType)DosimeterType.Element4;

                // ToString and Convert.ToDecimal both use the current culture, so edited values
                // parse back the same way.
                tbCoef1.Text = DosimeterType.Coef1.ToString();
                tbCoef2.Text = DosimeterType.Coef2.ToString();
                tbCoef3.Text = DosimeterType.Coef3.ToString();
                tbCoef4.Text = DosimeterType.Coef4.ToString();
            }

            // Both branches reach this point. In add mode these values were just emptied, so the
            // boxes show blanks and DoseType becomes 0 until the picker returns OK.
            tbDTCode.Text = DosimeterType.DTCode;
            tbDTName.Text = DosimeterType.DTName;
            DoseType = DosimeterType.DTid;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, which gets focus; nothing is
            // saved until every field parses.
            if (string.IsNullOrEmpty(tbType.Text.Trim()))
            {
                tbType.Focus();
                MessageBox.Show(Program.Translate("Please, enter type!"));
                return;
            }

            if (string.IsNullOrEmpty(tbTypeName.Text.Trim()))
            {
                tbTypeName.Focus();
                MessageBox.Show(Program.Translate("Please, enter type name!"));
                return;
            }

            // The mask allows at most nine digits, so even 999999999 fits in an int. An empty box
            // gives "", which Convert.ToInt32 rejects, so the catch clears the box and asks again.
            int MaxTimes;
            try { MaxTimes = Convert.ToInt32(mtbMaxTimes.Text); }
            catch { mtbMaxTimes.Text = ""; mtbMaxTimes.Focus(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            int MaxCalibration;
            try { MaxCalibration = Convert.ToInt32(mtbMaxCalibration.Text); }
            catch { mtbMaxCalibration.Text = ""; mtbMaxCalibration.Focus(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            int MaxDays;
            try { MaxDays = Convert.ToInt32(mtbMaxDays.Text); }
            catch { mtbMaxDays.Text = ""; mtbMaxDays.Focus(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            decimal Coef1;
            // Coefficient boxes are plain TextBoxes with no mask. On failure the text is selected
            // rather than cleared, so the user can see the bad entry. For example, "abc" makes
            // Convert.ToDecimal throw.
            try { Coef1 = Convert.ToDecimal(tbCoef1.Text); }
            catch { tbCoef1.Focus(); tbCoef1.SelectAll(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            decimal Coef2;
            try { Coef2 = Convert.ToDecimal(tbCoef2.Text); }
            catch { tbCoef2.Focus(); tbCoef2.SelectAll(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            decimal Coef3;
            try { Coef3 = Convert.ToDecimal(tbCoef3.Text); }
            catch { tbCoef3.Focus(); tbCoef3.SelectAll(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            decimal Coef4;
            try { Coef4 = Convert.ToDecimal(tbCoef4.Text); }
            catch { tbCoef4.Focus(); tbCoef4.SelectAll(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }

            try
            {
                if (DosimeterType.Tid == 0)
                {
                    // The procedure returns a result set; First().Result becomes Tid for the
                    // caller. An empty result throws in First() and goes to the catch below.
                    Tid = Program.dc.pDosimeterTypesInsert(
                        Program.CutStringLength(tbType.Text, Program.LengthClients.Name),
                        Program.CutStringLength(tbTypeName.Text, Program.LengthClients.Name),
                        MaxTimes, 
                        MaxCalibration,
                        MaxDays,
                        (int)cbElement1.SelectedValue, (int)cbElement2.SelectedValue, (int)cbElement3.SelectedValue, (int)cbElement4.SelectedValue,
                        Program.ProgramUser.Uid, Coef1, Coef2, Coef3, Coef4, DoseType).First().Result;
                }
                else
                {
                    // The existing Tid is passed first to identify the row. All other arguments
                    // match the insert call in order.
                    Tid = Program.dc.pDosimeterTypesUpdate(DosimeterType.Tid,
                        Program.CutStringLength(tbType.Text, Program.LengthClients.Name),
                        Program.CutStringLength(tbTypeName.Text, Program.LengthClients.Name),
                        MaxTimes,
                        MaxCalibration,
                        MaxDays,
                        (int)cbElement1.SelectedValue, (int)cbElement2.SelectedValue, (int)cbElement3.SelectedValue, (int)cbElement4.SelectedValue,
                        Program.ProgramUser.Uid, Coef1, Coef2, Coef3, Coef4, DoseType).First().Result;
                }
                // DialogResult is set before Close so ShowDialog returns OK and the caller can
                // read Tid.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the dialog stays open so the user
                // can correct the input and retry.
                Program.LogError(ex.Message);
                MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// bCancel also has DialogResult.Cancel set in the designer, so clicking it, pressing
        /// Escape or this handler all end ShowDialog with Cancel and leave Tid unchanged.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void bDoseType_Click(object sender, EventArgs e)
        {
            // The form class shares its name with the DoseType field. In this declaration the name
            // resolves to the type, and below the field is written through this.
            DoseType frm = new DoseType(DosimeterType.DTid);
            // Execution blocks here until the picker closes. Its DialogResult and DTid are read
            // only after that.
            frm.ShowDialog();
            // Only OK changes the selection; cancelling keeps the previous dose type and text.
            if (frm.DialogResult == DialogResult.OK)
            {
                this.DoseType = frm.DTid;
                // The code and name shown in the read-only boxes come from the in-memory
                // Program.DoseType list, not from the picker form.
                var DoseTypes = Program.DoseType.Where(i => i.DTid == frm.DTid).ToList();
                // The id is kept even if Program.DoseType has no matching entry; only the shown
                // code and name are cleared.
                if (DoseTypes.Count > 0)
                {
                    tbDTCode.Text = DoseTypes.First().Code;
                    tbDTName.Text = DoseTypes.First().Name;
                }
                else
                {
                    tbDTCode.Text = "";
                    tbDTName.Text = "";
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released
            // explicitly once its DTid has been read.
            frm.Dispose();
        }

        /// <summary>
        /// Releases the components container, if any, before the base Form disposes its controls.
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
        /// Creates and lays out every control and sets the tab order. It wires the only three event
        /// handlers, for OK, Cancel and the dose type picker, and makes bCancel the form's
        /// CancelButton. The three limit boxes use a nine-digit mask, and the code and name boxes
        /// are read-only and skipped by Tab, so those two are changed only through bDoseType_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DosimeterTypesEdit));
            this.lType = new Label();
            this.lTypeName = new Label();
            this.tbType = new TextBox();
            this.tbTypeName = new TextBox();
            this.bOk = new Button();
            this.bCancel = new Button();
            this.lMaxTimes = new Label();
            this.lMaxDays = new Label();
            this.mtbMaxTimes = new MaskedTextBox();
            this.mtbMaxDays = new MaskedTextBox();
            this.mtbMaxCalibration = new MaskedTextBox();
            this.lMaxCalibration = new Label();
            this.gbElements = new GroupBox();
            this.tbCoef4 = new TextBox();
            this.tbCoef3 = new TextBox();
            this.tbCoef2 = new TextBox();
            this.tbCoef1 = new TextBox();
            this.lCoef = new Label();
            this.lIV = new Label();
            this.lIII = new Label();
            this.lII = new Label();
            this.lI = new Label();
            this.cbElement4 = new cbDosimeterElementType();
            this.cbElement3 = new cbDosimeterElementType();
            this.cbElement2 = new cbDosimeterElementType();
            this.cbElement1 = new cbDosimeterElementType();
            this.lDoseType = new Label();
            this.tbDTCode = new TextBox();
            this.bDoseType = new Button();
            this.tbDTName = new TextBox();
            this.gbElements.SuspendLayout();
            this.SuspendLayout();
            // 
            // lType
            // 
            this.lType.AutoSize = true;
            this.lType.Location = new System.Drawing.Point(14, 12);
            this.lType.Margin = new Padding(4, 0, 4, 0);
            this.lType.Name = "lType";
            this.lType.Size = new System.Drawing.Size(40, 18);
            this.lType.TabIndex = 0;
            this.lType.Text = "Type";
            // 
            // lTypeName
            // 
            this.lTypeName.AutoSize = true;
            this.lTypeName.Location = new System.Drawing.Point(14, 66);
            this.lTypeName.Margin = new Padding(4, 0, 4, 0);
            this.lTypeName.Name = "lTypeName";
            this.lTypeName.Size = new System.Drawing.Size(81, 18);
            this.lTypeName.TabIndex = 2;
            this.lTypeName.Text = "Type name";
            // 
            // tbType
            // 
            this.tbType.Location = new System.Drawing.Point(18, 35);
            this.tbType.Margin = new Padding(4, 4, 4, 4);
            this.tbType.Name = "tbType";
            this.tbType.Size = new System.Drawing.Size(148, 24);
            this.tbType.TabIndex = 1;
            // 
            // tbTypeName
            // 
            this.tbTypeName.Location = new System.Drawing.Point(18, 90);
            this.tbTypeName.Margin = new Padding(4, 4, 4, 4);
            this.tbTypeName.Name = "tbTypeName";
            this.tbTypeName.Size = new System.Drawing.Size(688, 24);
            this.tbTypeName.TabIndex = 3;
            // 
            // bOk
            // 
            this.bOk.Location = new System.Drawing.Point(210, 521);
            this.bOk.Margin = new Padding(4, 4, 4, 4);
            this.bOk.Name = "bOk";
            this.bOk.Size = new System.Drawing.Size(112, 32);
            this.bOk.TabIndex = 15;
            this.bOk.Text = "OK";
            this.bOk.UseVisualStyleBackColor = true;
            this.bOk.Click += new EventHandler(this.bOk_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new System.Drawing.Point(400, 521);
            this.bCancel.Margin = new Padding(4, 4, 4, 4);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(112, 32);
            this.bCancel.TabIndex = 16;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // lMaxTimes
            // 
            this.lMaxTimes.AutoSize = true;
            this.lMaxTimes.Location = new System.Drawing.Point(14, 122);
            this.lMaxTimes.Margin = new Padding(4, 0, 4, 0);
            this.lMaxTimes.Name = "lMaxTimes";
            this.lMaxTimes.Size = new System.Drawing.Size(332, 18);
            this.lMaxTimes.TabIndex = 4;
            this.lMaxTimes.Text = "Max times the dosimeter can be read or annealed";
            // 
            // lMaxDays
            // 
            this.lMaxDays.AutoSize = true;
            this.lMaxDays.Location = new System.Drawing.Point(14, 230);
            this.lMaxDays.Margin = new Padding(4, 0, 4, 0);
            this.lMaxDays.Name = "lMaxDays";
            this.lMaxDays.Size = new System.Drawing.Size(492, 18);
            this.lMaxDays.TabIndex = 8;
            this.lMaxDays.Text = "Max days after last read or annealing operation the dosimeter can be used";
            // 
            // mtbMaxTimes
            // 
            this.mtbMaxTimes.HidePromptOnLeave = true;
            this.mtbMaxTimes.Location = new System.Drawing.Point(18, 144);
            this.mtbMaxTimes.Margin = new Padding(4, 4, 4, 4);
            this.mtbMaxTimes.Mask = "000000000";
            this.mtbMaxTimes.Name = "mtbMaxTimes";
            this.mtbMaxTimes.Size = new System.Drawing.Size(84, 24);
            this.mtbMaxTimes.TabIndex = 5;
            this.mtbMaxTimes.TextAlign = HorizontalAlignment.Right;
            // 
            // mtbMaxDays
            // 
            this.mtbMaxDays.HidePromptOnLeave = true;
            this.mtbMaxDays.Location = new System.Drawing.Point(18, 252);
            this.mtbMaxDays.Margin = new Padding(4, 4, 4, 4);
            this.mtbMaxDays.Mask = "000000000";
            this.mtbMaxDays.Name = "mtbMaxDays";
            this.mtbMaxDays.Size = new System.Drawing.Size(84, 24);
            this.mtbMaxDays.TabIndex = 9;
            this.mtbMaxDays.TextAlign = HorizontalAlignment.Right;
            // 
            // mtbMaxCalibration
            // 
            this.mtbMaxCalibration.HidePromptOnLeave = true;
            this.mtbMaxCalibration.Location = new System.Drawing.Point(18, 198);
            this.mtbMaxCalibration.Margin = new Padding(4, 4, 4, 4);
            this.mtbMaxCalibration.Mask = "000000000";
            this.mtbMaxCalibration.Name = "mtbMaxCalibration";
            this.mtbMaxCalibration.Size = new System.Drawing.Size(84, 24);
            this.mtbMaxCalibration.TabIndex = 7;
            this.mtbMaxCalibration.TextAlign = HorizontalAlignment.Right;
            // 
            // lMaxCalibration
            // 
            this.lMaxCalibration.AutoSize = true;
            this.lMaxCalibration.Location = new System.Drawing.Point(14, 176);
            this.lMaxCalibration.Margin = new Padding(4, 0, 4, 0);
            this.lMaxCalibration.Name = "lMaxCalibration";
            this.lMaxCalibration.Size = new System.Drawing.Size(380, 18);
            this.lMaxCalibration.TabIndex = 6;
            this.lMaxCalibration.Text = "Max days after last calibration the dosimeter can be used";
            // 
            // gbElements
            // 
            this.gbElements.Controls.Add(this.tbCoef4);
            this.gbElements.Controls.Add(this.tbCoef3);
            this.gbElements.Controls.Add(this.tbCoef2);
            this.gbElements.Controls.Add(this.tbCoef1);
            this.gbElements.Controls.Add(this.lCoef);
            this.gbElements.Controls.Add(this.lIV);
            this.gbElements.Controls.Add(this.lIII);
            this.gbElements.Controls.Add(this.lII);
            this.gbElements.Controls.Add(this.lI);
            this.gbElements.Controls.Add(this.cbElement4);
            this.gbElements.Controls.Add(this.cbElement3);
            this.gbElements.Controls.Add(this.cbElement2);
            this.gbElements.Controls.Add(this.cbElement1);
            this.gbElements.Location = new System.Drawing.Point(18, 288);
            this.gbElements.Margin = new Padding(4, 4, 4, 4);
            this.gbElements.Name = "gbElements";
            this.gbElements.Padding = new Padding(4, 4, 4, 4);
            this.gbElements.Size = new System.Drawing.Size(690, 162);
            this.gbElements.TabIndex = 10;
            this.gbElements.TabStop = false;
            this.gbElements.Text = "Dosimeter elements";
            // 
            // tbCoef4
            // 
            this.tbCoef4.Location = new System.Drawing.Point(558, 120);
            this.tbCoef4.Margin = new Padding(4, 4, 4, 4);
            this.tbCoef4.Name = "tbCoef4";
            this.tbCoef4.Size = new System.Drawing.Size(118, 24);
            this.tbCoef4.TabIndex = 12;
            this.tbCoef4.TextAlign = HorizontalAlignment.Right;
            // 
            // tbCoef3
            // 
            this.tbCoef3.Location = new System.Drawing.Point(375, 120);
            this.tbCoef3.Margin = new Padding(4, 4, 4, 4);
            this.tbCoef3.Name = "tbCoef3";
            this.tbCoef3.Size = new System.Drawing.Size(118, 24);
            this.tbCoef3.TabIndex = 11;
            this.tbCoef3.TextAlign = HorizontalAlignment.Right;
            // 
            // tbCoef2
            // 
            this.tbCoef2.Location = new System.Drawing.Point(192, 120);
            this.tbCoef2.Margin = new Padding(4, 4, 4, 4);
            this.tbCoef2.Name = "tbCoef2";
            this.tbCoef2.Size = new System.Drawing.Size(118, 24);
            this.tbCoef2.TabIndex = 10;
            this.tbCoef2.TextAlign = HorizontalAlignment.Right;
            // 
            // tbCoef1
            // 
            this.tbCoef1.Location = new System.Drawing.Point(9, 120);
            this.tbCoef1.Margin = new Padding(4, 4, 4, 4);
            this.tbCoef1.Name = "tbCoef1";
            this.tbCoef1.Size = new System.Drawing.Size(118, 24);
            this.tbCoef1.TabIndex = 9;
            this.tbCoef1.TextAlign = HorizontalAlignment.Right;
            // 
            // lCoef
            // 
            this.lCoef.AutoSize = true;
            this.lCoef.Location = new System.Drawing.Point(9, 97);
            this.lCoef.Margin = new Padding(4, 0, 4, 0);
            this.lCoef.Name = "lCoef";
            this.lCoef.Size = new System.Drawing.Size(78, 18);
            this.lCoef.TabIndex = 8;
            this.lCoef.Text = "Coefficient";
            // 
            // lIV
            // 
            this.lIV.AutoSize = true;
            this.lIV.Location = new System.Drawing.Point(606, 35);
            this.lIV.Margin = new Padding(4, 0, 4, 0);
            this.lIV.Name = "lIV";
            this.lIV.Size = new System.Drawing.Size(20, 18);
            this.lIV.TabIndex = 3;
            this.lIV.Text = "IV";
            this.lIV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lIII
            // 
            this.lIII.AutoSize = true;
            this.lIII.Location = new System.Drawing.Point(423, 35);
            this.lIII.Margin = new Padding(4, 0, 4, 0);
            this.lIII.Name = "lIII";
            this.lIII.Size = new System.Drawing.Size(17, 18);
            this.lIII.TabIndex = 2;
            this.lIII.Text = "III";
            this.lIII.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lII
            // 
            this.lII.AutoSize = true;
            this.lII.Location = new System.Drawing.Point(243, 35);
            this.lII.Margin = new Padding(4, 0, 4, 0);
            this.lII.Name = "lII";
            this.lII.Size = new System.Drawing.Size(14, 18);
            this.lII.TabIndex = 1;
            this.lII.Text = "II";
            this.lII.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lI
            // 
            this.lI.AutoSize = true;
            this.lI.Location = new System.Drawing.Point(62, 35);
            this.lI.Margin = new Padding(4, 0, 4, 0);
            this.lI.Name = "lI";
            this.lI.Size = new System.Drawing.Size(11, 18);
            this.lI.TabIndex = 0;
            this.lI.Text = "I";
            this.lI.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbElement4
            // 
            this.cbElement4.DisplayMember = "Name";
            this.cbElement4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbElement4.FormattingEnabled = true;
            this.cbElement4.Location = new System.Drawing.Point(558, 64);
            this.cbElement4.Margin = new Padding(4, 4, 4, 4);
            this.cbElement4.Name = "cbElement4";
            this.cbElement4.Size = new System.Drawing.Size(118, 26);
            this.cbElement4.TabIndex = 7;
            this.cbElement4.ValueMember = "Type";
            // 
            // cbElement3
            // 
            this.cbElement3.DisplayMember = "Name";
            this.cbElement3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbElement3.FormattingEnabled = true;
            this.cbElement3.Location = new System.Drawing.Point(375, 64);
            this.cbElement3.Margin = new Padding(4, 4, 4, 4);
            this.cbElement3.Name = "cbElement3";
            this.cbElement3.Size = new System.Drawing.Size(118, 26);
            this.cbElement3.TabIndex = 6;
            this.cbElement3.ValueMember = "Type";
            // 
            // cbElement2
            // 
            this.cbElement2.DisplayMember = "Name";
            this.cbElement2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbElement2.FormattingEnabled = true;
            this.cbElement2.Location = new System.Drawing.Point(192, 64);
            this.cbElement2.Margin = new Padding(4, 4, 4, 4);
            this.cbElement2.Name = "cbElement2";
            this.cbElement2.Size = new System.Drawing.Size(118, 26);
            this.cbElement2.TabIndex = 5;
            this.cbElement2.ValueMember = "Type";
            // 
            // cbElement1
            // 
            this.cbElement1.DisplayMember = "Name";
            this.cbElement1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbElement1.FormattingEnabled = true;
            this.cbElement1.Location = new System.Drawing.Point(9, 64);
            this.cbElement1.Margin = new Padding(4, 4, 4, 4);
            this.cbElement1.Name = "cbElement1";
            this.cbElement1.Size = new System.Drawing.Size(118, 26);
            this.cbElement1.TabIndex = 4;
            this.cbElement1.ValueMember = "Type";
            // 
            // lDoseType
            // 
            this.lDoseType.AutoSize = true;
            this.lDoseType.Location = new System.Drawing.Point(14, 454);
            this.lDoseType.Margin = new Padding(4, 0, 4, 0);
            this.lDoseType.Name = "lDoseType";
            this.lDoseType.Size = new System.Drawing.Size(75, 18);
            this.lDoseType.TabIndex = 11;
            this.lDoseType.Text = "Dose type";
            // 
            // tbDTCode
            // 
            this.tbDTCode.Location = new System.Drawing.Point(62, 479);
            this.tbDTCode.Margin = new Padding(4, 4, 4, 4);
            this.tbDTCode.Name = "tbDTCode";
            this.tbDTCode.ReadOnly = true;
            this.tbDTCode.Size = new System.Drawing.Size(138, 24);
            this.tbDTCode.TabIndex = 13;
            this.tbDTCode.TabStop = false;
            // 
            // bDoseType
            // 
            this.bDoseType.Location = new System.Drawing.Point(18, 476);
            this.bDoseType.Margin = new Padding(4, 4, 4, 4);
            this.bDoseType.Name = "bDoseType";
            this.bDoseType.Size = new System.Drawing.Size(34, 32);
            this.bDoseType.TabIndex = 12;
            this.bDoseType.Text = "...";
            this.bDoseType.UseVisualStyleBackColor = true;
            this.bDoseType.Click += new EventHandler(this.bDoseType_Click);
            // 
            // tbDTName
            // 
            this.tbDTName.Location = new System.Drawing.Point(210, 479);
            this.tbDTName.Margin = new Padding(4, 4, 4, 4);
            this.tbDTName.Name = "tbDTName";
            this.tbDTName.ReadOnly = true;
            this.tbDTName.Size = new System.Drawing.Size(496, 24);
            this.tbDTName.TabIndex = 14;
            this.tbDTName.TabStop = false;
            // 
            // DosimeterTypesEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(726, 569);
            this.Controls.Add(this.tbDTName);
            this.Controls.Add(this.bDoseType);
            this.Controls.Add(this.tbDTCode);
            this.Controls.Add(this.lDoseType);
            this.Controls.Add(this.gbElements);
            this.Controls.Add(this.mtbMaxCalibration);
            this.Controls.Add(this.lMaxCalibration);
            this.Controls.Add(this.mtbMaxDays);
            this.Controls.Add(this.mtbMaxTimes);
            this.Controls.Add(this.lMaxDays);
            this.Controls.Add(this.lMaxTimes);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOk);
            this.Controls.Add(this.tbTypeName);
            this.Controls.Add(this.tbType);
            this.Controls.Add(this.lTypeName);
            this.Controls.Add(this.lType);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "DosimeterTypesEdit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "...";
            this.gbElements.ResumeLayout(false);
            this.gbElements.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
