/*
 * The main window, listing persons (clients of type 'U') by name and registration number, with
 * menus that open the register, service and person dialogs. The selected list row is the person
 * that WithPerson passes to the Person menu actions; with no selection they show a message
 * instead. Every menu action runs inside Item, which logs an exception instead of letting it leave
 * the click handler. Dialogs opened here go through Show, which runs them modally and disposes
 * them afterwards. Each query is followed by closing Program.dc's connection once it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;

namespace DosiBase.Forms
{
    /// <summary>
    /// The main window: the enabled persons, whose selection is the current person, and a menu
    /// that opens the screens.
    /// </summary>
    public class Main : Form
    {
        internal ImageList lvImages = new ImageList();
        internal ListView lvPersons = new ListView();
        /// <summary>
        /// Filled by FillPersons. The list items hold these same vClient objects in their Tag.
        /// </summary>
        private List<vClient> persons = new List<vClient>();

        public Main()
        {
            Text = "DosiBase - " + Program.UserName;
            Width = 760;
            Height = 520;
            // A single blank 16x16 image; every person row uses image index 0.
            lvImages.Images.Add(new System.Drawing.Bitmap(16, 16));

            lvPersons.Dock = DockStyle.Fill;
            lvPersons.View = View.Details;
            lvPersons.FullRowSelect = true;
            lvPersons.MultiSelect = false;
            lvPersons.HideSelection = false;
            lvPersons.SmallImageList = lvImages;
            lvPersons.Columns.Add(Program.Translate("Name"), 320);
            lvPersons.Columns.Add(Program.Translate("Reg. No"), 200);
            Controls.Add(lvPersons);

            var menu = new MenuStrip();
            var register = AddMenu(menu, "Register");
            Item(register, "Dosimeters", () => Show(new Dosimeters()));
            Item(register, "Dosimeter types", () => Show(new DosimeterTypes()));
            // The four registers open through FormManagment.OpenRegisterForm with the register
            // name, not through Show.
            Item(register, "Professions", () => FormManagment.OpenRegisterForm("Profession"));
            Item(register, "Operations", () => FormManagment.OpenRegisterForm("Operation"));
            Item(register, "Risk categories", () => FormManagment.OpenRegisterForm("Risk category"));
            Item(register, "Countries", () => FormManagment.OpenRegisterForm("Country"));
            var service = AddMenu(menu, "Service");
            Item(service, "Import calibrations", ImportCalibrations);
            Item(service, "Preferences", () => Show(new Preferences()));
            var person = AddMenu(menu, "Person");
            Item(person, "Issue EPD", () => WithPerson(c => Show(new EPDsIssueAdd(c))));
            Item(person, "EPD issues", () => WithPerson(c => Show(new EPDsIssue(c))));
            Item(person, "Add dose reading", () => WithPerson(c => Show(new DosimetersDataInsert { Cid = c.Cid })));
            Item(person, "Edit dose reading", () => WithPerson(EditNewestReading));
            Item(person, "EPD history", () => WithPerson(ShowEPDHistory));
            // Self-service issue needs no selected person; it finds one from a typed registration
            // number or NFC code.
            Item(person, "Self-service issue", SelfServiceIssue);
            Controls.Add(menu);
            MainMenuStrip = menu;

            FillPersons();
        }

        private ToolStripMenuItem AddMenu(MenuStrip menu, string text)
        {
            var item = new ToolStripMenuItem(Program.Translate(text));
            menu.Items.Add(item);
            return item;
        }

        private void Item(ToolStripMenuItem parent, string text, Action action)
        {
            parent.DropDownItems.Add(Program.Translate(text), null, (s, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // The exception message goes to Program.LogError with true, and the menu stays
                    // usable.
                    Program.LogError(ex.Message, true);
                }
            });
        }

        private static void Show(Form form)
        {
            // using disposes the dialog as soon as ShowDialog returns.
            using (form)
                form.ShowDialog();
        }

        /// <summary>The person selected in the list, or null.</summary>
        internal vClient SelectedPerson
        {
            // The Tag holds the vClient placed there by FillPersons.
            get { return lvPersons.SelectedItems.Count > 0 ? (vClient)lvPersons.SelectedItems[0].Tag : null; }
        }

        internal void FillPersons()
        {
            // When Program.HideDisabledClients is set, only persons with Enabled = 'T' are listed.
            // Sorting by Name happens in memory after the query.
            persons = Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients a WITH (NOLOCK) WHERE a.Type = 'U'" + (Program.HideDisabledClients ? " AND a.Enabled = 'T'" : "")).OrderBy(c => c.Name).ToList();
            Program.dc.Connection.Close();
            lvPersons.Items.Clear();
            foreach (var client in persons)
            {
                var item = new ListViewItem(client.Name, 0) { Tag = client };
                item.SubItems.Add(client.RegNo);
                lvPersons.Items.Add(item);
            }
            // The first person is made active, which gives the Person menu a selection right after
            // loading. An empty list leaves no selection.
            if (lvPersons.Items.Count > 0)
                Program.MakeActiveItem(lvPersons.Items[0]);
        }

        private void WithPerson(Action<vClient> action)
        {
            if (SelectedPerson == null)
                MessageBox.Show(Program.Translate("Select a person!"));
            else
                action(SelectedPerson);
        }

        private void EditNewestReading(vClient client)
        {
            // DataGot DESC puts the newest reading first, and DDid DESC orders readings that share
            // a DataGot, so a single row is picked consistently.
            var ddid = Program.dc.ExecuteQuery<long>("SELECT TOP 1 DDid FROM tDosimetersData WHERE Cid = {0} ORDER BY DataGot DESC, DDid DESC", client.Cid).ToList();
            Program.dc.Connection.Close();
            if (ddid.Count == 0)
                MessageBox.Show(Program.Translate("Not found!"));
            else
                Show(new DosimetersDataEdit { DDid = ddid[0], Cid = client.Cid });
        }

        private void ShowEPDHistory(vClient client)
        {
            // The issue with the highest DIid supplies the dosimeter whose history EPDsView shows.
            var issue = Program.dc.ExecuteQuery<vEPDIssue>("SELECT TOP 1 * FROM vEPDsIssue a WITH (NOLOCK) WHERE a.Cid = {0} ORDER BY a.DIid DESC", client.Cid).ToList();
            Program.dc.Connection.Close();
            if (issue.Count == 0)
                MessageBox.Show(Program.Translate("Not found!"));
            else
                Show(new EPDsView { DosimeterId = issue[0].Did, DosimeterNumber = issue[0].No.ToString() });
        }

        private void ImportCalibrations()
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = Program.ImportFolder })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    Show(new ImportCalibrations(File.ReadAllLines(dialog.FileName).ToList()));
            }
        }

        private void SelfServiceIssue()
        {
            using (var prompt = new PromptRegNo(""))
            {
                if (prompt.ShowDialog() != DialogResult.OK)
                    return;
                // The typed value matches either an NFC code of type 1 linked to an enabled
                // person, or that person's RegNo. First throws when nothing matches; Item logs
                // that exception, and no issue dialog opens.
                var client = Program.dc.ExecuteQuery<vClient>("SELECT a.* FROM vClients a WITH (NOLOCK) left join tNFCCode b on b.IDx = a.Cid and b.Type = 1 WHERE a.Enabled = 'T' AND a.Type = 'U' AND (b.NFCCode = {0} or a.RegNo = {0})", prompt.RegNo).First();
                Program.dc.Connection.Close();
                Show(new EPDsIssueAdd(client));
            }
        }
    }
}
