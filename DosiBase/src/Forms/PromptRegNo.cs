/*
 * Shows a borderless, topmost dialog that asks for a person's code and a device alarm threshold.
 * The constructor translates captions, caches enabled type 'U' clients keyed by both NFC code and
 * RegNo, and prefills the code, so the name label updates as the user types. Load builds the
 * threshold list and restores the last choice. OK writes the chosen threshold into shared static
 * state, then closes with OK only if the database finds a matching client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using Res = DosiBase.Properties.Resources;

namespace DosiBase.Forms
{
    public partial class PromptRegNo : Form
    {
        public string RegNo = "";
        private List<vClient_name> clients=null;

        public tEPDsDeviceThresholds DeviceThreshold;
        public PromptRegNo(string regno)
        {
            InitializeComponent();
            
            foreach (Control control in this.Controls)
            {
                control.Text = Program.Translate(control.Text);
            }


            // The union yields one row per NFC code and one per RegNo, so the name lookup works
            // with either code; UNION also drops duplicate rows.
            clients = Program.dc.ExecuteQuery<vClient_name>("SELECT b.NFCCode RegNo,a.name FROM vClients a  WITH(NOLOCK) join tNFCCode b on b.IDx = a.Cid and b.Type = 1  WHERE a.Enabled = 'T' AND a.Type = 'U' union " +
                                                            "SELECT RegNo, name  FROM vClients a WITH (NOLOCK) WHERE a.Enabled = 'T' AND a.Type = 'U'").ToList();

            // Setting Text raises TextChanged, which reads clients, so clients must be loaded
            // before this line.
            tbRegNo.Text = regno;

        }

        private void bCancel_Click(object sender, EventArgs e)
        {            
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // With no selected threshold, OK silently does nothing and the dialog stays open.
            if (lvDeviceAlarmThreshold.SelectedItems.Count == 0)
                return;

            var threshold = DosiBase.Classes.EPDDeviceThreshold.ReadEpdDeviceThreshold(lvDeviceAlarmThreshold.SelectedItems[0].SubItems[0].Text); 
            // The stored index counts the leading "-" entry, which matches how FillThreshold
            // restores it.
            Program.LastSelectedThreshold = lvDeviceAlarmThreshold.SelectedItems[0].Index;
            DosiBase.Classes.EPDDeviceThreshold.SelectedDeviceThreshold = threshold;
            DeviceThreshold = threshold;
            RegNo = tbRegNo.Text.Trim();
            // The left join lets clients without an NFC code still match on RegNo. The threshold
            // fields above are already set, even when no match is found.
            var matchingClients = Program.dc.ExecuteQuery<vClient>("SELECT a.* FROM vClients a WITH (NOLOCK) left join tNFCCode b on b.IDx = a.Cid and b.Type = 1  WHERE a.Enabled = 'T' AND a.Type = 'U' AND (b.NFCCode = {0} or RegNo={0})", RegNo).ToList();

            if (matchingClients.Count > 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
                return;
            }
            else
            {
                MessageBox.Show(Program.Translate("Person not found!"), "Dosibase", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            
        }

        void FillThreshold()
        {

            var thresholds = DosiBase.Classes.EPDDeviceThreshold.ReadEpdDeviceThresholds().Select(o => { return o.Description; }).ToArray();

            lvDeviceAlarmThreshold.BeginUpdate();
            lvDeviceAlarmThreshold.Items.Clear();

            // Image 0 marks the "-" entry and image 1 marks real thresholds in lvTasksImages.
            ListViewItem item = new ListViewItem("-", 0);
            this.lvDeviceAlarmThreshold.Items.Add(item);
            foreach (var th in thresholds)
            {
                item = new ListViewItem(th, 1);
                this.lvDeviceAlarmThreshold.Items.Add(item);
            }
            lvDeviceAlarmThreshold.EndUpdate();

            // Index 0 is the "-" entry, so N thresholds give indices 0..N. A LastSelectedThreshold
            // past the rebuilt list (thresholds removed since) selects "-".
            lvDeviceAlarmThreshold.Items[Program.LastSelectedThreshold < lvDeviceAlarmThreshold.Items.Count ? Program.LastSelectedThreshold : 0].Selected = true;
        }

        private void PromptRegNo_Load(object sender, EventArgs e)
        {
            FillThreshold();

        }

        private void tbRegNo_TextChanged(object sender, EventArgs e)
        {
            // Compares the trimmed text, as OK does.
            var who = clients.Find(x => x.RegNo == tbRegNo.Text.Trim());
            // Find returns the first matching cached row; anything else resets the label to "...".
            if (who != null)
                lPersonName.Text = who.Name.ToString();
            else
                lPersonName.Text = "...";
        }

        private void lvDeviceAlarmThreshold_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }


}
