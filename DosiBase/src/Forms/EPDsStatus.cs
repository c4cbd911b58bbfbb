/*
 * Shows, as caption and value pairs, the newest tEpdStatus row recorded for issue DIid, with
 * EPDNumber added to the window title. ShowStatus runs on Load, so both properties must be set
 * before the dialog is shown. Each field becomes one line through Add. The stored dose-alarm JSON
 * is turned into measurand names by DoseAlarms.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using Newtonsoft.Json;
using Reader3Managed.Common;

namespace DosiBase.Forms
{
    /// <summary>
    /// The status an EPD reported when it was issued (the tEpdStatus row of issue DIid): operating,
    /// fault and alarm status, issue count, fault code and its text, and the dose alarms.
    /// </summary>
    public class EPDsStatus : Form
    {
        public string EPDNumber { get; set; }
        public long DIid { get; set; }

        /// <summary>
        /// HeaderStyle None hides the two unnamed columns, so the list reads as a caption and value
        /// table.
        /// </summary>
        internal ListView lvStatus = new ListView { Left = 10, Top = 10, Width = 480, Height = 230, View = View.Details, FullRowSelect = true, HideSelection = false, HeaderStyle = ColumnHeaderStyle.None };

        public EPDsStatus()
        {
            Text = Program.Translate("EPD Status");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(500, 290);
            lvStatus.Columns.Add("", 180);
            lvStatus.Columns.Add("", 280);
            var bClose = new Button { Text = Program.Translate("Close"), Left = 410, Top = 252, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lvStatus, bClose });
            CancelButton = bClose;
            Load += (s, e) => ShowStatus();
        }

        private void ShowStatus()
        {
            Text = Program.Translate("EPD Status") + " " + EPDNumber;
            // An issue may have several status rows; ordering by Kad descending takes the newest.
            var status = Program.dc.ExecuteQuery<EPDStatus>("SELECT * FROM tEpdStatus a WITH (NOLOCK) WHERE a.DIid = {0} ORDER BY a.Kad DESC", DIid).FirstOrDefault();
            // The connection is closed right after the read, before any line is added.
            Program.dc.Connection.Close();
            lvStatus.Items.Clear();
            if (status == null)
            {
                // Without a row, a single "Status" line reading "Not found!" is shown.
                Add("Status", Program.Translate("Not found!"));
                return;
            }
            Add("Recorded", status.Kad.ToString(Program.FullDateTimeFormat));
            // The operating status bits are the reader SDK's EpdOperatingStatus flags.
            Add("Operating status", status.OperatingStatus + " (" + (EpdOperatingStatus)(uint)status.OperatingStatus + ")");
            Add("Fault status", status.FaultStatus.ToString());
            Add("Alarm status", status.AlarmStatus.ToString());
            Add("Issue count", status.IssueCount.ToString());
            // The decoded fault text is appended after " - " only when it is not empty.
            Add("Fault code", status.FaultCode + (string.IsNullOrEmpty(status.FaultCodeDecoded) ? "" : " - " + status.FaultCodeDecoded));
            Add("Other bits", status.OtherBits.ToString());
            Add("Dose alarms", DoseAlarms(status.DoseAlarmsJson));
        }

        /// <summary>The measurands of the JSON list the issue stored ("[2]" = Gamma), or "-" for none.</summary>
        private static string DoseAlarms(string json)
        {
            if (string.IsNullOrEmpty(json))
                return "-";
            try
            {
                // Each number in the array is read as a MeasurementId. ToString gives its name, or
                // the number itself when the enum has no name for it.
                var alarms = JsonConvert.DeserializeObject<MeasurementId[]>(json);
                return alarms == null || alarms.Length == 0 ? "-" : string.Join(", ", alarms.Select(a => a.ToString()));
            }
            catch (JsonException)
            {
                // Text that does not parse as this JSON shape is shown as stored, instead of
                // failing the dialog.
                return json;
            }
        }

        private void Add(string caption, string value)
        {
            // Only the caption is translated; the value is shown as given.
            var item = new ListViewItem(Program.Translate(caption));
            item.SubItems.Add(value);
            lvStatus.Items.Add(item);
        }
    }
}
