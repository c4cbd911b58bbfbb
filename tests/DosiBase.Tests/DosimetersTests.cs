/*
 * Drives the dosimeter and dosimeter-type windows against the test database as a user would, then
 * checks both the controls and the rows that ended up in the tables. Query and Execute run raw SQL
 * through the shared Program.dc context, and NewDosimeter and NewType insert rows through its
 * procedure wrappers and return the new ids. Dialogs are opened through Ui.Run: it returns the
 * texts of the messages shown, and its callback receives each form that opens, so a test reads or
 * fills that form inside the callback and then closes or confirms it. Nested Ui.Run calls follow
 * chains of dialogs, such as a prompt leading to a report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;
using Xunit;

namespace DosiBase.Tests
{
    /// <summary>
    /// Dosimeters, dosimeter types and the reports, driven as the main window's Register menu opens
    /// them. The rows these tests change are their own: dosimeter numbers 77000xx, types "I5-…".
    /// </summary>
    public class DosimetersTests
    {
        public DosimetersTests()
        {
            // xUnit creates a new instance of the class for every [Fact], so this runs before each
            // test.
            TestDb.Start();
        }

        static List<T> Query<T>(string sql, params object[] args)
        {
            // ExecuteQuery fills the {0}-style placeholders from args as parameters and reads rows
            // lazily, so ToList must read them all before the connection is closed.
            var rows = Program.dc.ExecuteQuery<T>(sql, args).ToList();
            // Closing after every call keeps the shared context's connection from staying open
            // between test steps.
            Program.dc.Connection.Close();
            return rows;
        }

        static void Execute(string sql, params object[] args)
        {
            // Values such as DateTime are passed as command parameters, so they need no formatting
            // in the SQL text.
            Program.dc.ExecuteCommand(sql, args);
            Program.dc.Connection.Close();
        }

        static long NewDosimeter(long tid, int no)
        {
            // The "T" flag matches the Enabled value the views report for an active dosimeter, and
            // the procedure's single result row carries the new Did that later queries filter on.
            long did = Program.dc.pDosimetersInsert(tid, "T", no, no, 1).First().Result;
            Program.dc.Connection.Close();
            return did;
        }

        static long NewType(string type, int maxTimes, int maxCalibration, int maxDays)
        {
            // maxTimes, maxCalibration and maxDays are the limits the history test colours
            // against; the remaining arguments stay fixed for every test type.
            long tid = Program.dc.pDosimeterTypesInsert(type, "Test type", maxTimes, maxCalibration, maxDays, 1, 3, 0, 0, 1, 1, 1, 1, 1, 1).First().Result;
            Program.dc.Connection.Close();
            return tid;
        }

        static ListViewItem Row(Dosimeters form, string no)
        {
            // The dosimeter number is in SubItems[1], not in the first column. SingleOrDefault
            // returns null for a number that is not listed, which tests use to show absence, and
            // it throws if the number is listed twice.
            return Ui.Get<ListView>(form, "lvDosimeters").Items.Cast<ListViewItem>().SingleOrDefault(i => i.SubItems[1].Text == no);
        }

        static string[][] Cells(ListView list)
        {
            // Every row becomes the texts of all its cells, including the first column, so
            // assertions compare plain string arrays.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray();
        }

        static ReportViewer.ReportViewer Viewer(Form report)
        {
            // A report form is expected to hold exactly one viewer; Single throws otherwise.
            return report.Controls.OfType<ReportViewer.ReportViewer>().Single();
        }

        /// <summary>Finds the number in the Dosimeters list; the DosimetersView it opens goes to onView.</summary>
        static List<string> Find(Dosimeters form, string no, Action<DosimetersView> onView)
        {
            Ui.Get<DosimeterNo>(form, "dnNo").Text = no;
            // The callback receives a DosimetersView when the number is found, and any other form
            // is closed so it does not stay open. The returned list carries messages such as "Not
            // found!".
            return Ui.Run(() => Ui.Press(form, "Find"), f => { if (f is DosimetersView v) onView(v); else f.Close(); });
        }

        [Fact]
        public void Dosimeters_ListsDisabledGreyItalic_FindsByNumber_AndSaysNotFound()
        {
            using (var form = new Dosimeters())
            {
                form.Show();
                // 1000003 is disabled in the sample data, so its row is grey and italic, while the
                // enabled 1000002 is not grey.
                Assert.Equal(Color.LightGray, Row(form, "1000003").ForeColor);
                Assert.True(Row(form, "1000003").Font.Italic);
                Assert.NotEqual(Color.LightGray, Row(form, "1000002").ForeColor);
                Assert.Null(Row(form, "1234567"));

                string shown = null;
                // A successful find opens the view on that dosimeter and also selects its row in
                // the list behind it.
                var messages = Find(form, "1000002", v => { shown = Ui.Get<TextBox>(v, "tbNo").Text; v.Close(); });
                Assert.Empty(messages);
                Assert.Equal("1000002", shown);
                Assert.Equal("1000002", Ui.Get<ListView>(form, "lvDosimeters").SelectedItems[0].SubItems[1].Text);

                messages = Find(form, "999", v => v.Close());
                // The typed "999" comes back padded to seven digits, "0000999", in the not-found
                // message.
                Assert.Equal("Dosimeter: 0000999" + Environment.NewLine + Environment.NewLine + "Not found!", messages.Single());
            }
        }

        [Fact]
        public void DosimetersAdd_InsertsTheRangeOfTheChosenType_AndSelectsItsFirstNumber()
        {
            using (var form = new Dosimeters())
            {
                form.Show();
                List<string> messages = null, types = null;
                // The Add dialog is filled inside the callback. The OK press raises a
                // confirmation, which Ui.Run answers with Yes.
                Ui.Run(() => Ui.Press(form, "Add"), f =>
                {
                    types = Ui.Get<ComboBox>(f, "cbType").Items.Cast<vDosimeterType4List>().Select(t => t.Type).ToList();
                    // SelectedValue is given as a long, the type of the type ids.
                    Ui.Get<ComboBox>(f, "cbType").SelectedValue = 2L;
                    Ui.Get<DosimeterNo>(f, "dnNoMin").Text = "7700001";
                    Ui.Get<DosimeterNo>(f, "dnNoMax").Text = "7700003";
                    messages = Ui.Run(() => Ui.Press(f, "OK"), null, DialogResult.Yes);
                });

                // Only passive types: an EPD-type number would not show in this list.
                Assert.Contains("TLD-EXT", types);
                Assert.DoesNotContain("EPD", types);
                Assert.StartsWith("Are you sure to add dosimeters?", messages.Single());
                var added = Query<vDosimeter4List>("SELECT * FROM vDosimeters4List a WHERE a.No BETWEEN 7700001 AND 7700003");
                // The range is inclusive: 7700003 − 7700001 + 1 gives three new rows, all of the
                // chosen type.
                Assert.Equal(new[] { 7700001, 7700002, 7700003 }, added.Select(d => d.No).OrderBy(n => n));
                Assert.All(added, d => Assert.Equal("TLD-EXT", d.Type));
                Assert.All(added, d => Assert.Equal("T", d.Enabled));
                // When the dialog closes, the list is reloaded and the first number of the new
                // range is selected.
                Assert.Equal("7700001", Ui.Get<ListView>(form, "lvDosimeters").SelectedItems[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void DosimetersAdd_FromGreaterThanTo_IsRefused_AndAnExistingNumberShowsTheError()
        {
            // The Add dialog is used on its own here, without the Dosimeters list behind it.
            using (var add = new DosimetersAdd())
            {
                add.Show();
                Ui.Get<DosimeterNo>(add, "dnNoMin").Text = "7700012";
                Ui.Get<DosimeterNo>(add, "dnNoMax").Text = "7700011";
                // To smaller than From is refused before anything is written, and the check below
                // confirms that neither number reached tDosimeters.
                var messages = Ui.Run(() => Ui.Press(add, "OK"), null, DialogResult.Yes);
                Assert.Equal("FROM should NOT be greater than TO!", messages.Single());
                Assert.Empty(Query<long>("SELECT a.Did FROM tDosimeters a WHERE a.No IN (7700011, 7700012)"));

                // An emptied From asks for a number, and the dialog stays open.
                Ui.Get<DosimeterNo>(add, "dnNoMin").Text = "";
                Assert.Equal(new[] { "Please, enter number!" }, Ui.Run(() => Ui.Press(add, "OK"), null, DialogResult.Yes));
                Assert.True(add.Visible);

                // The sample's 1000001 is a TLD-WB badge: the insert fails and the dialog stays open.
                Ui.Get<ComboBox>(add, "cbType").SelectedValue = 1L;
                Ui.Get<DosimeterNo>(add, "dnNoMin").Text = "1000001";
                Ui.Get<DosimeterNo>(add, "dnNoMax").Text = "1000001";
                messages = Ui.Run(() => Ui.Press(add, "OK"), null, DialogResult.Yes);
                // Last is used because the confirmation comes first; the database error is shown
                // only after it is answered Yes.
                Assert.Contains("Dosimeter already exists: 1000001", messages.Last());
                // A DialogResult other than OK means the dialog did not accept the failed insert.
                Assert.NotEqual(DialogResult.OK, add.DialogResult);
            }
        }

        [Fact]
        public void DosimetersView_Enabled_DisablesAfterYes_KeepsTheStateAfterNo()
        {
            // Type 1 gives a fresh, enabled dosimeter that no other test touches.
            long did = NewDosimeter(1, 7700021);
            using (var form = new Dosimeters())
            {
                form.Show();
                List<string> messages = null;
                bool? before = null;
                Find(form, "7700021", v =>
                {
                    var enabled = Ui.Get<CheckBox>(v, "cbEnabled");
                    // before is true only if the box is both checked and editable, which needs the
                    // sysadmin rights restored at the end of the rights test.
                    before = enabled.Checked && enabled.Enabled;
                    // The box is unchecked first and the click handler is then called by name, so
                    // the handler sees the state a user's click would leave.
                    enabled.Checked = false;
                    messages = Ui.Run(() => Ui.Click(v, "cbEnabled_Click"), null, DialogResult.Yes);
                    v.Close();
                });
                Assert.True(before);
                Assert.Equal("Do you really want to DISABLE dosimeter?", messages.Single());
                // Answering Yes writes "F" to the row, and the list behind the view turns the
                // dosimeter grey.
                Assert.Equal("F", Query<vDosimeter>("SELECT * FROM vDosimeters a WHERE a.Did = {0}", did).Single().Enabled);
                Assert.Equal(Color.LightGray, Row(form, "7700021").ForeColor);

                bool? after = null;
                Find(form, "7700021", v =>
                {
                    var enabled = Ui.Get<CheckBox>(v, "cbEnabled");
                    enabled.Checked = true;
                    // Answering No to enabling puts the box back to unchecked, and the stored
                    // value stays "F".
                    Ui.Run(() => Ui.Click(v, "cbEnabled_Click"), null, DialogResult.No);
                    after = enabled.Checked;
                    v.Close();
                });
                Assert.False(after);
                Assert.Equal("F", Query<vDosimeter>("SELECT * FROM vDosimeters a WHERE a.Did = {0}", did).Single().Enabled);
            }
        }

        [Fact]
        public void OnlyASysadmin_MayAddDosimetersAndTypes_OrChangeEnabled()
        {
            // Program.ProgramUser is shared static state, so the finally block restores sysadmin
            // rights for the tests that follow even if an assertion fails.
            try
            {
                Program.ProgramUser.IsSysadmin = 0;
                using (var form = new Dosimeters())
                {
                    form.Show();
                    Assert.False(Ui.Get<Button>(form, "bAdd").Enabled);
                    bool? canEnable = null;
                    // Without sysadmin rights the view still opens on a find, but its Enabled box
                    // cannot be changed.
                    Find(form, "1000001", v => { canEnable = Ui.Get<CheckBox>(v, "cbEnabled").Enabled; v.Close(); });
                    Assert.False(canEnable);
                }
                using (var types = new DosimeterTypes())
                {
                    Assert.False(Ui.Get<Button>(types, "bAdd").Enabled);
                    Assert.False(Ui.Get<Button>(types, "bEdit").Enabled);
                    Assert.False(Ui.Get<Button>(types, "bRemove").Enabled);
                }
            }
            finally
            {
                Program.ProgramUser.IsSysadmin = 1;
            }
        }

        /// <summary>
        /// Limits 2 reads, 10 days since calibration, 5 days since the last read: at the limit only
        /// the read count is red (it counts on reaching the limit); one past it all three are.
        /// </summary>
        [Fact]
        public void DosimetersView_History_TurnsRedPastTheTypesLimits()
        {
            long tid = NewType("I5-LIMITS", 2, 10, 5);
            long atLimit = NewDosimeter(tid, 7700031), past = NewDosimeter(tid, 7700032);
            // The offsets below are built from the server time that the application itself reads.
            DateTime now = Program.GetSeverDateTime();
            // Each reading stores Hp10 2500 and Hp07 300 with the other doses 0; the history shows
            // them in N2 format and leaves the zeros blank.
            const string reading = "INSERT INTO tDosimetersData (Cid, Did, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas, Kad) VALUES (1, {0}, {1}, {2}, 2500, 0, 300, 0, 1, {2})";
            const string calibration = "INSERT INTO tCalibrations (Did, Calibrated, Kas, Kad) VALUES ({0}, {1}, 1, {1})";
            // A reading 5 days and 1 hour old shows as 5 whole days, so the fraction is dropped
            // and it is not past the limit of 5. Likewise the calibration 10 days and 1 hour old
            // shows 10 and is not past 10.
            Execute(reading, atLimit, tid, now.AddDays(-5).AddHours(-1));
            Execute(calibration, atLimit, now.AddDays(-10).AddHours(-1));
            // For the second dosimeter, two readings reach the limit of 2 and turn red. Days are
            // counted from the newest reading (6 > 5, not 8), and a calibration 11 days old gives
            // 11 > 10.
            Execute(reading, past, tid, now.AddDays(-6).AddHours(-1));
            Execute(reading, past, tid, now.AddDays(-8));
            Execute(calibration, past, now.AddDays(-11).AddHours(-1));

            var seen = new Dictionary<string, string[]>();
            var history = new Dictionary<string, string[][]>();
            using (var form = new Dosimeters())
            {
                form.Show();
                foreach (var no in new[] { "7700031", "7700032" })
                    Find(form, no, v =>
                    {
                        // Each box's text gets " red" appended when its background is red, so one
                        // array checks both the value and the colour.
                        seen[no] = new[] { "tbTimes", "tbCalibration", "tbDays" }
                            .Select(n => Ui.Get<TextBox>(v, n)).Select(t => t.Text + (t.BackColor == Color.Red ? " red" : "")).ToArray();
                        // Skip(1).Take(5) drops the time column and keeps the status and the four
                        // dose columns.
                        history[no] = Cells(Ui.Get<ListView>(v, "lvHistory")).Select(r => r.Skip(1).Take(5).ToArray()).ToArray();
                        v.Close();
                    });
            }
            Assert.Equal(new[] { "1", "10", "5" }, seen["7700031"]);
            Assert.Equal(new[] { "2 red", "11 red", "6 red" }, seen["7700032"]);
            // History lists the newest entry first: the reading 5 days old comes before the
            // calibration 10 days old.
            Assert.Equal(new[] { "Data for Anna Sample", 2500m.ToString("N2"), "", 300m.ToString("N2"), "" }, history["7700031"][0]);
            Assert.Equal(new[] { "Calibration", "", "", "", "" }, history["7700031"][1]);
            // Two readings plus one calibration give three history rows.
            Assert.Equal(3, history["7700032"].Length);
        }

        [Fact]
        public void DosimetersView_Print_ShowsTheHistoryReport()
        {
            using (var form = new Dosimeters())
            {
                form.Show();
                List<string> shown = null;
                string[][] report = null;
                string title = null, heading = null;
                string[] columns = null;
                Find(form, "1000001", v =>
                {
                    // The status column of the on-screen history is kept to compare its order with
                    // the printed report.
                    shown = Ui.Get<ListView>(v, "lvHistory").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
                    Ui.Run(() => Ui.Press(v, "Print"), r =>
                    {
                        title = r.Text;
                        heading = Viewer(r).Heading.Text;
                        report = Cells(Viewer(r).Table);
                        columns = Viewer(r).Table.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
                        r.Close();
                    });
                    v.Close();
                });
                Assert.Equal("Dosimeter 1000001", title);
                Assert.Equal(new[] { "When", "Status", "Hp(10)", "Hp(3)", "Hp(0.07)", "Hp(10) n", "Modified by", "Modified" }, columns);
                Assert.StartsWith("Dosimeter history", heading);
                // The report lists the same entries, in the same order, as the view's history.
                Assert.Equal(shown, report.Select(r => r[1]));
                // Dose values print with two decimals, missing doses are blank, and the user and
                // modification time follow.
                Assert.Contains(new[] { "2024-02-10 10:00:00", "Data for Anna Sample", "120.00", "", "150.00", "", "Administrator", "2024-02-10 10:00:00" }, report);
                Assert.Contains(report, r => r[0] == "2023-12-15 10:00:00" && r[1] == "Calibration");
            }
        }

        [Fact]
        public void Issued_ShowsTheDosimetersOutOnTheDay_InTheIssuedReport()
        {
            long outNow = NewDosimeter(1, 7700041), returned = NewDosimeter(1, 7700042), later = NewDosimeter(1, 7700043);
            DateTime today = Program.GetSeverDateTime().Date;
            const string assign = "INSERT INTO tDosimetersAssignments (Cid, Did, DateFrom, DateTo, Confirmed, Kas) VALUES ({0}, {1}, {2}, {3}, 'T', 1)";
            // The dosimeter for client 1 runs from three days ago to 27 days ahead, so it is out
            // today.
            Execute(assign, 1, outNow, today.AddDays(-3), today.AddDays(27));
            Execute(assign, 2, returned, today.AddDays(-3), today.AddDays(27));
            // Returned at 23:00 the previous day, this dosimeter no longer counts as out today
            // even though its period covers today.
            Execute("UPDATE tDosimetersAssignments SET Returned = {0} WHERE Did = {1}", today.AddHours(-1), returned);
            // This period starts two days ahead, so it is not out today, but it is out three days
            // ahead.
            Execute(assign, 2, later, today.AddDays(2), today.AddDays(30));

            using (var form = new Dosimeters())
            {
                form.Show();
                string[] parameters = null;
                string[][] rows = null;
                string client = null;
                DateTime? day = null;
                // Issued opens a prompt, and the prompt's OK opens the report, hence the nested
                // Ui.Run.
                Ui.Run(() => Ui.Press(form, "Issued"), prompt =>
                {
                    client = Ui.Get<TextBox>(prompt, "tbClient").Text;
                    day = Ui.Get<DateTimePicker>(prompt, "dtpDate").Value;
                    Ui.Run(() => Ui.Press(prompt, "OK"), r =>
                    {
                        // The heading holds one parameter per line, and trimming removes any
                        // padding around each line.
                        parameters = Viewer(r).Heading.Text.Split('\n').Select(l => l.Trim()).ToArray();
                        rows = Cells(Viewer(r).Table);
                        r.Close();
                    });
                });
                // Opened from the list, the prompt starts with all clients and today's date.
                Assert.Equal("All", client);
                Assert.Equal(today, day);
                Assert.Equal(new[] { "Issued dosimeters", "Kind: TLD", "Client: All", "On: " + today.ToString("yyyy-MM-dd") }, parameters);
                Assert.Contains(new[] { "7700041", "TLD-WB", "Anna Sample", "010180-11111", today.AddDays(-3).ToString("yyyy-MM-dd"), today.AddDays(27).ToString("yyyy-MM-dd") }, rows);
                Assert.DoesNotContain(rows, r => r[0] == "7700042" || r[0] == "7700043");
            }

            // Built directly with a kind and client 2, the prompt shows that client's name. Three
            // days ahead only 7700043 is out for client 2: 7700041 belongs to client 1, and
            // 7700042 was returned.
            using (var prompt = new PromptRIssuedDosimeters("TLD", 2))
            {
                Assert.Equal("Peter Example", Ui.Get<TextBox>(prompt, "tbClient").Text);
                Ui.Get<DateTimePicker>(prompt, "dtpDate").Value = today.AddDays(3);
                List<string> numbers = null;
                Ui.Run(() => Ui.Press(prompt, "OK"), r =>
                {
                    numbers = Cells(Viewer(r).Table).Select(c => c[0]).ToList();
                    r.Close();
                });
                Assert.Contains("7700043", numbers);
                Assert.DoesNotContain("7700041", numbers);
                Assert.DoesNotContain("7700042", numbers);
            }
        }

        static vDosimeterType TypeRow(string type)
        {
            // All types are read and filtered in memory; null means the type no longer exists.
            return Query<vDosimeterType>("SELECT * FROM vDosimeterTypes a").SingleOrDefault(t => t.Type == type);
        }

        [Fact]
        public void DosimeterTypes_AddEditAndRemove_WithTheElementCombos()
        {
            // A culture whose group separator is the dot reads "1.00" as 100: the default
            // coefficients are written in the culture that reads them back.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            using (var form = new DosimeterTypes())
            {
                form.Show();
                string[] elements = null;
                Ui.Run(() => Ui.Press(form, "Add"), f =>
                {
                    // Records the default text of the four element combos, followed by every
                    // option offered in the first combo.
                    elements = new[] { 1, 2, 3, 4 }.Select(n => Ui.Get<ComboBox>(f, "cbElement" + n).Text)
                        .Concat(Ui.Get<ComboBox>(f, "cbElement1").Items.Cast<ElementTypeItem>().Select(e => e.Name)).ToArray();
                    Ui.Get<TextBox>(f, "tbType").Text = "I5-RING";
                    Ui.Get<TextBox>(f, "tbTypeName").Text = "Test ring";
                    Ui.Get<MaskedTextBox>(f, "mtbMaxTimes").Text = "12";
                    Ui.Get<ComboBox>(f, "cbElement1").SelectedValue = ElementType.Hp10G;
                    Ui.Get<ComboBox>(f, "cbElement4").SelectedValue = ElementType.Hp10N;
                    // Under de-DE this writes "1,25", the form of the number that the dialog reads
                    // back in the same culture.
                    Ui.Get<TextBox>(f, "tbCoef2").Text = (1.25m).ToString();
                    Ui.Press(f, "OK");
                });
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                Assert.Equal(new[] { "None", "Hp(10)", "Hp(0.07)", "None" }.Concat(Program.AvailableElementTypes.Select(e => e.Name)), elements);
                var added = TypeRow("I5-RING");
                // Each slot stores its ElementType as a number; the edit below shows None stored
                // as 0.
                Assert.Equal(new[] { 2, 1, 3, 4 }, new[] { added.Element1, added.Element2, added.Element3, added.Element4 });
                Assert.Equal(12, added.MaxTimes);
                // Coef1 keeps its default of 1 and Coef2 takes the typed 1.25.
                Assert.Equal((1m, 1.25m), (added.Coef1, added.Coef2));
                var list = Ui.Get<ListView>(form, "lvDosimeterTypes");
                // The first column holds the Tid, and the new type ends up selected.
                Assert.Equal(added.Tid.ToString(), list.SelectedItems[0].Text);

                string shownElement = null;
                Ui.Run(() => Ui.Press(form, "Edit"), f =>
                {
                    shownElement = Ui.Get<ComboBox>(f, "cbElement1").Text;
                    Ui.Get<TextBox>(f, "tbTypeName").Text = "Edited ring";
                    Ui.Get<ComboBox>(f, "cbElement4").SelectedValue = ElementType.None;
                    Ui.Press(f, "OK");
                });
                // The edit dialog opens showing the element saved for the first slot.
                Assert.Equal("Hp(3)", shownElement);
                var edited = TypeRow("I5-RING");
                Assert.Equal("Edited ring", edited.TypeName);
                Assert.Equal(0, edited.Element4);
                Assert.Equal("Edited ring", list.SelectedItems[0].SubItems[2].Text);

                // Remove asks for confirmation before deleting, and the row disappears from both
                // the table and the list.
                var messages = Ui.Run(() => Ui.Press(form, "Remove"));
                Assert.StartsWith("Do you really want to delete?", messages.Single());
                Assert.Null(TypeRow("I5-RING"));
                Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text == added.Tid.ToString());
            }
        }

        [Fact]
        public void DosimeterTypes_RemovingATypeInUse_IsRefused_AndATakenNameShowsTheError()
        {
            using (var form = new DosimeterTypes())
            {
                form.Show();
                var list = Ui.Get<ListView>(form, "lvDosimeterTypes");
                // Selects the sample TLD-WB row, which dosimeters use, before Remove is pressed.
                Program.MakeActiveItem(list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "TLD-WB"));
                var messages = Ui.Run(() => Ui.Press(form, "Remove"));
                // Last is used because the refusal follows the confirmation.
                Assert.Equal("This type is in use! Cannot delete!", messages.Last());
                Assert.NotNull(TypeRow("TLD-WB"));

                DialogResult stayed = DialogResult.OK;
                Ui.Run(() => Ui.Press(form, "Add"), f =>
                {
                    Ui.Get<TextBox>(f, "tbType").Text = "TLD-WB";
                    messages = Ui.Run(() => Ui.Press(f, "OK"));
                    // DialogResult None means the duplicate name kept the Add dialog open, so the
                    // test closes it itself.
                    stayed = f.DialogResult;
                    f.Close();
                });
                Assert.Contains("Dosimeter type already exists!", messages.Single());
                Assert.Equal(DialogResult.None, stayed);
            }
        }

        [Fact]
        public void DoseType_StartsOnTheTypesDoseType_AndTheChoiceIsSaved()
        {
            // A type made by NewType starts on the WB dose type, which the picker shows selected
            // when it opens.
            NewType("I5-DOSE", 0, 30, 0);
            using (var form = new DosimeterTypes())
            {
                form.Show();
                var list = Ui.Get<ListView>(form, "lvDosimeterTypes");
                Program.MakeActiveItem(list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "I5-DOSE"));
                string startedOn = null, code = null;
                long picked = 0;
                Ui.Run(() => Ui.Press(form, "Edit"), edit =>
                {
                    Ui.Run(() => Ui.Click(edit, "bDoseType_Click"), pick =>
                    {
                        var types = Ui.Get<ListView>(pick, "lvDoseTypes");
                        startedOn = types.SelectedItems[0].SubItems[1].Text;
                        Program.MakeActiveItem(types.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "EYE"));
                        Ui.Press(pick, "OK");
                        // DTid is read after OK, when the picker holds the chosen row's id.
                        picked = ((DoseType)pick).DTid;
                    });
                    code = Ui.Get<TextBox>(edit, "tbDTCode").Text + " " + Ui.Get<TextBox>(edit, "tbDTName").Text;
                    // Pressing OK on the edit saves the new dose type, and the detail boxes of the
                    // types window show its code.
                    Ui.Press(edit, "OK");
                });
                Assert.Equal("WB", startedOn);
                Assert.Equal(3L, picked);
                Assert.Equal("EYE Eye lens", code);
                Assert.Equal(3L, TypeRow("I5-DOSE").DTid);
                Assert.Equal("EYE", Ui.Get<TextBox>(form, "tbDTCode").Text);
            }
        }
    }
}
