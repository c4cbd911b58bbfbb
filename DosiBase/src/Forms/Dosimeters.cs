/*
 * Lists the rows of the vDosimeters4List view and lets the user find a dosimeter by number, open
 * its details, add a range, or open the issued-dosimeters prompt. FillDosimeters rebuilds both the
 * list view and the cached vDosimeters list. FindDosimeter searches that cache by number,
 * LocateListViewItem selects the matching row, and ShowDosimeter loads the full record by Did.
 * Each row keeps its Did as text in a zero-width first column, which the lookup and View code read
 * back. After a dialog that can change data, the code reloads, reapplies ManageButtons and
 * reselects the affected Did, in that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DosiBase.Classes;
using System.Linq;

namespace DosiBase.Forms
{
    public partial class Dosimeters : Form
    {
        /// <summary>
        /// Cache of the last loaded rows, sorted by No. FindDosimeter searches it instead of the
        /// list view, so it must be refilled whenever the list is.
        /// </summary>
        private List<vDosimeter4List> vDosimeters = new List<vDosimeter4List>();

        #region delegate
        private delegate void Invoker();
        #endregion

        #region constructor
        public Dosimeters()
        {
            this.InitializeComponent();

            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            //set captions
            this.Text = Program.Translate(this.Text);
            this.CNo.Text = Program.Translate(this.CNo.Text);
            this.CType.Text = Program.Translate(this.CType.Text);
            this.bAdd.Text = Program.Translate(this.bAdd.Text);
            this.lFind.Text = Program.Translate(this.lFind.Text);
            this.bView.Text = Program.Translate(this.bView.Text);
            this.bIssued.Text = Program.Translate(this.bIssued.Text);
            this.bFind.Text = Program.Translate(this.bFind.Text);
            this.bClose.Text = Program.Translate(this.bClose.Text);

            // Rows are loaded before choosing what to focus, because that choice depends on the
            // item count.
            this.FillDosimeters();
            this.ManageButtons();
            if (lvDosimeters.Items.Count > 0)
                Program.MakeActiveItem(lvDosimeters.Items[0]);
            else
                this.bAdd.Focus();
        }
        #endregion

        #region public methods
        public void SelectOpenedWindow()
        {
            // When called from another thread, the method re-posts itself through BeginInvoke and
            // returns, so the window is only touched on its own thread.
            if (this.InvokeRequired)
                this.BeginInvoke(new Invoker(SelectOpenedWindow));
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }
        #endregion

        #region private methods
        private void bAdd_Click(object sender, EventArgs e)
        {
            DosimetersAdd formEx = new DosimetersAdd();
            formEx.ShowDialog();
            // Only a confirmed add reloads the list, and the Did returned by the dialog then picks
            // the row to select.
            if (formEx.DialogResult == DialogResult.OK)
            {
                this.FillDosimeters();
                this.ManageButtons();
                this.LocateListViewItem(formEx.Did);
            }
            formEx.Dispose();
            if (lvDosimeters.Items.Count > 0)
                lvDosimeters.Focus();
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FillDosimeters()
        {
            // BeginUpdate and EndUpdate suspend redraw while every item is cleared and re-added.
            // The query reads the whole view, the rows are sorted in memory by No, and the
            // connection is closed straight after.
            lvDosimeters.BeginUpdate();

            //clear list
            this.lvDosimeters.Items.Clear();

            //fill list again
            vDosimeters = Program.dc.ExecuteQuery<vDosimeter4List>("SELECT * FROM vDosimeters4List a WITH (NOLOCK)").OrderBy(d => d.No).ToList();
            Program.dc.Connection.Close();
            foreach (vDosimeter4List vDosimeter in vDosimeters)
            {
                // The Did goes into the zero-width first column and serves as the row's key for
                // later lookups.
                ListViewItem item = new ListViewItem(vDosimeter.Did.ToString().Trim());
                // The number is zero-padded to seven digits to match the search box mask; for
                // example, 42 shows as 0000042.
                item.SubItems.Add(vDosimeter.No.ToString("D7"));
                item.SubItems.Add(vDosimeter.Type);

                //set color if disabled
                if (vDosimeter.Enabled == "F")
                {
                    // Rows whose Enabled flag is "F" stay in the list but are drawn grey and
                    // italic.
                    item.ForeColor = Color.LightGray;
                    item.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Italic);
                }

                lvDosimeters.Items.Add(item);
            }

            lvDosimeters.EndUpdate();
        }

        private void ManageButtons()
        {
            // Add starts disabled and is enabled only when IsSysadmin equals 1.
            this.bAdd.Enabled = false;

            if (Program.ProgramUser.IsSysadmin == 1)
                this.bAdd.Enabled = true;
        }

        private void LocateListViewItem(long Did)
        {
            // The Did is compared as text with the first column, in the same form that
            // FillDosimeters wrote it.
            string sDid = Did.ToString().Trim();
            foreach (ListViewItem item in lvDosimeters.Items)
                if (item.SubItems[0].Text == sDid)
                {
                    Program.MakeActiveItem(item);
                    return;
                }

            // If the Did is not listed, the first row is selected instead; an empty list is left
            // as it is.
            if (lvDosimeters.Items.Count > 0)
                Program.MakeActiveItem(lvDosimeters.Items[0]);

        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool cmdKeyHandled = false;

            // Return in the number box runs a search. Every other key returns false here.
            if (keyData == Keys.Return && this.ActiveControl == dnNo)
            {
                this.FindDosimeter();
                cmdKeyHandled = true;
            }

            return cmdKeyHandled;
        }

        private void bView_Click(object sender, EventArgs e)
        {
            if (lvDosimeters.SelectedItems.Count == 0) return;
            this.ShowDosimeter(Convert.ToInt64(lvDosimeters.SelectedItems[0].SubItems[0].Text));
        }

        private void FindDosimeter()
        {
            int No;
            try
            {
                // A parsable entry is written back zero-padded; for example, 123 becomes 0000123.
                No = Convert.ToInt32(dnNo.Text); dnNo.Text = No.ToString("D7");
            }
            catch {
                // If parsing throws, the box is reset to its mask text, which parses as 0, so the
                // search then looks for number 0.
                dnNo.Text = dnNo.Mask;
                No = Convert.ToInt32(dnNo.Text);
            }
            // The search runs over the cached rows, not the list view, and the first row with this
            // number is used.
            vDosimeter4List D = this.vDosimeters.Find(i => i.No == No);

            if (D == null)
            {
                MessageBox.Show(Program.Translate("Dosimeter") + ": " + dnNo.Text + Environment.NewLine + Environment.NewLine + Program.Translate("Not found!"));
                return;
            }

            // The found row is selected first, and the Did passed to ShowDosimeter is then read
            // from the selected row.
            this.LocateListViewItem(D.Did);
            this.ShowDosimeter(Convert.ToInt64(lvDosimeters.SelectedItems[0].SubItems[0].Text));
        }

        private void lvDosimeters_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.bView_Click(sender, new EventArgs());
        }

        private void ShowDosimeter(long Did)
        {
            //get dosimeter
            vDosimeter Dosimeter = Program.dc.ExecuteQuery<vDosimeter>("SELECT * FROM vDosimeters a WITH (NOLOCK) WHERE a.Did = {0}", Did).FirstOrDefault();
            // The record is fetched fresh by Did as a query parameter rather than taken from the
            // cache. A missing record only shows a message.
            Program.dc.Connection.Close();
            if (Dosimeter == null)
            {
                MessageBox.Show(Program.Translate("Not found!"));
                return;
            }

            DosimetersView formEx = new DosimetersView(Dosimeter);
            formEx.ShowDialog();
            // The list is reloaded only when the view dialog reports a changed enabled state,
            // since that flag drives the row styling. The same Did is then reselected.
            if (formEx.EnabledStateChanged)
            {
                this.FillDosimeters();
                this.ManageButtons();
                this.LocateListViewItem(Dosimeter.Did);
            }
            formEx.Dispose();
        }

        private void bIssued_Click(object sender, EventArgs e)
        {
            //show " Issued dosimeters "
            PromptRIssuedDosimeters formEx = new PromptRIssuedDosimeters("TLD", 0);
            formEx.ShowDialog();
            formEx.Dispose();
        }

        private void bFind_Click(object sender, EventArgs e)
        {
            FindDosimeter();
        }
        #endregion
    }
}
