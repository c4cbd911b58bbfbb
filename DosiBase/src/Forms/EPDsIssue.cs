/*
 * Shows one client's issue history as a list, newest first, and lets the user open a paired view
 * for a "D" row. The constructor translates captions, stores the client and calls FillHistory.
 * FillHistory caches the client's rows in vEPDsIssue and fills the list view. Each item keeps its
 * DIid and raw status code in two zero-width columns, which the selection and View handlers read
 * back. Viewing looks up the selected record, and the record its PDIid points to, in that same
 * cached list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    public partial class EPDsIssue : Form
    {
        private vClient Client = null!;
        private List<vEPDIssue> vEPDsIssue = [];

        public EPDsIssue(vClient client)
        {
            InitializeComponent();
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            // The two hidden columns have empty captions, so only the visible ones are translated.
            CKad.Text = Program.Translate(CKad.Text);
            CNo.Text = Program.Translate(CNo.Text);
            CStatuss.Text = Program.Translate(CStatuss.Text);
            CKas.Text = Program.Translate(CKas.Text);

            Text = Program.Translate(Text) + " / " + client.Name;
            bView.Text = Program.Translate(bView.Text);
            bClose.Text = Program.Translate(bClose.Text);

            Client = client;
            // View stays disabled until a "D" row is selected.
            bView.Enabled = false;
            FillHistory();
        }

        private void FillHistory()
        {
            lvHistory.BeginUpdate();
            lvHistory.Items.Clear();
            // Client.Cid is passed as a query argument, and the sorted list is kept for the
            // lookups in BView_Click.
            vEPDsIssue = Program.dc!.ExecuteQuery<vEPDIssue>
                         (@"SELECT * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.Cid = {0}", Client.Cid).OrderByDescending(d => d.Kad).ToList();
            Program.dc.Connection.Close();
            
            foreach (var item in vEPDsIssue)
            {
                // Subitems must follow the column order: DIid and the raw Statuss fill the
                // zero-width columns, and indexes 0 and 1 are read back by the handlers.
                ListViewItem li = new(item.DIid.ToString().Trim());
                _ = li.SubItems.Add(item.Statuss);
                _ = li.SubItems.Add(item.Kad.ToShortDateString() + " " + item.Kad.ToLongTimeString());
                _ = li.SubItems.Add(item.No.ToString());
                // "I" and "D" are shown as translated words; any other code is shown unchanged.
                switch (item.Statuss)
                {
                    case "I":
                        _ = li.SubItems.Add(Program.Translate("Issued"));
                        break;
                    case "D":
                        _ = li.SubItems.Add(Program.Translate("Deissued"));
                        break;
                    default:
                        _ = li.SubItems.Add(item.Statuss);
                        break;
                }
                _ = li.SubItems.Add(item.Kas);
                lvHistory.Items.Add(li);
            }
            lvHistory.EndUpdate();
        }

        private void BClose_Click(object? sender, EventArgs e)
        {
            Close();
        }

        private void BView_Click(object? sender, EventArgs e)
        {
            // Double-click also comes through here, so the "D" check is repeated instead of
            // relying on the button state.
            if (lvHistory.SelectedItems.Count > 0 && lvHistory.SelectedItems[0].SubItems[1].Text == "D")
            {
                try
                {
                    // First throws if no cached row matches, for example when the PDIid row is not
                    // among this client's rows; the catch logs it and shows the message.
                    var IssueTo = vEPDsIssue.Where(i => i.DIid == Convert.ToInt64(lvHistory.SelectedItems[0].SubItems[0].Text)).First();

                    var IssueFrom = vEPDsIssue.Where(i => i.DIid == IssueTo.PDIid).First();
                    using var frmEPDsIssueView = new EPDsIssueView();
                    frmEPDsIssueView.IssueFrom = IssueFrom;
                    frmEPDsIssueView.IssueTo = IssueTo;
                    _ = frmEPDsIssueView.ShowDialog();
                }
                catch (Exception ex)
                {
                    Program.LogError(ex.Message);
                    _ = MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
                }
            }
        }

        private void lvHistory_ItemSelectionChanged(object? sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Uses the same test as BView_Click, so the button is enabled exactly when a view can
            // open.
            if (lvHistory.SelectedItems.Count > 0 && lvHistory.SelectedItems[0].SubItems[1].Text == "D")
                bView.Enabled = true;
            else
                bView.Enabled = false;
        }

        private void LvHistory_DoubleClick(object? sender, EventArgs e)
        {
            BView_Click(sender, e);
        }
    }
}
