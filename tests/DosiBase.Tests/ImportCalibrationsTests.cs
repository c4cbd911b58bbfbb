/*
 * Tests the calibration import form and the imported-reading editor ImportDataEdit against the
 * test database. The constructor inserts dosimeters 8800001 to 8800003 only if the first is
 * absent, so later instances reuse them, and disables 8800003. DidOf and Calibrations query the
 * database and close the connection afterwards. Line builds export lines in the comma format the
 * import reads, and Rows takes each list row's number, status and back colour. Editor and PressOK
 * open ImportDataEdit over a fixed unit list and press OK, returning the messages shown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;
using Xunit;

namespace DosiBase.Tests
{
    /// <summary>
    /// Service → Import calibrations, and the imported-reading editor ImportDataEdit. The import
    /// tests use dosimeters 8800001..8800003 of their own (8800003 disabled).
    /// </summary>
    public class ImportCalibrationsTests
    {
        public ImportCalibrationsTests()
        {
            TestDb.Start();
            // DidOf gives 0 when no row exists, meaning the dosimeters are not yet inserted.
            if (DidOf(8800001) == 0)
            {
                long uid = Program.ProgramUser.Uid;
                // One call inserts the whole range 8800001 to 8800003; ToList reads the results
                // before the connection closes.
                Program.dc.pDosimetersInsert(1, "T", 8800001, 8800003, uid).ToList();
                // The same update with "F" disables 8800003.
                Program.dc.pDosimetersUpdate(DidOf(8800003), 1, "F", 8800003, uid).ToList();
                Program.dc.Connection.Close();
            }
        }

        static long DidOf(int no)
        {
            // FirstOrDefault turns "no such number" into 0.
            long did = Program.dc.ExecuteQuery<long>("SELECT a.Did FROM vDosimeters a WITH (NOLOCK) WHERE a.No = {0}", no).FirstOrDefault();
            Program.dc.Connection.Close();
            return did;
        }

        static List<cDosimetersHistory> Calibrations(int no)
        {
            // Only history rows with Darbiba "C" count as calibrations.
            var rows = Program.dc.ExecuteQuery<cDosimetersHistory>("EXEC pGetDosimeterHistory {0}", DidOf(no)).Where(h => h.Darbiba == "C").ToList();
            Program.dc.Connection.Close();
            return rows;
        }

        /// <summary>An export line: number, reader, kind, position, date, time, note.</summary>
        static string Line(object no, string kind, DateTime when)
        {
            // Invariant culture keeps the '/' and ':' separators. Example: 8800001, "CT",
            // 2024-03-04 07:08:09 gives "8800001,1,CT,1,03/04/2024,07:08:09,x".
            return no + ",1," + kind + ",1," + when.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "," +
                when.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + ",x";
        }

        static List<string[]> Rows(ImportCalibrations form)
        {
            return Ui.Get<ListView>(form, "lvItems").Items.Cast<ListViewItem>()
                .Select(i => new[] { i.Text, i.SubItems[2].Text, i.BackColor.Name }).ToList();
        }

        static IEnumerable<Control> All(Control c)
        {
            // Depth first, each control before its children.
            return c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));
        }

        [Fact]
        public void Import_FromMainMenu_VerifyMarksWithoutStoring_ConfirmStores_AndDosimetersViewShowsIt()
        {
            DateTime now = DateTime.Now;
            // Trimmed to whole seconds so the stored time equals it exactly; two days back, so the
            // days since calibration read 2.
            DateTime when = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddDays(-2).AddMinutes(-5);
            string file = Path.Combine(Path.GetTempPath(), "dosibase-calibrations-" + Guid.NewGuid().ToString("N") + ".csv");
            // A header, two good lines, an unknown number, a disabled dosimeter, and an RD reading
            // the import leaves out.
            File.WriteAllLines(file, new[]
            {
                "Dosimeter,Reader,Kind,Position,Date,Time,Note",
                Line(8800001, "CT", when), Line(8800002, "CT", when), Line(8899999, "CT", when), Line(8800003, "CT", when),
                Line(8800001, "RD", when.AddHours(1)),
            });
            List<string[]> loaded = null, verified = null, confirmed = null;
            int storedAfterVerify = -1;
            bool confirmOpenAfterConfirm = true;

            using (var main = new Main())
            {
                main.Show();
                var item = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(m => m.Text == "Service")
                    .DropDownItems.Cast<ToolStripItem>().Single(m => m.Text == "Import calibrations");
                // The handler sees the file dialog first and the import form after it.
                var messages = Ui.Run(item.PerformClick, form =>
                {
                    if (form is ImportCalibrations import)
                    {
                        loaded = Rows(import);
                        Ui.Press(import, "Verify");
                        verified = Rows(import);
                        storedAfterVerify = Calibrations(8800001).Count;
                        Ui.Press(import, "Confirm");
                        confirmed = Rows(import);
                        confirmOpenAfterConfirm = Ui.Get<Button>(import, "bConfirm").Enabled;
                        import.Close();
                    }
                    else // the file dialog: type the file's name and open it
                    {
                        var label = All(form).OfType<Label>().Single(l => l.Text == "File name:");
                        // The file name box is the combo box nearest the "File name:" label by
                        // vertical distance.
                        All(form).OfType<ComboBox>().OrderBy(c => Math.Abs(c.Top - label.Top)).First().Text = file;
                        All(form).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    }
                });
                // The whole run must show no message box.
                Assert.Empty(messages);
            }

            // Date and time in the form the history list shows them.
            string at = when.ToShortDateString() + " " + when.ToLongTimeString();
            Assert.Equal(new[] { "8800001", "8800002", "8899999", "8800003" }, loaded.Select(r => r[0]));
            Assert.All(loaded, r => Assert.Equal("", r[1]));
            Assert.Equal(new[] { "Success!", "Success!", "Dosimeter not found!", "Dosimeter is disabled!" }, verified.Select(r => r[1]));
            Assert.Equal(new[] { "LightGreen", "LightGreen", "Red", "Red" }, verified.Select(r => r[2]));
            // Verify marks the rows but stores nothing.
            Assert.Equal(0, storedAfterVerify);
            Assert.Equal(verified.Select(r => r[1]), confirmed.Select(r => r[1]));
            // After Confirm the button is disabled.
            Assert.False(confirmOpenAfterConfirm);
            Assert.Equal(new[] { when }, Calibrations(8800001).Select(c => c.When));
            Assert.Single(Calibrations(8800002));
            // The disabled dosimeter gets no calibration.
            Assert.Empty(Calibrations(8800003));

            // Register → Dosimeters → View of 8800001: the calibration is in its history and the days
            // since calibration count from it.
            using (var dosimeters = new Dosimeters())
            {
                dosimeters.Show();
                // Sub-item 1 holds the dosimeter number.
                Ui.Get<ListView>(dosimeters, "lvDosimeters").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "8800001").Selected = true;
                string days = null;
                List<string> history = null;
                Ui.Run(() => Ui.Click(dosimeters, "bView_Click"), view =>
                {
                    days = Ui.Get<TextBox>(view, "tbCalibration").Text;
                    history = Ui.Get<ListView>(view, "lvHistory").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                    view.Close();
                });
                Assert.Equal("2", days);
                Assert.Contains(at, history);
            }

            // The same file again: the stored lines are refused as already imported.
            using (var again = new ImportCalibrations(File.ReadAllLines(file).ToList()))
            {
                Ui.Press(again, "Verify");
                Assert.Equal("Calibration already imported!", Rows(again)[0][1]);
            }
            File.Delete(file);
        }

        [Fact]
        public void Import_KeepsCalibrationLinesOnly_ReadsNumberDateAndTime_AndVerifyFindsFaults()
        {
            var lines = new List<string>
            {
                " 8800002 , 7 , CT , 2 , 3/4/2024 , 7:08:09 , extra, fields",   // spaces, one-digit date and time
                "8800002,1, CT,2,12/31/2023,23:59,x",                          // no seconds
                "8800002,1,CT,2,12/31/2023,23:59:00,duplicate",                // the line above again
                "8800002,1,XT,2,01/15/2099,10:00:00,x",                         // another T kind, in the future
                "8800002,1,RD,2,01/15/2024,10:00:00,x",                         // a reading: another kind
                "8800002,1,T,2,01/15/2024,10:00:00,x",                          // kind too short
                "88A0002,1,CT,2,01/15/2024,10:00:00,x",                         // number not a number
                "8800002,1,CT,2,2024-01-15,10:00:00,x",                         // date not month/day/year
                "8800002,1,CT,2,13/01/2024,10:00:00,x",                         // no month 13
                "8800002,1,CT,2,01/15/2024,25:00:00,x",                         // no hour 25
                "8800002,1,CT,2,01/15/2024",                                    // short line
            };
            using (var form = new ImportCalibrations(lines))
            {
                // Of the eleven lines three are kept: the spaced line, the one without seconds and
                // the future XT line; the repeat of 23:59 is not kept again.
                var list = Ui.Get<List<ImpCalibration>>(form, "ImpCalibrations");
                Assert.Equal(new[]
                {
                    new DateTime(2024, 3, 4, 7, 8, 9), new DateTime(2023, 12, 31, 23, 59, 0), new DateTime(2099, 1, 15, 10, 0, 0),
                }, list.Select(c => c.Calibrated));
                Assert.All(list, c => Assert.Equal(8800002, c.No));
                // The spaces around the number are gone in the list.
                Assert.Equal("8800002", Rows(form)[0][0]);

                Ui.Press(form, "Verify");
                Assert.Equal(new[] { "Success!", "Success!", "Date is in the future!" }, Rows(form).Select(r => r[1]));
            }
            // Verify stored none of the past calibrations.
            Assert.DoesNotContain(Calibrations(8800002), c => c.When.Year < 2025);
        }

        static ImportDataEdit Editor(ImpData data, params ImpData[] list)
        {
            // The entries in list are checked for numbers already taken.
            var form = new ImportDataEdit(data, new List<string> { "uSv", "mSv", "Sv" }, list.ToList());
            form.Show();
            return form;
        }

        static List<string> PressOK(ImportDataEdit form)
        {
            return Ui.Run(() => Ui.Press(form, "OK"));
        }

        [Fact]
        public void ImportDataEdit_Add_TakesBlankResponsesAsZero_WithTheUnitListAndDate()
        {
            var data = new ImpData();
            // data is not among the entries, so the editor is expected in Add mode.
            var other = new ImpData { No = 5 };
            using (var form = Editor(data, other))
            {
                var unit = Ui.Get<ComboBox>(form, "cbUnit");
                var dtp = Ui.Get<DateTimePicker>(form, "dtp");
                Assert.Equal("Add...", form.Text);
                Assert.Equal(new[] { "uSv", "mSv", "Sv" }, unit.Items.Cast<string>());
                Assert.Equal("", Ui.Get<TextBox>(form, "tbNo").Text);
                Assert.True(Math.Abs((dtp.Value - DateTime.Now).TotalMinutes) < 5);

                Ui.Get<TextBox>(form, "tbNo").Text = "5";
                // 5 belongs to the other entry; the refusal leaves data unchanged.
                Assert.Contains("Please, enter a different number!", PressOK(form).Single());
                Assert.Equal(0, data.No);

                Ui.Get<TextBox>(form, "tbNo").Text = "8800010";
                Ui.Get<TextBox>(form, "tbResp2").Text = "12";
                unit.SelectedItem = "mSv";
                dtp.Value = new DateTime(2024, 5, 6, 7, 8, 9);
                // Blank responses pass as 0, so OK succeeds with only one filled.
                Assert.Empty(PressOK(form));

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("0", Ui.Get<TextBox>(form, "tbResp1").Text);
                Assert.Equal(new[] { 0m, 12m, 0m, 0m }, new[] { data.Resp1, data.Resp2, data.Resp3, data.Resp4 });
                Assert.Equal(8800010, data.No);
                Assert.Equal("mSv", data.Unit);
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), data.DataGot);
            }
        }

        [Fact]
        public void ImportDataEdit_Edit_RefusesZeroNotANumberAndAnotherEntrysNumber_KeepsItsOwn()
        {
            var data = new ImpData { No = 5, Resp1 = 1, Resp2 = 2, Resp3 = 3, Resp4 = 4, Unit = "Sv", DataGot = new DateTime(2024, 1, 2, 3, 4, 5) };
            var other = new ImpData { No = 7 };
            // data is itself among the entries, so its own number 5 is accepted while 7 is
            // refused.
            using (var form = Editor(data, data, other))
            {
                var no = Ui.Get<TextBox>(form, "tbNo");
                Assert.Equal("Edit...", form.Text);
                Assert.Equal(new[] { "5", "1", "2", "3", "4" }, new[] { "tbNo", "tbResp1", "tbResp2", "tbResp3", "tbResp4" }.Select(n => Ui.Get<TextBox>(form, n).Text));
                Assert.Equal("Sv", Ui.Get<ComboBox>(form, "cbUnit").SelectedItem);
                Assert.Equal(data.DataGot, Ui.Get<DateTimePicker>(form, "dtp").Value);

                foreach (string bad in new[] { "0", "abc" })
                {
                    no.Text = bad;
                    // Zero and text are both refused as a number.
                    Assert.Equal(new[] { "Please, enter number!" }, PressOK(form));
                }
                no.Text = "5";
                Ui.Get<TextBox>(form, "tbResp3").Text = "x";
                // A response that is not a number is refused the same way.
                Assert.Equal(new[] { "Please, enter number!" }, PressOK(form));
                Ui.Get<TextBox>(form, "tbResp3").Text = "30";
                no.Text = "7";
                Assert.Contains("Please, enter a different number!", PressOK(form).Single());
                Assert.Equal(5, data.No);
                Assert.Equal(DialogResult.None, form.DialogResult);
                // A refused OK changes nothing in data and keeps the dialog open.
                Assert.Equal(3m, data.Resp3);

                no.Text = "5";
                Assert.Empty(PressOK(form));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Only after a clean OK does the new 30 reach data.
                Assert.Equal(new[] { 5m, 1m, 2m, 30m, 4m }, new[] { data.No, data.Resp1, data.Resp2, data.Resp3, data.Resp4 });
            }
        }
    }
}
