/*
 * Lists the dosimeter types from the database view, shows the selected row's coefficients and dose
 * type in read-only boxes, and lets a sysadmin add, edit or remove types. FillDosimeterTypes
 * rebuilds the cached list and the ListView together. Each handler that changes data reloads the
 * list, then calls ManageButtons, then reselects a row, because button state depends on how many
 * rows exist. Rows are matched back to cached records through the Tid, held as text in the first
 * column.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    public partial class DosimeterTypes : Form
    {
        /// <summary>
        /// Parameterless delegate that lets SelectOpenedWindow re-post itself to the UI thread
        /// through BeginInvoke.
        /// </summary>
        private delegate void Invoker();

        /// <summary>
        /// Rows from the view, sorted by Type; the edit, remove and selection handlers look records
        /// up here by Tid, so it must be refilled whenever the ListView is.
        /// </summary>
        private List<vDosimeterType> vDosimeterTypes = new List<vDosimeterType>();

        public DosimeterTypes()
        {
            InitializeComponent();

            // With no control box, the form closes through the Close button or Escape, since the
            // designer sets bClose as the CancelButton.
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;

            this.Text = Program.Translate(this.Text);
            bAdd.Text = Program.Translate(bAdd.Text);
            bEdit.Text = Program.Translate(bEdit.Text);
            bRemove.Text = Program.Translate(bRemove.Text);
            bClose.Text = Program.Translate(bClose.Text);

            CType.Text = Program.Translate(CType.Text);
            CTypeName.Text = Program.Translate(CTypeName.Text);
            CMaxTimes.Text = Program.Translate(CMaxTimes.Text);
            CMaxDays.Text = Program.Translate(CMaxDays.Text);
            CKas.Text = Program.Translate(CKas.Text);
            CKad.Text = Program.Translate(CKad.Text);
            lCoef.Text = Program.Translate(lCoef.Text);
            lDoseType.Text = Program.Translate(lDoseType.Text);

            // Filling must come before ManageButtons, because Edit and Remove are enabled only
            // when the list has rows.
            FillDosimeterTypes();

            ManageButtons();

            if (lvDosimeterTypes.Items.Count > 0)
            {
                Program.MakeActiveItem(lvDosimeterTypes.Items[0]);
            }
            else
            {
                bAdd.Focus();
            }
        }

        /// <summary>
        /// Safe to call from another thread: BeginInvoke queues the call on the UI thread and
        /// returns at once; on the UI thread it restores a minimized window and brings it forward.
        /// </summary>
        public void SelectOpenedWindow()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Invoker(SelectOpenedWindow));
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            // A new, empty record goes to the editor; after OK, the editor's Tid is used to
            // reselect the saved row.
            vDosimeterType vdosimetertype = new vDosimeterType();


            DosimeterTypesEdit dosimeterTypesEdit = new DosimeterTypesEdit(vdosimetertype);
            dosimeterTypesEdit.ShowDialog();
            // The list reloads only on OK; if the Tid is not found, LocateListViewItem falls back
            // to the first row.
            if (dosimeterTypesEdit.DialogResult == DialogResult.OK)
            {
                FillDosimeterTypes();
                ManageButtons();

                LocateListViewItem(dosimeterTypesEdit.Tid);
            }
            // Forms shown with ShowDialog are not disposed when they close, so this is done here.
            dosimeterTypesEdit.Dispose();

            if (lvDosimeterTypes.Items.Count > 0)
            {
                lvDosimeterTypes.Focus();
            }
        }

        private void bEdit_Click(object sender, EventArgs e)
        {
            if (lvDosimeterTypes.SelectedItems.Count == 0)
            {
                return;
            }

            // The first column holds the Tid as text; Find returns null when no cached record
            // matches.
            vDosimeterType vdosimetertype = vDosimeterTypes.Find(t => t.Tid == Convert.ToInt64(lvDosimeterTypes.SelectedItems[0].SubItems[0].Text));

            DosimeterTypesEdit dosimeterTypesEdit = new DosimeterTypesEdit(vdosimetertype);
            dosimeterTypesEdit.ShowDialog();
            if (dosimeterTypesEdit.DialogResult == DialogResult.OK)
            {
                FillDosimeterTypes();
                ManageButtons();

                LocateListViewItem(dosimeterTypesEdit.Tid);
            }
            dosimeterTypesEdit.Dispose();

            if (lvDosimeterTypes.Items.Count > 0)
            {
                lvDosimeterTypes.Focus();
            }
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (lvDosimeterTypes.SelectedItems.Count == 0)
            {
                return;
            }

            vDosimeterType vdosimetertype = vDosimeterTypes.Find(t => t.Tid == Convert.ToInt64(lvDosimeterTypes.SelectedItems[0].SubItems[0].Text));

            // Remember the row position so the selection can stay in place after the reload.
            int idx = lvDosimeterTypes.SelectedItems[0].Index;

            // Button2 (Cancel) is the default, so pressing Enter does not delete.
            if (MessageBox.Show(Program.Translate("Do you really want to delete?") + Environment.NewLine + Environment.NewLine +
                                vdosimetertype.Type + Environment.NewLine + vdosimetertype.TypeName,
                                Program.Translate("Delete") + "...", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                try
                {
                    // Deletion goes ahead only when no row in tDosimeters refers to this Tid; a
                    // single returned Tid is enough to block it.
                    List<long> Ids = Program.dc.ExecuteQuery<long>("SELECT TOP 1 a.Tid FROM tDosimeters a WITH (NOLOCK) WHERE a.Tid = {0}", vdosimetertype.Tid).ToList();
                    if (Ids.Count == 0)
                    {
                        Program.dc.pDosimeterTypesDelete(vdosimetertype.Tid, Program.ProgramUser.Uid);
                    }
                    else
                    {
                        MessageBox.Show(Program.Translate("This type is in use! Cannot delete!"));
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown, and the list below is reloaded either way.
                    Program.LogError(ex.Message);
                    MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
                }

                FillDosimeterTypes();
                ManageButtons();
                if (lvDosimeterTypes.Items.Count > 0)
                {
                    // Example: removing index 4 of 5 rows leaves 4, so index 4 is out of range and
                    // the last row (index 3) is selected; removing index 1 selects the row that
                    // moved into index 1.
                    if (lvDosimeterTypes.Items.Count > idx)
                    {
                        Program.MakeActiveItem(lvDosimeterTypes.Items[idx]);
                    }
                    else
                    {
                        Program.MakeActiveItem(lvDosimeterTypes.Items[lvDosimeterTypes.Items.Count - 1]);
                    }
                }
            }

            if (lvDosimeterTypes.Items.Count > 0)
            {
                lvDosimeterTypes.Focus();
            }
            else
            {
                bAdd.Focus();
            }
        }

        private void FillDosimeterTypes()
        {
            lvDosimeterTypes.BeginUpdate();
            lvDosimeterTypes.Items.Clear();

            // The rows are sorted by Type in memory, and the connection is closed once they are
            // read.
            vDosimeterTypes = Program.dc.ExecuteQuery<vDosimeterType>("SELECT * FROM vDosimeterTypes a WITH (NOLOCK)").ToList().OrderBy(dt => dt.Type).ToList();
            Program.dc.Connection.Close();
            foreach (vDosimeterType dt in vDosimeterTypes)
            {
                // The Tid goes into the first column, which the designer sets to zero width, so it
                // is hidden but still used for lookups.
                ListViewItem lvi = new ListViewItem(dt.Tid.ToString().Trim());
                lvi.SubItems.Add(dt.Type);
                lvi.SubItems.Add(dt.TypeName);
                lvi.SubItems.Add(dt.MaxTimes.ToString().Trim());
                lvi.SubItems.Add(dt.MaxCalibration.ToString().Trim());
                lvi.SubItems.Add(dt.MaxDays.ToString().Trim());
                lvi.SubItems.Add(dt.Kas);
                // A null Kad shows as an empty cell; otherwise it shows the short date and long
                // time in the current culture.
                if (dt.Kad != null)
                {
                    lvi.SubItems.Add(((DateTime)dt.Kad).ToShortDateString() + " " + ((DateTime)dt.Kad).ToLongTimeString());
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                lvDosimeterTypes.Items.Add(lvi);
            }

            lvDosimeterTypes.EndUpdate();
        }

        private void ManageButtons()
        {
            // All buttons start disabled; only IsSysadmin == 1 enables Add, and Edit and Remove
            // also need at least one row.
            bAdd.Enabled = false;
            bEdit.Enabled = false;
            bRemove.Enabled = false;

            if (Program.ProgramUser.IsSysadmin == 1)
            {
                //user is in role 'Sysadmin'
                bAdd.Enabled = true;

                if (lvDosimeterTypes.Items.Count > 0)
                {
                    bEdit.Enabled = true;
                    bRemove.Enabled = true;
                }
            }
        }

        private void LocateListViewItem(long Tid)
        {
            // Matches the Tid by comparing text with the first column and selects the first hit.
            string stid = Tid.ToString().Trim();
            foreach (ListViewItem lvi in lvDosimeterTypes.Items)
            {
                if (lvi.SubItems[0].Text == stid)
                {
                    Program.MakeActiveItem(lvi);
                    return;
                }
            }

            //not found, so activate first item
            if (lvDosimeterTypes.Items.Count > 0)
            {
                Program.MakeActiveItem(lvDosimeterTypes.Items[0]);
            }
        }

        private void lvDosimeterTypes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click edits only when Edit is enabled, so users who are not sysadmins
            // cannot reach the editor this way.
            if (lvDosimeterTypes.SelectedItems.Count == 0 || bEdit.Enabled == false)
            {
                return;
            }

            bEdit_Click(sender, new EventArgs());
        }

        private void lvDosimeterTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDosimeterTypes.SelectedItems.Count > 0)
            {
                // First() throws if the Tid is not in the cache, which is why the cache and the
                // ListView must always be filled together.
                vDosimeterType dt = vDosimeterTypes.Where(i => i.Tid == Convert.ToInt64(lvDosimeterTypes.SelectedItems[0].Text)).First();
                tbCoef1.Text = dt.Coef1.ToString();
                tbCoef2.Text = dt.Coef2.ToString();
                tbCoef3.Text = dt.Coef3.ToString();
                tbCoef4.Text = dt.Coef4.ToString();
                tbDTCode.Text = dt.DTCode;
                tbDTName.Text = dt.DTName;
            }
            else
            {
                // With no selection, the detail boxes are cleared so they never show a stale
                // record.
                tbCoef1.Text = "";
                tbCoef2.Text = "";
                tbCoef3.Text = "";
                tbCoef4.Text = "";
                tbDTCode.Text = "";
                tbDTName.Text = "";
            }
        }


    }
}
