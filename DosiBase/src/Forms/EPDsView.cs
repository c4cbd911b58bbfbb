/*
 * Shows the history of one EPD dosimeter and lets the user open details for a selected entry. The
 * caller sets DosimeterId and DosimeterNumber before the form loads. On load the form translates
 * its texts and runs two queries, the history rows and the data-journal groups, and builds one
 * list row per history record, with that record's DIid in the row's Tag. The selection handler,
 * the details and status buttons and printing all read the DIid back from the selected row's Tag
 * or check it against listEPDsHistory.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    public partial class EPDsView : Form
    {
        /// <summary>
        /// Read only inside the form; it is passed to pGetEPDHistory and pEPDsDataJnReadGroup, so
        /// it must be set before Load.
        /// </summary>
        public long DosimeterId { private get; set; }
        /// <summary>
        /// Appended to the window title and handed to the status dialog.
        /// </summary>
        public string DosimeterNumber { private get; set; }
        public bool EnabledStateChanged = false;
        /// <summary>
        /// Starts empty, so if the query fails the checks on it see no rows rather than null.
        /// </summary>
        private List<cDosimetersHistory> listEPDsHistory = new List<cDosimetersHistory>();

        public EPDsView()
        {
            InitializeComponent();
        }

        private void EPDsView_Load(object sender, EventArgs e)
        {
            // The status button stays hidden unless the program is set to read EPD status codes;
            // its Enabled state is then driven by the selection.
            if (Program.ReadEPDStatusCodes)
            {
                this.bStatus.Visible = true;
            }

            // Translation runs before the rows are built because the loop translates the top-level
            // controls, and the title must not be changed again after the dosimeter number is
            // added.
            Translate();
            ReadHistory();
            // The details button is hidden outright when no record has a positive DIid.
            btnView.Visible = listEPDsHistory.Any(o => o.DIid > 0);
        }

        private void Translate()
        {
            Text = Program.Translate(Text) + " " + DosimeterNumber;

            // Only direct child controls are reached here; column headers are not controls, so
            // they are translated one by one below.
            foreach (Control control in Controls)
                control.Text = Program.Translate(control.Text);

            lUnit.Text = Program.UnitText.Replace("uSv", "µSv");

            CWhen.Text = Program.Translate(CWhen.Text);
            CStatus.Text = Program.Translate(CStatus.Text);
            CKas.Text = Program.Translate(CKas.Text);
            CKad.Text = Program.Translate(CKad.Text);

            // The dose columns are named after the configured element types, not translated.
            CHp10.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10).Name;
            CHp10G.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10G).Name;
            CHp07.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp07).Name;
            CHp10N.Text = Program.AvailableElementTypes.Find(e => e.Type == ElementType.Hp10N).Name;
        }

        private void ReadHistory()
        {
            List<EpdDataJournalGroup> listEPDsDataJournalGroups = new List<EpdDataJournalGroup>();

            try
            {
                listEPDsHistory = Program.dc.ExecuteQuery<cDosimetersHistory>("EXEC pGetEPDHistory {0}", DosimeterId).ToList();
                listEPDsDataJournalGroups = Program.dc.pEPDsDataJnReadGroup(null, DosimeterId, null).ToList();
            }
            catch (Exception ex)
            {
                // On failure the message is shown and both lists keep their previous contents.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The connection is closed whether or not the queries succeeded.
                Program.dc.Connection.Close();
            }

            if (listEPDsHistory.Count == 0)
            {
                bPrint.Enabled = false;
                return;
            }

            foreach (var hi in listEPDsHistory)
            {
                ListViewItem lvi = new ListViewItem(hi.When.ToShortDateString() + " " + hi.When.ToLongTimeString());
                // The DIid is kept in Tag so the click handlers can find the record again.
                lvi.Tag = hi.DIid;
                // Sub-items are added in the same order as the columns: status, Hp10, Hp07, Hp10G,
                // Hp10N, user, modified, status marker.
                lvi.SubItems.Add(ConvertHistoryStatus(hi.Status));

                // A zero dose is shown as a blank cell; otherwise it is divided by the unit
                // coefficient, so with a coefficient of 1000 a stored 1500 is shown as 1.5 in the
                // program's number format.
                if (hi.Hp10 != 0)
                {
                    lvi.SubItems.Add((hi.Hp10 / Program.UnitCoefficient).ToString(Program.NumberFormat));
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                if (hi.Hp07 != 0)
                {
                    lvi.SubItems.Add((hi.Hp07 / Program.UnitCoefficient).ToString(Program.NumberFormat));
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                if (hi.Hp10G != 0)
                {
                    lvi.SubItems.Add((hi.Hp10G / Program.UnitCoefficient).ToString(Program.NumberFormat));
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                if (hi.Hp10N != 0)
                {
                    lvi.SubItems.Add((hi.Hp10N / Program.UnitCoefficient).ToString(Program.NumberFormat));
                }
                else
                {
                    lvi.SubItems.Add("");
                }

                lvi.SubItems.Add(hi.Kas);

                // The modified time is shown only when the journal groups include a group for this
                // DIid.
                lvi.SubItems.Add(listEPDsDataJournalGroups.Any(x => x.DIid == hi.DIid) ? hi.Kad.ToShortDateString() + " " + hi.Kad.ToLongTimeString() : "");

                // This marker goes into the zero-width ninth column, which the selection handler
                // reads as sub-item 8.
                lvi.SubItems.Add(HasStatus(hi.DIid));

                lvHistory.Items.Add(lvi);
            }
        }

        private string HasStatus(long DIid)
        {
            // Runs one query per history row; any tEpdStatus row for the DIid is enough to mark
            // it.
            var status = Program.dc.ExecuteQuery<EPDStatus>("SELECT  *  FROM [tEpdStatus] where DIid={0}", DIid).FirstOrDefault();
            if (status != null)
            {
                return "X"; // Have status info
            }

            return "";
        }

        /// <summary>
        /// Only the fixed prefix is translated and the rest is kept, so "EPD issued to 12" becomes
        /// the translated prefix, a space and "12". Any other status is translated whole.
        /// </summary>
        private string ConvertHistoryStatus(string status)
        {
            string textEPDIssued = "EPD issued to";
            string textEPDDeissued = "EPD deissued from";

            // use translated text
            if (status.StartsWith(textEPDIssued))
                return Program.Translate(textEPDIssued) + " " + status.Substring(textEPDIssued.Length).Trim();
            else if (status.StartsWith(textEPDDeissued))
                return Program.Translate(textEPDDeissued) + " " + status.Substring(textEPDDeissued.Length).Trim();

            return Program.Translate(status);
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bPrint_Click(object sender, EventArgs e)
        {
            // The rows are deep-copied so that translating their status for the report leaves
            // listEPDsHistory untouched; printing again would otherwise translate already
            // translated text. The report lists the newest entries first.
            List<cDosimetersHistory> reportRows = listEPDsHistory
                .Select(i => i.DeepCopy())
                .OrderByDescending(x => x.When)
                .ToList();

            foreach (var item in reportRows)
            {
                item.Status = ConvertHistoryStatus(item.Status);
            }

            Program.ReportShowDialog(Text, "rDosimetersView", new string[] { }, new object[] { reportRows });
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            if (this.lvHistory.SelectedItems.Count == 0)
                return;

            long id;

            // Tag holds the DIid, read back through its string form; a row without a parsable Tag
            // opens nothing.
            if (this.lvHistory.SelectedItems[0].Tag != null && long.TryParse(this.lvHistory.SelectedItems[0].Tag.ToString(), out id))
                using (EPDsIssueView frm = new EPDsIssueView())
                {
                    frm.DIid = id;
                    frm.ShowDialog();
                }
        }

        private void lvHistory_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {

        }

        private void lvHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvHistory.SelectedItems.Count > 0)
            {
                long dIid;
                if (lvHistory.SelectedItems[0].Tag != null && long.TryParse(lvHistory.SelectedItems[0].Tag.ToString(), out dIid))
                {
                    // Details are offered only for a positive DIid whose history record has the
                    // action code "D", compared case-insensitively.
                    btnView.Enabled = dIid > 0 && listEPDsHistory.Any(o => o.DIid.Equals(dIid) && o.Darbiba.Equals("D", StringComparison.OrdinalIgnoreCase));
                }

                // Sub-item 8 is the hidden marker column filled by HasStatus. When the selection
                // is cleared, both buttons keep their last state.
                if (lvHistory.SelectedItems[0].SubItems[8].Text == "X")
                {
                    bStatus.Enabled = true;
                }
                else
                {
                    bStatus.Enabled = false;
                }
            }
        }

        private void bStatus_Click(object sender, EventArgs e)
        {

            if (this.lvHistory.SelectedItems.Count == 0)
                return;

            long id;

            // The status dialog gets both the dosimeter number and the DIid of the selected row.
            if (this.lvHistory.SelectedItems[0].Tag != null && long.TryParse(this.lvHistory.SelectedItems[0].Tag.ToString(), out id))
                using (EPDsStatus frm = new EPDsStatus())
                {
                    frm.EPDNumber = DosimeterNumber;
                    frm.DIid = id;
                    frm.ShowDialog();
                }
        }
    }
}
