/*
 * Dialog that adds a numbered range of dosimeters of one type. The constructor loads the types
 * into the combo box. bOK_Click checks the From and To numbers, asks for confirmation, and calls
 * pDosimetersInsert with the type, the range and the current user's Uid. On success it stores the
 * returned Result in Did and closes with DialogResult.OK, and the Dosimeters form checks that
 * result before it reads Did.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DosiBase.Classes;
using System.Linq;

namespace DosiBase.Forms
{
    public partial class DosimetersAdd : Form
    {
        /// <summary>
        /// Holds the Result of the first row returned by the insert call. It is set only on the OK
        /// path, so it is meaningful only after DialogResult.OK.
        /// </summary>
        public long Did;
        private List<vDosimeterType4List> Types;
        
        #region constructor
        public DosimetersAdd()
        {
            this.InitializeComponent();

            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            // Types are sorted by their Type text and bound to the combo box. The designer shows
            // Type and uses Tid as the value, which bOK_Click converts to long.
            this.Types = Program.dc.ExecuteQuery<vDosimeterType4List>("SELECT * FROM dbo.vDosimeterTypes4List a WITH (NOLOCK)").OrderBy(t => t.Type).ToList();
            Program.dc.Connection.Close();
            this.cbType.DataSource = Types;

            //set captions
            this.Text = Program.Translate(this.Text);
            this.bOK.Text = Program.Translate(this.bOK.Text);
            this.bCancel.Text = Program.Translate(this.bCancel.Text);
            this.lType.Text = Program.Translate(this.lType.Text);
            this.lNoMin.Text = Program.Translate(this.lNoMin.Text);
            this.lNoMax.Text = Program.Translate(this.lNoMax.Text);
        }
        #endregion

        private void bOK_Click(object sender, EventArgs e)
        {
            // Seven mask digits give at most 9999999, which fits in an int. An empty box asks again.
            int nMin, nMax;
            try { nMin = Convert.ToInt32(dnNoMin.Text); }
            catch { this.dnNoMin.Focus(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }
            try { nMax = Convert.ToInt32(dnNoMax.Text); }
            catch { this.dnNoMax.Focus(); MessageBox.Show(Program.Translate("Please, enter number!")); return; }
            // Equal bounds are allowed and give a one-number range; for example, From 5 To 5 gives
            // a single number.
            if (nMin > nMax)
            {
                this.dnNoMin.Focus();
                MessageBox.Show(Program.Translate("FROM should NOT be greater than TO!"));
                return;
            }

            // The confirmation defaults to No (Button2), so an immediate Enter answers No.
            if (MessageBox.Show(Program.Translate("Are you sure to add dosimeters?") + Environment.NewLine + Environment.NewLine +
                                this.lType.Text + ": " + this.cbType.Text + Environment.NewLine +
                                this.lNoMin.Text + ": " + this.dnNoMin.Text + Environment.NewLine +
                                this.lNoMax.Text + ": " + this.dnNoMax.Text + Environment.NewLine + 
                                Environment.NewLine + Program.Translate("YOU WILL NOT BE ABLE TO CHANGE PROPERTIES OF DOSIMETERS AFTER ADDING THEM!"),
                                Program.Translate("Add dosimeters") + "...",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Any failure, including a null SelectedValue when no type was loaded, is logged
                // and shown here. The dialog then stays open so the user can try again.
                try
                {
                    //add dosimeter
                    this.Did = Program.dc.pDosimetersInsert(
                        Convert.ToInt64(this.cbType.SelectedValue.ToString()),
                        "T",
                        nMin,
                        nMax,
                        Program.ProgramUser.Uid).First().Result;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ex)
                {
                    Program.LogError(ex.Message);
                    MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
                }
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool cmdKeyHandled = false;

            if (keyData == Keys.Return)
            {
                // Return moves focus from From to To and then to OK. On any other control it is
                // not handled here.
                if (this.ActiveControl == this.dnNoMin) { this.dnNoMax.Focus(); cmdKeyHandled = true; }
                else if (this.ActiveControl == this.dnNoMax) { this.bOK.Focus(); cmdKeyHandled = true; }
            }

            return cmdKeyHandled;
        }
    }
}
