/*
 * Edits the program's settings in a three-page dialog and writes them back into the INI file; it
 * also offers database backup and restore. The constructor fills every control from Program's
 * current values, the unit table, the language folder and the serial ports. The General, Self
 * Service and System buttons each show one of three panels stacked at the same spot. OK validates
 * the text fields, rewrites the matching key lines through UpdateSetting, saves the file and calls
 * Program.ReadSettings so the running program picks up the new values. Backup and restore open
 * their own SqlConnection, either to the local database file or to the configured server, and run
 * T-SQL against the dosibase database.
 */
using DosiBase.Classes;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DosiBase.Forms
{
    public partial class Preferences : Form
    {
        public Preferences()
        {
            InitializeComponent();
            // Themes are loaded before anything else reads cbColorTheme, so the stored theme is
            // already selected by the time OK can be pressed.
            LoadColorTheme();
            // The designer spreads the three panels side by side; here they are moved onto
            // panelGeneral's position, so only the one made visible by a page button shows.
            panelSelfService.Location = new System.Drawing.Point(205, 12);  // show settings group
            panelService.Location = new System.Drawing.Point(205, 12);  // show settings group
            // Shrinks the designer's 1315-wide client area so only the page buttons and one panel
            // column fit.
            Size = new Size(580, 549);                       // show form
            // Backup and restore stay hidden unless the program runs on the local database.
            if (Program.ServerName == "localDB")
            {
                bBackup.Visible = true;
                bRestore.Visible = true;
            }
            string Version = Program.DosiBaseSocketClient.DosiBaseServerParams.Version;
            string VersionNet = Program.DosiBaseSocketClient.DosiBaseServerParams.VersionNet;

            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;

            // Only the form's direct children pass through Program.Translate: the page buttons,
            // OK, Cancel, the panels and the two loose checkboxes. This loop does not reach
            // controls nested inside the panels.
            foreach (Control c in this.Controls) c.Text = Program.Translate(c.Text);

            tbServer.Text = Program.ServerName;
            tbErrorLog.Text = Program.FileErrorLog;
            tbImportFolder.Text = Program.ImportFolder;

            // read possible languages
            cbLanguage.DataSource = new DirectoryInfo(Program.LanguageFolder).GetFiles().OrderBy(fi => fi.Name).ToList();
            // The file name, extension included, is both the shown text and the value, so
            // Program.Language must equal a file name exactly; otherwise nothing is selected.
            cbLanguage.DisplayMember = "Name";
            cbLanguage.ValueMember = "Name";
            cbLanguage.SelectedValue = Program.Language;
            tbPin.Text = Program.PIN;

            cbHideDisabledClients.Checked = Program.HideDisabledClients;
            // The designer allows 0 to 4 digits. A stored value outside that range makes this
            // assignment throw in NumericUpDown.
            nudDigitsAfterDecimal.Value = Convert.ToDecimal(Program.DigitsAfterDecimal);
            // read units
            cbUnit.DataSource = Program.dc.ExecuteQuery<tUnit>("SELECT UNid,Coefficient,SystemBaseUnit FROM tUnits WITH (NOLOCK)").OrderBy(u => u.UNid).ToList();
            // The connection is closed as soon as the unit rows are read.
            Program.dc.Connection.Close();
            cbUnit.DisplayMember = "UNid";
            cbUnit.ValueMember = "UNid";
            // Binding by UNid lets the stored unit name select its row directly, as with the
            // language list.
            cbUnit.SelectedValue = Program.Unit;
            cbShowLogInSelfService.Checked = Program.ShowLogInSelfService;
            cbReadEPDProfile.Checked = Program.ReadEPDProfile;
            cbAutoIssue.Checked = Program.SSAutoIssue;
            cbTasksOnIssue.Checked = Program.TasksOnIssue;
            cbTimeOnIssue.Checked = Program.TimeOnIssue;
            cbReIssue.Checked = Program.ReIssue;
            cbSmallScreen.Checked = Program.SmallScreen;
            cbClearEPD.Checked = Program.ClearEPDOnDeissue;
            cbCheckCalibration.Checked = Program.CheckEPDCalibration;
            cbEnableNetDose.Checked = Program.EnableNetDose;
            cbShowRegNo.Checked = Program.ShowRegNoInReports;
            cbPrintEPDTicket.Checked = Program.PrintEPDTicket;
            cbAutoLoadSS.Checked = Program.KioskMode;
            cbReadEPDStatusCodes.Checked = Program.ReadEPDStatusCodes;

            lComNo.Enabled = true;
            cComNo.Enabled = true;
            cbPrintEPDTicket.Enabled = false;
            // Printing an EPD ticket can only be switched on for the Enterprise and elDOS server
            // versions; for every other version the box keeps its loaded value but is greyed out.
            if (Version == "Enterprise" || Version == "elDOS") cbPrintEPDTicket.Enabled = true;

            if (VersionNet == "") tbServer.ReadOnly = true;

            // read COM-ports from registry
            foreach (var port in SerialPort.GetPortNames()) cComNo.Items.Add(port);
            // The stored port is added when it is missing, so it can still be selected on a machine
            // that doesn't report it now.
            if (cComNo.FindStringExact(Program.comNoString) == -1) cComNo.Items.Add(Program.comNoString);
            // Because the stored port was added above when it was missing, this lookup finds an
            // entry whenever comNoString is found in or was added to the list.
            cComNo.SelectedIndex = cComNo.FindStringExact(Program.comNoString);
        }
        private void LoadColorTheme()
        {
            // Clearing first keeps repeated calls from listing each theme twice.
            cbColorTheme.Items.Clear();

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.ForestGreen,
                Name = "Forest Green",
                BackColor = ColorTranslator.FromHtml("#466053"),
                FormColor = ColorTranslator.FromHtml("#ECF5F0"),
                ActionColor = ColorTranslator.FromHtml("#D6E7DD")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.SteelBlue,
                Name = "Steel Blue",
                BackColor = ColorTranslator.FromHtml("#4F638E"),
                FormColor = ColorTranslator.FromHtml("#EEF4FB"),
                ActionColor = ColorTranslator.FromHtml("#DCE7F5")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.Teal,
                Name = "Teal",
                BackColor = ColorTranslator.FromHtml("#356C72"),
                FormColor = ColorTranslator.FromHtml("#EDF7F8"),
                ActionColor = ColorTranslator.FromHtml("#D6ECEE")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.SlateGray,
                Name = "Slate Gray",
                BackColor = ColorTranslator.FromHtml("#55606E"),
                FormColor = ColorTranslator.FromHtml("#F2F4F6"),
                ActionColor = ColorTranslator.FromHtml("#E0E5EA")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.DeepNavy,
                Name = "Deep Navy",
                BackColor = ColorTranslator.FromHtml("#2F4A73"),
                FormColor = ColorTranslator.FromHtml("#EEF3FA"),
                ActionColor = ColorTranslator.FromHtml("#DCE7F5")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.Petrol,
                Name = "Petrol",
                BackColor = ColorTranslator.FromHtml("#2E5C63"),
                FormColor = ColorTranslator.FromHtml("#EEF6F6"),
                ActionColor = ColorTranslator.FromHtml("#D7E8E9")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.Graphite,
                Name = "Graphite",
                BackColor = ColorTranslator.FromHtml("#444A52"),
                FormColor = ColorTranslator.FromHtml("#F5F6F7"),
                ActionColor = ColorTranslator.FromHtml("#E2E5E8")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.Sand,
                Name = "Sand",
                BackColor = ColorTranslator.FromHtml("#6D6557"),
                FormColor = ColorTranslator.FromHtml("#F7F5F1"),
                ActionColor = ColorTranslator.FromHtml("#EAE4D8")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.Indigo,
                Name = "Indigo",
                BackColor = ColorTranslator.FromHtml("#4A4F86"),
                FormColor = ColorTranslator.FromHtml("#F2F3FC"),
                ActionColor = ColorTranslator.FromHtml("#DEE1F6")
            });

            cbColorTheme.Items.Add(new ColorThemeItem
            {
                Id = ThemeId.DarkCyan,
                Name = "Dark Cyan",
                BackColor = ColorTranslator.FromHtml("#2C6A6F"),
                FormColor = ColorTranslator.FromHtml("#EDF7F7"),
                ActionColor = ColorTranslator.FromHtml("#D7ECEC")
            });

            // The stored Program.ColorTheme id picks the matching entry among the ten themes
            // listed above.
            for (int i = 0; i < cbColorTheme.Items.Count; i++)
            {
                var item = cbColorTheme.Items[i] as ColorThemeItem;
                if (item != null && item.Id == Program.ColorTheme)
                {
                    cbColorTheme.SelectedIndex = i;
                    break;
                }
            }

            if (cbColorTheme.SelectedIndex < 0)
            {
                // With no match, the second entry, Steel Blue, is selected.
                cbColorTheme.SelectedIndex = 1;
            }
        }
        // Для вывода таблицы настроек выбора цветовой темы
        public class ColorThemeItem
        {
            public ThemeId Id { get; set; }
            public string Name { get; set; }

            public Color BackColor { get; set; }
            public Color FormColor { get; set; }
            public Color ActionColor { get; set; }

            public override string ToString()
            {
                // The combo box shows this text for the selected item, and the OK handler relies
                // on SelectedItem still being a ColorThemeItem.
                return Name;
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            // Fields are checked in order; the first empty one gets the focus and the message, and
            // the handler returns before the file is read or written.
            if (Program.IsNullOrWhiteSpace(tbServer.Text))
            {
                tbServer.Focus(); MessageBox.Show(Program.Translate("Please, enter the value!")); return;
            }
            if (Program.IsNullOrWhiteSpace(tbErrorLog.Text))
            {
                tbErrorLog.Focus(); MessageBox.Show(Program.Translate("Please, enter the value!")); return;
            }
            if (Program.IsNullOrWhiteSpace(tbImportFolder.Text))
            {
                tbImportFolder.Focus(); MessageBox.Show(Program.Translate("Please, enter the value!")); return;
            }
            if (Program.IsNullOrWhiteSpace(cbLanguage.Text))
            {
                cbLanguage.Focus(); MessageBox.Show(Program.Translate("Please, enter the value!")); return;
            }
            if (Program.IsNullOrWhiteSpace(cbUnit.Text))
            {
                cbUnit.Focus(); MessageBox.Show(Program.Translate("Please, enter the value!")); return;
            }
            try
            {
                // The whole INI file is loaded as lines, so keys this dialog does not know about,
                // and their order, are written back unchanged.
                var settings = File.ReadAllLines(Program.IniFile).ToList();

                UpdateSetting(settings, "ErrorLog", tbErrorLog.Text.Trim());
                UpdateSetting(settings, "ServerName", tbServer.Text.Trim());
                UpdateSetting(settings, "Language", cbLanguage.Text.Trim());
                UpdateSetting(settings, "ImportFolder", tbImportFolder.Text.Trim());
                UpdateSetting(settings, "HideDisabledClients", cbHideDisabledClients.Checked ? "true" : "false");
                UpdateSetting(settings, "DigitsAfterDecimal", nudDigitsAfterDecimal.Value.ToString());
                UpdateSetting(settings, "Unit", cbUnit.Text.Trim());
                // Only the digits of the port name are stored: "COM3" becomes "3". A name without
                // digits stores an empty value.
                UpdateSetting(settings, "ComNo", Regex.Match(cComNo.SelectedItem.ToString(), @"\d+").Value);
                UpdateSetting(settings, "PIN", tbPin.Text.Trim());
                // bool.ToString() writes "True" or "False" here, where most other flags write
                // lowercase "true" or "false".
                UpdateSetting(settings, "ClearEPDOnDeissue", cbClearEPD.Checked.ToString());
                UpdateSetting(settings, "EnableNetDose", cbEnableNetDose.Checked ? "true" : "false");
                UpdateSetting(settings, "CheckEPDCalibration", cbCheckCalibration.Checked ? "true" : "false");
                UpdateSetting(settings, "ShowRegNoInReports", cbShowRegNo.Checked ? "true" : "false");
                UpdateSetting(settings, "PrintEPDTicket", cbPrintEPDTicket.Checked ? "true" : "false");
                UpdateSetting(settings, "TasksOnIssue", cbTasksOnIssue.Checked ? "true" : "false");
                UpdateSetting(settings, "TimeOnIssue", cbTimeOnIssue.Checked ? "true" : "false");
                UpdateSetting(settings, "ReIssue", cbReIssue.Checked ? "true" : "false");
                UpdateSetting(settings, "SSAutoIssue", cbAutoIssue.Checked ? "true" : "false");
                UpdateSetting(settings, "SmallScreen", cbSmallScreen.Checked ? "true" : "false");
                UpdateSetting(settings, "ReadEPDStatusCodes", cbReadEPDStatusCodes.Checked.ToString().ToLower());

                var selectedTheme = cbColorTheme.SelectedItem as ColorThemeItem;
                if (selectedTheme != null)
                {
                    // The enum member name is stored, e.g. "Teal" for ThemeId.Teal.
                    UpdateSetting(settings, "ColorTheme", selectedTheme.Id.ToString());
                }

                // Kiosk mode writes the current login name and password into the settings file,
                // the password protected for this Windows user (DPAPI). Turning it off blanks both keys.
                if (cbAutoLoadSS.Checked)
                {
                    UpdateSetting(settings, "KioskMode", "true");
                    UpdateSetting(settings, "DBUser", Program.UserName);
                    UpdateSetting(settings, "DBPass", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Program.Password), null, DataProtectionScope.CurrentUser)));
                }
                else
                {
                    UpdateSetting(settings, "KioskMode", "false");
                    UpdateSetting(settings, "DBUser", "");
                    UpdateSetting(settings, "DBPass", "");
                }
                UpdateSetting(settings, "ReadEPDProfile", cbReadEPDProfile.Checked.ToString().ToLower());
                UpdateSetting(settings, "ShowLogInSelfService", cbShowLogInSelfService.Checked.ToString().ToLower());
                // The file is rewritten only after every key has been updated in memory; an
                // exception in any step leaves the file as it was.
                File.WriteAllLines(Program.IniFile, settings.ToArray());
                // These checks read Program's old values, so they must run before
                // Program.ReadSettings replaces them with the ones just saved.
                if (Program.Language != cbLanguage.Text.Trim()
                    || Program.Unit != cbUnit.Text.Trim()
                    || Program.comNoString != cComNo.SelectedItem.ToString()
                    || Program.EnableNetDose != cbEnableNetDose.Checked
                    )
                    MessageBox.Show(Program.Translate("Close and open the program, the changes to take effect!"));

                // Reloads every setting from the file just written, so the rest of the program
                // sees the new values without reopening this dialog.
                Program.ReadSettings();
                Close();
            }
            catch (Exception ex)
            {
                // Any failure while reading, updating or writing the file is logged and shown, and
                // the dialog stays open with the user's edits.
                Program.LogError(ex.Message);
                MessageBox.Show(Program.Translate("Error") + "!" + Environment.NewLine + ex.Message);
            }
        }
        private void UpdateSetting(List<string> Settings, string Setting, string SettingValue)
        {
            // Keys are matched by the whole text before '=': the first line with that key is replaced
            // with "Key = value", keeping its position in the file. If no line matches, the entry
            // is appended at the end.
            if (Settings.Where(s => s.Split('=')[0].Trim() == Setting).Count() > 0)
            {
                // Example: for ["Unit = mSv", "PIN = 1"] and key "Unit" with value "uSv", index 0
                // becomes "Unit = uSv" and "PIN = 1" stays second.
                int destIndex = Settings.FindIndex(s => s.Split('=')[0].Trim() == Setting);
                Settings.RemoveAt(destIndex);
                Settings.Insert(destIndex, Setting + " = " + SettingValue);
            }
            else { Settings.Insert(Settings.Count, Setting + " = " + SettingValue); }
        }

        /// <summary>
        /// Runs BACKUP DATABASE for dosibase into a .bak file the user picks. The button that
        /// raises this event is bBackup.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Backup Files (*.bak)|*.bak";
                saveFileDialog.DefaultExt = "bak";
                saveFileDialog.AddExtension = true;
                saveFileDialog.FileName = "dosibase.bak";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string backupPath = saveFileDialog.FileName;
                    SqlConnection sqlConnection;
                    if (Program.ServerName == "localDB")
                    {
                        // On localDB the database file Dosibase.mdf in the application data folder
                        // is attached under Windows authentication.
                        sqlConnection = new SqlConnection(@"Data Source = (localdb)\MSSQLLocalDB;AttachDbFilename=" + Path.Combine(Program.AppDataFolder, "Dosibase.mdf") + ";Initial Catalog = dosibase; Integrated Security = True");
                    }
                    else
                    {
                        // For a remote server the connection uses the server's reported SQL port
                        // and database name with the current user's login.
                        sqlConnection = new SqlConnection("Server=" + Program.ServerName + ", " + Program.DosiBaseSocketClient.DosiBaseServerParams.SQLPort.ToString() + ";Database=" + Program.DosiBaseSocketClient.DosiBaseServerParams.DataBase + ";User ID=" + Program.ProgramUser.LoginName + ";Password=" + Program.Password + ";");
                    }
                    sqlConnection.Open();
                    string sql = "BACKUP DATABASE dosibase TO DISK = @BackupFile";
                    SqlCommand cmd = new SqlCommand(sql, sqlConnection);
                    // The target path goes in as a parameter. SQL Server opens this path itself,
                    // so the folder must be writable by the server's own account.
                    cmd.Parameters.AddWithValue("@BackupFile", backupPath);
                    cmd.ExecuteNonQuery();
                    sqlConnection.Close();
                    MessageBox.Show("Database backup has successfully stored in " + backupPath, "Confirmation");
                }
            }
            catch (Exception ex)
            {
                // SQL Server reports a path it cannot write to as an "Operating system error",
                // which is mapped here to a hint about choosing a different folder.
                if (ex.Message.Contains("Operating system error"))
                    MessageBox.Show("Please chose a public folder.", "Error");
                else
                    MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Clears every page and button highlight; each page button then marks only itself, which
        /// keeps exactly one panel visible.
        /// </summary>
        private void ResetPageSwitch()
        {
            panelGeneral.Visible = false;
            panelSelfService.Visible = false;
            panelService.Visible = false;
            bGeneral.BackColor = Color.White;
            bSS.BackColor = Color.White;
            bSystem.BackColor = Color.White;
        }

        private void bGeneral_Click(object sender, EventArgs e)
        {
            ResetPageSwitch();
            // Same highlight colour the designer gives bGeneral, since the General page is the one
            // visible when the form opens.
            bGeneral.BackColor = SystemColors.GradientActiveCaption;
            panelGeneral.Visible = true;
        }

        private void bSS_Click(object sender, EventArgs e)
        {
            ResetPageSwitch();
            bSS.BackColor = SystemColors.GradientActiveCaption;
            panelSelfService.Visible = true;
        }

        private void bSystem_Click(object sender, EventArgs e)
        {
            ResetPageSwitch();
            bSystem.BackColor = SystemColors.GradientActiveCaption;
            panelService.Visible = true;
        }

        private void bRestore_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Warning!\n\nRestoring the database will overwrite all current data.\nThis action cannot be undone.\n\nDo you want to continue?",
                                                  "Database Restore", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Anything other than Yes, including closing the box, stops before any file dialog or
            // connection is opened.
            if (result != DialogResult.Yes)
            {
                return;
            }

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Backup Files (*.bak)|*.bak";
                openFileDialog.DefaultExt = "bak";
                openFileDialog.CheckFileExists = true;

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string backupPath = openFileDialog.FileName;

                    SqlConnection sqlConnection;
                    if (Program.ServerName == "localDB")
                    {
                        sqlConnection = new SqlConnection(@"Data Source = (localdb)\MSSQLLocalDB;AttachDbFilename=" + Path.Combine(Program.AppDataFolder, "Dosibase.mdf") + ";Initial Catalog = dosibase; Integrated Security = True");
                    }
                    else
                    {
                        sqlConnection = new SqlConnection("Server=" + Program.ServerName + ", " + Program.DosiBaseSocketClient.DosiBaseServerParams.SQLPort.ToString() + ";Database=" + Program.DosiBaseSocketClient.DosiBaseServerParams.DataBase + ";User ID=" + Program.ProgramUser.LoginName + ";Password=" + Program.Password + ";");
                    }
                    sqlConnection.Open();

                    // The batch first switches to master so this connection is not using dosibase.
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions and rolls
                    // back their transactions so RESTORE can take the database. REPLACE overwrites
                    // the existing database, and MULTI_USER reopens it afterwards.
                    string sql = @"
USE master;

ALTER DATABASE [dosibase] SET SINGLE_USER WITH ROLLBACK IMMEDIATE;

RESTORE DATABASE [dosibase]
FROM DISK = @BackupFile
WITH REPLACE;

ALTER DATABASE [dosibase] SET MULTI_USER;
";
                    using (SqlCommand cmd = new SqlCommand(sql, sqlConnection))
                    {
                        cmd.Parameters.AddWithValue("@BackupFile", backupPath);
                        cmd.ExecuteNonQuery();
                    }


                    sqlConnection.Close();
                    MessageBox.Show("Database successfully restored from backup. Please restart application", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The running process still holds state and settings from the old data, so the
                    // application is started anew and this instance ends at once.
                    Application.Restart();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void cbColorTheme_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The background is painted first, so even the index -1 call for an empty selection
            // clears its area before returning.
            e.DrawBackground();

            if (e.Index < 0) return;

            var item = (ColorThemeItem)cbColorTheme.Items[e.Index];

            e.Graphics.DrawString(
                item.Name,
                e.Font,
                SystemBrushes.ControlText,
                e.Bounds.Left + 5,
                e.Bounds.Top + 3);

            // Three 14-pixel swatches at a 17-pixel stride sit flush right. Example: with
            // Bounds.Right 182, x is 130 and the boxes start at 130, 147 and 164, the last outline
            // ending at 178.
            int x = e.Bounds.Right - 52;
            int y = e.Bounds.Top + 3;

            DrawColorBox(e.Graphics, item.BackColor, x, y);
            DrawColorBox(e.Graphics, item.FormColor, x + 17, y);
            DrawColorBox(e.Graphics, item.ActionColor, x + 34, y);

            e.DrawFocusRectangle();
        }

        private void DrawColorBox(Graphics g, Color color, int x, int y)
        {
            using (Brush b = new SolidBrush(color))
            {
                // The fill covers 14 by 14 pixels; the gray outline that follows is drawn after
                // it, so the border stays visible on top of the colour.
                g.FillRectangle(b, x, y, 14, 14);
            }
            g.DrawRectangle(Pens.Gray, x, y, 14, 14);
        }
    }
}
