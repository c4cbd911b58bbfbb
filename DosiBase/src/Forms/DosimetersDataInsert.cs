/*
 * Collects a client's dose reading (four dose values, a dosimeter type and a date), checks it and
 * passes it to ClientDoseReviewProcess.InsertClientDosimetersData. The caller sets Cid, and
 * optionally DDid, before showing the form. On Load a positive DDid prefills the fields from
 * ReadClientDose. Tid is shared between the prefill, the type picker and validation, which rejects
 * a save until Tid is positive. A successful save sets DialogResult to OK and closes the form,
 * while an exception shows its message and keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DosiBase.Classes;
using System.Linq;
using DosiBase.Classes.BusinessProcess;

namespace DosiBase.Forms
{
    public partial class DosimetersDataInsert : Form
    {
        /// <summary>
        /// Read only in the Load handler, so it must be assigned before the form is shown.
        /// </summary>
        public long DDid { get; set; }
        public long Cid { get; set; }
        /// <summary>
        /// Starts at 0, which ValidateFields treats as no type chosen.
        /// </summary>
        long Tid { get; set; }

        public DosimetersDataInsert()
        {
            InitializeComponent();
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            this.Text = Program.Translate(this.Text);
            bOK.Text = Program.Translate(bOK.Text);
            bCancel.Text = Program.Translate(bCancel.Text);


            // These labels take their names from the available element types rather than from
            // Program.Translate.
            lHp10.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10).Name;
            lHp10G.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10G).Name;
            lHp07.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp07).Name;
            lHp10N.Text = Program.AvailableElementTypes.Find(el => el.Type == ElementType.Hp10N).Name;

            lType.Text = Program.Translate(lType.Text);
            lUnit.Text = Program.Translate(lUnit.Text);
            lWhen.Text = Program.Translate(lWhen.Text);

            dateTimePicker1.CustomFormat = Program.FullDateFormat;
        }

        private void DosimetersDataInsert_Load(object sender, EventArgs e)
        {
            // With DDid at 0 the fields stay empty and Tid stays 0 until a type is picked.
            if (this.DDid > 0)
            {
                ReadData();
            }

        }

        private void ReadData()
        {
            var item  = ClientDoseReviewProcess.ReadClientDose(DDid);
            tbType.Text = item.Type;
            Tid = item.Tid;
            // The unit comes from the program setting, not from the stored reading.
            tbUnit.Text = Program.BaseUnit;
            tbHp10.Text = item.Hp10.ToString();
            tbHp10G.Text = item.Hp10G.ToString();
            tbHp07.Text = item.Hp07.ToString();
            tbHp10N.Text = item.Hp10N.ToString();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Clears the error icons from the previous attempt so that only the current errors are
            // shown.
            errorProviderInsert.Clear();
            tDosimetersData item = new tDosimetersData();
            // ValidateFields also fills item with the parsed values.
            IList < FormValidationData> errors = ValidateFields(item);
            if (!errors.Any())
            {
                try
                {
                    // .Date drops the time of day from the picker value.
                    ClientDoseReviewProcess.InsertClientDosimetersData(item, this.Cid, dateTimePicker1.Value.Date, this.Tid);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    // Returning here keeps the dialog open so the user can correct the input and
                    // save again.
                    return;
                }
                
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                foreach (var fielddata in errors)
                {
                    errorProviderInsert.SetError(fielddata.FormControl, fielddata.Message);
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnDosimeterTypes_Click(object sender, EventArgs e)
        {
            using (var view = new DosimeterTypesView())
            {
                // If the picker is cancelled, the previous Tid and type text are kept.
                if (view.ShowDialog() == DialogResult.OK)
                {
                    this.Tid = view.SelectedItem.Tid;
                    tbType.Text = view.SelectedItem.Type;
                }
            }
        }

        private IList<FormValidationData> ValidateFields(tDosimetersData item)
        {

            List<FormValidationData> validationData = new List<FormValidationData>();

            // Each call adds any error to validationData. A null result is stored as 0.
            item.Hp10 = FormValidation.ValidatePositiveInt(tbHp10, validationData, true) ?? 0;
            item.Hp10G = FormValidation.ValidatePositiveInt(tbHp10G, validationData, true) ?? 0;
            item.Hp07 = FormValidation.ValidatePositiveInt(tbHp07, validationData, true) ?? 0;
            item.Hp10N = FormValidation.ValidatePositiveInt(tbHp10N, validationData, true) ?? 0;

            // Tid is set by the type picker or from the reading opened, so a type must be shown.
            if (Tid <= 0)
            {
                validationData.Add(new FormValidationData { FormControl = tbType, IsMandatory = true, Message = "Field is mandatory!" });
            }

            return validationData;
        }
    }

}
