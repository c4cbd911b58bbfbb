/*
 * Drives the program end to end against the test database and server. Every test first makes sure
 * the sysadmin is signed in through TestDb.Start. It then checks what Program.Start loaded into
 * Program's static settings, opens forms such as Main, Preferences and Register, and triggers
 * their handlers or buttons through Ui. Ui.Run answers the message boxes raised during an action
 * and returns their text for comparison. Tests that save Preferences change both the ini file and
 * Program's settings, so they finish by starting the program again from a fresh ini.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;
using Xunit;

namespace DosiBase.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            // Signs in again only when no earlier test has left admin signed in.
            TestDb.Start();
        }

        [Fact]
        public void Start_ReadsServerParameters_SignsIn_AndListsEnabledPersons()
        {
            var server = Program.DosiBaseSocketClient.DosiBaseServerParams;
            // The port read from the server parameters must equal the one the test environment put
            // in DOSIBASE_DB_PORT, compared as text.
            Assert.Equal(Environment.GetEnvironmentVariable("DOSIBASE_DB_PORT"), server.SQLPort.ToString());
            Assert.Equal("dosibase", server.DataBase);
            Assert.Equal("", server.Version);
            Assert.Equal("", server.VersionNet);
            Assert.Equal("admin", Program.ProgramUser.LoginName);
            Assert.Equal(1, Program.ProgramUser.IsSysadmin);
            Assert.Equal("uSv", Program.BaseUnit);
            Assert.Contains(Program.Professions, p => p.Code == "RAD");

            using (var main = new Main())
            {
                main.Show();
                // The persons list shows names as item text: both sample persons appear, the
                // hospital entry does not, and one of the persons is selected once the form is
                // shown.
                var names = main.lvPersons.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                Assert.Contains("Anna Sample", names);
                Assert.Contains("Peter Example", names);
                Assert.DoesNotContain("Sample Hospital", names);
                Assert.Equal("Anna Sample", main.SelectedPerson.Name);
            }
        }

        [Fact]
        public void Start_WithWrongPassword_ShowsTheDatabaseRefusal()
        {
            // A wrong password makes Program.Start throw an exception carrying the database's own
            // refusal text.
            var ex = Assert.ThrowsAny<Exception>(() => Program.Start(new[] { TestDb.WriteIni("admin", "wrong") }));
            Assert.Contains("Access denied", ex.Message);
            // The failed start leaves in place the user signed in by the earlier start.
            Assert.Equal("admin", Program.ProgramUser.LoginName);
        }

        /// <summary>Preferences' checkboxes and the Program flag that each one's key sets.</summary>
        static readonly Dictionary<string, Func<bool>> flags = new Dictionary<string, Func<bool>>
        {
            ["cbHideDisabledClients"] = () => Program.HideDisabledClients, ["cbClearEPD"] = () => Program.ClearEPDOnDeissue,
            ["cbShowRegNo"] = () => Program.ShowRegNoInReports, ["cbPrintEPDTicket"] = () => Program.PrintEPDTicket,
            ["cbShowLogInSelfService"] = () => Program.ShowLogInSelfService, ["cbReadEPDProfile"] = () => Program.ReadEPDProfile,
            ["cbCheckCalibration"] = () => Program.CheckEPDCalibration, ["cbEnableNetDose"] = () => Program.EnableNetDose,
            ["cbTasksOnIssue"] = () => Program.TasksOnIssue, ["cbAutoIssue"] = () => Program.SSAutoIssue,
            ["cbReIssue"] = () => Program.ReIssue, ["cbTimeOnIssue"] = () => Program.TimeOnIssue,
            ["cbAutoLoadSS"] = () => Program.KioskMode, ["cbReadEPDStatusCodes"] = () => Program.ReadEPDStatusCodes,
            ["cbSmallScreen"] = () => Program.SmallScreen,
        };

        [Fact]
        public void Preferences_Save_WritesEveryKey_AndSettingsReadThemBack()
        {
            try
            {
                List<string> messages;
                using (var form = new Preferences())
                {
                    Assert.True(Ui.Get<TextBox>(form, "tbServer").ReadOnly);
                    Assert.False(Ui.Get<CheckBox>(form, "cbPrintEPDTicket").Enabled);
                    Assert.Equal("English", Ui.Get<ComboBox>(form, "cbLanguage").Text);
                    Assert.Contains("COM1", Ui.Get<ComboBox>(form, "cComNo").Items.Cast<object>().Select(i => i.ToString()));
                    // Records each flag before its box is flipped, so every flag can be checked
                    // for a change after saving.
                    var before = flags.ToDictionary(f => f.Key, f => f.Value());
                    foreach (var flag in flags)
                        Ui.Get<CheckBox>(form, flag.Key).Checked = !flag.Value();
                    Ui.Get<TextBox>(form, "tbErrorLog").Text = "errors.log";
                    Ui.Get<TextBox>(form, "tbImportFolder").Text = "/tmp";
                    Ui.Get<TextBox>(form, "tbPin").Text = "4321";
                    Ui.Get<ComboBox>(form, "cbColorTheme").SelectedIndex = 0;
                    Ui.Get<ComboBox>(form, "cbUnit").SelectedValue = "mSv";
                    Ui.Get<NumericUpDown>(form, "nudDigitsAfterDecimal").Value = 3;
                    // Calls the OK handler directly, and Ui.Run answers and collects each message
                    // box it raises.
                    messages = Ui.Run(() => Ui.Click(form, "bOK_Click"));
                    foreach (var flag in flags)
                        Assert.True(before[flag.Key] != flag.Value(), flag.Key);
                }
                // Several settings here ask for a restart, yet only a single note is shown.
                Assert.Equal("Close and open the program, the changes to take effect!", messages.Single());
                var ini = File.ReadAllLines(Program.IniFile);
                Assert.Contains("ClearEPDOnDeissue = True", ini);
                Assert.Contains("ComNo = 1", ini);
                // TestDb's ini sets KioskMode = true, so flipping cbAutoLoadSS saves false, and
                // the saved DBUser line is then empty.
                Assert.Contains("KioskMode = false", ini);
                Assert.Contains("DBUser = ", ini);
                Assert.Equal("errors.log", Program.FileErrorLog);
                Assert.Equal("/tmp", Program.ImportFolder);
                Assert.Equal("4321", Program.PIN);
                // Index 0 of the theme list is ForestGreen.
                Assert.Equal(ThemeId.ForestGreen, Program.ColorTheme);
                Assert.Equal("COM1", Program.comNoString);
                Assert.Equal("mSv", Program.UnitText);
                // With base unit uSv, the coefficient for showing mSv is 1000, and three decimal
                // digits give the format N3.
                Assert.Equal(1000m, Program.UnitCoefficient);
                Assert.Equal("N3", Program.NumberFormat);
                Assert.Equal("uSv", Program.BaseUnit);
            }
            finally
            {
                // Saving rewrote the ini file and Program's settings, so signing admin in again
                // from a fresh ini restores the defaults the other tests expect.
                Program.Start(new[] { TestDb.WriteIni("admin", "admin") });
            }
        }

        [Fact]
        public void Preferences_KioskMode_KeepsThePasswordOutOfTheFile_AndTheNextStartSignsInWithIt()
        {
            try
            {
                using (var form = new Preferences())
                {
                    // Checked because TestDb's ini turns kiosk mode on, and with kiosk mode on,
                    // saving keeps the user name in the file.
                    Assert.True(Ui.Get<CheckBox>(form, "cbAutoLoadSS").Checked);
                    Ui.Run(() => Ui.Click(form, "bOK_Click"));
                }
                var ini = File.ReadAllLines(Program.IniFile);
                Assert.Contains("DBUser = admin", ini);
                // Skips the DBPass key itself; the rest of that line must not hold the password as
                // plain text.
                Assert.DoesNotContain("admin", ini.Single(l => l.StartsWith("DBPass")).Substring(6));
                // Starting from the file just saved must sign in, which shows the stored password
                // can be read back.
                Assert.True(Program.Start(new[] { Program.IniFile }));
                Assert.Equal("admin", Program.ProgramUser.LoginName);
            }
            finally
            {
                Program.Start(new[] { TestDb.WriteIni("admin", "admin") });
            }
        }

        [Fact]
        public void Preferences_RestartNote_OnlyForLanguageUnitPortOrNetDose()
        {
            try
            {
                using (var form = new Preferences())
                {
                    // Showing registration numbers and changing the decimal digits take effect
                    // without a restart note.
                    Ui.Get<CheckBox>(form, "cbShowRegNo").Checked = true;
                    Ui.Get<NumericUpDown>(form, "nudDigitsAfterDecimal").Value = 4;
                    Assert.Empty(Ui.Run(() => Ui.Click(form, "bOK_Click")));
                }
                Assert.True(Program.ShowRegNoInReports);
                using (var form = new Preferences())
                {
                    // Enabling net dose asks for a restart, so exactly one note appears.
                    Ui.Get<CheckBox>(form, "cbEnableNetDose").Checked = true;
                    Assert.Single(Ui.Run(() => Ui.Click(form, "bOK_Click")));
                }
            }
            finally
            {
                Program.Start(new[] { TestDb.WriteIni("admin", "admin") });
            }
        }

        [Fact]
        public void Preferences_EmptyFieldOrUnreadableFile_SavesNothing()
        {
            // Keeps the file's text from before any save attempt, to compare after the refused
            // save.
            string ini = Program.IniFile, text = File.ReadAllText(ini);
            using (var form = new Preferences())
            {
                form.Show();
                // Opens the page that holds tbErrorLog before it is cleared; after the refusal,
                // focus is expected to be on that box.
                Ui.Click(form, "bSystem_Click");
                var errorLog = Ui.Get<TextBox>(form, "tbErrorLog");
                // A lone space counts as an empty field.
                errorLog.Text = " ";
                Assert.Equal("Please, enter the value!", Ui.Run(() => Ui.Click(form, "bOK_Click")).Single());
                Assert.Same(errorLog, form.ActiveControl);
                Assert.Equal(text, File.ReadAllText(ini));

                errorLog.Text = "errors.log";
                // Points the program at a file that does not exist, so the save fails and reports
                // an error instead of writing.
                Program.IniFile = ini + ".missing";
                try
                {
                    Assert.StartsWith("Error!", Ui.Run(() => Ui.Click(form, "bOK_Click")).Single());
                }
                finally
                {
                    Program.IniFile = ini;
                }
                // The failure is logged with the missing path, and the missing file is not
                // created.
                Assert.Contains(".missing", File.ReadAllLines(Program.FileErrorLog).Last());
                Assert.False(File.Exists(ini + ".missing"));
            }
        }

        [Fact]
        public void WriteIniFile_ReplacesTheFirstMatchingKey_AndAppendsANewOne()
        {
            // Works on a temporary file so the ini used by the other tests stays untouched; the
            // finally block puts the path back.
            string ini = Program.IniFile;
            Program.IniFile = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(Program.IniFile, new[] { "Unit = uSv", "PIN = 1" });
                WriteIniFile.UpdateSetting("Unit", "mSv");
                // After the call without the third argument, the file still holds the old Unit
                // line.
                Assert.Equal("Unit = uSv", File.ReadAllLines(Program.IniFile)[0]);
                WriteIniFile.UpdateSetting("Unit", "mSv", true);
                WriteIniFile.UpdateSetting("ComNo", "3");
                WriteIniFile.WriteSettingInIniFile();
                // After the write, Unit is replaced in place, PIN keeps its position, and the new
                // ComNo key is appended last.
                Assert.Equal(new[] { "Unit = mSv", "PIN = 1", "ComNo = 3" }, File.ReadAllLines(Program.IniFile));
            }
            finally
            {
                Program.IniFile = ini;
            }
        }

        [Fact]
        public void Translate_UsesTheLanguageFile_AndKeepsUnknownText()
        {
            // The English language file supplies the text for Reg. No; text with no entry comes
            // back exactly as given.
            Assert.Equal("Registration number", Program.Translate("Reg. No"));
            Assert.Equal("No such text", Program.Translate("No such text"));
        }

        [Fact]
        public void Register_AddsEditsAndDeletesARow()
        {
            using (var form = new Register("Country", -1))
            {
                form.Show();
                form.tbCode.Text = "LT";
                form.tbName.Text = "Lithuania";
                Ui.Press(form, "Add");
                // Add puts the new row into Program.Countries and selects it in the list. Its COid
                // then follows the same row through the edit and the delete.
                var added = Program.Countries.Single(c => c.Code == "LT");
                Assert.True(form.lvRegister.SelectedItems[0].Text == "LT");

                form.tbName.Text = "Lietuva";
                Ui.Press(form, "Save");
                Assert.Equal("Lietuva", Program.Countries.Single(c => c.COid == added.COid).Name);

                Ui.Press(form, "Delete");
                Assert.DoesNotContain(Program.Countries, c => c.COid == added.COid);
            }
        }

        [Fact]
        public void Register_RowThatAPersonUses_IsNotDeleted()
        {
            using (var form = new Register("Profession", -1))
            {
                form.Show();
                // MakeActiveItem selects the RAD row so that Delete acts on it.
                Program.MakeActiveItem(form.lvRegister.Items.Cast<ListViewItem>().Single(i => i.Text == "RAD"));
                var messages = Ui.Run(() => Ui.Press(form, "Delete"));
                Assert.Equal("Register [RAD] is used! It can't be deleted!", messages.Single());
                // After the refusal, RAD is still in Program.Professions.
                Assert.Contains(Program.Professions, p => p.Code == "RAD");
            }
        }
    
        [Fact]
        public void Register_UnknownType_ChangesNothing()
        {
            // Sums the rows of the four register tables, so a row added to any of them changes the
            // total.
            long Rows() => Program.dc.ExecuteQuery<long>("SELECT (SELECT COUNT(*) FROM tProfessions) + (SELECT COUNT(*) FROM tOperations) + (SELECT COUNT(*) FROM tRiskCategories) + (SELECT COUNT(*) FROM tCountries)").Single();
            long rows = Rows();
            // Department is not a type this form fills: the list stays empty, and Add shows no
            // message and stores no row.
            using (var form = new Register("Department", -1))
            {
                form.Show();
                Assert.Empty(form.lvRegister.Items);
                form.tbCode.Text = "X";
                form.tbName.Text = "Nothing";
                Assert.Empty(Ui.Run(() => Ui.Press(form, "Add")));
            }
            Assert.Equal(rows, Rows());
            Program.dc.Connection.Close();
        }

        [Fact]
        public void Register_CodeIsTypedNoLongerThanItsColumn_AndTheNextGoodEntryIsStored()
        {
            // Typed key by key (WM_CHAR), as the keyboard does: MaxLength holds only typed text.
            var wndProc = typeof(TextBox).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // Clears the box, then sends each character as a keyboard message through TextBox's
            // own WndProc, so MaxLength applies to every character.
            void Type(TextBox box, string text)
            {
                box.Text = "";
                foreach (char c in text)
                    wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
            }
            using (var form = new Register("Operation", -1))
            {
                form.Show();
                // All 26 letters are typed, but the box keeps only the first 20, and those are
                // what Add stores.
                Type(form.tbCode, "ABCDEFGHIJKLMNOPQRSTUVWXYZ");
                Type(form.tbName, "Alphabet");
                // Add takes the shortened code without showing any message.
                Assert.Empty(Ui.Run(() => Ui.Press(form, "Add")));
                Type(form.tbCode, "CT");
                Type(form.tbName, "Computed tomography");
                Assert.Empty(Ui.Run(() => Ui.Press(form, "Add")));
                Assert.Equal("ABCDEFGHIJKLMNOPQRST", Program.Operations.Single(o => o.Name == "Alphabet").Code);
                // The following normal entry is stored under the code as typed.
                Assert.Equal("Computed tomography", Program.dc.ExecuteQuery<string>("SELECT Name FROM tOperations WHERE Code = 'CT'").Single());
                Program.dc.Connection.Close();
            }
        }
    }
}
