/*
 * Starts the Windows Forms application and holds static helpers shared by its forms: per-user
 * settings kept under one registry key, a one-time background version check, error dialogs
 * followed by emailed reports, and one shared OLE DB connection. Main runs Form1 and passes any
 * exception escaping it to errorMessage, which shows a dialog in English or Czech and then calls
 * submitReport. databaseConnect must succeed before databaseQuery is used, since queries run on
 * the static dbConnection. Both wrap failures in MyException with codes 1 and 2, which match the
 * texts in errorMessage.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace SDMReader
{
    static class Program
    {
        /// <summary>
        /// Set only by a "debug" first argument; it makes errorMessage show the full message and
        /// stack trace instead of a short message.
        /// </summary>
        public static bool debug = false;
        /// <summary>
        /// Cleared at the end of checkUpdates, so only the first call can start a network check,
        /// whether or not that check ran.
        /// </summary>
        public static bool runOnce = true;
        public static string registryKey = "SOFTWARE\\SDMReader";
        public static string updatesValueName = "Updates";
        public static string reportsValueName = "Reports";
        private static string versionValueName = "Version";
        private static string lastDbPathValueName = "LastDbPath";

        /// <summary>
        /// Defaults used while the registry holds no value; each check replaces them with the
        /// stored setting.
        /// </summary>
        public static bool updatesValue = true;
        public static bool reportsValue = true;

        private static string errorReportTo = "errors@example.com";

        /// <summary>
        /// The environment variable, when set, overrides the default SMTP host.
        /// </summary>
        private static string errorReportSMTP = Environment.GetEnvironmentVariable("SDMREADER_SMTP_HOST") ?? "smtp.gmail.com";
        private static string[] errorReportSMTPAuth = { "errors@example.com", "<SMTP_PASSWORD>" };

        private static string updateCheckUrl = Environment.GetEnvironmentVariable("SDMREADER_UPDATE_URL") ?? "http://updates.example/version.txt";
        private static string downloadUrl = "http://updates.example";

        /// <summary>
        /// Null until databaseConnect succeeds; every query shares this one connection.
        /// </summary>
        private static OleDbConnection dbConnection;

        /// <summary>
        /// Reports whether the system has an internet connection; the description flags are
        /// discarded by isConnected.
        /// </summary>
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Only the first argument is checked, without regard to case; others are ignored.
            if (args.Length > 0 && args[0].ToLowerInvariant().Equals("debug")) {
                debug = true;
            }
            try {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            } catch (Exception e) {
                // Code 0 has no case in errorMessage, so the generic unknown-error texts are
                // shown.
                errorMessage(0, e);
            }
        }

        public static string getWebsite() {
            return downloadUrl;
        }

        public static bool firstRunSetup() {
            // CreateSubKey opens the key or creates it, so the first run can write the version.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
            if (key != null) {
                string ver = key.GetValue(versionValueName, "").ToString();
                // An empty stored version means the tool has never run for this user. Otherwise
                // both sides are compared as versions, so stored "1.9" against current "1.10"
                // counts as a first run, and "1.10" is written back so the next call returns false.
                if (ver.Equals("") || (new Version(ver) < new Version(getCurrentVersion()))) {
                    key.SetValue(versionValueName, getCurrentVersion());
                    key.Close();
                    return true;
                }
                key.Close();
            }
            return false;
        }

        public static void checkUpdates() {
            // OpenSubKey returns null when the key does not exist yet, and the in-memory default
            // is then kept.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

            if (key != null) {
                // The stored value is converted to a bool, so a stored string "False" disables the
                // check.
                updatesValue = Convert.ToBoolean(key.GetValue(updatesValueName, updatesValue));
                key.Close();
            }

            // isConnected is tested last, so the wininet call is made only when the check is still
            // wanted.
            if (runOnce && updatesValue && isConnected()) {
                WebClient wc = new WebClient();
                wc.Headers.Add("user-agent", "sdmreader v" + getCurrentVersion());
                wc.Encoding = System.Text.Encoding.UTF8;
                // A null proxy sends the request directly instead of through the system proxy.
                wc.Proxy = null;
                wc.DownloadStringCompleted += new DownloadStringCompletedEventHandler(compareVersions);

                try {
                    Uri url = new Uri(updateCheckUrl);
                    // Returns at once; compareVersions runs when the download finishes.
                    wc.DownloadStringAsync(url);
                } catch (Exception e) {
                    // Code -1 is reported without a dialog, so a bad URL stays silent for the
                    // user.
                    submitReport(-1, e);
                }
            }
            runOnce = false;
        }

        private static string getCurrentVersion() {
            string retVal;

            int vers = Assembly.GetExecutingAssembly().GetName().Version.Major;
            retVal = vers.ToString();
            vers = Assembly.GetExecutingAssembly().GetName().Version.Minor;
            retVal += "." + vers.ToString();

            return retVal;
        }

        private static void compareVersions(object sender, DownloadStringCompletedEventArgs e) {
            try {
                string currentVer = getCurrentVersion();
                // Reading Result throws when the download failed, and that exception is reported
                // as code -2 instead of showing a dialog.
                string newVer = e.Result;

                // Compared as versions, e.g. a downloaded "2.10" beats the current "2.9".
                if (new Version(newVer) > new Version(currentVer)) {
                    UpdateBox updateDialog = new UpdateBox(currentVer, newVer);
                    updateDialog.ShowDialog();
                }
            } catch(Exception ex) {
                submitReport(-2, ex);
            }
        }

        /// <summary>
        /// The code selects the message pair; index 0 is English and index 1 is Czech.
        /// </summary>
        public static void errorMessage(int code, Exception details) {
            string[] titles = new string[2];
            string[] contents = new string[2];

            switch (code) {
                case 1:
                    titles[0] = "Database Error";
                    titles[1] = "Chyba databáze";
                    contents[0] = "Could not connect to the database.";
                    contents[1] = "Připojení k databázi se nezdařilo.";
                    break;
                case 2:
                    titles[0] = "Database Error";
                    titles[1] = "Chyba databáze";
                    contents[0] = "Could not get data from the database.";
                    contents[1] = "Nepodařilo se načíst data z databáze.";
                    break;
                default:
                    titles[0] = "Unknown Error";
                    titles[1] = "Neznámá chyba";
                    contents[0] = "An unexpected error occured.";
                    contents[1] = "Došlo k neočekávané chybě.";
                    break;
            }

            int lang = 0;
            // Only the exact culture name "cs-CZ" selects Czech; every other culture gets English.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("cs-CZ")) {
                lang = 1;
            }

            string detailsStr = "";
            if (details != null) {
                if (!debug) {
                    detailsStr = " (" + details.Message + ")";
                } else {
                    detailsStr = "\n\nMESSAGE:\n" + details.Message + "\n\nTRACE:\n" + details.StackTrace;
                }
            }

            // The title carries the code, e.g. "Database Error (1)".
            showDialogue(titles[lang] + " (" + code + ")", contents[lang] + detailsStr, MessageBoxIcon.Error);
            // MessageBox.Show blocks, so the report is sent only after the user closes the dialog.
            submitReport(code, details);
        }

        /// <summary>
        /// Every exception is caught and discarded here, so reporting never raises. With null
        /// details, building the message throws and nothing is sent.
        /// </summary>
        private static void submitReport(int code, Exception details) {
            try {
                // The Reports setting is read again on every report, so a change in the registry
                // applies without restarting.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

                if (key != null) {
                    reportsValue = Convert.ToBoolean(key.GetValue(reportsValueName, reportsValue));
                    key.Close();
                }

                if (reportsValue) {
                    string msg = "VERSION:\nApplication: " + getCurrentVersion() + "\nOS: " + getOSInfo();
                    msg += "\n\nERROR CODE: " + code;
                    msg += "\n\nEXCEPTION:\n" + details.Message + "\n\nTRACE:\n" + details.StackTrace;

                    // Only the first inner exception is added; deeper ones are left out.
                    Exception innerEx = details.InnerException;
                    if (innerEx != null) {
                        msg += "\n\nINNER EXCEPTION:\n" + innerEx.Message + "\n\nINNER TRACE:\n" + innerEx.StackTrace;
                    }

                    sendEmail(msg);
                }
            } catch (Exception) { }
        }

        private static bool isConnected() {
            int desc;
            return InternetGetConnectedState(out desc, 0);
        }

        private static string getOSInfo() {
            //Get Operating system information.
            string osVersion = Environment.OSVersion.VersionString;
            //Get .Net version
            string netVersion = Environment.Version.ToString();

            // Gives, for example, the OS version string followed by the runtime version in
            // parentheses.
            return osVersion + " (" + netVersion + ")";
        }

        /// <summary>
        /// The sender address is the account used for SMTP login.
        /// </summary>
        private static void sendEmail(string msg) {
            MailMessage mail = new MailMessage();
            mail.SubjectEncoding = Encoding.UTF8;
            mail.BodyEncoding = Encoding.UTF8;
            mail.To.Add(errorReportTo);
            mail.Subject = "SDMReader Error Report";
            mail.From = new MailAddress(errorReportSMTPAuth[0]);
            mail.Body = msg;

            SmtpClient smtpMail = new SmtpClient(errorReportSMTP);
            smtpMail.EnableSsl = true;
            smtpMail.Credentials = new NetworkCredential(errorReportSMTPAuth[0], errorReportSMTPAuth[1]);
            // SendAsync starts delivery and returns, so errors during delivery are not thrown into
            // submitReport's try block.
            smtpMail.SendAsync(mail, 0);
        }

        private static void showDialogue(string title, string text, MessageBoxIcon icon) {
            MessageBox.Show(text, title, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Runs the given SQL text on the shared connection and returns the filled DataSet. Any
        /// error, including no connection yet, becomes a MyException with code 2.
        /// </summary>
        public static DataSet databaseQuery(string query) {
            try {
                DataSet ds = new DataSet();
                using (OleDbCommand dbCom = new OleDbCommand(query, dbConnection))
                using (OleDbDataAdapter dbAdapt = new OleDbDataAdapter(dbCom)) {
                    dbAdapt.Fill(ds);
                }

                return ds;
            } catch (Exception e) {
                throw new MyException(2, e);
            }
        }

        public static void databaseConnect(string dbPathStr, string dbPasswordStr) {
            try {
                // A database opened before is closed first.
                if (dbConnection != null) {
                    dbConnection.Close();
                }
                // The path and password are joined straight into a Jet 4.0 connection string.
                dbConnection = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;Data Source=" + dbPathStr + ";Jet OLEDB:Database Password=" + dbPasswordStr);
                dbConnection.Open();
            } catch (Exception e) {
                // Code 1 matches the "Could not connect" texts in errorMessage.
                throw new MyException(1, e);
            }
        }

        public static string getLastDatabasePath() {
            // Built from the ProgramData environment variable; returned when neither the key nor
            // the value exists.
            string defaultPath = System.Environment.GetEnvironmentVariable("ProgramData") + "\\Suunto\\d9.mdb";

            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree);

            if (key != null) {
                // A stored path is returned unchanged, without checking that the file still
                // exists.
                string path = key.GetValue(lastDbPathValueName, defaultPath).ToString();
                key.Close();
                return path;
            } else {
                return defaultPath;
            }
        }

        public static void setLastDatabasePath(string path) {
            // Creates the key when needed, so the path is kept even before firstRunSetup has run.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(registryKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

            if (key != null) {
                key.SetValue(lastDbPathValueName, path);
                key.Close();
            }

        }
    }
}
