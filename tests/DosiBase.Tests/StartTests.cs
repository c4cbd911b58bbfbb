using System;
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
            TestDb.Start();
        }

        [Fact]
        public void Start_ReadsServerParameters_SignsIn_AndListsEnabledPersons()
        {
            var server = Program.DosiBaseSocketClient.DosiBaseServerParams;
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
            var ex = Assert.ThrowsAny<Exception>(() => Program.Start(new[] { TestDb.WriteIni("admin", "wrong") }));
            Assert.Contains("Access denied", ex.Message);
            Assert.Equal("admin", Program.ProgramUser.LoginName);
        }

        [Fact]
        public void Preferences_Save_IsReadBackBySettings()
        {
            try
            {
                using (var form = new Preferences())
                {
                    Ui.Get<ComboBox>(form, "cbUnit").SelectedValue = "mSv";
                    Ui.Get<NumericUpDown>(form, "nudDigitsAfterDecimal").Value = 3;
                    Ui.Get<CheckBox>(form, "cbClearEPD").Checked = true;
                    Ui.Run(() => Ui.Click(form, "bOK_Click"));
                }
                var ini = File.ReadAllLines(Program.IniFile);
                Assert.Contains("ClearEPDOnDeissue = True", ini);
                Assert.Contains("ComNo = 1", ini);
                Assert.Equal("COM1", Program.comNoString);
                Assert.True(Program.ClearEPDOnDeissue);
                Assert.Equal("mSv", Program.UnitText);
                Assert.Equal(1000m, Program.UnitCoefficient);
                Assert.Equal("N3", Program.NumberFormat);
                Assert.Equal("uSv", Program.BaseUnit);
            }
            finally
            {
                Program.Start(new[] { TestDb.WriteIni("admin", "admin") });
            }
        }

        [Fact]
        public void Translate_UsesTheLanguageFile_AndKeepsUnknownText()
        {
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
                Program.MakeActiveItem(form.lvRegister.Items.Cast<ListViewItem>().Single(i => i.Text == "RAD"));
                var messages = Ui.Run(() => Ui.Press(form, "Delete"));
                Assert.Equal("Register [RAD] is used! It can't be deleted!", messages.Single());
                Assert.Contains(Program.Professions, p => p.Code == "RAD");
            }
        }
    }
}
