/*
 * Fills a one-column list with the types from RegisterProcess.GetDosimeterTypes and keeps each row
 * object in its item's Tag. The OK button, Enter and a double click all run bOK_Click, which
 * copies the Tag of the selected row into SelectedItem.
 */
using System;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Picks a dosimeter type from RegisterProcess.GetDosimeterTypes (sorted by Type). OK, Enter
    /// or a double click returns DialogResult.OK with the chosen row in SelectedItem; OK without a
    /// selected row does nothing.
    /// </summary>
    public class DosimeterTypesView : Form
    {
        internal ListView lvDosimeterTypes = new ListView { Left = 10, Top = 10, Width = 300, Height = 240, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private Button bOK = new Button { Text = "OK", Left = 10, Top = 260, Width = 141, Height = 32 };
        /// <summary>
        /// Cancel closes the dialog through its DialogResult alone, so SelectedItem stays null.
        /// </summary>
        private Button bCancel = new Button { Text = "Cancel", Left = 169, Top = 260, Width = 141, Height = 32, DialogResult = DialogResult.Cancel };

        /// <summary>
        /// Null until bOK_Click runs with a selected row.
        /// </summary>
        public vDosimeterType4List SelectedItem { get; private set; }

        public DosimeterTypesView()
        {
            Text = Program.Translate("Dosimeter types");
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 302);
            // The buttons' English texts are set in their initializers and translated here.
            bOK.Text = Program.Translate(bOK.Text);
            bCancel.Text = Program.Translate(bCancel.Text);
            lvDosimeterTypes.Columns.Add(Program.Translate("Type"), 270);
            Controls.AddRange(new Control[] { lvDosimeterTypes, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;
            bOK.Click += bOK_Click;
            lvDosimeterTypes.DoubleClick += bOK_Click;

            foreach (var type in RegisterProcess.GetDosimeterTypes())
                lvDosimeterTypes.Items.Add(new ListViewItem(type.Type) { Tag = type });
            // The first row is handed to Program.MakeActiveItem as the starting row. With an empty
            // list nothing is handed over and no row is selected, so OK does nothing.
            if (lvDosimeterTypes.Items.Count > 0)
                Program.MakeActiveItem(lvDosimeterTypes.Items[0]);
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (lvDosimeterTypes.SelectedItems.Count == 0)
                return;
            SelectedItem = (vDosimeterType4List)lvDosimeterTypes.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
