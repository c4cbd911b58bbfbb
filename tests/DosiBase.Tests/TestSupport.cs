using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xunit;

// Program's state is static and one DataContext serves the whole program: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DosiBase.Tests
{
    /// <summary>
    /// Starts the program as Main does, on the private MariaDB and DosiBase server stand-in that
    /// scripts/test.sh starts (ports in DOSIBASE_DB_PORT and DOSIBASE_SERVER_PORT).
    /// </summary>
    static class TestDb
    {
        static bool started;

        public static string WriteIni(string user, string password, params string[] more)
        {
            string path = Path.Combine(Path.GetTempPath(), "dosibase-test-" + Guid.NewGuid().ToString("N") + ".ini");
            var lines = new List<string>
            {
                "ServerName = 127.0.0.1",
                "ServerPort = " + Environment.GetEnvironmentVariable("DOSIBASE_SERVER_PORT"),
                "DbConnectionType = SqlServerStandIn.StandInConnection, SqlServerStandIn",
                "ErrorLog = " + Path.Combine(Path.GetTempPath(), "dosibase-test.log"),
                "Language = English",
                "LanguageFolder = " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"),
                "Unit = uSv",
                "KioskMode = true",
                "DBUser = " + user,
                "DBPass = " + Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser)),
            };
            lines.AddRange(more);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Signs in as the sysadmin once for the whole test run.</summary>
        public static void Start()
        {
            if (started && Program.ProgramUser?.LoginName == "admin")
                return;
            Assert.True(Program.Start(new[] { WriteIni("admin", "admin") }));
            started = true;
        }
    }

    /// <summary>Drives the dialogs a form opens while a test runs.</summary>
    static class Ui
    {
        static readonly FieldInfo messageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Runs action. Each message box shown meanwhile is answered with reply and its text is
        /// returned; each other window that opens is handed to onDialog (closed when null).
        /// </summary>
        public static List<string> Run(Action action, Action<Form> onDialog = null, DialogResult reply = DialogResult.OK)
        {
            var messages = new List<string>();
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => before.Add(f)).ToList())
                {
                    if (form.GetType() == messageText.DeclaringType)
                    {
                        messages.Add((string)messageText.GetValue(form));
                        form.DialogResult = reply;
                        form.Close();
                    }
                    else if (onDialog != null)
                        onDialog(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>Calls a form's private event handler, as a click on its control would.</summary>
        public static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>Clicks a button, shown or not.</summary>
        public static void Press(Control form, string text)
        {
            var button = form.Controls.OfType<Button>().Single(b => b.Text == text);
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>A control or other field of a form by its name.</summary>
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }
    }
}
