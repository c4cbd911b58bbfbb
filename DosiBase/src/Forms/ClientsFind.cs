/*
 * Reads the candidate clients once, in the constructor, sorted by name, and then closes the
 * connection. After that, each change of the search text filters that list in memory, so typing
 * runs no further query. FillList puts each client object in its row's Tag, and bOK_Click reads it
 * back from the selected row. Because the first row is selected after every refill, Enter picks
 * the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Finds an enabled client (only persons when personsOnly) by a part of the name or the
    /// registration number. OK, Enter or a double click sets GoTo to the chosen client; Cancel
    /// leaves it null. In select mode the OK button reads "Select", otherwise "Go to".
    /// </summary>
    public class ClientsFind : Form
    {
        internal TextBox tbFind = new TextBox { Left = 10, Top = 30, Width = 520 };
        internal ListView lvClients = new ListView { Left = 10, Top = 60, Width = 520, Height = 300, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private readonly List<vClient> clients;

        /// <summary>
        /// A public field that only bOK_Click sets.
        /// </summary>
        public vClient GoTo;

        public ClientsFind(ImageList images, bool personsOnly, bool selectMode)
        {
            Text = Program.Translate(personsOnly ? "Find person" : "Find client");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(540, 410);
            lvClients.SmallImageList = images;
            lvClients.Columns.Add(Program.Translate("Name"), 300);
            lvClients.Columns.Add(Program.Translate("Reg. No"), 200);
            // A double click takes the OK path, so it also needs a selected row.
            lvClients.DoubleClick += (s, e) => bOK_Click(s, e);
            tbFind.TextChanged += (s, e) => FillList();

            var bOK = new Button { Text = Program.Translate(selectMode ? "Select" : "Go to"), Left = 360, Top = 372, Width = 80 };
            bOK.Click += bOK_Click;
            // Cancel has its own DialogResult and no handler, so it closes the dialog without
            // touching GoTo.
            var bCancel = new Button { Text = Program.Translate("Cancel"), Left = 450, Top = 372, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = Program.Translate("Name or registration number"), Left = 10, Top = 8, Width = 520 },
                tbFind, lvClients, bOK, bCancel });
            AcceptButton = bOK;
            CancelButton = bCancel;

            // personsOnly adds Type 'U' to the filter; the sort by Name runs in memory after the
            // query.
            clients = Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients a WITH (NOLOCK) WHERE a.Enabled = 'T'" + (personsOnly ? " AND a.Type = 'U'" : "")).OrderBy(c => c.Name).ToList();
            Program.dc.Connection.Close();
            // Load fills the list with an empty search text. IndexOf returns 0 for an empty
            // string, so every client whose Name or RegNo is not null is listed.
            Load += (s, e) => FillList();
        }

        /// <summary>Lists the clients whose name or registration number contains the text, and selects the first.</summary>
        private void FillList()
        {
            // Trimmed, so "  ab " searches for "ab" and an entry of only spaces lists everything.
            string text = tbFind.Text.Trim();
            lvClients.BeginUpdate();
            lvClients.Items.Clear();
            foreach (var client in clients.Where(c => Contains(c.Name, text) || Contains(c.RegNo, text)))
            {
                var item = new ListViewItem(client.Name, 0) { Tag = client };
                item.SubItems.Add(client.RegNo);
                lvClients.Items.Add(item);
            }
            lvClients.EndUpdate();
            // With no match nothing is selected, and OK then does nothing.
            if (lvClients.Items.Count > 0)
            {
                lvClients.Items[0].Selected = true;
                lvClients.Items[0].Focused = true;
            }
        }

        private static bool Contains(string value, string part)
        {
            return value != null && value.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (lvClients.SelectedItems.Count == 0)
                return;
            GoTo = (vClient)lvClients.SelectedItems[0].Tag;
            // bOK has no DialogResult of its own; setting the form's DialogResult here closes the
            // modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
