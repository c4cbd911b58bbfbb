/*
 * Shows a modal list of the EPD device alarm thresholds from
 * EPDDeviceThreshold.ReadEpdDeviceThresholds, with a "-" row at the top, and returns the chosen
 * one. The constructor builds the columns and buttons and fills the list. While filling, current
 * is set to the row whose id matches EPDDeviceThreshold.SelectedDeviceThreshold, or to "-" when
 * none matches. The Load handler then passes that row to Program.MakeActiveItem. The OK button,
 * Enter and a double click all go through bOK_Click, which reads the selected row's Tag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Lists the device alarm thresholds with their dose and dose-rate levels. OK (or a double
    /// click) returns the selected one in SelectedDeviceThreshold; the "-" row returns null, which
    /// issues without thresholds.
    /// </summary>
    public class EPDsDeviceThresholdSelect : Form
    {
        /// <summary>
        /// MultiSelect is off, so SelectedItems holds at most one row, and bOK_Click reads only
        /// index 0.
        /// </summary>
        internal ListView lvThresholds = new ListView { Left = 10, Top = 10, Width = 700, Height = 260, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public tEPDsDeviceThresholds SelectedDeviceThreshold { get; private set; }

        public EPDsDeviceThresholdSelect()
        {
            Text = Program.Translate("EPD device thresholds");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(720, 320);
            lvThresholds.Columns.Add(Program.Translate("Description"), 220);
            lvThresholds.Columns.Add(Program.Translate("Dose warning"), 110, HorizontalAlignment.Right);
            lvThresholds.Columns.Add(Program.Translate("Dose alarm"), 110, HorizontalAlignment.Right);
            lvThresholds.Columns.Add(Program.Translate("Rate warning"), 110, HorizontalAlignment.Right);
            lvThresholds.Columns.Add(Program.Translate("Rate alarm"), 110, HorizontalAlignment.Right);
            // A double click reuses the OK handler, so it closes the dialog only when a row is
            // selected.
            lvThresholds.DoubleClick += (s, e) => bOK_Click(s, e);

            var bOK = new Button { Text = Program.Translate("OK"), Left = 540, Top = 282, Width = 80 };
            bOK.Click += bOK_Click;
            var bCancel = new Button { Text = Program.Translate("Cancel"), Left = 630, Top = 282, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lvThresholds, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;

            FillThresholds();
            // The current threshold is selected once the list is shown.
            Load += (s, e) => Program.MakeActiveItem(current);
        }

        /// <summary>
        /// Set by FillThresholds and read by the Load handler. The "-" row is assigned first, so
        /// current is never null after construction.
        /// </summary>
        private ListViewItem current;

        private void FillThresholds()
        {
            lvThresholds.Items.Clear();
            // The "-" row has no Tag, so choosing it leaves SelectedDeviceThreshold null.
            var none = new ListViewItem("-");
            lvThresholds.Items.Add(none);
            current = none;
            foreach (var threshold in EPDDeviceThreshold.ReadEpdDeviceThresholds())
            {
                var item = new ListViewItem(threshold.Description) { Tag = threshold };
                // '0.###' keeps at most three decimals and drops trailing zeros: 1.5 shows as
                // "1.5", 2 as "2", and 0.12345 as "0.123".
                item.SubItems.Add(threshold.DoseWarningThreshold.ToString("0.###"));
                item.SubItems.Add(threshold.DoseAlarmThreshold.ToString("0.###"));
                item.SubItems.Add(threshold.DoseRateWarningThreshold.ToString("0.###"));
                item.SubItems.Add(threshold.DoseRateAlarmThreshold.ToString("0.###"));
                lvThresholds.Items.Add(item);
                // When EPDDeviceThreshold.SelectedDeviceThreshold is null, the left side is null
                // and matches no id, so current stays on "-".
                if (EPDDeviceThreshold.SelectedDeviceThreshold?.EPDDeviceThresholdId == threshold.EPDDeviceThresholdId)
                    current = item;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and DialogResult is left unset.
            if (lvThresholds.SelectedItems.Count == 0)
                return;
            SelectedDeviceThreshold = lvThresholds.SelectedItems[0].Tag as tEPDsDeviceThresholds;
            DialogResult = DialogResult.OK;
        }
    }
}
