/*
 * Drives the dose reading forms, either through the main window's Person menu or by opening
 * DosimetersDataInsert and DosimetersDataEdit directly. It checks the error marks the forms set
 * and the rows they leave in tDosimetersData. Each test instance first inserts its own client and
 * dosimeter type and keeps their Cid and Tid. Dispose deletes that client's readings, then the
 * client, then the type. Readings and NewReading read and seed that client's rows, and
 * FromMainWindow opens a Person menu item with the client selected.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;
using Xunit;

namespace DosiBase.Tests
{
    /// <summary>
    /// Dose readings entered and edited from the main window's Person menu, for a person and a
    /// dosimeter type of this test's own (removed again with the readings).
    /// </summary>
    public class DoseReadingTests : IDisposable
    {
        const string PersonName = "Dose Reading Test";
        const string TypeName = "DR-TEST";
        readonly long cid, tid;

        public DoseReadingTests()
        {
            TestDb.Start();
            // The Cid here, and the Tid below, are read back with Single(), so a leftover row with
            // the same name in tClients or the same type in tDosimeterTypes makes the constructor
            // throw.
            Program.dc.ExecuteCommand("INSERT INTO tClients (Pid, Type, Name, RegNo, Enabled, Hide, Kas) VALUES (3, 'U', {0}, '060606-66666', 'T', 'F', 1)", PersonName);
            cid = Program.dc.ExecuteQuery<long>("SELECT Cid FROM tClients WHERE Name = {0}", PersonName).Single();
            Program.dc.ExecuteCommand("INSERT INTO tDosimeterTypes (Type, TypeName, Kas) VALUES ({0}, 'Dose reading test type', 1)", TypeName);
            tid = Program.dc.ExecuteQuery<long>("SELECT Tid FROM tDosimeterTypes WHERE Type = {0}", TypeName).Single();
            Program.dc.Connection.Close();
        }

        public void Dispose()
        {
            // Readings are deleted first, as they hold both the client's Cid and the type's Tid.
            Program.dc.ExecuteCommand("DELETE FROM tDosimetersData WHERE Cid = {0}", cid);
            Program.dc.ExecuteCommand("DELETE FROM tClients WHERE Cid = {0}", cid);
            Program.dc.ExecuteCommand("DELETE FROM tDosimeterTypes WHERE Tid = {0}", tid);
            Program.dc.Connection.Close();
        }

        /// <summary>
        /// Row shape for ExecuteQuery&lt;Reading&gt;, filled from the selected columns by name. Did
        /// is nullable because a reading added from the Person menu stores none, as the first test
        /// asserts.
        /// </summary>
        public class Reading
        {
            public long DDid { get; set; }
            public long? Did { get; set; }
            public long Tid { get; set; }
            public DateTime DataGot { get; set; }
            public long Hp10 { get; set; }
            public long Hp10G { get; set; }
            public long Hp07 { get; set; }
            public long Hp10N { get; set; }
            public long? Kas { get; set; }
        }

        Reading[] Readings()
        {
            // Ordered by DDid, so in the edit test rows[0] is the reading inserted first.
            var rows = Program.dc.ExecuteQuery<Reading>("SELECT DDid, Did, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas FROM tDosimetersData WHERE Cid = {0} ORDER BY DDid", cid).ToArray();
            Program.dc.Connection.Close();
            return rows;
        }

        /// <summary>The test person's only reading (doses 1, 2, 3, 4) of dosimeter type typeId; its DDid.</summary>
        long NewReading(long typeId)
        {
            Program.dc.ExecuteCommand("INSERT INTO tDosimetersData (Cid, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas) VALUES ({0}, {1}, '2024-05-01', 1, 2, 3, 4, 1)", cid, typeId);
            // Single() holds because every caller adds this reading while the person has no other
            // reading.
            long ddid = Program.dc.ExecuteQuery<long>("SELECT DDid FROM tDosimetersData WHERE Cid = {0}", cid).Single();
            Program.dc.Connection.Close();
            return ddid;
        }

        /// <summary>Opens Person > text in the main window for the test's person; onDialog drives the dialogs.</summary>
        void FromMainWindow(string text, Action<Form> onDialog)
        {
            using (var main = new Main())
            {
                main.Show();
                // Each lookup here and below uses Single(), so a missing or doubled person, menu
                // or item text fails the test at this point.
                Program.MakeActiveItem(main.lvPersons.Items.Cast<ListViewItem>().Single(i => i.Text == PersonName));
                var person = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Person");
                var item = person.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);
                Assert.Empty(Ui.Run(item.PerformClick, onDialog));
            }
        }

        static void Fill(Form form, string hp10, string hp10G, string hp07, string hp10N, params string[] boxes)
        {
            // The doses go in the order Hp10, Hp10G, Hp07, Hp10N, so boxes must name at least four
            // text boxes in that same order.
            var values = new[] { hp10, hp10G, hp07, hp10N };
            for (int i = 0; i < 4; i++)
                Ui.Get<TextBox>(form, boxes[i]).Text = values[i];
        }

        static readonly string[] InsertBoxes = { "tbHp10", "tbHp10G", "tbHp07", "tbHp10N" };
        /// <summary>
        /// On the edit form, tbHp1000, tbHp0300, tbHp0007 and tbHn hold Hp10, Hp10G, Hp07 and
        /// Hp10N. The edit test fills 50, 60, 70, 0 into them and reads these back in that column
        /// order.
        /// </summary>
        static readonly string[] EditBoxes = { "tbHp1000", "tbHp0300", "tbHp0007", "tbHn" };

        static void ChooseType(Form view, string type)
        {
            var item = Ui.Get<ListView>(view, "lvDosimeterTypes").Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == type);
            if (item != null)
                Program.MakeActiveItem(item);
            // When the type is not in the list, Cancel is pressed and no type is chosen.
            Ui.Press(view, item != null ? "OK" : "Cancel");
        }

        [Fact]
        public void AddDoseReading_StoresTheFourDoses_ForTheChosenTypeAndToday()
        {
            string type = null;
            DateTime? date = null;
            FromMainWindow("Add dose reading", form =>
            {
                // The callback handles the type dialog here and treats any other form as the
                // insert form.
                if (form is DosimeterTypesView view)
                    ChooseType(view, TypeName);
                else
                    // Later, so the type dialog opens outside this timer tick and is handed back here.
                    form.BeginInvoke(new Action(() =>
                    {
                        // Opens the type dialog; the branch above picks TypeName there, so tbType
                        // holds it afterwards.
                        Ui.Click(form, "btnDosimeterTypes_Click");
                        type = Ui.Get<TextBox>(form, "tbType").Text;
                        // Read before Save: the form must preset today, which is also the date
                        // that gets stored.
                        date = Ui.Get<DateTimePicker>(form, "dateTimePicker1").Value;
                        // Hp10N is given as 0, which Save accepts and stores.
                        Fill(form, "11", "22", "33", "0", InsertBoxes);
                        Ui.Press(form, "Save");
                    }));
            });
            Assert.Equal(TypeName, type);
            Assert.Equal(DateTime.Today, date);

            var row = Readings().Single();
            Assert.Equal(new long[] { 11, 22, 33, 0 }, new[] { row.Hp10, row.Hp10G, row.Hp07, row.Hp10N });
            Assert.Equal(tid, row.Tid);
            Assert.Null(row.Did);
            Assert.Equal(DateTime.Today, row.DataGot);
            Assert.Equal(Program.ProgramUser.Uid, row.Kas);

            // The reading puts its type in use: the type, which has no dosimeters, can no longer be deleted.
            var ex = Assert.ThrowsAny<Exception>(() => Program.dc.pDosimeterTypesDelete(tid, Program.ProgramUser.Uid).ToList());
            Program.dc.Connection.Close();
            Assert.Contains("in use", ex.Message);
        }

        [Fact]
        public void EditDoseReading_ShowsTheNewestReading_AndSavesItsFourDoses()
        {
            // Both readings use type 1 and Kas 2. One is dated 1 May with no dosimeter; the other
            // is dated 1 June with dosimeter 2, and the form must show that one (doses 5 to 8).
            Program.dc.ExecuteCommand("INSERT INTO tDosimetersData (Cid, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas) VALUES ({0}, 1, '2024-05-01', 1, 2, 3, 4, 2)", cid);
            Program.dc.ExecuteCommand("INSERT INTO tDosimetersData (Cid, Did, Tid, DataGot, Hp10, Hp10G, Hp07, Hp10N, Kas) VALUES ({0}, 2, 1, '2024-06-01', 5, 6, 7, 8, 2)", cid);
            Program.dc.Connection.Close();

            string[] shown = null, shownAgain = null;
            FromMainWindow("Edit dose reading", form =>
            {
                shown = new[] { "tbDosimeter", "tbType", "tbHp1000", "tbHp0300", "tbHp0007", "tbHn", "tbKas" }.Select(b => Ui.Get<TextBox>(form, b).Text).ToArray();
                Fill(form, "50", "60", "70", "0", EditBoxes);
                Ui.Press(form, "Save");
            });
            // Kas 2 appears as Operator. 1000002 and TLD-WB are what the form shows for dosimeter
            // 2 and type 1.
            Assert.Equal(new[] { "1000002", "TLD-WB", "5", "6", "7", "8", "Operator" }, shown);

            var rows = Readings();
            // The older reading keeps its doses; only the reading shown on the form changes.
            Assert.Equal(new long[] { 1, 2, 3, 4 }, new[] { rows[0].Hp10, rows[0].Hp10G, rows[0].Hp07, rows[0].Hp10N });
            Assert.Equal(new long[] { 50, 60, 70, 0 }, new[] { rows[1].Hp10, rows[1].Hp10G, rows[1].Hp07, rows[1].Hp10N });
            // The date and dosimeter stay as they were, while Kas becomes ProgramUser's Uid, shown
            // as Administrator on the next opening.
            Assert.Equal(new DateTime(2024, 6, 1), rows[1].DataGot);
            Assert.Equal(2L, rows[1].Did);
            Assert.Equal(Program.ProgramUser.Uid, rows[1].Kas);

            // The next opening shows the saved doses and who saved them.
            FromMainWindow("Edit dose reading", form =>
            {
                shownAgain = EditBoxes.Concat(new[] { "tbKas" }).Select(b => Ui.Get<TextBox>(form, b).Text).ToArray();
                form.Close();
            });
            Assert.Equal(new[] { "50", "60", "70", "0", "Administrator" }, shownAgain);
        }

        [Fact]
        public void AddDoseReading_MarksEmptyNegativeAndNonNumberDoses_AndNoType_AndStoresNothing()
        {
            // Opened with only Cid set, so no type is preset and tbType starts empty.
            using (var form = new DosimetersDataInsert { Cid = cid })
            {
                form.Show();
                // Each of the first three doses is wrong in a different way and the last is a
                // valid 5. The dose's mandatory text lacks the '!' that the type's text has.
                Fill(form, "", "-1", "abc", "5", InsertBoxes);
                Ui.Run(() => Ui.Press(form, "Save"));
                var errors = Ui.Get<ErrorProvider>(form, "errorProviderInsert");
                Assert.Equal("Field is mandatory", errors.GetError(Ui.Get<TextBox>(form, "tbHp10")));
                Assert.Equal("Value cannot be negative!", errors.GetError(Ui.Get<TextBox>(form, "tbHp10G")));
                Assert.Equal("Invalid integer", errors.GetError(Ui.Get<TextBox>(form, "tbHp07")));
                Assert.Equal("", errors.GetError(Ui.Get<TextBox>(form, "tbHp10N")));
                Assert.Equal("Field is mandatory!", errors.GetError(Ui.Get<TextBox>(form, "tbType")));

                // With a type chosen and one dose still wrong, only that dose stays marked.
                Ui.Run(() => Ui.Click(form, "btnDosimeterTypes_Click"), view => ChooseType(view, "TLD-WB"));
                Fill(form, "1", "2", "-3", "4", InsertBoxes);
                Ui.Run(() => Ui.Press(form, "Save"));
                Assert.Equal("", errors.GetError(Ui.Get<TextBox>(form, "tbType")));
                Assert.Equal("Value cannot be negative!", errors.GetError(Ui.Get<TextBox>(form, "tbHp07")));
                // The refused Save leaves the form open with DialogResult None.
                Assert.True(form.Visible);
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            Assert.Empty(Readings());
        }

        [Fact]
        public void EditDoseReading_WithAWrongDose_MarksItAndKeepsTheStoredDoses()
        {
            // A stored reading of type 1 with doses 1, 2, 3, 4; the edit form loads it by DDid.
            long ddid = NewReading(1);
            using (var form = new DosimetersDataEdit { DDid = ddid, Cid = cid })
            {
                form.Show();
                Fill(form, "10", "", "x", "-4", EditBoxes);
                Ui.Run(() => Ui.Press(form, "Save"));
                var errors = Ui.Get<ErrorProvider>(form, "errorProviderInsert");
                // The marks follow EditBoxes: a valid 10, then an empty, a non-number and a
                // negative dose.
                Assert.Equal(new[] { "", "Field is mandatory", "Invalid integer", "Value cannot be negative!" },
                    EditBoxes.Select(b => errors.GetError(Ui.Get<TextBox>(form, b))));
                Assert.True(form.Visible);
            }
            var row = Readings().Single();
            // Because Save was refused, the stored doses are still as inserted.
            Assert.Equal(new long[] { 1, 2, 3, 4 }, new[] { row.Hp10, row.Hp10G, row.Hp07, row.Hp10N });
        }

        [Fact]
        public void AddDoseReading_OpenedOnAReading_TakesItsType()
        {
            // A reading of the test type; the insert form opened on its DDid presets that type, so
            // Save succeeds without using the dialog.
            long ddid = NewReading(tid);
            using (var form = new DosimetersDataInsert { DDid = ddid, Cid = cid })
            {
                form.Show();
                Assert.Empty(Ui.Run(() => Ui.Press(form, "Save")));
                Assert.Equal("", Ui.Get<ErrorProvider>(form, "errorProviderInsert").GetError(Ui.Get<TextBox>(form, "tbType")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The original reading and the one just saved.
            Assert.Equal(new[] { tid, tid }, Readings().Select(r => r.Tid));
        }

        [Fact]
        public void AddAndEditDoseReading_RefusedByTheDatabase_ShowTheErrorAndStayOpen()
        {
            using (var form = new DosimetersDataInsert { Cid = cid })
            {
                form.Show();
                // With a type chosen and valid doses, Save gets past the form's marks and fails
                // only because the type is deleted below.
                Ui.Run(() => Ui.Click(form, "btnDosimeterTypes_Click"), view => ChooseType(view, TypeName));
                Fill(form, "1", "2", "3", "4", InsertBoxes);
                // Another user deletes the chosen type meanwhile.
                Program.dc.ExecuteCommand("DELETE FROM tDosimeterTypes WHERE Tid = {0}", tid);
                Assert.Equal(new[] { "Dosimeter type not found!" }, Ui.Run(() => Ui.Press(form, "Save")));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
            Assert.Empty(Readings());

            // Uses type 1 because the test type no longer exists, so Dispose's delete of it
            // affects no row.
            long ddid = NewReading(1);
            using (var form = new DosimetersDataEdit { DDid = ddid, Cid = cid })
            {
                form.Show();
                // Another user deletes the reading meanwhile.
                Program.dc.ExecuteCommand("DELETE FROM tDosimetersData WHERE DDid = {0}", ddid);
                Fill(form, "10", "20", "30", "40", EditBoxes);
                // Only the count is checked here, not the text.
                Assert.Single(Ui.Run(() => Ui.Press(form, "Save")));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }
    }
}
