/*
 * Edits one code-and-name register chosen by formType. Row ids come from the matching cached list
 * on Program. Each row is read with RegisterProcess.ReadRegisterData and listed by Code, and
 * selecting a row copies its Code and Name into the two boxes. Add, Save and Delete all go through
 * Update, which writes the box values with RegisterProcess.UpdateRegister, reloads the cache with
 * FillRegisterData and refills the list. OK is shown unless clientOperation is -1; it puts the
 * selected row's Id in Id and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// Lists one register (Profession, Operation, Risk category or Country) and adds, saves and
    /// deletes its rows through RegisterProcess. OK returns the selected row's Id.
    /// </summary>
    public class Register : Form
    {
        private readonly string formType;
        internal ListView lvRegister = new ListView { Left = 10, Top = 10, Width = 420, Height = 260, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        /// <summary>
        /// MaxLength caps what can be typed: 20 characters for the code and 255 for the name.
        /// </summary>
        internal TextBox tbCode = new TextBox { Left = 10, Top = 280, Width = 100, MaxLength = 20 };
        internal TextBox tbName = new TextBox { Left = 120, Top = 280, Width = 310, MaxLength = 255 };

        public long Id { get; private set; }

        public Register(string formType, long clientOperation)
        {
            this.formType = formType;
            Text = Program.Translate(formType);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(440, 350);
            lvRegister.Columns.Add(Program.Translate("Code"), 100);
            lvRegister.Columns.Add(Program.Translate("Name"), 300);
            // Deselecting also runs this handler, which clears both boxes.
            lvRegister.SelectedIndexChanged += (s, e) =>
            {
                var row = Selected;
                tbCode.Text = row?.Code ?? "";
                tbName.Text = row?.Name ?? "";
            };
            Controls.AddRange(new Control[] { lvRegister, tbCode, tbName });
            // Id 0 marks a new row for UpdateRegister.
            AddButton("Add", 10, (s, e) => Update(new RegisterData { Id = 0 }));
            AddButton("Save", 95, (s, e) => { if (Selected != null) Update(new RegisterData { Id = Selected.Id }); });
            AddButton("Delete", 180, (s, e) => { if (Selected != null) Update(new RegisterData { Id = Selected.Id, Delete = true }); });
            var bOK = AddButton("OK", 265, (s, e) => { if (Selected != null) { Id = Selected.Id; DialogResult = DialogResult.OK; } });
            // Only -1 hides OK; any other value shows it.
            bOK.Visible = clientOperation != -1;
            CancelButton = AddButton("Close", 350, (s, e) => Close());
            FillList(0);
        }

        private Button AddButton(string text, int left, EventHandler click)
        {
            var button = new Button { Text = Program.Translate(text), Left = left, Top = 315, Width = 80 };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private RegisterData Selected
        {
            get { return lvRegister.SelectedItems.Count > 0 ? (RegisterData)lvRegister.SelectedItems[0].Tag : null; }
        }

        private IEnumerable<long> Ids()
        {
            // formType is matched as passed, untranslated. An unknown name lists nothing.
            switch (formType)
            {
                case "Profession": return Program.Professions.Select(a => a.PRid);
                case "Operation": return Program.Operations.Select(a => a.Oid);
                case "Risk category": return Program.RiskCategories.Select(a => a.RCid);
                case "Country": return Program.Countries.Select(a => a.COid);
                default: return new long[0];
            }
        }

        private void FillList(long selectId)
        {
            lvRegister.Items.Clear();
            // ReadRegisterData is called once per id, and the rows are then sorted by Code.
            foreach (var row in Ids().Select(id => RegisterProcess.ReadRegisterData(formType, id)).OrderBy(r => r.Code))
            {
                var item = new ListViewItem(row.Code) { Tag = row };
                item.SubItems.Add(row.Name);
                lvRegister.Items.Add(item);
                // The first fill and a delete pass 0; Save passes the saved row's Id, so that row
                // stays selected after the refill.
                if (row.Id == selectId)
                    Program.MakeActiveItem(item);
            }
        }

        private void Update(RegisterData data)
        {
            data.RegisterType = formType;
            data.Code = tbCode.Text.Trim();
            data.Name = tbName.Text.Trim();
            // Delete skips the empty check but still sends the box texts.
            if (!data.Delete && (data.Code == "" || data.Name == ""))
            {
                MessageBox.Show(Program.Translate("Please, enter the value!"));
                return;
            }
            try
            {
                RegisterProcess.UpdateRegister(data);
            }
            catch (Exception ex)
            {
                // A failed update shows its translated message, and the cache and list are still
                // reloaded below.
                MessageBox.Show(Program.Translate(ex.Message));
            }
            // The cache is reloaded before FillList because Ids reads from it.
            RegisterProcess.FillRegisterData(formType);
            Program.dc.Connection.Close();
            FillList(data.Delete ? 0 : data.Id);
        }
    }
}
