/*
 * Fills the list from Program.DoseType sorted by Code, and keeps each DTid as the text of a hidden
 * zero-width first column. The constructor finds the starting row by that text, and bOK_Click
 * parses it back into DTid.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Picks a dose type from Program.DoseType. It starts on the given DTid (on the first row when
    /// the list has no such type). DTid holds the choice once the dialog ends with OK; Cancel
    /// leaves the given DTid.
    /// </summary>
    public class DoseType : Form
    {
        public long DTid { get; private set; }

        private ListView lvDoseTypes;
        private ColumnHeader CDTid;
        private ColumnHeader CCode;
        private ColumnHeader CName;
        private Button bOK;
        private Button bCancel;

        public DoseType(long dtid)
        {
            InitializeComponent();
            // Set before the dialog shows, so closing with Cancel returns the DTid that was passed
            // in.
            DTid = dtid;

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            Text = Program.Translate(Text);
            CCode.Text = Program.Translate(CCode.Text);
            CName.Text = Program.Translate(CName.Text);
            bOK.Text = Program.Translate(bOK.Text);
            bCancel.Text = Program.Translate(bCancel.Text);

            // As in the other lists, the first column holds the id as text behind a zero-width header.
            foreach (tDoseType dt in Program.DoseType.OrderBy(d => d.Code))
            {
                ListViewItem item = new ListViewItem(dt.DTid.ToString());
                item.SubItems.Add(dt.Code);
                item.SubItems.Add(dt.Name);
                lvDoseTypes.Items.Add(item);
            }

            // With no dose types, OK is disabled and there is no row to start on.
            bOK.Enabled = lvDoseTypes.Items.Count > 0;
            // Matches on the hidden text: dtid 3 finds the row whose text is "3". When no row
            // matches, the first row in Code order is used.
            ListViewItem start = lvDoseTypes.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == dtid.ToString());
            if (start == null && lvDoseTypes.Items.Count > 0)
                start = lvDoseTypes.Items[0];
            if (start != null)
                Program.MakeActiveItem(start);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (lvDoseTypes.SelectedItems.Count == 0)
                return;
            // Parses the id back from the hidden first column.
            DTid = Convert.ToInt64(lvDoseTypes.SelectedItems[0].Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void lvDoseTypes_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            bOK_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Runs first in the constructor. It builds the controls and sets the English texts that
        /// the constructor then passes through Program.Translate; CDTid's width of 0 is what hides
        /// the id column.
        /// </summary>
        private void InitializeComponent()
        {
            lvDoseTypes = new ListView();
            CDTid = new ColumnHeader();
            CCode = new ColumnHeader();
            CName = new ColumnHeader();
            bOK = new Button();
            bCancel = new Button();
            SuspendLayout();

            CDTid.Text = "";
            CDTid.Width = 0;
            CCode.Text = "Code";
            CCode.Width = 120;
            CName.Text = "Name";
            CName.Width = 330;

            lvDoseTypes.Columns.AddRange(new ColumnHeader[] { CDTid, CCode, CName });
            lvDoseTypes.FullRowSelect = true;
            lvDoseTypes.HideSelection = false;
            lvDoseTypes.MultiSelect = false;
            lvDoseTypes.Location = new Point(12, 12);
            lvDoseTypes.Name = "lvDoseTypes";
            lvDoseTypes.Size = new Size(480, 260);
            lvDoseTypes.TabIndex = 0;
            lvDoseTypes.View = View.Details;
            lvDoseTypes.MouseDoubleClick += new MouseEventHandler(lvDoseTypes_MouseDoubleClick);

            bOK.Location = new Point(262, 284);
            bOK.Name = "bOK";
            bOK.Size = new Size(112, 32);
            bOK.TabIndex = 1;
            bOK.Text = "OK";
            bOK.UseVisualStyleBackColor = true;
            bOK.Click += new EventHandler(bOK_Click);

            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(380, 284);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(112, 32);
            bCancel.TabIndex = 2;
            bCancel.Text = "Cancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += new EventHandler(bCancel_Click);

            AcceptButton = bOK;
            CancelButton = bCancel;
            ClientSize = new Size(504, 328);
            Controls.Add(lvDoseTypes);
            Controls.Add(bOK);
            Controls.Add(bCancel);
            Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(186)));
            Name = "DoseType";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Dose type";
            ResumeLayout(false);
        }
    }
}
