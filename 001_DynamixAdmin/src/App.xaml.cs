/*
 * Starts the admin client and holds its shared state. On startup it makes a per-user data folder,
 * points the site and content stores at files inside it, and seeds those files from the
 * executable's folder. The static fields give the rest of the program one shared instance each of
 * the communication object, the providers and the site store. ShowWait and CloseWait must be
 * called in pairs around a long operation, because ShowWait disables the owner window and only
 * CloseWait enables it again. DisplayError turns the error number and message held by
 * Communication into a titled dialog, and DisplayHelp opens the local help page through
 * NavigateToWeb.
 */
using DynamixAdmin.Kernel;
using DynamixAdmin.Library;
using DynamixAdmin.Management;
using DynamixAdmin.Windows;
using ZalsaRix;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

namespace DynamixAdmin
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Static instances shared by every window through App. None of them is assigned in this
        /// class, so each must be set before use. DisplayError reads Communication without a null
        /// check.
        /// </summary>
        internal static SiteManagement SiteManagement;
        internal static WpfCommunication Communication;
        internal static ResultProvider ResultProvider;
        internal static RegexProvider RegexProvider;
        internal static EntityProvider EntityProvider;

        internal static ContentProvider ContentProvider;

        /// <summary>
        /// Tracks the current wait window. ShowWait replaces it with a new window on each call, and
        /// CloseWait closes whichever one it holds.
        /// </summary>
        internal static Forms.WindowWait WindowWait;

        /// <summary>
        /// The order matters: the data folder must exist before files are copied into it. The two
        /// static file names must also be set before any SiteManagement is constructed, because its
        /// constructor loads SiteFileName at once.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // This is the executable's folder, whatever the working directory. The seed files,
            // license and help are all read relative to it.
            App.AppDirectory = AppDomain.CurrentDomain.BaseDirectory;

            string pathAppData = ZalsaRixApplication.GetDataPath(EnvironmentUsers.AppData, DynamixAdmin.Properties.Resources.Name + " Admin", App.VersionNormalize(App.AppVersion), "");
            // The folder is created only when missing, so later starts reuse the same folder and
            // the files already in it.
            if (!ZalsaRixApplication.ExistsDataDirectory(pathAppData))
                ZalsaRixApplication.CreateDataDirectory(pathAppData);

            // These static setters hold for the whole process. Both stores read and write only
            // these per-user paths, never the seed copies beside the executable.
            SiteManagement.SiteFileName = Path.Combine(pathAppData, SiteManagement.SITEFILE);
            ContentProvider.ContentFileName = Path.Combine(pathAppData, ContentProvider.CONTENTFILE);
            
            // Seed files are copied only when the user file is missing, so edits to the per-user
            // files survive restarts. File.Copy throws if the seed file is absent from the
            // executable's folder.
            if (!File.Exists(SiteManagement.SiteFileName))
                File.Copy(Path.Combine(App.AppDirectory, SiteManagement.SITEFILE), SiteManagement.SiteFileName);
            if (!File.Exists(ContentProvider.ContentFileName))
                File.Copy(Path.Combine(App.AppDirectory, ContentProvider.CONTENTFILE), ContentProvider.ContentFileName);
        }

        [Conditional("DEBUG")]
        private void Temp___()
        {
        }

        /// <summary>
        /// Stays null until Application_Startup runs. Path.Combine throws ArgumentNullException on
        /// a null part, so DisplayHelp and WindowLicense.ShowLicense fail if they are called before
        /// startup.
        /// </summary>
        public static string AppDirectory { get; protected set; }

        /// <summary>
        /// Reads the version of the executing assembly on every access. Nothing is cached.
        /// </summary>
        public static Version AppVersion
        {
            get 
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public static string VersionNormalize(Version ver)
        {
            return ver.ToString(3);
        }

        public static bool IsSignedIn { get; set; }

        #region methots

        /// <summary>
        /// Shows a modeless wait window centred on the owner and then disables the owner, so the
        /// user cannot click the owner until CloseWait runs. Centring uses Left = owner.Left +
        /// owner.Width / 2 - wait.Width / 2. For example, an owner at Left 100 and Width 800 with a
        /// wait window of Width 300 gives 100 + 400 - 150 = 350. Top is worked out the same way
        /// from Height. The optional cancel callback, which may be null, is passed to the wait
        /// window unchanged.
        /// </summary>
        internal static void ShowWait(Window owner, Action callbackCancel = null)
        {
            if (WindowWait != null)
                WindowWait = null;

            WindowWait = new Forms.WindowWait();
            WindowWait.Owner = owner;
            WindowWait.Left = owner.Left + owner.Width / 2 - WindowWait.Width / 2;
            WindowWait.Top = owner.Top + owner.Height / 2 - WindowWait.Height / 2;
            WindowWait.WaitCancelHandler(callbackCancel);
            // Show, not ShowDialog, so this call returns at once and the caller's work carries on
            // while the wait window is visible.
            WindowWait.Show();
            owner.IsEnabled = false;
        }


        /// <summary>
        /// Enables the owner even when no wait window exists, so a call that was never paired with
        /// ShowWait still restores input. The owner is then activated to take focus back from the
        /// closed wait window.
        /// </summary>
        internal static void CloseWait(Window owner)
        {
            owner.IsEnabled = true;
            if (WindowWait != null)
                WindowWait.CloseWait();
            owner.Activate();
        }

        /// <summary>
        /// Starts a process on the given address. Any exception is shown in an error box and not
        /// rethrown, so the caller cannot tell whether the page opened.
        /// </summary>
        internal static void NavigateToWeb(string url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds a dialog from Communication.Exception. In most cases a non-blank server message
        /// is shown as it is, and a fixed fallback text is used only when the message is blank or
        /// whitespace. Codes 31, 33 and 34 instead put the fixed text first and the server message
        /// on the next line. Code 1000 falls back to Communication.Result. Codes 1000 to 1002 are
        /// the client-side cases, and any number without a case goes to default.
        /// </summary>
        internal static void DisplayError(Window owner)
        {
            string title = "";
            int errno = Communication.Exception.ErrorNumber;
            string msg = "";

            // Codes 4 and 6 give the same title and fallback text, so only the number shown in the
            // dialog tells them apart.
            switch (errno)
            {
                case 0: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Internal and undefined error";
                    break;
                case 1: title = "Request Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Request Error";
                    break;
                case 2: title = "Response Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Response Error";
                    break;
                case 3: title = "Response Stream Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Response Stream Error";
                    break;
                case 4: title = "Request Async Response Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Request Async Response Error";
                    break;
                case 5: title = "Get Async Request Stream Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Get Async Request Stream Error";
                    break;
                case 6: title = "Request Async Response Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Request Async Response Error";
                    break;
                case 7: title = "Get Async Response Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Get Async Response Error";
                    break;
                case 8: title = "Unable to connect to the remote server";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Unable to connect to the remote server";
                    break;
                case 9: title = "No Request";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "no request, null request, undefined request, unknown request.";
                    break;
                case 10: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "invalid request format.";
                    break;
                case 11: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "XML request is not a valid Contoso Dynamix CMS request.";
                    break;
                case 12: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Authentication failed, Username or Password is invalid.";
                    break;
                case 13: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't reset database, database settings doesn't exists or aren't valid.";
                    break;
                case 14: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in database reset query.";
                    break;
                case 15: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Request elements is invalid.";
                    break;
                case 20: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in configuration and settings file, Can't access and read configuration file.";
                    break;
                case 21: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't save configuration and settings.";
                    break;
                case 22: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't reset configuration file.";
                    break;
                case 23: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Database settings doesn't exists or aren't valid";
                    break;
                case 30: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in database connection.";
                    break;
                // For example, errno 31 with the message "timeout" gives "There is a database
                // error, Can't fetch and get data from database." followed by a new line and
                // "timeout".
                case 31: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = "There is a database error, Can't fetch and get data from database." + Environment.NewLine + Communication.Exception.Message;
                    else
                        msg = "There is a database error, Can't fetch and get data from database.";
                    break;
                case 32: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Data is null and empty.";
                    break;
                case 33: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = "Can't manipulating data" + Environment.NewLine + Communication.Exception.Message;
                    else
                        msg = "Can't manipulating data.";
                    break;
                case 34: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = "Can't manipulating some data" + Environment.NewLine + Communication.Exception.Message;
                    else
                        msg = "Can't manipulating some data.";
                    break;
                case 35: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in database selection.";
                    break;
                case 50: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in module configuration file, Can't access and read module configuration file.";
                    break;
                case 52: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't manipulating module.";
                    break;
                case 70: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't get file list.";
                    break;
                case 71: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't get folder list.";
                    break;
                case 72: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't add file.";
                    break;
                case 73: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't delete file.";
                    break;
                case 74: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't get file.";
                    break;
                case 80: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Error in theme elements file, Can't access and read theme elements file.";
                    break;
                case 81: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Incorrect element type.";
                    break;
                case 82: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't get file.";
                    break;
                case 83: title = "Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "Can't edit file.";
                    break;
                #region client handle
                // With a blank exception message, the raw result text from Communication is shown
                // in place of a fixed message.
                case 1000: title = "Internal Error";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = Communication.Result;
                    break;
                case 1001: title = "Invalid Response";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "invalid xml response format.";
                    break;
                case 1002: title = "Invalid Response";
                    if (!string.IsNullOrWhiteSpace(Communication.Exception.Message))
                        msg = Communication.Exception.Message;
                    else
                        msg = "XML response is not a valid Contoso Dynamix CMS response.";
                    break;
                #endregion
                // Unlisted codes, such as 16 or 45, get the title "Error" and the raw message,
                // even when that message is blank.
                default: title = "Error";
                    msg = Communication.Exception.Message;
                    break;
            }

            // The number is passed as text, so the dialog shows it as digits, for example "31".
            WindowError.ShowError(title, errno.ToString(), msg, owner);
        }

        /// <summary>
        /// Opens the local help page as a file address, optionally at a lower-cased anchor. Help
        /// "Sites" gives file:///.../Help/help.html#sites. A blank or whitespace value opens the page
        /// at its top.
        /// </summary>
        internal static void DisplayHelp(string help = "")
        {
            // The path is built from AppDirectory, so the help page is found next to the
            // executable whatever the working directory is.
            string file = Path.Combine(AppDirectory, "Help", "help.html");

            if (File.Exists(file))
                NavigateToWeb(string.Format("{0}{1}", new Uri(file).AbsoluteUri, (!string.IsNullOrWhiteSpace(help) ? "#" + help.ToLowerInvariant() : string.Empty)));
            else
                MessageBox.Show("Please open and visit help file in Help directory.", "Help", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        #endregion

    }
}
