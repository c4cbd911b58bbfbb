/*
 * Drives the EPD forms and the EPD class against a simulated reader that reads a text file named
 * by the DOSIBASE_EPD_FILE environment variable, then checks both what the forms show and what
 * lands in the database. Each test instance inserts its own person in the constructor. NewEpd
 * records every dosimeter it inserts, and Dispose deletes those rows with the person's issues,
 * statuses and NFC codes and resets the static settings the tests change. Attach swaps the
 * reader's file, while Issue, Menu, Pick, Alarm and Rows press buttons, open menus, select rows
 * and read results back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;
using Reader3Managed.Common;
using Xunit;

namespace DosiBase.Tests
{
    /// <summary>
    /// EPDs issued through the simulated reader (DOSIBASE_EPD_FILE), to a person and EPDs of this
    /// test's own (removed again with their issues).
    /// </summary>
    public class EPDTests : IDisposable
    {
        /// <summary>
        /// Shared counter for EPD numbers and registration numbers, started from the time of day so
        /// that runs begun on different seconds start apart. The cast applies to TotalSeconds
        /// before the multiply: at 01:00:00 it starts at 70000000 + 3600 × 20 = 70072000, and a run
        /// one second later starts 20 higher.
        /// </summary>
        static uint serial = 70000000 + (uint)DateTime.Now.TimeOfDay.TotalSeconds * 20;
        readonly vClient person;
        /// <summary>
        /// Did of every dosimeter NewEpd inserted, for Dispose to delete; dids[0] is the test's
        /// first EPD.
        /// </summary>
        readonly List<long> dids = new List<long>();

        public EPDTests()
        {
            TestDb.Start();
            // Each instance takes the next serial, so the SELECT below finds exactly one row and
            // Single holds.
            string regNo = "T7-" + (++serial);
            // The name carries the RegNo, so each test person's name differs too, which Pick
            // relies on when it takes the first row with that text.
            Program.dc.ExecuteCommand("INSERT INTO tClients (Pid, Type, Name, RegNo, Enabled, Hide, Kas) VALUES (3, 'U', {0}, {1}, 'T', 'F', 1)", "Epd Tester " + regNo, regNo);
            person = Program.dc.ExecuteQuery<vClient>("SELECT * FROM vClients WHERE RegNo = {0}", regNo).Single();
            Program.dc.Connection.Close();
        }

        public void Dispose()
        {
            // Attach(0) removes the variable and deletes this test's last temporary file.
            Attach(0);
            EPDDeviceThreshold.SelectedDeviceThreshold = null;
            Program.LastSelectedThreshold = 0;
            // These statics outlive the test, so they go back to their off state before the next
            // one.
            Program.CheckEPDCalibration = Program.ReadEPDStatusCodes = false;
            // Statuses reach the person only through their issue, so they are deleted by a join
            // while the issues still exist; the NFC codes and the person follow.
            foreach (var sql in new[] { "DELETE s FROM tEpdStatus s JOIN tEPDsIssue i ON i.DIid = s.DIid WHERE i.Cid = {0}", "DELETE FROM tEPDsIssue WHERE Cid = {0}",
                "DELETE FROM tNFCCode WHERE IDx = {0}", "DELETE FROM tClients WHERE Cid = {0}" })
                Program.dc.ExecuteCommand(sql, person.Cid);
            foreach (long did in dids)
                Program.dc.ExecuteCommand("DELETE FROM tDosimeters WHERE Did = {0}", did);
            // Only the refusals test inserts this type; its dosimeters are already gone by now,
            // and elsewhere the delete matches no row.
            Program.dc.ExecuteCommand("DELETE FROM tDosimeterTypes WHERE Type = {0}", "EPD-T7");
            Program.dc.Connection.Close();
        }

        /// <summary>A new EPD in vEPDs (of the sample's EPD type unless another is given).</summary>
        uint NewEpd(long tid = 3, uint no = 0)
        {
            // A given number is reused, which lets the refusals test put one number on two types;
            // 0 takes the next serial.
            no = no > 0 ? no : ++serial;
            // The procedure's first result row carries the new Did.
            dids.Add(Program.dc.pEPDsInsert(tid, no, Program.ProgramUser.Uid).First().Result);
            return no;
        }

        /// <summary>Puts EPD no (0: none) on the simulated reader, with more "Key=value;..." lines.</summary>
        static void Attach(uint no, string more = "")
        {
            // A new file each time: the reader never reads one half written, and each text seeds the EPD afresh.
            string old = Environment.GetEnvironmentVariable("DOSIBASE_EPD_FILE");
            // For no 0 the path stays null, and setting the variable to null removes it, which is
            // how the reader is left with no EPD.
            string path = no == 0 ? null : Path.Combine(Path.GetTempPath(), "dosibase-epd-" + Guid.NewGuid().ToString("N") + ".txt");
            if (path != null)
                File.WriteAllText(path, "Serial=" + no + "\nType=4\n" + more.Replace(';', '\n') + "\n# " + path + "\n");
            Environment.SetEnvironmentVariable("DOSIBASE_EPD_FILE", path);
            // Waits 600 ms after the switch, before the old file is deleted and before the caller
            // goes on.
            Thread.Sleep(600);
            // Only files this helper wrote, known by their name prefix, are deleted; a path set
            // from outside is left alone.
            if (old != null && old.Contains("dosibase-epd-"))
                File.Delete(old);
        }

        /// <summary>
        /// reply is handed to Ui.Run as the answer to questions asked while Issue runs; the
        /// returned list holds the message texts the checks compare.
        /// </summary>
        static List<string> Issue(EPDsIssueAdd form, DialogResult reply = DialogResult.OK) => Ui.Run(() => Ui.Press(form, "Issue"), null, reply);

        /// <summary>
        /// Newest first, so after a deissue [0] is the deissue row and [1] the issue.
        /// </summary>
        static List<vEPDIssue> Issues(uint no) => Program.dc.ExecuteQuery<vEPDIssue>("SELECT * FROM vEPDsIssue WHERE No = {0} ORDER BY DIid DESC", (long)no).ToList();

        /// <summary>
        /// Searches one level of drop-down items under every top menu; Single throws if the text is
        /// absent or appears twice.
        /// </summary>
        static void Menu(Main main, string text) =>
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Single(i => i.Text == text).PerformClick();

        /// <summary>
        /// Main's menu entries act on the person selected in lvPersons, so that row is picked
        /// before the form is returned.
        /// </summary>
        Main MainWithPerson()
        {
            var main = new Main();
            main.Show();
            Pick(main.lvPersons, person.Name);
            return main;
        }

        /// <summary>Selects the row with this text alone, as a click on it would.</summary>
        static void Pick(ListView list, string text)
        {
            // Clearing first leaves the wanted row as the only selection; First throws if no row
            // has the text.
            list.SelectedItems.Clear();
            Program.MakeActiveItem(list.Items.Cast<ListViewItem>().First(i => i.Text == text));
        }

        /// <summary>The dose alarm threshold of a measurand on the EPD (read back through the reader's SDK), 0 if none.</summary>
        static float Alarm(MeasurementId id)
        {
            AlarmThresholds read = null;
            var sdk = Program.EpdStack.Epd;
            var done = new ManualResetEvent(false);
            // Begin only queues the read; Commit sends it, and the callback fills read and sets
            // the event.
            sdk.BeginReadAlarmThresholds(id, t => { sdk.EndReadAlarmThresholds(t, out read); done.Set(); });
            sdk.Commit();
            // If no answer comes within 2 s the assert fails here, before read is used.
            Assert.True(done.WaitOne(2000));
            // FirstOrDefault gives 0 when the measurand has no Alarm entry.
            return read.Thresholds.Where(t => t.Id == AlarmThresholdId.Alarm).Select(t => t.Value).FirstOrDefault();
        }

        /// <summary>
        /// Each row becomes its sub-item texts joined by '|', the first being the item's own text,
        /// e.g. "A|B|C".
        /// </summary>
        static string[] Rows(ListView list) =>
            list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

        [Fact]
        public void IssueEpd_ForTheSelectedPerson_WritesTheEpd_StoresIssueAndStatus_ThenRefusesItAsIssued()
        {
            uint no = NewEpd();
            // The Hardware and Software values are the ones later expected in the version boxes.
            Attach(no, "Hardware=1.2;Software=3.4.5;Gamma=1.5");
            string status = null, shown = null;
            using (var main = MainWithPerson())
                Ui.Run(() => Menu(main, "Issue EPD"), f =>
                {
                    Ui.Get<TextBox>(f, "txtDeviceAlarmThreshold").Text = "Interventional";
                    // Running the Leave handler after typing the description chooses that
                    // threshold, as leaving the box would.
                    Ui.Click(f, "txtDeviceAlarmThreshold_Leave");
                    Ui.Press(f, "Issue");
                    // The label and boxes are read inside the handler, while the form is still
                    // open.
                    status = Ui.Get<Label>(f, "lStatussEPD").Text;
                    shown = string.Join("|", new[] { "tbNo", "tbType", "tbHardVersion", "tbSoftVersion" }.Select(n => Ui.Get<TextBox>(f, n).Text));
                    f.Close();
                });
            Assert.Equal(("SUCCESS", no + "|EPD3 Beta,Gamma|1.2|3.4.5"), (status, shown));

            var issue = Issues(no).Single();
            var stored = Program.dc.ExecuteQuery<EPDStatus>("SELECT * FROM tEpdStatus WHERE DIid = {0}", issue.DIid).Single();
            // The issue row must hold status I, the person and threshold id 2, and its status row
            // no dose alarms.
            Assert.Equal(("I", person.Cid, 2L, "No fault", "[]"), (issue.Statuss, issue.Cid, issue.EPDDeviceThresholdId.Value, stored.FaultCodeDecoded, stored.DoseAlarmsJson));

            // A fresh EPD object reads the device again, so these checks see what the issue wrote
            // to it.
            var epd = new EPD(Program.comNoString);
            epd.InitDevice();
            // Wearer ID must be twelve digits starting with 20, followed by the person's name.
            Assert.Matches("^20[0-9]{10} " + person.Name + "$", epd.WearerID + " " + epd.WearerName);
            Assert.Equal(EpdOperatingStatus.Issued | EpdOperatingStatus.Enabled, epd.GetStatus().OperatingStatus);
            Assert.Equal(0m, epd.GetDoses().Dose3);
            // The threshold's Shallow group went to Beta.
            Assert.Equal(2000f, Alarm(MeasurementId.Beta));

            using (var again = new EPDsIssueAdd(person))
                Assert.Equal(new[] { "EPD already issued!" + Environment.NewLine + Environment.NewLine + person.Name }, Issue(again));
            Assert.Single(Issues(no));
        }

        [Fact]
        public void IssueEpd_Refusals_ShowTheirMessages_AndStoreNothing()
        {
            // One form serves every refusal in turn, each set up by changing the reader or the
            // database.
            using (var form = new EPDsIssueAdd(person))
            {
                form.Show();
                Attach(0);
                Assert.Equal(new[] { "Dosimeter not found!" }, Issue(form));

                // The next serial was never inserted, so the reader shows an EPD the database
                // lacks.
                Attach(++serial);
                Assert.Equal(new[] { "EPD does not exist!  Please Add Dosimeter." }, Issue(form));

                Program.dc.ExecuteCommand("INSERT INTO tDosimeterTypes (Type, TypeName, IsEPD, Kas) VALUES ('EPD-T7', 'Second EPD type', 'T', 1)");
                uint twice = NewEpd();
                // The same number inserted under a second type gives two dosimeters with one
                // number.
                NewEpd(Program.dc.ExecuteQuery<long>("SELECT Tid FROM tDosimeterTypes WHERE Type = 'EPD-T7'").Single(), twice);
                Attach(twice);
                Assert.Equal(new[] { "There are more than one EPD with this NO in system!" }, Issue(form));

                uint expired = NewEpd();
                Attach(expired, "CalDue=2020-01-31");
                // CalDue is in the past, and the check only applies once this flag is on.
                Program.CheckEPDCalibration = true;
                // Answering No stores nothing; the same question answered Yes issues the EPD.
                Assert.Equal(new[] { "Dosimeter calibration date is expired! Continue?" }, Issue(form, DialogResult.No));
                Assert.Empty(Issues(expired));
                Assert.Equal(new[] { "Dosimeter calibration date is expired! Continue?" }, Issue(form, DialogResult.Yes));
                Assert.Equal(("SUCCESS", "I"), (Ui.Get<Label>(form, "lStatussEPD").Text, Issues(expired).Single().Statuss));
            }
        }

        [Fact]
        public void IssueEpd_RegistrationNumberBox_Picker_AndThresholds()
        {
            using (var main = new Main())
            using (var form = new EPDsIssueAdd(new vClient()))
            {
                main.Show();
                form.Show();
                var tbRegNo = Ui.Get<TextBox>(form, "tbRegNo");
                var tbName = Ui.Get<TextBox>(form, "tbName");
                tbRegNo.Text = person.RegNo;
                // Setting the number fills the name at once; an unknown number clears it.
                Assert.Equal(person.Name, tbName.Text);
                tbRegNo.Text = "no such number";
                Assert.Equal("", tbName.Text);
                form.ActiveControl = tbRegNo; // Enter
                // ProcessCmdKey is not public, so Enter is sent by reflection with tbRegNo as the
                // active control.
                var enter = typeof(EPDsIssueAdd).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Equal(new[] { "Person not found!" }, Ui.Run(() => enter.Invoke(form, new object[] { new Message(), Keys.Return })));

                string[] found = null;
                Ui.Run(() => Ui.Click(form, "bRegNo_Click"), f =>
                {
                    var find = (ClientsFind)f;
                    // The RegNo without its first three characters, e.g. "T7-70072001" gives
                    // "70072001", must list exactly this person.
                    find.tbFind.Text = person.RegNo.Substring(3);
                    found = Rows(find.lvClients);
                    // The tail of the name in upper case; Select then hands the person back, as
                    // the check after shows.
                    find.tbFind.Text = "TESTER " + person.RegNo;
                    Ui.Press(find, "Select");
                });
                Assert.Equal((person.Name + "|" + person.RegNo, person.RegNo, person.Name), (found.Single(), tbRegNo.Text, tbName.Text));
                // Cancel leaves the chosen person in place.
                Ui.Run(() => Ui.Click(form, "bRegNo_Click"), f => Ui.Press(f, "Cancel"));
                Assert.Equal(person.Name, tbName.Text);

                var threshold = Ui.Get<TextBox>(form, "txtDeviceAlarmThreshold");
                // The suggestions must hold at least both descriptions.
                Assert.Subset(new HashSet<string>(threshold.AutoCompleteCustomSource.Cast<string>()), new HashSet<string> { "Standard", "Interventional" });
                Ui.Run(() => Ui.Click(form, "btnDeviceAlarmThreshold_Click"), f => { Pick(((EPDsDeviceThresholdSelect)f).lvThresholds, "Standard"); Ui.Press(f, "OK"); });
                Assert.Equal(("Standard", "Standard"), (threshold.Text, EPDDeviceThreshold.SelectedDeviceThreshold.Description));
                threshold.Text = "No such threshold";
                // An unknown description is cleared on Leave, and so is the selected threshold.
                Ui.Click(form, "txtDeviceAlarmThreshold_Leave");
                Assert.Equal(("", null), (threshold.Text, EPDDeviceThreshold.SelectedDeviceThreshold));
            }
        }

        [Fact]
        public void SelfServiceIssue_PromptRegNo_ConfirmsAPersonByNumberOrNfcCode_AndAThreshold()
        {
            // An NFC code of this test tied to the person through IDx.
            string nfc = "T7NFC" + serial;
            Program.dc.ExecuteCommand("INSERT INTO tNFCCode (NFCCode, IDx, Type, Kas) VALUES ({0}, {1}, 1, 1)", nfc, person.Cid);
            // Both passes go through the same menu, first by RegNo and then by NFC code.
            using (var main = MainWithPerson())
                foreach (var code in new[] { person.RegNo, nfc })
                {
                    string preselected = null, name = null, issueTo = null, threshold = null;
                    Ui.Run(() => Menu(main, "Self-service issue"), f =>
                    {
                        // The handler sees the prompt first and then the issue form it leads to.
                        if (f is PromptRegNo)
                        {
                            var list = Ui.Get<ListView>(f, "lvDeviceAlarmThreshold");
                            preselected = list.SelectedItems[0].Text;
                            Ui.Get<TextBox>(f, "tbRegNo").Text = code;
                            name = Ui.Get<Label>(f, "lPersonName").Text;
                            Pick(list, "Interventional");
                            Ui.Press(f, "OK");
                        }
                        else
                        {
                            issueTo = Ui.Get<TextBox>(f, "tbName").Text;
                            threshold = Ui.Get<TextBox>(f, "txtDeviceAlarmThreshold").Text;
                            f.Close();
                        }
                    });
                    // The first pass expects "-" preselected, the second the Interventional chosen
                    // in the first pass.
                    Assert.Equal((code == nfc ? "Interventional" : "-", person.Name, person.Name, "Interventional"), (preselected, name, issueTo, threshold));
                }

            Program.LastSelectedThreshold = 99; // thresholds removed since the last choice: "-" is selected
            using (var prompt = new PromptRegNo("no such code"))
            {
                prompt.Show();
                Assert.Equal("-", Ui.Get<ListView>(prompt, "lvDeviceAlarmThreshold").SelectedItems[0].Text);
                var messages = Ui.Run(() => Ui.Press(prompt, "OK"));
                // An unknown code leaves the name as "...", shows one message and keeps the prompt
                // open.
                Assert.Equal(("...", "Person not found!", DialogResult.None), (Ui.Get<Label>(prompt, "lPersonName").Text, messages.Single(), prompt.DialogResult));
            }
        }

        [Fact]
        public void IssueHistory_AndEpdHistory_ShowTheIssueAndTheReturnWithItsDoses_TheStatus_AndPrint()
        {
            uint no = NewEpd();
            Attach(no);
            using (var form = new EPDsIssueAdd(person))
                Issue(form);
            // Worn: the EPD comes back with doses. DeIssue reads them, deissues it and switches it off.
            Attach(no, "Issued=true;Beta=2;Gamma=1.5;PeakGamma=3;PeakGammaTime=2025-03-01T10:00:00Z");
            var epd = new EPD(Program.comNoString);
            var read = epd.DeIssue();
            Assert.Equal(EpdOperatingStatus.None, epd.GetStatus().OperatingStatus);
            // Action "D" with the doses just read and the server's time stores the return.
            Program.dc.pEPDsDeIssue(0, person.Cid, dids[0], "D", Program.ProgramUser.Uid, read.Dose1, read.Dose2, read.Dose3, read.Dose4,
                read.Dose1Peak, read.Dose2Peak, read.Dose3Peak, read.Dose4Peak, read.Dose1PeakTimeUTC, read.Dose2PeakTimeUTC,
                read.Dose3PeakTimeUTC, read.Dose4PeakTimeUTC, Program.GetSeverDateTime()).First();
            var issues = Issues(no);

            string[] issueRows = null, historyRows = null;
            using (var main = MainWithPerson())
            {
                Ui.Run(() => Menu(main, "EPD issues"), f => { issueRows = Rows(Ui.Get<ListView>(f, "lvHistory")); f.Close(); });
                Ui.Run(() => Menu(main, "EPD history"), f => { historyRows = Rows(Ui.Get<ListView>(f, "lvHistory")); f.Close(); });
            }
            // Keeps columns 0, 1 and 4 of each row: id, action and its text.
            Assert.Equal(new[] { issues[0].DIid + "|D|Deissued", issues[1].DIid + "|I|Issued" }, issueRows.Select(r => string.Join("|", r.Split('|').Where((c, i) => i < 2 || i == 4))));
            // Drops columns 0 and 6; the deissue row shows the 2.00 and 1.50 read back from the
            // reader.
            Assert.Equal(new[] { "EPD deissued from " + person.Name + "||2.00|1.50|||", "EPD issued to " + person.Name + "||||||X" },
                historyRows.Select(r => string.Join("|", r.Split('|').Where((c, i) => i != 0 && i != 6))));

            // View (EPD issues: both rows handed over; EPD history: DIid alone) and Status open dialogs.
            string[] Open(Form form, string handler, Func<Form, string[]> read)
            {
                string[] shown = null;
                Ui.Run(() => Ui.Click(form, handler), f => { shown = read(f); f.Close(); });
                return shown;
            }
            Func<Form, string[]> details = f => new[] { Ui.Get<Label>(f, "lPerson").Text }.Concat(Rows(Ui.Get<ListView>(f, "lvDoses"))).ToArray();
            // The Beta 2 lands on Hp(0.07), and the Gamma 1.5 with its peak 3 and peak time on
            // Hp(3).
            var expected = new[] { person.Name + " (" + person.RegNo + ")", "Hp(10)|0.00|0.00|", "Hp(0.07)|2.00|0.00|", "Hp(3)|1.50|3.00|2025-03-01 10:00:00", "Hp(10) n|0.00|0.00|" };
            using (var history = new EPDsIssue(person))
            {
                history.Show();
                // Row 0 is the newest, the deissue row.
                Program.MakeActiveItem(Ui.Get<ListView>(history, "lvHistory").Items[0]);
                Assert.Equal(expected, Open(history, "BView_Click", details));
            }

            // With this flag on, the status button is expected visible and enabled.
            Program.ReadEPDStatusCodes = true;
            using (var view = new EPDsView { DosimeterId = dids[0], DosimeterNumber = no.ToString() })
            {
                view.Show();
                var list = Ui.Get<ListView>(view, "lvHistory");
                Program.MakeActiveItem(list.Items[0]);
                Assert.Equal(expected, Open(view, "btnView_Click", details));
                // Row 1 is the issue row; its status list is compared without its first row.
                Program.MakeActiveItem(list.Items[1]);
                Assert.True(Ui.Get<Button>(view, "bStatus").Visible && Ui.Get<Button>(view, "bStatus").Enabled);
                Assert.Equal(new[] { "Operating status|0 (None)", "Fault status|0", "Alarm status|0", "Issue count|0", "Fault code|0 - No fault", "Other bits|0", "Dose alarms|-" },
                    Open(view, "bStatus_Click", f => Rows(((EPDsStatus)f).lvStatus).Skip(1).ToArray()));
                Assert.Equal(new[] { "EPD history " + no, "EPD deissued from " + person.Name + "||1.50|2.00|", "EPD issued to " + person.Name + "||||" },
                    Open(view, "bPrint_Click", f => new[] { f.Text }.Concat(Rows(f.Controls.OfType<ReportViewer.ReportViewer>().Single().Table).Select(r => string.Join("|", r.Split('|').Skip(1).Take(5)))).ToArray()));
            }
        }

        [Fact]
        public void EpdCalls_GiveBackWhatTheEpdHolds_DosesMappedAlphaBetaGammaNeutronToDose1To4_TimeOutsLeaveDefaults_AndDeIssueRefuses()
        {
            // A number never inserted: these calls use the EPD class alone.
            uint no = ++serial;
            Attach(no, "FactoryCal=2024-01-10;Alpha=0.5;Beta=2;Gamma=1.5;Neutron10n=0.25;PeakGamma=3;PeakGammaTime=2025-03-01T10:00:00Z");
            var epd = new EPD(Program.comNoString);
            Assert.Equal((no, no), (epd.DeviceID, epd.GetSerialNumber()));
            Assert.Equal(new DateTime(2024, 1, 10), epd.FactoryCalDate());
            var doses = epd.GetDoses();
            // Alpha, Beta, Gamma and Neutron10n go to Dose1 to Dose4; only Gamma has a peak here.
            Assert.Equal(new[] { 0.5m, 2m, 1.5m, 0.25m, 0m, 0m, 3m, 0m }, new[] { doses.Dose1, doses.Dose2, doses.Dose3, doses.Dose4, doses.Dose1Peak, doses.Dose2Peak, doses.Dose3Peak, doses.Dose4Peak });
            // A dose with no peak time keeps the default 1 January 1753.
            Assert.Equal((new DateTime(2025, 3, 1, 10, 0, 0), new DateTime(1753, 1, 1)), (doses.Dose3PeakTimeUTC, doses.Dose1PeakTimeUTC));
            Assert.Empty(epd.GetProfile());

            epd.ClearDoses();
            doses = epd.GetDoses();
            Assert.Equal(new[] { 0m, 0m, 0m }, new[] { doses.Dose2, doses.Dose3, doses.Dose3Peak });

            epd.TimeSync();
            // After TimeSync the EPD clock must be within 5 s of UTC.
            Assert.InRange((epd.GetTime().Utc - DateTime.UtcNow).TotalSeconds, -5, 5);
            epd.WriteDoseProfileConfig(60, 0.5f, new[] { MeasurementId.Gamma });
            var config = epd.ReadDoseProfileConfiguration();
            // The profile settings written must read back unchanged.
            Assert.Equal(((ushort)60, 0.5f, MeasurementId.Gamma), (config.Interval, config.DoseIncrement, config.Measurands.Single()));

            // Taken off the reader, the EPD answers nothing: each call times out and gives defaults.
            Attach(no, "Gamma=1.5;PeakGamma=3");
            epd = new EPD(Program.comNoString);
            // The EPD object is built while attached, then the file is removed, so the calls below
            // get no answer.
            Attach(0);
            doses = epd.GetDoses();
            Assert.Equal((0m, 0m, new DateTime(1753, 1, 1)), (doses.Dose3, doses.Dose3Peak, doses.Dose3PeakTimeUTC));
            Assert.Null(epd.GetStatus());
            // DeIssue gives no zero doses for an EPD it could not read.
            Assert.Throws<EpdReaderException>(() => epd.DeIssue());
        }

        [Fact]
        public void Issue_WritesTheThresholdSetsOfTheDeviceClass_AndAnEmptyValueAsZero()
        {
            // An EPD2 neutron (type code 3) takes the Alpha, Gamma and Neutron sets.
            Attach(++serial, "Type=3");
            var epd = new EPD(Program.comNoString);
            epd.InitDevice();
            // Interventional puts 400 on Alpha, Gamma and Neutron10n; Beta, outside this class's
            // sets, reads 0.
            Assert.NotNull(epd.Issue("W1", "Neutron wearer", EPDDeviceThreshold.ReadEpdDeviceThreshold("Interventional")));
            Assert.Equal((400f, 400f, 400f, 0f), (Alarm(MeasurementId.Alpha), Alarm(MeasurementId.Gamma), Alarm(MeasurementId.Neutron10n), Alarm(MeasurementId.Beta)));

            // A record with the plain values alone: a Gamma EPD is issued with them.
            Attach(++serial, "Type=20");
            epd = new EPD(Program.comNoString);
            epd.InitDevice();
            // Only the four plain values are set; the Alpha alarm then reads the
            // DoseAlarmThreshold, 300.
            epd.Issue("W2", "Gamma wearer", new tEPDsDeviceThresholds { DoseWarningThreshold = 150, DoseAlarmThreshold = 300, DoseRateWarningThreshold = 450, DoseRateAlarmThreshold = 900 });
            Assert.Equal((EpdOperatingStatus.Issued | EpdOperatingStatus.Enabled, 300f), (epd.GetStatus().OperatingStatus, Alarm(MeasurementId.Alpha)));
        }

        [Fact]
        public void AReaderFoundOnASecondStack_ReleasesTheFirstStacksReaderThroughThatStack()
        {
            Attach(++serial);
            // Two stacks on different port names each find a reader, each from its own file.
            var first = new EpdStack("COM8");
            Assert.NotNull(first.Discover());
            Attach(++serial);
            var second = new EpdStack("COM9");
            Assert.NotNull(second.Discover());
            // The first stack's next Discover searches again instead of returning the released reader.
            Assert.Equal((false, true), (first.EpdConnected, second.EpdConnected));
            // Both stacks are closed so no reader stays held.
            first.CloseEPD();
            second.CloseEPD();
        }
    }
}
