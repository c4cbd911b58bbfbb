/*
 * Shows one EPD issue next to its return: the EPD number, the person, when each row was recorded
 * with its Kas value, and one line per measurand with dose, peak rate and peak time. The measurand
 * lines come from the return row only. Callers either set IssueFrom and IssueTo, or set DIid
 * alone. On Load, ShowIssue calls ReadIssue only when both rows are null and DIid is positive.
 * Fields shared by both rows come from the issue row, or from the return when the issue is
 * missing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// One issue of an EPD and its return, with the doses and peak rates read at the return
    /// (Dose1..4 = Hp10, Hp07, Hp10G, Hp10N). EPDsIssue hands over both rows (IssueFrom, IssueTo);
    /// EPDsView gives only DIid, of the issue or of the return, and the rows are read here.
    /// </summary>
    public class EPDsIssueView : Form
    {
        public vEPDIssue IssueFrom { get; set; }
        public vEPDIssue IssueTo { get; set; }
        /// <summary>
        /// Used only when IssueFrom and IssueTo are both null. A value of 0 or less means nothing
        /// is read.
        /// </summary>
        public long DIid { get; set; }

        internal Label lEPD = new Label { Left = 140, Top = 10, Width = 430 };
        internal Label lPerson = new Label { Left = 140, Top = 35, Width = 430 };
        internal Label lIssued = new Label { Left = 140, Top = 60, Width = 430 };
        internal Label lReturned = new Label { Left = 140, Top = 85, Width = 430 };
        internal ListView lvDoses = new ListView { Left = 10, Top = 140, Width = 560, Height = 130, View = View.Details, FullRowSelect = true, HideSelection = false };

        public EPDsIssueView()
        {
            Text = Program.Translate("Dose details");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(580, 320);
            // The first column has no header; it holds the measurand name taken from
            // Program.AvailableElementTypes.
            lvDoses.Columns.Add("", 120);
            lvDoses.Columns.Add(Program.Translate("Dose"), 120, HorizontalAlignment.Right);
            lvDoses.Columns.Add(Program.Translate("Peak rate"), 120, HorizontalAlignment.Right);
            lvDoses.Columns.Add(Program.Translate("Peak time (UTC)"), 180);
            var bClose = new Button { Text = Program.Translate("Close"), Left = 490, Top = 282, Width = 80, DialogResult = DialogResult.Cancel };
            // The unit label shows Program.UnitText with "uSv" replaced by "µSv" above the dose
            // table.
            Controls.AddRange(new Control[] {
                Caption("EPD", 10), lEPD, Caption("Person", 35), lPerson, Caption("Issued", 60), lIssued, Caption("Returned", 85), lReturned,
                new Label { Text = Program.UnitText.Replace("uSv", "µSv"), Left = 10, Top = 115, Width = 300 },
                lvDoses, bClose });
            CancelButton = bClose;
            // Filling waits for Load, so properties the caller sets after construction are already
            // in place.
            Load += (s, e) => ShowIssue();
        }

        private static Label Caption(string text, int top)
        {
            return new Label { Text = Program.Translate(text), Left = 10, Top = top, Width = 125 };
        }

        /// <summary>Reads the issue and its return by DIid when the rows were not handed over.</summary>
        private void ReadIssue()
        {
            // A row with Statuss "D" is a return, and its PDIid points at its issue. Any other row
            // is taken as the issue itself.
            var row = Program.dc.ExecuteQuery<vEPDIssue>("SELECT * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.DIid = {0}", DIid).FirstOrDefault();
            if (row != null && row.Statuss == "D")
            {
                IssueTo = row;
                IssueFrom = Program.dc.ExecuteQuery<vEPDIssue>("SELECT * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.DIid = {0}", row.PDIid).FirstOrDefault();
            }
            else if (row != null)
            {
                IssueFrom = row;
                // An issue can have several return rows; the one with the newest Kad is taken.
                // Null here shows the EPD as not returned.
                IssueTo = Program.dc.ExecuteQuery<vEPDIssue>("SELECT * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.PDIid = {0} AND a.Statuss = 'D' ORDER BY a.Kad DESC", row.DIid).FirstOrDefault();
            }
            // The connection is closed after the queries, even when no row was found.
            Program.dc.Connection.Close();
        }

        private void ShowIssue()
        {
            if (IssueFrom == null && IssueTo == null && DIid > 0)
                ReadIssue();
            // Either row can supply No, Name and RegNo; the issue row is preferred.
            var any = IssueFrom ?? IssueTo;
            if (any == null)
            {
                lEPD.Text = Program.Translate("Not found!");
                return;
            }
            Text = Program.Translate("Dose details") + " " + any.No;
            lEPD.Text = any.No.ToString();
            lPerson.Text = any.Name + (string.IsNullOrEmpty(any.RegNo) ? "" : " (" + any.RegNo + ")");
            lIssued.Text = IssueFrom == null ? "" : When(IssueFrom);
            // A missing return row shows "Not returned", and the dose table stays empty because of
            // the check below.
            lReturned.Text = IssueTo == null ? Program.Translate("Not returned") : When(IssueTo);

            lvDoses.Items.Clear();
            if (IssueTo == null)
                return;
            AddDose(ElementType.Hp10, IssueTo.Dose1, IssueTo.Dose1Peak, IssueTo.Dose1PeakTimeUTC);
            AddDose(ElementType.Hp07, IssueTo.Dose2, IssueTo.Dose2Peak, IssueTo.Dose2PeakTimeUTC);
            AddDose(ElementType.Hp10G, IssueTo.Dose3, IssueTo.Dose3Peak, IssueTo.Dose3PeakTimeUTC);
            AddDose(ElementType.Hp10N, IssueTo.Dose4, IssueTo.Dose4Peak, IssueTo.Dose4PeakTimeUTC);
        }

        private static string When(vEPDIssue row)
        {
            // Three spaces separate the short date and long time from Kas.
            return row.When.ToShortDateString() + " " + row.When.ToLongTimeString() + "   " + row.Kas;
        }

        /// <summary>Doses are stored in the base unit and shown in the chosen one, as in EPD history.</summary>
        private void AddDose(ElementType element, decimal? dose, decimal? peak, DateTime? peakTime)
        {
            // Find picks the element entry whose Type equals element; its Name labels the line.
            var item = new ListViewItem(Program.AvailableElementTypes.Find(e => e.Type == element).Name);
            // A null dose or peak leaves its cell empty. Otherwise the stored value is divided by
            // Program.UnitCoefficient before Program.NumberFormat is applied, so with a
            // coefficient of 1000 a stored 2500 shows as 2.5.
            item.SubItems.Add(dose.HasValue ? (dose.Value / Program.UnitCoefficient).ToString(Program.NumberFormat) : "");
            item.SubItems.Add(peak.HasValue ? (peak.Value / Program.UnitCoefficient).ToString(Program.NumberFormat) : "");
            // 1753-01-01 is what EPD stores for a measurand that had no peak.
            item.SubItems.Add(peakTime.HasValue && peakTime.Value.Year > 1753 ? peakTime.Value.ToString(Program.FullDateTimeFormat) : "");
            lvDoses.Items.Add(item);
        }
    }
}
