/*
 * Shows one dosimeter reading record, lets the user edit its four dose values and saves them
 * through ClientDoseReviewProcess. The caller sets DDid before showing the dialog, Load reads the
 * record only when DDid is positive, and Save builds a new tDosimetersData from the four dose
 * boxes. On valid input the record is updated and the dialog closes with OK, otherwise each bad
 * box gets an error mark and the dialog stays open.
 */
using DosiBase.Classes;
using DosiBase.Classes.BusinessProcess;
using System;
using System.Linq;
using System.Windows.Forms;

namespace DosiBase.Forms {
    public partial class DosimetersDataEdit : Form {

        /// <summary>
        /// Key of the record; a value of zero or less skips ReadData at load, but Save still
        /// assigns it to the item it updates.
        /// </summary>
        public long DDid { get; set; }
        public long Cid { get; set; }

        public DosimetersDataEdit() {
            InitializeComponent();
            // With no control box and a fixed border, the dialog closes through Save or Cancel, or
            // through Enter and Escape, which the designer maps to them.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            Text = Program.Translate(Text);
            bOK.Text = Program.Translate(bOK.Text);
            bCancel.Text = Program.Translate(bCancel.Text);
            // Each of the four element types must be in AvailableElementTypes, because Find
            // returns null for a missing one and reading Name would then throw.
            lHp1000.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10).Name;
            lHp0300.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10G).Name;
            lHp0007.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp07).Name;
            lHn.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10N).Name;

            lDosimeter.Text = Program.Translate(lDosimeter.Text);
            lType.Text = Program.Translate(lType.Text);
            lUnit.Text = Program.Translate(lUnit.Text);
            lWhen.Text = Program.Translate(lWhen.Text);
            lKas.Text = Program.Translate(lKas.Text);
            lKad.Text = Program.Translate(lKad.Text);
        }

        private void DosimetersDataEdit_Load(object sender, EventArgs e) {
            if(DDid > 0) {
                ReadData();
            }
        }

        private void ReadData() {          
            var data = ClientDoseReviewProcess.ReadClientDose(DDid);
            tbDosimeter.Text = data.No.ToString();
            tbType.Text = data.Type;
            // The unit shown comes from Program.BaseUnit, not from the record.
            tbUnit.Text = Program.BaseUnit;

            tbHp1000.Text = data.Hp10.ToString();
            tbHp0300.Text = data.Hp10G.ToString();
            tbHp0007.Text = data.Hp07.ToString();
            tbHn.Text = data.Hp10N.ToString();

            tbWhen.Text = data.DataGot.ToString(Program.FullDateTimeFormat);
            tbKas.Text = data.Kas;
            tbKad.Text = data.Kad.ToString(Program.FullDateTimeFormat);
        }

        private void bOK_Click(object sender, EventArgs e) {
            // Clears the marks from the previous attempt so only the current errors show.
            errorProviderInsert.Clear();
            var item = new tDosimetersData();
            // Validation fills the item's dose fields as it collects errors, and the item is saved
            // only when the list is empty.
            var errors = ValidateFields(item);
            if(!errors.Any()) {
                try {
                    item.DDid = DDid;
                    ClientDoseReviewProcess.UpdateClientDosimetersData(item);
                } catch(Exception ex) {
                    // The dialog stays open with the user's input so they can retry.
                    MessageBox.Show(ex.Message);
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            } else {
                foreach(var error in errors) {
                    errorProviderInsert.SetError(error.FormControl, error.Message);
                }
            }
        }

        private System.Collections.Generic.IList<FormValidationData> ValidateFields(tDosimetersData item) {
            var errorList = new System.Collections.Generic.List<FormValidationData>();
            // A box that fails to parse adds an error and yields 0, for example "abc", so nothing
            // is saved.
            item.Hp10 = FormValidation.ValidatePositiveInt(tbHp1000, errorList, true).GetValueOrDefault();
            item.Hp10G = FormValidation.ValidatePositiveInt(tbHp0300, errorList, true).GetValueOrDefault();
            item.Hp07 = FormValidation.ValidatePositiveInt(tbHp0007, errorList, true).GetValueOrDefault();
            item.Hp10N = FormValidation.ValidatePositiveInt(tbHn, errorList, true).GetValueOrDefault();
            return errorList;
        }

        private void bCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
