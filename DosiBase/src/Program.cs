using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DosiBase.Classes;
using DosiBase.Forms;

namespace DosiBase
{
    /// <summary>The signed-in user, read from tUsers.</summary>
    class ProgramUserInfo
    {
        public long Uid;
        public string LoginName;
        public int IsSysadmin;
    }

    /// <summary>Maximum lengths of the text fields that the forms cut their input to.</summary>
    class FieldLengths
    {
        /// <summary>
        /// Client names are cut to 50 characters.
        /// </summary>
        public int Name = 50;
    }

    /// <summary>The parameters the DosiBase server hands out: the SQL port, the database and the edition.</summary>
    class ServerParams
    {
        public int SQLPort;
        public string DataBase = "";
        public string Version = "";
        public string VersionNet = "";
    }

    /// <summary>Asks the DosiBase server for its parameters over TCP: it sends PARAMS and reads Key=Value lines.</summary>
    class DosiBaseSocketClient
    {
        public ServerParams DosiBaseServerParams = new ServerParams();

        public DosiBaseSocketClient(string host, int port)
        {
            using (var client = new TcpClient(host, port))
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream))
            {
                var writer = new StreamWriter(stream);
                writer.WriteLine("PARAMS");
                writer.Flush();
                string line;
                // ReadLine returns null only at the end of the stream, so this loop ends only when
                // the server closes the connection.
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines without '=' are skipped and unknown keys are ignored. The value is
                    // split at the first '=', so it may contain more '='. Keys are case-sensitive
                    // here, unlike the ini's.
                    int eq = line.IndexOf('=');
                    if (eq < 0) continue;
                    string value = line.Substring(eq + 1).Trim();
                    switch (line.Substring(0, eq).Trim())
                    {
                        // A SQLPort that is not a number throws FormatException out of the
                        // constructor and so out of Start.
                        case "SQLPort": DosiBaseServerParams.SQLPort = Convert.ToInt32(value); break;
                        case "DataBase": DosiBaseServerParams.DataBase = value; break;
                        case "Version": DosiBaseServerParams.Version = value; break;
                        case "VersionNet": DosiBaseServerParams.VersionNet = value; break;
                    }
                }
            }
        }
    }

    static class Program
    {
        internal static DosiBaseContext dc;
        internal static ProgramUserInfo ProgramUser;
        internal static DosiBaseSocketClient DosiBaseSocketClient;
        internal static EpdStack EpdStack;
        internal static FieldLengths LengthClients = new FieldLengths();
        internal static int LastSelectedThreshold = 0;

        internal static string IniFile;
        internal static string ServerName;
        internal static int ServerPort;
        internal static string DbConnectionType;
        internal static string UserName;
        internal static string Password;
        internal static string AppDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DosiBase");

        internal static string FileErrorLog;
        internal static string ImportFolder;
        internal static string LanguageFolder;
        internal static string Language;
        internal static string PIN;
        internal static bool HideDisabledClients;
        internal static int DigitsAfterDecimal;
        internal static string Unit;
        internal static string comNoString;
        internal static bool ShowLogInSelfService, ReadEPDProfile, SSAutoIssue, TasksOnIssue, TimeOnIssue, SmallScreen,
            ClearEPDOnDeissue, ShowRegNoInReports, PrintEPDTicket, KioskMode, ReIssue, CheckEPDCalibration, EnableNetDose, ReadEPDStatusCodes;
        internal static ThemeId ColorTheme = ThemeId.SteelBlue;
        internal static string DBUser, DBPass;

        internal static string FullDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        internal static string FullDateFormat = "yyyy-MM-dd";
        internal static decimal UnitCoefficient = 1;
        internal static string BaseUnit = "";
        internal static string UnitText = "";
        internal static string NumberFormat = "N2";

        internal static List<ElementTypeItem> AvailableElementTypes = new List<ElementTypeItem>
        {
            new ElementTypeItem { Type = ElementType.None, Name = "None" },
            new ElementTypeItem { Type = ElementType.Hp10, Name = "Hp(10)" },
            new ElementTypeItem { Type = ElementType.Hp10G, Name = "Hp(3)" },
            new ElementTypeItem { Type = ElementType.Hp07, Name = "Hp(0.07)" },
            new ElementTypeItem { Type = ElementType.Hp10N, Name = "Hp(10) n" }
        };
        internal static List<tDoseType> DoseType;
        internal static List<tProfession> Professions;
        internal static List<tOperation> Operations;
        internal static List<tRiskCategory> RiskCategories;
        internal static List<tCountry> Countries;

        static Dictionary<string, string> translations = new Dictionary<string, string>();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Exceptions that escape UI event handlers are logged and shown instead of ending the
            // program.
            Application.ThreadException += (sender, e) => LogError(e.Exception.Message, true);
            try
            {
                // When the sign-in is cancelled, Application.Run is never called and the program
                // exits.
                if (Start(args))
                    Application.Run(new Main());
            }
            catch (Exception ex)
            {
                // Failures in Start, such as a missing ini or an unreachable server, are logged
                // and shown, and the program exits.
                LogError(ex.Message, true);
            }
        }

        /// <summary>
        /// Reads the ini file (the first argument, else DosiBase.ini beside the exe), asks the
        /// DosiBase server for its parameters, signs in and fills the lookup lists. False when
        /// the sign-in is cancelled.
        /// </summary>
        internal static bool Start(string[] args)
        {
            IniFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DosiBase.ini");
            // The first read runs while dc is still null, so it takes only the ini. The second,
            // after sign-in, also reads tUnits, and the language file again.
            ReadSettings();
            // localDB: the database is LocalDB on this machine, and so is the DosiBase server.
            DosiBaseSocketClient = new DosiBaseSocketClient(ServerName == "localDB" ? "localhost" : ServerName, ServerPort);
            if (!SignIn())
                return false;
            ReadSettings();
            FillLookupLists();
            return true;
        }

        /// <summary>
        /// Kiosk mode signs in with DBUser and DBPass (protected by Preferences) from the ini;
        /// otherwise the login dialog asks until the database accepts the user or Cancel is pressed.
        /// </summary>
        static bool SignIn()
        {
            // DBPass is Base64 of bytes protected with DPAPI for the current user. Only the same
            // Windows user can unprotect them, and a failure throws out of Start.
            if (KioskMode && !string.IsNullOrEmpty(DBUser))
            {
                Connect(DBUser, Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(DBPass), null, DataProtectionScope.CurrentUser)));
                return true;
            }
            // A refused sign-in shows the reason and asks again. Only Cancel leaves the loop.
            while (true)
            {
                using (var login = new Login())
                {
                    if (login.ShowDialog() != DialogResult.OK)
                        return false;
                    try
                    {
                        Connect(login.UserName, login.Password);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "DosiBase", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Opens Program.dc as the given user on the connection type the ini names (SqlConnection
        /// by default; with ServerName localDB, LocalDB's Dosibase.mdf in AppDataFolder, as
        /// Preferences' Backup and Restore open it) and reads the user's row. Throws with the
        /// database's refusal.
        /// </summary>
        internal static void Connect(string user, string password)
        {
            // The port follows a comma. With ServerName "db1", SQLPort 1433 and DataBase "X" this
            // gives "Server=db1, 1433;Database=X;User ID=...".
            string connectionString = "Server=" + ServerName + ", " + DosiBaseSocketClient.DosiBaseServerParams.SQLPort + ";Database=" + DosiBaseSocketClient.DosiBaseServerParams.DataBase + ";User ID=" + user + ";Password=" + password + ";";
            // With localDB, the database is opened with Integrated Security. The user and password
            // are still looked up in tUsers below.
            IDbConnection connection = ServerName == "localDB"
                ? new SqlConnection(@"Data Source = (localdb)\MSSQLLocalDB;AttachDbFilename=" + Path.Combine(AppDataFolder, "Dosibase.mdf") + ";Initial Catalog = dosibase; Integrated Security = True")
                : string.IsNullOrEmpty(DbConnectionType)
                ? new SqlConnection(connectionString)
                : (IDbConnection)Activator.CreateInstance(Type.GetType(DbConnectionType, true), connectionString);
            // Opening once checks the credentials. A refusal throws here with the server's
            // message, which SignIn shows.
            connection.Open();
            connection.Close();
            var context = new DosiBaseContext(connection);
            var row = context.ExecuteQuery<tUser>("SELECT Uid, LoginName, Name, IsSysadmin FROM tUsers WHERE LoginName = {0}", user).FirstOrDefault();
            context.Connection.Close();
            if (row == null)
                throw new Exception(Translate("User not found!") + " " + user);
            // dc and the user are set only after tUsers has the row, so a failed attempt leaves
            // them as they were.
            dc = context;
            ProgramUser = new ProgramUserInfo { Uid = row.Uid, LoginName = row.LoginName, IsSysadmin = row.IsSysadmin };
            UserName = user;
            Password = password;
        }

        static void FillLookupLists()
        {
            DoseType = dc.ExecuteQuery<tDoseType>("SELECT DTid, Code, Name FROM tDoseTypes").ToList();
            dc.Connection.Close();
            CreateProfessionsList(true);
            CreateOperationsList(true);
            CreateRiskCategoriesList(true);
            CreateCountriesList(true);
        }

        /// <summary>
        /// A reload of true always re-reads the list. A reload of false reads it only when it has
        /// not been read yet.
        /// </summary>
        internal static void CreateProfessionsList(bool reload) { if (reload || Professions == null) Professions = dc.Professions.ToList(); }
        internal static void CreateOperationsList(bool reload) { if (reload || Operations == null) Operations = dc.Operations.ToList(); }
        internal static void CreateRiskCategoriesList(bool reload) { if (reload || RiskCategories == null) RiskCategories = dc.RiskCategories.ToList(); }
        internal static void CreateCountriesList(bool reload) { if (reload || Countries == null) Countries = dc.Countries.ToList(); }

        /// <summary>
        /// Reads every key of the ini file ("Key = value" lines) and, once the database is open,
        /// the chosen unit from tUnits.
        /// </summary>
        internal static void ReadSettings()
        {
            // Ini keys ignore case, and a later line overrides an earlier one with the same key.
            // Lines with no '=' or nothing before it are skipped.
            var ini = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in File.ReadAllLines(IniFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) ini[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
            // The default applies only when the key is absent. A key given with an empty value
            // yields "".
            string S(string key, string def = "") => ini.TryGetValue(key, out var v) ? v : def;
            // Only "true", in any case, counts as true. "1" or "yes" are false.
            bool B(string key) => S(key).Equals("true", StringComparison.OrdinalIgnoreCase);

            ServerName = S("ServerName", "localhost");
            ServerPort = Convert.ToInt32(S("ServerPort", "5050"));
            DbConnectionType = S("DbConnectionType");
            FileErrorLog = S("ErrorLog", "DosiBase.log");
            ImportFolder = S("ImportFolder", ".");
            LanguageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, S("LanguageFolder", "Languages"));
            Language = S("Language", "English");
            PIN = S("PIN");
            HideDisabledClients = B("HideDisabledClients");
            DigitsAfterDecimal = Convert.ToInt32(S("DigitsAfterDecimal", "2"));
            Unit = S("Unit");
            // ComNo 3 gives "COM3".
            comNoString = "COM" + S("ComNo", "1");
            ClearEPDOnDeissue = B("ClearEPDOnDeissue");
            EnableNetDose = B("EnableNetDose");
            CheckEPDCalibration = B("CheckEPDCalibration");
            ShowRegNoInReports = B("ShowRegNoInReports");
            PrintEPDTicket = B("PrintEPDTicket");
            TasksOnIssue = B("TasksOnIssue");
            TimeOnIssue = B("TimeOnIssue");
            ReIssue = B("ReIssue");
            SSAutoIssue = B("SSAutoIssue");
            SmallScreen = B("SmallScreen");
            ReadEPDStatusCodes = B("ReadEPDStatusCodes");
            ReadEPDProfile = B("ReadEPDProfile");
            ShowLogInSelfService = B("ShowLogInSelfService");
            KioskMode = B("KioskMode");
            DBUser = S("DBUser");
            DBPass = S("DBPass");
            // A ColorTheme that is not a ThemeId name keeps the current theme.
            if (Enum.TryParse(S("ColorTheme"), out ThemeId theme)) ColorTheme = theme;
            // DigitsAfterDecimal 3 gives "N3".
            NumberFormat = "N" + DigitsAfterDecimal;

            // Translations are rebuilt on every call. Without the language file, every text stays
            // as written.
            translations = new Dictionary<string, string>();
            string languageFile = Path.Combine(LanguageFolder, Language);
            if (File.Exists(languageFile))
                foreach (var line in File.ReadAllLines(languageFile))
                {
                    // The separator is " = " with its spaces, and the key is not trimmed. The line
                    // "Sign in = X" maps "Sign in" to "X".
                    int eq = line.IndexOf(" = ");
                    if (eq > 0) translations[line.Substring(0, eq)] = line.Substring(eq + 3);
                }

            if (dc != null)
            {
                var units = dc.ExecuteQuery<tUnit>("SELECT UNid, Coefficient, SystemBaseUnit FROM tUnits").ToList();
                dc.Connection.Close();
                // The base unit is the row with SystemBaseUnit 'T'. With no such row it is "".
                BaseUnit = units.Where(u => u.SystemBaseUnit == "T").Select(u => u.UNid).FirstOrDefault() ?? "";
                // The chosen Unit is used, else the base unit. With neither, the coefficient is 1
                // and the text is BaseUnit.
                var unit = units.FirstOrDefault(u => u.UNid == Unit) ?? units.FirstOrDefault(u => u.UNid == BaseUnit);
                UnitCoefficient = unit?.Coefficient ?? 1;
                UnitText = unit?.UNid ?? BaseUnit;
            }
        }

        /// <summary>The text in the chosen language file, or the text itself when it has none.</summary>
        internal static string Translate(string text)
        {
            // A null text is returned as null.
            return text != null && translations.TryGetValue(text, out var translated) ? translated : text;
        }

        /// <summary>Appends the time and the message to FileErrorLog; shows it too when asked.</summary>
        internal static void LogError(string message, bool showMessage = false)
        {
            try
            {
                // The time is written with the invariant culture. A failed write is ignored, so
                // logging never throws.
                File.AppendAllText(FileErrorLog ?? "DosiBase.log", DateTime.Now.ToString(FullDateTimeFormat, CultureInfo.InvariantCulture) + " " + message + Environment.NewLine);
            }
            catch (Exception) { }
            if (showMessage)
                MessageBox.Show(Translate("Error") + "!" + Environment.NewLine + message, "DosiBase", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        internal static void MakeActiveItem(ListViewItem item)
        {
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
            item.ListView?.Focus();
        }

        /// <summary>The database server's current time.</summary>
        internal static DateTime GetSeverDateTime()
        {
            // The database server's time, not this machine's clock.
            var now = dc.ExecuteQuery<DateTime>("SELECT CURRENT_TIMESTAMP").First();
            dc.Connection.Close();
            return now;
        }

        internal static bool IsNullOrWhiteSpace(string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        internal static string CutStringLength(string s, int maxLength)
        {
            // CutStringLength("abcdef", 4) gives "abcd". Shorter strings come back unchanged.
            return s.Length > maxLength ? s.Substring(0, maxLength) : s;
        }

        internal static void ReportShowDialog(string title, string reportName, string[] parameters, object[] dataSources)
        {
            // The report definition Reports\<reportName>.rdlc beside the exe, shown by the report
            // viewer in a dialog. parameters are "Name=Value" pairs; dataSources go to the
            // definition's data sets in their order.
            using (var form = new Form { Text = title, Name = "ReportView", ClientSize = new System.Drawing.Size(1100, 600), StartPosition = FormStartPosition.CenterParent, ShowIcon = false, ShowInTaskbar = false, MinimizeBox = false })
            {
                var viewer = new ReportViewer.ReportViewer { Dock = DockStyle.Fill, ReportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", reportName + ".rdlc") };
                var close = new Button { Text = Translate("Close"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom, Height = 32 };
                form.Controls.Add(viewer);
                form.Controls.Add(close);
                form.CancelButton = close;
                foreach (string parameter in parameters)
                {
                    // A parameter is split at its first '='. One with no '=', or with '=' first,
                    // is skipped.
                    int eq = parameter.IndexOf('=');
                    if (eq > 0) viewer.Parameters[parameter.Substring(0, eq)] = parameter.Substring(eq + 1);
                }
                foreach (object dataSource in dataSources)
                    viewer.DataSources.Add(dataSource as System.Collections.IEnumerable ?? new[] { dataSource });
                viewer.RefreshReport();
                // This blocks until the report window closes, and the using then disposes it.
                form.ShowDialog();
            }
        }
    }
}
