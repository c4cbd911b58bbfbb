/*
 * Defines the report row type cIssuedDosimeter and the dialog that builds the issued-dosimeters
 * report. The constructor creates the controls, translates their designer texts, shows the kind
 * and the client name, and sets the date to the server's day. bOK_Click queries the assignments
 * out on the chosen day and sorts them by dosimeter number, then assignment start. It passes them
 * with three text parameters to Program.ReadShowDialog under the report name "rIssuedDosimeters".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Classes
{
    /// <summary>A row of the issued-dosimeters report: a dosimeter and the person it is issued to.</summary>
    public class cIssuedDosimeter
    {
        /// <summary>
        /// These properties are filled by ExecuteQuery from the same-named columns of the report
        /// query.
        /// </summary>
        public long Did { get; set; }
        public long No { get; set; }
        public string Type { get; set; }
        public long Cid { get; set; }
        public string Name { get; set; }
        public string RegNo { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }
}

namespace DosiBase.Forms
{
    /// <summary>
    /// Asks for the date of the issued-dosimeters report and shows it: the dosimeters of the kind
    /// ("TLD" = passive dosimeter types, "EPD" = electronic ones) assigned in tDosimetersAssignments
    /// and out on that day, to the client Cid, or to anyone when Cid is 0. A dosimeter is out on a
    /// day from its assignment's DateFrom until it is returned. The date starts on the server's
    /// today, which gives the dosimeters issued now.
    /// </summary>
    public class PromptRIssuedDosimeters : Form
    {
        private readonly string Kind;
        private readonly long Cid;

        private Label lKind;
        private TextBox tbKind;
        private Label lClient;
        private TextBox tbClient;
        private Label lDate;
        private DateTimePicker dtpDate;
        private Button bOK;
        private Button bCancel;

        public PromptRIssuedDosimeters(string kind, long id)
        {
            // InitializeComponent must run first, because it creates the controls that the lines
            // below translate and fill.
            InitializeComponent();
            Kind = kind;
            Cid = id;

            // Without a control box, the dialog closes only through OK, Cancel or Escape.
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            Text = Program.Translate(Text);
            lKind.Text = Program.Translate(lKind.Text);
            lClient.Text = Program.Translate(lClient.Text);
            lDate.Text = Program.Translate(lDate.Text);
            bOK.Text = Program.Translate(bOK.Text);
            bCancel.Text = Program.Translate(bCancel.Text);

            tbKind.Text = kind;
            if (id == 0)
                tbClient.Text = Program.Translate("All");
            else
            {
                // A Cid with no matching client falls back to showing the number itself.
                vClient client = Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients a WITH (NOLOCK) WHERE a.Cid = {0}", id).FirstOrDefault();
                Program.dc.Connection.Close();
                tbClient.Text = client != null ? client.Name : id.ToString();
            }

            dtpDate.CustomFormat = Program.FullDateFormat;
            dtpDate.Value = Program.GetSeverDateTime().Date;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // The picker's time part is dropped, and the next midnight, day.AddDays(1), bounds
            // both tests. For day D, an assignment starting at D 14:00 and returned at D+1 09:00
            // is listed. One returned at D 17:00 is not, and neither is one starting at D+1 08:00.
            // Kind "EPD" selects IsEPD 'T'; any other kind, such as "TLD", selects 'F'. A Cid of 0
            // makes the first test of the Cid clause true for every row.
            DateTime day = dtpDate.Value.Date;
            // Out on the day: given out before its end and not returned by then.
            List<cIssuedDosimeter> rows = Program.dc.ExecuteQuery<cIssuedDosimeter>(
                "SELECT d.Did, d.No, d.Type, a.Cid, c.Name, c.RegNo, a.DateFrom, a.DateTo " +
                "FROM tDosimetersAssignments a WITH (NOLOCK) " +
                "JOIN vDosimeters d WITH (NOLOCK) ON d.Did = a.Did " +
                "JOIN vClients c WITH (NOLOCK) ON c.Cid = a.Cid " +
                "WHERE d.IsEPD = {0} AND ({1} = 0 OR a.Cid = {1}) AND a.DateFrom < {2} AND (a.Returned IS NULL OR a.Returned >= {2})",
                Kind == "EPD" ? "T" : "F", Cid, day.AddDays(1)).OrderBy(r => r.No).ThenBy(r => r.DateFrom).ToList();
            Program.dc.Connection.Close();

            // The report gets the translated window title. Its parameters show the kind, the
            // client text from the box (which may be "All") and the day.
            Program.ReportShowDialog(Text, "rIssuedDosimeters",
                new string[] { "Kind=" + Kind, "Client=" + tbClient.Text, "Date=" + day.ToString(Program.FullDateFormat) },
                new object[] { rows });

            // The dialog closes with OK once the report call has returned.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Builds the layout in designer style; the constructor translates the English texts set
        /// here afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            lKind = new Label();
            tbKind = new TextBox();
            lClient = new Label();
            tbClient = new TextBox();
            lDate = new Label();
            dtpDate = new DateTimePicker();
            bOK = new Button();
            bCancel = new Button();
            SuspendLayout();

            lKind.AutoSize = true;
            lKind.Location = new Point(14, 12);
            lKind.Name = "lKind";
            lKind.Text = "Dosimeters";
            tbKind.Location = new Point(18, 34);
            tbKind.Name = "tbKind";
            tbKind.ReadOnly = true;
            tbKind.Size = new Size(120, 24);
            tbKind.TabStop = false;

            lClient.AutoSize = true;
            lClient.Location = new Point(150, 12);
            lClient.Name = "lClient";
            lClient.Text = "Client";
            tbClient.Location = new Point(154, 34);
            tbClient.Name = "tbClient";
            tbClient.ReadOnly = true;
            tbClient.Size = new Size(300, 24);
            tbClient.TabStop = false;

            lDate.AutoSize = true;
            lDate.Location = new Point(14, 70);
            lDate.Name = "lDate";
            lDate.Text = "Issued on";
            dtpDate.Format = DateTimePickerFormat.Custom;
            dtpDate.Location = new Point(18, 92);
            dtpDate.Name = "dtpDate";
            dtpDate.Size = new Size(160, 24);
            dtpDate.TabIndex = 0;

            bOK.Location = new Point(224, 136);
            bOK.Name = "bOK";
            bOK.Size = new Size(112, 32);
            bOK.TabIndex = 1;
            bOK.Text = "OK";
            bOK.UseVisualStyleBackColor = true;
            bOK.Click += new EventHandler(bOK_Click);

            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(342, 136);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(112, 32);
            bCancel.TabIndex = 2;
            bCancel.Text = "Cancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += new EventHandler(bCancel_Click);

            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(470, 182);
            Controls.Add(lKind);
            Controls.Add(tbKind);
            Controls.Add(lClient);
            Controls.Add(tbClient);
            Controls.Add(lDate);
            Controls.Add(dtpDate);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            Name = "PromptRIssuedDosimeters";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Issued dosimeters";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
