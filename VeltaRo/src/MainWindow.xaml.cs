/*
 * Drives the main window of a mod manager. The constructor takes a named single-instance mutex,
 * runs the security and disclaimer checks, builds the controls, wires three one-second timers, and
 * loads paths, versions and file counts from VeltaRo_Globals into labels and border colours.
 * Dropping one folder zips it to a temporary archive and extracts every entry under the folder the
 * checkboxes pick. SmartInstaller then looks for a readme and either waits on
 * SmartInstallerControlTimer for an answer or calls InstallMod at once. InstallMod copies files
 * and writes an XML record that the history view parses back. Each step reports through
 * InstallStatus and ReturnInstallerStatus.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml;
using VeltaRo;
using Disclaimer;
using VeltaRo.Helpers;
using ErrorDisplay;
using static ErrorDisplay.Installer;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using MaterialDesignThemes.Wpf;
using System.Windows.Documents;
using SmartInstallerStatus = VeltaRo.Helpers.Smart_Installer.SmartInstallerStatus;
using SmartInstallerThinker = VeltaRo.Helpers.Smart_Installer.SmartInstallerThinker;

namespace VeltaRo
{
    public partial class MainWindow : Window
    {
        // Network Check and Current Directory Storage.
        // Dispatcher is the Timer Class.
        readonly DispatcherTimer InternetPing = new DispatcherTimer();

        // Dispatcher for Smart Installer Control Start.
        readonly DispatcherTimer SmartInstallerControlTimer = new DispatcherTimer();
        /// <summary>
        /// Counts down once per one-second tick of SmartInstallerControlTimer while an answer to
        /// the readme question is awaited. Canvas_Drop sets it back to 30 before each
        /// SmartInstaller run, and SmartInstallControl_Timer calls InstallMod once it reaches zero
        /// or below, so an unanswered question installs after about 30 ticks. Accepting the
        /// question sets it to 0, so the decrement on that same tick takes it to -1 and the install
        /// starts then.
        /// </summary>
        int SmartInstallerControlTimerTimeout = 30;

        // Dispatcher for Smart Installer Closure Timer.
        readonly DispatcherTimer SmartInstallerCleanUp = new DispatcherTimer();
        /// <summary>
        /// Ticks left before the status list is reset. SmartInstallCleanUp_Timer lowers it each
        /// second. On reaching zero it posts StatusCompletedReset, restores the value to 10 and
        /// stops the timer, so a cleanup started after a finished or failed run empties
        /// CurrentProcess about ten seconds later.
        /// </summary>
        int SmartInstallerCleanUpTimeout = 10;

        // Dispatcher for Smart Installer Abort
        readonly DispatcherTimer SmartInstallerTimeoutAbort = new DispatcherTimer();
        /// <summary>
        /// Ticks left on the abort timer, one per second. Canvas_Drop starts that timer on every
        /// drop and sets this back to 90 when extraction completes. SmartInstallTimeoutAbort_Timer
        /// also restores 90 whenever the count runs out, so each run starts from a full count.
        /// </summary>
        int SmartInstallerCleanUpTimeoutAbort = 90;

        // Smart Installer Mod Array to Array Containing Directories to place mod in.
        List<string> GetModToInstall = new List<string>();
        /// <summary>
        /// Static, so the count is shared by every instance of the window. ModStatus_Click raises
        /// it each time the launch check fails and sets it back to 0 after a launch through its
        /// retry branch.
        /// </summary>
        static int RetryOpen = 0;
        /// <summary>
        /// Source folders; GetModToInstall holds the destination for each one at the same index.
        /// Canvas_Drop clears both lists and adds one pair per dropped folder. InstallMod,
        /// createMultiNode and AddInstalledFilesToXML all walk GetModToInstall in that order, so
        /// the two lists must stay aligned.
        /// </summary>
        List<string> GetModFolderCurrentToInstall = new List<string>();
        /// <summary>
        /// Flat list of every top-level file path that InstallMod found, across all source folders
        /// and in folder order. The per-folder counts below mark where one folder's run ends and
        /// the next begins.
        /// </summary>
        List<string> GetModFileCurrentToInstall = new List<string>();
        /// <summary>
        /// One count per source folder, in the order of GetModFolderCurrentToInstall. Example:
        /// counts [3, 2] mean entries 0–2 of GetModFileCurrentToInstall came from the first folder
        /// and entries 3–4 from the second.
        /// </summary>
        List<int> GetNumberOfFilesPerFolder = new List<int>();
        /// <summary>
        /// Destination root chosen from the checkboxes in Canvas_Drop, and when set there it always
        /// ends in a backslash. It is both the root that zip entries are extracted under and the
        /// first destination added to GetModToInstall.
        /// </summary>
        String WhichFolderToInstallTo = "";

        // Getting the contents of a Directory and Setting an Array of Folders in the Directory.
        string[] Folders = null;
        // This is the mod's current location of Readme.txt.
        String SmartInstallerReadMeChecker = "";
        // Set Install Status for InstallerStatus
        private SmartInstallerStatus InstallStatus = SmartInstallerStatus.StatusOK;

        // This keeps the thinker from deciding a path twice.
        bool SmartCheckerVerified = false;

        // This is used in case Readme.txt Doesn't specifically tell you where to install.
        Boolean AddMainDirectFiles = false;

        // If no readme is found return false.
        Boolean ReadMeFileFound = false;

        // This will be the lines that need to be executed.
        List<String> InstructionList = new List<string>();

        // This is the ReadMe Attempt to Search
        String ReadMeAttemptOnce = "";
        // This is the further in ReadMe attempt to search.
        String ReadMeAttemptTwice = "";
        // This is the XML file to name the install
        string InstallXMLName = "";

        // List of all the files needed for XML
        List<string> InstallXMLFiles = new List<string>();
        /// <summary>
        /// Every raw line of the record selected in the history list, as ReadInstallFilesXML read
        /// it. CreateXmlReadXaml filters these lines again with the same test, so its indices line
        /// up with ReadXmlParentInstalls.
        /// </summary>
        List<string> ReadXmlParentInstallsLines = new List<string>();
        /// <summary>
        /// One tag name per record line that holds both angle brackets and no question mark. The
        /// name is the text before the first '&gt;' with '&lt;' removed, so indentation stays: "
        /// &lt;DateInstalled&gt;…" gives "  DateInstalled".
        /// </summary>
        List<string> ReadXmlParentInstalls = new List<string>();
        /// <summary>
        /// Text found after each '&gt;' when a record line is split on '&lt;'. Entry 0 is the empty
        /// text after the root tag and entry 1 is the install date.
        /// </summary>
        List<string> ReadXmlChildrenInstalls = new List<string>();
        /// <summary>
        /// Run lengths recorded by the first pass of CreateXmlReadXaml: how many tag names followed
        /// one counted name before the next one started. A run is kept only when it is above one.
        /// </summary>
        List<int> NumberOfParents = new List<int>();

        // Thinker for Smart Installer.
        // Get Direction for Each Type of Mod.
        // Counter for Main GTA V Mod
        float MainModCounter = 0;

        // Counter for Plugin Mod
        float PluginModCounter = 0;

        // Counter for Callout Mod
        float CalloutModCounter = 0;

        // Smart Thinking based on the Counters.
        SmartInstallerThinker smartThinker = SmartInstallerThinker.MainGTAVDirectory;

        // This is used to keep track of most recent action by Smart Installer.
        private String LastXmlCreated = "";
        /// <summary>
        /// Holds the single-instance mutex that OneAtATime creates.
        /// </summary>
        private static Mutex mutex;
        /// <summary>
        /// The "ErrorDisplay" mutex, created by the first DisplayMessage and kept open after.
        /// </summary>
        private static Mutex ErrorDisplayMutex;

        // String List used to keep track of files that will be moved.
        List<string> TestFolderLocations = new List<string>();

        //what the files look like in zipfile.
        List<string> FilesExtractedToLocation = new List<string>();

        // Zip File List to keep track of the different files to determine the name of the mod.
        List<string> FilesExtensionCounterExtractedToLocation = new List<string>();
        /// <summary>
        /// Parallel to FilesExtractedToLocation. For each entry AutoDetectName stores how many
        /// entries share its base name, then takes the first entry with the highest count as the
        /// mod name.
        /// </summary>
        List<int> ExtensionCounter = new List<int>();

        //Auto Detected Name
        String AutoDetectedName = "";

        // File Moving Counter
        int FilesMovedCounter = 0;

        // File Locations for extensions
        int DLLFiles = 0;
        /// <summary>
        /// These counters and DLLFiles are zeroed at the start of every drop. Each zip entry raises
        /// exactly one of them: the first of the substring tests .dll, .asi, .ini and .wav that
        /// matches, or OtherFiles when none does. On a completed extraction their sum equals
        /// FilesMovedCounter.
        /// </summary>
        int ASIFiles = 0;
        int INIFiles = 0;
        int WAVFiles = 0;
        int OtherFiles = 0;

        // Used for looping Blink
        private static int FirstRefresh = 0;

        // Used for the Internet Ping
        private bool InternetPingBlinkOn = false;

        public static List<string> GetComingFromFolderList = new List<string>();

        // Initialization of Form.
        public MainWindow()
        {
            // Runs before anything else, so a second running copy is detected first. When the
            // mutex name is already held, the application is asked to shut down.
            OneAtATime();

            // Runs the global security check. The disclaimer check starts only when that check
            // does not pass.
            FirstTimeLoginChecker();

            // Blocks the constructing thread for three seconds before the window's controls are
            // created. No control exists yet at this point.
            Thread.Sleep(3000);
            // Must come before Initializing, which writes to labels and panels declared in the
            // XAML; those exist only after this call.
            InitializeComponent();

            // Attaches the handlers and intervals once. The timers themselves are started later by
            // the drop and install steps.
            SettingTheTimers();

            // Loads paths, versions and status colours. RefreshData calls this same method again
            // later, which is why the ping handler is detached before being attached.
            Initializing();
        } // End of Main Window

        #region Timer Events

        #region Ping Check

        /// <summary>
        /// Ping Event to see if Computer is connected to the Internet.
        /// </summary>
        private void InternetPing_Timer(object sender, EventArgs e)
        {
            // Runs every 500 ms (set in Initializing). InternetPingBlinkOn flips on every tick in
            // either branch, so its phase carries over when the connection state changes.
            if (VeltaRo_Globals.IsInternetAvailable())
            {
                // Continue
                if (InternetPingBlinkOn)
                {
                    InternetConnectivity.Background = Brushes.LimeGreen;
                }
                else
                {
                    InternetConnectivity.Background = Brushes.LimeGreen;
                }
                InternetPingBlinkOn = !InternetPingBlinkOn;
            }
            else
            {
                // While offline, the indicator alternates between red and transparent on
                // successive ticks: one tick red, the next clear, giving a one-second blink cycle.
                if (InternetPingBlinkOn)
                {
                    InternetConnectivity.Background = Brushes.Red;
                }
                else
                {
                    InternetConnectivity.Background = Brushes.Transparent;
                }
                InternetPingBlinkOn = !InternetPingBlinkOn;
            }
        } // End of Internet Ping

        #endregion Ping Check

        #endregion Timer Events

        #region Mouse Events

        #region Hover Events

        /// <summary>
        /// Hover Event: Show What's in the Main GTAV Folder Status
        /// </summary>
        private void GTAVStatusClick_MouseEnter(object sender, MouseEventArgs e)
        {
            //If File Path Exists
            if (VeltaRo_Globals.GTAVFound || VeltaRo_Globals.GTAErrorCode == 4)
            {
                // Both branches print the same header; this one also adds a "Missing File:" line
                // for each entry in VeltaRo_Globals.MissingFiles. GTAVUpdateStatus is set to a
                // fixed text before it is printed, in every branch of this handler.
                if (VeltaRo_Globals.MissingFiles.Count > 0)
                {
                    VeltaRo_Globals.GTAVUpdateStatus = "Up to Date";
                    StringBuilder Info = new StringBuilder();

                    Info.Append("Name: GTAV Main Game");
                    Info.AppendLine();
                    Info.Append("Game Status: " + VeltaRo_Globals.GTAVUpdateStatus);
                    Info.AppendLine();
                    Info.Append("Game Version: 1.0.2060.0");
                    Info.AppendLine();
                    // Found and expected counts are shown as a fraction. For example, 58 found of
                    // 60 expected gives "Main Directory Files Found: 58/60".
                    Info.Append("Main Directory Files Found: " + VeltaRo_Globals.GetNumOfGTAVFiles + "/" + VeltaRo_Globals.ExpectedNumberOfGTAFiles);
                    foreach (string MissingFile in VeltaRo_Globals.MissingFiles)
                    {
                        Info.AppendLine();
                        Info.Append("Missing File: " + MissingFile);
                    }
                    // txtSource is the shared info panel that every hover handler writes to, so it
                    // shows the text for whichever control the pointer entered last.
                    txtSource.Text = Info.ToString();

                    Info.Clear();
                }
                else
                {
                    VeltaRo_Globals.GTAVUpdateStatus = "Up to Date";
                    StringBuilder Info = new StringBuilder();

                    Info.Append("Name: GTAV Main Game");
                    Info.AppendLine();
                    Info.Append("Game Status: " + VeltaRo_Globals.GTAVUpdateStatus);
                    Info.AppendLine();
                    Info.Append("Game Version: 1.0.2060.0");
                    Info.AppendLine();
                    Info.Append("Main Directory Files Found: " + VeltaRo_Globals.GetNumOfGTAVFiles + "/" + VeltaRo_Globals.ExpectedNumberOfGTAFiles);

                    txtSource.Text = Info.ToString();
                    Info.Clear();
                }
            }
            else
            {
                // Reached when the directory was not found and GTAErrorCode is not 4. Only a
                // relocation hint is shown, with no counts.
                VeltaRo_Globals.GTAVUpdateStatus = "Up to Date";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: GTAV Main Game");
                Info.AppendLine();
                Info.Append("Directory Not Found!");
                Info.AppendLine();
                Info.Append("Fix: Relocate through File Locations");
                Info.AppendLine();

                txtSource.Text = Info.ToString();
                Info.Clear();
            }
        } // End of GTAV Hover
        
        /// <summary>
        /// Hover Event: Show OpenIV Files Found.
        /// </summary>
        private void OpenIVStatusClick_MouseEnter(object sender, MouseEventArgs e)
        {
            //If File Path Exists
            if (VeltaRo_Globals.OpenIVFound || VeltaRo_Globals.OpenIVErrorCode == 4)
            {
                // Shown when the folder was found or OpenIVErrorCode is 4. Each name in
                // MissingOpenIVFiles follows the counts on its own line.
                VeltaRo_Globals.OpenIVUpdateStatus = "Up to Date";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: OpenIV Resource Control");
                Info.AppendLine();
                Info.Append("Mod Status: " + VeltaRo_Globals.OpenIVUpdateStatus);
                Info.AppendLine();
                Info.Append("Supported Game Version: 1.0.2060.0");
                Info.AppendLine();
                Info.Append("Current Version: " + VeltaRo_Globals.OpenIVversion);
                Info.AppendLine();
                Info.Append("Files Found: " + VeltaRo_Globals.GetNumOfOpenIVFiles + "/" + VeltaRo_Globals.ExpectedNumberOfOpenIVFiles);
                foreach (string MissingFile in VeltaRo_Globals.MissingOpenIVFiles)
                {
                    Info.AppendLine();
                    Info.Append("Missing File: " + MissingFile);
                }

                txtSource.Text = Info.ToString();

                Info.Clear();
            }
            else
            {
                VeltaRo_Globals.OpenIVUpdateStatus = "Up to Date";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: OpenIV Resource Control");
                Info.AppendLine();
                Info.Append("OpenIV Not Found!");
                Info.AppendLine();
                Info.Append("Relocate Through File Locations.");
                Info.AppendLine();

                txtSource.Text = Info.ToString();
                Info.Clear();
            }
        } // End of OpenIV Hover

        /// <summary>
        /// Hover Event: Show RagePluginHook Files Found.
        /// </summary>
        private void RagePluginHookStatusClick_MouseEnter(object sender, MouseEventArgs e)
        {
            // RPHErrorCode 4 is what GetFilesFound sets when the found count reaches the expected
            // count. A full set of files therefore shows the detailed text even when the found
            // flag is false.
            if (VeltaRo_Globals.RagePluginHookFound || VeltaRo_Globals.RPHErrorCode == 4)
            {
                VeltaRo_Globals.RagePluginHookUpdateStatus = "Up to Date";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: RagePluginHook Game Hook");
                Info.AppendLine();
                Info.Append("Mod Status: " + VeltaRo_Globals.RagePluginHookUpdateStatus);
                Info.AppendLine();
                Info.Append("Supported Game Version: " + VeltaRo_Globals.RPHSupportedVersion);
                Info.AppendLine();
                Info.Append("Current Version: " + VeltaRo_Globals.RPHversion);
                Info.AppendLine();
                Info.Append("Files Found: " + VeltaRo_Globals.GetNumOfRagePluginHookFiles + "/" + VeltaRo_Globals.ExpectedNumberOfRagePluginHookFiles);
                foreach (string MissingFile in VeltaRo_Globals.MissingRagePluginHookFiles)
                {
                    Info.AppendLine();
                    Info.Append("Missing File: " + MissingFile);
                }

                txtSource.Text = Info.ToString();

                Info.Clear();
            }
            else
            {
                VeltaRo_Globals.RagePluginHookUpdateStatus = "Up to Date";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: RagePluginHook Game Hook");
                Info.AppendLine();
                Info.Append("RagePluginHook Not Found!");
                Info.AppendLine();
                Info.Append("Relocate Through File Locations.");
                Info.AppendLine();

                txtSource.Text = Info.ToString();
                Info.Clear();
            }
        } // End of RagePluginHook Hover

        /// <summary>
        /// Hover Event: Shows ScriptHookV Files Found.
        /// </summary>
        private void ScriptHookVStatusClick_MouseEnter(object sender, MouseEventArgs e)
        {
            // ScriptHookVErrorCode 0 is what GetFilesFound and CheckErrorStatus assign when the
            // only missing file is NativeTrainer.asi, among other cases, so those states get the
            // detailed text as well.
            if (VeltaRo_Globals.ScriptHookVFound || VeltaRo_Globals.ScriptHookVErrorCode == 0)
            {
                VeltaRo_Globals.ScriptHookVUpdateStatus = "Needs Updating";
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: Script Hook V Game Hook");
                Info.AppendLine();
                Info.Append("Mod Status: " + VeltaRo_Globals.ScriptHookVUpdateStatus);
                Info.AppendLine();
                Info.Append("Supported Game Version: 1.0.2060.0");
                Info.AppendLine();
                Info.Append("Current Version: " + VeltaRo_Globals.ScriptHookVversion);
                Info.AppendLine();
                Info.Append("Files Found: " + VeltaRo_Globals.GetNumOfScriptHookVFiles + "/" + VeltaRo_Globals.ExpectedNumberOfScriptHookVFiles);
                foreach (string MissingFile in VeltaRo_Globals.MissingScriptHookVFiles)
                {
                    Info.AppendLine();
                    Info.Append("Missing File: " + MissingFile);
                }

                txtSource.Text = Info.ToString();

                Info.Clear();
            }
            else
            {
                StringBuilder Info = new StringBuilder();

                Info.Append("Name: Script Hook V Game Hook");
                Info.AppendLine();
                Info.Append("ScriptHookV Not Found!");
                Info.AppendLine();
                Info.Append("Please Relocate your GTA V Location and Refresh");
                Info.AppendLine();

                txtSource.Text = Info.ToString();
                Info.Clear();
            }
        } // End of ScriptHook Hover

        /// <summary>
        /// Hover Event: Show LSPDFR Files Found.
        /// </summary>
        private void LSPDFRStatusClick_MouseEnter(object sender, MouseEventArgs e)
        {
            // The detailed text is built first in every case. The block below replaces it only
            // when the component is not found and its code is not 4, so the panel ends with
            // exactly one of the two texts.
            VeltaRo_Globals.LSPDFRUpdateStatus = "Up to Date";
            StringBuilder Info = new StringBuilder();

            Info.Append("Name: LSPDFR Game");
            Info.AppendLine();
            Info.Append("Mod Status: " + VeltaRo_Globals.LSPDFRUpdateStatus);
            Info.AppendLine();
            Info.Append("Supported Game Version: " + VeltaRo_Globals.LSPDFRSupportedVersion);
            Info.AppendLine();
            Info.Append("Current Version: " + VeltaRo_Globals.LSPDFRversion);
            Info.AppendLine();
            Info.Append("Files Found: " + VeltaRo_Globals.GetNumOfLSPDFRFiles + "/" + VeltaRo_Globals.ExpectedNumberOfLSPDFRFiles.ToString());
            foreach (string MissingFile in VeltaRo_Globals.MissingLSPDFRFiles)
            {
                Info.AppendLine();
                Info.Append("Missing File: " + MissingFile);
            }

            txtSource.Text = Info.ToString();

            Info.Clear();

            if (!VeltaRo_Globals.LSPDFRFound && VeltaRo_Globals.LSPDFRErrorCode != 4)
            {
                //If File Path Does Not Exists.
                Info = new StringBuilder();

                Info.Append("Name: LSPDFR Game");
                Info.AppendLine();
                Info.Append("LSPDFR Not Found!");
                Info.AppendLine();
                Info.Append("Please Relocate your GTA V Location and Refresh");
                Info.AppendLine();

                txtSource.Text = Info.ToString();
                Info.Clear();
            }
        } // End of LSPDFR Hover

        private void Canvas_DragOver(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Hover Event: Add Files.
        /// </summary>
        private void Canvas_DragEnter(object sender, DragEventArgs e)
        {
            // Swaps the drop area to its highlighted image. BeginInit and EndInit bracket the
            // UriSource assignment, so the image loads once, after all its properties are set.
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new Uri("Images/add Files Highlighted.png", UriKind.Relative);
            logo.EndInit();
            DragDropCanvasPO.Source = logo;
        }

        /// <summary>
        /// Hover Event: Leave Add Files.
        /// </summary>
        private void Canvas_DragLeave(object sender, DragEventArgs e)
        {
            // Restores the normal drop-area image; Canvas_Drop sets the same image again after
            // handling a drop.
            BitmapImage logo = new BitmapImage();
            logo.BeginInit();
            logo.UriSource = new Uri("Images/add Files.png", UriKind.RelativeOrAbsolute);
            logo.EndInit();
            DragDropCanvasPO.Source = logo;
        }

        #endregion Hover Events

        #region Drop Events

        /// <summary>
        /// Drop: Drop Files in Window.
        /// </summary>
        private void Canvas_Drop(object sender, DragEventArgs e)
        {
            // Any exception thrown while reading the drop, zipping, extracting or running
            // SmartInstaller lands in the catch below. The catch posts StatusError and shows a
            // retry message. Files already extracted stay where they were written.
            try
            {
                // Delay wait.
                Thread.Sleep(50);

                // Set Data Retrieval.
                InstallStatus = SmartInstallerStatus.StatusInstallerStart;
                // Every status change is shown the same way: set InstallStatus, then call
                // ReturnInstallerStatus, which appends one row to CurrentProcess and sleeps 100
                // ms.
                ReturnInstallerStatus();

                // The timer starts before the checks below, so on an early return it keeps
                // counting. After 90 one-second ticks it stops itself, and it reports a timeout
                // only if the status is not one of the end states listed in
                // SmartInstallTimeoutAbort_Timer.
                SmartInstallerTimeoutAbort.Start();


                // Clear List.
                TestFolderLocations.Clear();
                // Per-drop state. The entry list and the extension counters start empty, so the
                // summary and name detection describe only this drop.
                FilesExtractedToLocation.Clear();

                //Clear Counters
                DLLFiles = 0;
                ASIFiles = 0;
                INIFiles = 0;
                WAVFiles = 0;
                OtherFiles = 0;

                // Only file-drop data is handled. Any other data skips the whole block, including
                // the image reset at its end.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    LoadingICON.Visibility = Visibility.Visible;
                    InstallStatus = SmartInstallerStatus.StatusThinking;
                    ReturnInstallerStatus();

                    // Clear Lists
                    GetModToInstall.Clear();
                    GetModFolderCurrentToInstall.Clear();
                    GetNumberOfFilesPerFolder.Clear();
                    GetModFileCurrentToInstall.Clear();
                    SmartCheckerVerified = false;
                    WhichFolderToInstallTo = "";

                    // The first checked box picks the destination under the game directory.
                    // Example: GetCurrentGTAVDirectory "D:\Game" with the plugin box checked gives
                    // "D:\Game\Plugins\". The Checked handlers keep at most one box ticked, but
                    // all three can be clear.
                    if (MainModCheckbox.IsChecked == true)
                    {
                        WhichFolderToInstallTo = VeltaRo_Globals.GetCurrentGTAVDirectory + @"\";
                    }
                    else if (PluginCheckbox.IsChecked == true)
                    {
                        WhichFolderToInstallTo = VeltaRo_Globals.GetCurrentGTAVDirectory + @"\Plugins\";
                    }
                    else if (CalloutCheckbox.IsChecked == true)
                    {
                        WhichFolderToInstallTo = VeltaRo_Globals.GetCurrentGTAVDirectory + @"\Plugins\LSPDFR\";
                    }
                    else
                    {
                        // With no box ticked the drop stops here. The message is shown, and
                        // StatusError, through ReturnInstallerStatus, starts the cleanup timer.
                        ErrorDisplayGlobals.ErrorToDisplay = "At Least One Checkbox needs to be checked.";
                        ErrorDisplayGlobals.IsMessageError = true;
                        DisplayMessage();
                        InstallStatus = SmartInstallerStatus.StatusError;
                        ReturnInstallerStatus();

                        return;
                    }

                    // Set From Location
                    ErrorDisplayGlobals.fromLocation = WhichFolderToInstallTo;

                    // Retrieve Data
                    string[] Files = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Counts the entries extracted from this drop. StatusFilesMoved prints this
                    // count and AutoDetectName divides by it.
                    FilesMovedCounter = 0;

                    // Start Moving Files
                    InstallStatus = SmartInstallerStatus.StatusFileMoveStart;
                    ReturnInstallerStatus();

                    // We Can use this List to Add Multiple dragged Data.
                    // For Now we can set requirement that only one File can be dragged over
                    // (A Folder Mod is okay.)
                    if (Files.Length != 0 && Files.Length < 2)
                    {
                        // Only a drop of exactly one item reaches this loop. With two or more
                        // items nothing is extracted, the status rows stay, and because the status
                        // is still StatusFileMoveStart, the abort timer later reports a timeout.
                        foreach (String file in Files)
                        {
                            // Pauses 150 ms on the UI thread before the item is processed.
                            Thread.Sleep(150);
                            // Create Full Zip File of Folder
                            // Set the Variable to Create a Zip File
                            if (!Directory.Exists(VeltaRo_Globals.RecentInstallationZipLocation))
                            {
                                Directory.CreateDirectory(VeltaRo_Globals.RecentInstallationZipLocation);
                            }
                            // The dropped path is used as a directory: dropping a single file
                            // makes CreateFromDirectory throw, and the catch below reports it.
                            // Entry names are paths relative to the dropped folder and do not
                            // include the folder's own name.
                            string Zip = VeltaRo_Globals.RecentInstallationZipLocation + "TempTest.zip";
                            // The temporary archive is rebuilt for every drop. An existing
                            // TempTest.zip is deleted first because ZipFile.CreateFromDirectory
                            // throws IOException when the archive file already exists.
                            if (File.Exists(Zip))
                            {
                                File.Delete(Zip);
                            }

                            // Create Zip File
                            ZipFile.CreateFromDirectory(file, Zip);

                            // Zip File Folder Created.
                            InstallStatus = SmartInstallerStatus.StatusZipFileCreated;
                            ReturnInstallerStatus();

                            // Extract Zip File
                            using (ZipArchive archive = ZipFile.OpenRead(Zip))
                            {
                                // The archive is reread rather than walking the folder again. Each
                                // entry is placed at its relative path under
                                // WhichFolderToInstallTo, and the order of entries decides which
                                // extract overwrites which.
                                foreach (ZipArchiveEntry entry in archive.Entries)
                                {
                                    // ZipArchiveEntry.ToString returns the entry's FullName, so
                                    // the list holds relative paths. AutoDetectName later splits
                                    // them on '/'.
                                    FilesExtractedToLocation.Add(entry.ToString());
                                    string EntryName = entry.ToString();
                                    // Only the first matching test counts, and it looks anywhere
                                    // in the entry path. "tool.dll.config" counts as DLL,
                                    // "settings.ini" as INI and "notes.txt" as other.
                                    if (EntryName.Contains(".dll"))
                                    {
                                        DLLFiles++;
                                    }
                                    else if (EntryName.Contains(".asi"))
                                    {
                                        ASIFiles++;
                                    }
                                    else if (EntryName.Contains(".ini"))
                                    {
                                        INIFiles++;
                                    }
                                    else if (EntryName.Contains(".wav"))
                                    {
                                        WAVFiles++;
                                    }
                                    else
                                    {
                                        OtherFiles++;
                                    }
                                    // Create Extracted File Location
                                    string extractPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(WhichFolderToInstallTo, entry.FullName));
                                    //Create Directory if Needed.
                                    string[] PathParts = extractPath.Split('\\');
                                    // Entries land under WhichFolderToInstallTo at their path
                                    // inside the dropped folder; GetFullPath turns the zip
                                    // separators into backslashes. The loop below then creates
                                    // each parent in turn. For "C:\Games\GTA\mods\a.dll" it checks
                                    // "C:\", "C:\Games\", "C:\Games\GTA\" and
                                    // "C:\Games\GTA\mods\". The last segment, the file name, is
                                    // never added.
                                    int PartIndex = 0;
                                    string FolderCreate = "";
                                    foreach (string PathPart in PathParts)
                                    {
                                        if (PartIndex < (PathParts.Length - 1))
                                        {
                                            if (FolderCreate == "")
                                            {
                                                FolderCreate = PathPart + "\\";
                                            }
                                            else
                                            {
                                                FolderCreate = FolderCreate + PathPart + "\\";
                                            }
                                        }
                                        PartIndex++;
                                        // On the final pass PartIndex is past the last parent, so
                                        // FolderCreate still names that parent and the existence
                                        // check repeats on a folder that now exists.
                                        if (!Directory.Exists(FolderCreate))
                                        {
                                            Directory.CreateDirectory(FolderCreate);
                                        }
                                    }

                                    // Check to see if Install File already exists. If so delete it.
                                    if (File.Exists(extractPath))
                                    {
                                        // The delete is required because ExtractToFile without the
                                        // overwrite argument throws IOException when the target
                                        // exists. This is how a dropped mod replaces same-named
                                        // files.
                                        File.Delete(extractPath);
                                    }

                                    // Extract Zip File
                                    entry.ExtractToFile(extractPath);

                                    // File Extraction Complete. 
                                    FilesMovedCounter++;
                                }
                            }
                            // AutoDetectName reads the entry list and counters filled above. A
                            // folder with no files or subfolders leaves the list empty, so its
                            // indexing throws and the catch below reports the drop as failed.
                            AutoDetectName();
                            AutoNameDetect.Content = AutoDetectedName;
                            // Install Complete
                            InstallStatus = SmartInstallerStatus.StatusZipFileExtractSuccessfully;
                            // These five statuses are posted back to back. Each call sleeps 100 ms
                            // on the UI thread, so about half a second passes before the summary
                            // box appears.
                            ReturnInstallerStatus();

                            // Display Files Moved
                            InstallStatus = SmartInstallerStatus.StatusFilesMoved;
                            ReturnInstallerStatus();

                            // Done Moving Files.
                            InstallStatus = SmartInstallerStatus.StatusFileMoveEnd;
                            ReturnInstallerStatus();

                            // Install Npte Files
                            InstallStatus = SmartInstallerStatus.StatusFilesInstalled;
                            ReturnInstallerStatus();

                            // Install Complete
                            InstallStatus = SmartInstallerStatus.StatusCompletedInstalled;
                            ReturnInstallerStatus();

                            // Extraction counts as finished: the abort countdown stops and is
                            // refilled, and the cleanup countdown starts. Cleanup clears the
                            // status list about ten ticks later, even if SmartInstaller below is
                            // still waiting for an answer.
                            SmartInstallerTimeoutAbort.Stop();
                            SmartInstallerCleanUpTimeoutAbort = 90;
                            SmartInstallerCleanUp.Start();

                            
                            if (FilesExtractedToLocation.Count > 0)
                            {
                                FilesExtractedToLocation.Sort();
                                StringBuilder ListFiles = new StringBuilder();
                                // One line per counter. For example, 2 .dll, 0 .asi, 1 .ini, 0
                                // .wav and 3 other entries give five lines from "2 .DLL Files
                                // Installed" to "3 Other Files Installed". The box is modal, so
                                // the readme pass below starts only after it is closed.
                                ListFiles.Append(DLLFiles.ToString() + " .DLL Files Installed");
                                ListFiles.AppendLine();
                                ListFiles.Append(ASIFiles.ToString() + " .ASI Files Installed");
                                ListFiles.AppendLine();
                                ListFiles.Append(INIFiles.ToString() + " .INI Files Installed");
                                ListFiles.AppendLine();
                                ListFiles.Append(WAVFiles.ToString() + " .WAV Files Installed");
                                ListFiles.AppendLine();
                                ListFiles.Append(OtherFiles.ToString() + " Other Files Installed");
                                ListFiles.AppendLine();
                                MessageBox.Show(ListFiles.ToString());
                                ListFiles.Clear();
                            }

                            // The readme pass starts in the dropped folder, which is also the
                            // source InstallMod copies from into WhichFolderToInstallTo. Each drop
                            // waits the full count with no earlier answer standing.
                            SmartInstallerReadMeChecker = file;
                            // Index 0 of both lists pairs this source folder with the checkbox
                            // destination.
                            GetModFolderCurrentToInstall.Add(file);
                            GetModToInstall.Add(WhichFolderToInstallTo);
                            SmartInstallerControlTimerTimeout = 30;
                            // Cleared so that a directory change accepted during an earlier drop
                            // is not applied to this one by SmartInstallControl_Timer.
                            ErrorDisplayGlobals.DidDirectoryChange = false;
                            SmartInstaller();
                        }
                    }
                    // End of Foreach Files

                    //Reset Main Window Drop Files
                    BitmapImage logo = new BitmapImage();
                    // The drop area gets its normal image back after every file drop that passes
                    // the checkbox test without an exception, whether or not an item was
                    // installed.
                    logo.BeginInit();
                    logo.UriSource = new Uri("Images/add Files.png", UriKind.RelativeOrAbsolute);
                    logo.EndInit();
                    DragDropCanvasPO.Source = logo;
                } // End of Get Data File Events
            }
            catch (Exception)
            {
                InstallStatus = SmartInstallerStatus.StatusError;
                ReturnInstallerStatus();
                // If a message window is already open, the text is queued: one entry goes into
                // each of the three queue lists, with the flags stored as strings. Otherwise the
                // text is set directly. DisplayMessage then opens a window only when none is
                // showing.
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.QueueList.Add("There was an issue with retaining the data that was dragged over. Please try again. If the problem persist contact Fendanor Bound.");
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("false");
                    ErrorDisplayGlobals.IsInstallNotificationQueue.Add("false");
                }
                else
                {
                    ErrorDisplayGlobals.ErrorToDisplay = "There was an issue with retaining the data that was dragged over. Please try again. If the problem persist contact Fendanor Bound.";
                    ErrorDisplayGlobals.IsMessageError = false;
                    ErrorDisplayGlobals.IsInstallNotification = false;
                }
                DisplayMessage();
            }
            // End of Catch
        } // End of Drop Files

        /// <summary>
        /// Create XML File for the Installer.
        /// </summary>
        private void CreateInstallXMLFile()
        {
            // Create File Name.
            if (!Directory.Exists(VeltaRo_Globals.RecentInstallationsLocation))
            {
                // Records live in RecentInstallationsLocation, created on first use; the history
                // view lists the same folder.
                Directory.CreateDirectory(VeltaRo_Globals.RecentInstallationsLocation);
            }
            // The record name comes from InstallXMLName, which InstallMod sets from the last .dll
            // or .asi file, minus its extension. If no such file was found, the name from an
            // earlier install is reused. Example: "MyMod" gives LastXmlCreated "<records
            // folder>MyMod" and the file "<records folder>MyMod.xml". Folder and name are joined
            // directly, just as ReadInstallFilesXML joins them when opening a record.
            String XmlFileLocation = VeltaRo_Globals.RecentInstallationsLocation +
                InstallXMLName.Replace(".dll", ".xml");
            // LastXmlCreated is captured before the ".xml" suffix is appended; AddInstalledFilesToXML adds
            // ".xml" itself.
            LastXmlCreated = XmlFileLocation;
            if (!XmlFileLocation.Contains(".xml"))
            {
                XmlFileLocation = XmlFileLocation + ".xml";
            }

            // Write to XML File

            XmlTextWriter writer = new XmlTextWriter(XmlFileLocation, System.Text.Encoding.UTF8);
            // The declaration written here contains '?', which is how ReadInstallFilesXML skips
            // it. Indented output puts each element on its own line, and that line-based reader
            // relies on it.
            writer.WriteStartDocument(true);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartElement("InstalledFiles");
            
            // Make New Create Node.
            createMultiNode(VeltaRo_Globals.GetCurrentGTAVDirectory, VeltaRo_Globals.GetCurrentOpenIVLocation,
                VeltaRo_Globals.GetCurrentRagePluginHookLocation, VeltaRo_Globals.ScriptHookVExeLocation,
                VeltaRo_Globals.LSPDFRExeLocation, writer);

            writer.WriteEndElement();

            writer.WriteEndDocument();
            // Closing flushes and releases the file before AddInstalledFilesToXML loads it into an
            // XmlDocument.
            writer.Close();
            AddInstalledFilesToXML();
        }

        /// <summary>
        /// Creates a Node for the XML Folder. This should not be used. This is for One mod only.
        /// That might be okay later on. This is for when Different Types of Mods are installed.
        /// This is from Left over Code.
        /// </summary>
        /// <param name="GTAVFolder"></param>
        /// <param name="OpenIVFile"></param>
        /// <param name="RagePluginHook"></param>
        /// <param name="ScriptHookV"></param>
        /// <param name="LSPDFR"></param>
        /// <param name="writer"></param>
        private void createNode(String GTAVFolder, String OpenIVFile, string RagePluginHook, String ScriptHookV, String LSPDFR, XmlTextWriter writer)
        {
            // Write Date Installed
            writer.WriteStartElement("Date Installed");
            writer.WriteString(DateTime.Now.ToString());
            writer.WriteEndElement();

            // Write Files That are being installed.
            int ModIndex = 0;
            int FileIndex = 0;
            int NumberOfFiles = 0;
            foreach (string Mod in GetModToInstall)
            {
                int i = 0;
                int FilesInFolder = GetNumberOfFilesPerFolder[ModIndex];

                while (FilesInFolder > i)
                {
                    String GetFileName = GetModFileCurrentToInstall[FileIndex];
                    String[] CurrentFileParts = GetModFileCurrentToInstall[FileIndex].Split('\\');
                    int LastIndex = CurrentFileParts.Length - 1;
                    String FileName = CurrentFileParts[LastIndex];
                    writer.WriteStartElement(Mod);
                    writer.WriteString(FileName);
                    writer.WriteEndElement();

                    NumberOfFiles++;
                    i++;
                    FileIndex++;
                }
                ModIndex++;
            }
        }

        /// <summary>
        /// Reopens the record just written and lists installed files under each destination
        /// element. Destination n is found as InstalledFiles/DirectoryInstall n, the numbering
        /// createMultiNode used, because both walk GetModToInstall from index 0. Destinations whose
        /// element is missing are skipped.
        /// </summary>
        private void AddInstalledFilesToXML()
        {
            // Rebuilds the path CreateInstallXMLFile wrote: LastXmlCreated "<folder>MyMod" gives
            // "<folder>MyMod.xml".
            String CreateFilePath = LastXmlCreated + ".xml";

            if (File.Exists(CreateFilePath))
            {
            }
            // Create the XmlDocument.
            XmlDocument doc = new XmlDocument();
            doc.Load(CreateFilePath);

            int ModIndex = 0;
            int XmlDirInstall = 0;
            foreach (string Mod in GetModToInstall)
            {
                // The folders stand under the record's InstalledFiles root.
                XmlElement root = (XmlElement)doc.SelectSingleNode("InstalledFiles/DirectoryInstall" + XmlDirInstall);
                if (root != null)
                {
                    if (root.ToString() != "")
                    {
                        int FilesInFolder = GetNumberOfFilesPerFolder[ModIndex];
                        foreach (string Mods in GetModFileCurrentToInstall)
                        {
                            // A file is listed under a destination only when its full path text
                            // contains the destination text. Example: destination "D:\Game\"
                            // matches "D:\Game\Mods\a.dll" but not "E:\Drop\a.dll".
                            if (Mods.Contains(Mod))
                            {
                                // Create the FileInstalled element.
                                XmlElement FileInstalled = doc.CreateElement("FileInstalled");

                                FileInstalled.InnerText = Mods;

                                // Add the new element to the end of the children of the root element.
                                root.AppendChild(FileInstalled);
                            }
                        }
                    }
                }
                ModIndex++;
                XmlDirInstall++;
            }
            // Save rewrites the file. Each DirectoryInstall element that gained children now mixes
            // its folder text with FileInstalled elements, so the writer keeps that element's
            // content on one line. ReadInstallFilesXML splits exactly that line shape.
            doc.Save(CreateFilePath);
        }

        /// <summary>
        /// Writes the record body. DateInstalled holds the current time in the current culture's
        /// format. It is followed by DirectoryInstall0, DirectoryInstall1 and so on, each holding
        /// one destination path in GetModToInstall order.
        /// </summary>
        private void createMultiNode(String GTAVFolder, String OpenIVFile, string RagePluginHook, String ScriptHookV, String LSPDFR, XmlTextWriter writer)
        {
            // Write Date Installed
            writer.WriteStartElement("DateInstalled");
            writer.WriteString(DateTime.Now.ToString());
            writer.WriteEndElement();

            // Write Files That are being installed.
            int ModIndex = 0;
            foreach (string Mod in GetModToInstall)
            {
                writer.WriteStartElement("DirectoryInstall" + ModIndex);
                writer.WriteString(Mod);
                writer.WriteEndElement();
                ModIndex++;
            }
        }

        #endregion Drop Events

        private void DragDropCanvasPO_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void MainModCheckbox_MouseEnter(object sender, MouseEventArgs e)
        {
            StringBuilder Answer = new StringBuilder();

            Answer.Append("This is for any mod that will be installed in the main GTA V Directory.");
            Answer.AppendLine();
            Answer.AppendLine();
            Answer.Append("If a mod has GTA V Folder then check this and drag the entire mod's GTA V Folder.");

            txtSource.Text = Answer.ToString();
        }

        /// <summary>
        /// Checking one destination box unchecks the other two, and unchecking raises no Checked
        /// event. The three boxes therefore act like a radio group that can still end up all clear,
        /// and Canvas_Drop rejects a drop in that state.
        /// </summary>
        private void MainModCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            if (PluginCheckbox.IsChecked == true)
            {
                PluginCheckbox.IsChecked = false;
            }
            if (CalloutCheckbox.IsChecked == true)
            {
                CalloutCheckbox.IsChecked = false;
            }
        }

        /// <summary>
        /// Same exclusion rule as MainModCheckbox_Checked, for the plugin destination.
        /// </summary>
        private void PluginCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            if (MainModCheckbox.IsChecked == true)
            {
                MainModCheckbox.IsChecked = false;
            }
            if (CalloutCheckbox.IsChecked == true)
            {
                CalloutCheckbox.IsChecked = false;
            }
        }

        /// <summary>
        /// Same exclusion rule, for the callout destination.
        /// </summary>
        private void CalloutCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            if (MainModCheckbox.IsChecked == true)
            {
                MainModCheckbox.IsChecked = false;
            }
            if (PluginCheckbox.IsChecked == true)
            {
                PluginCheckbox.IsChecked = false;
            }
        }

        private void InstallWarning_MouseEnter(object sender, MouseEventArgs e)
        {
            txtSource.Text = "Dragging and dropping files into the system will overwrite any existing files! Use this feature at your own discretion!";
        }

        private void PluginCheckbox_MouseEnter(object sender, MouseEventArgs e)
        {
            txtSource.Text = "This is for any mod that will be installed in the Plugins folder inside the main GTA V Directory.";
        }

        private void CalloutCheckbox_MouseEnter(object sender, MouseEventArgs e)
        {
            txtSource.Text = "This is for any mod that will be installed in the LSPDFR folder inside Plugins inside the main GTA V Directory.";
        }

        /// <summary>
        /// Called once, from the constructor. Each call adds another handler with +=, unlike
        /// Initializing, which detaches the ping handler before attaching it. All three timers tick
        /// once per second.
        /// </summary>
        private void SettingTheTimers()
        {
            SmartInstallerControlTimer.Tick += new EventHandler(SmartInstallControl_Timer);
            SmartInstallerControlTimer.Interval = new TimeSpan(0, 0, 1);

            SmartInstallerCleanUp.Tick += new EventHandler(SmartInstallCleanUp_Timer);
            SmartInstallerCleanUp.Interval = new TimeSpan(0, 0, 1);

            SmartInstallerTimeoutAbort.Tick += new EventHandler(SmartInstallTimeoutAbort_Timer);
            SmartInstallerTimeoutAbort.Interval = new TimeSpan(0, 0, 1);
        }

        #endregion Mouse Events

        private void FirstTimeLoginChecker()
        {
            // The result decides whether the disclaimer check runs. This happens before
            // InitializeComponent, so no control is touched here.
            VeltaRo_Globals.SecurityCheck();

            if (VeltaRo_Globals.SecurityCheckerPassed)
            {
                // Security Checker Verified and returned True.
            }
            else
            {
                // Security Checker Not Verified and returned False.
                File_Installer.File_Installer_Globals.DisclaimerCheck();
            }
        }

        /// <summary>
        /// MainWindow
        /// This Prevents the program from Opening 2 instances.
        /// </summary>
        private void OneAtATime()
        {
            bool singleInstance;
            // Asking for initial ownership of the named mutex reports whether another process
            // already holds it. The mutex is kept in a static field, so its handle stays
            // referenced while the program runs.
            mutex = new Mutex(true, "VeltaRo", out singleInstance);
            if (!singleInstance)
            {
                // Current Instance is Already Open.
                VeltaRo_Globals.ErrorMessage = "VeltaRo is already running!";
                App.Current.Shutdown();
            }
        }

        /// <summary>
        /// MainWindow
        /// Initialize
        /// </summary>
        private void Initializing()
        {
            // An exception anywhere below is logged and stored in ErrorMessage, and it ends the
            // rest of the setup. The ping timer may already be running by then.
            try
            {
                // Check Security First!!!
                SecurityChecker();

                // Set Public Strings.
                VeltaRo_Globals.SettingTheVariables();
                
                // Detaching before attaching keeps a single handler, since RefreshData runs this
                // method again. The ping interval is 500 ms.
                InternetPing.Tick -= InternetPing_Timer;
                InternetPing.Tick += new EventHandler(InternetPing_Timer);
                InternetPing.Interval = new TimeSpan(0, 0, 0, 0, 500);
                InternetPing.Start();

                // Only a returning user with a completed disclaimer gets paths, versions and
                // status loaded. A first-time user with a completed disclaimer gets the prompt in
                // the else branch, and without a completed disclaimer nothing more happens here.
                if (!File_Installer.File_Installer_Globals.IsFirstTimeLogin)
                {
                    if (Disclaimer_Globals.CompletedDisclaimer)
                    {
                        //Initialize Variables
                        VeltaRo_Globals.CheckFileExistence();

                        //Set Files to Reflect Current Code.
                        if (VeltaRo_Globals.GetCurrentGTAVDirectory != null ||
                            VeltaRo_Globals.GetCurrentGTAVDirectory != "N/A")
                        {
                            GTAVDirect.Content = VeltaRo_Globals.GetCurrentGTAVDirectory;
                        }
                        if (VeltaRo_Globals.GetCurrentOpenIVLocation != null ||
                            VeltaRo_Globals.GetCurrentOpenIVLocation != "N/A")
                        {
                            OPENIVDirect.Content = VeltaRo_Globals.OpenIVLocation;
                        }
                        if (VeltaRo_Globals.GetCurrentRagePluginHookLocation != null ||
                            VeltaRo_Globals.GetCurrentRagePluginHookLocation != "N/A")
                        {
                            RagepluginhookVDirect.Content = VeltaRo_Globals.GetCurrentRagePluginHookLocation;
                        }
                        if (VeltaRo_Globals.GetCurrentScriptHookVLocation != null ||
                            VeltaRo_Globals.GetCurrentScriptHookVLocation != "N/A")
                        {
                            ScriptHookVVDirect.Content = VeltaRo_Globals.GetCurrentScriptHookVLocation;
                        }
                        if (VeltaRo_Globals.GetCurrentLSPDFRLocation != null ||
                            VeltaRo_Globals.GetCurrentLSPDFRLocation != "N/A")
                        {
                            LSPDFRVDirect.Content = VeltaRo_Globals.GetCurrentLSPDFRLocation;
                        }

                        //Initialize Variables
                        if (VeltaRo_Globals.FileLocationList.Count > 0 && VeltaRo_Globals.FileLocationList.Count < 2)
                        {
                            // A FileLocationList with exactly one entry replaces both the game
                            // directory and its label. With zero entries, or two or more, the
                            // directory stays as set above.
                            GTAVDirect.Content = VeltaRo_Globals.FileLocationList[0];
                            VeltaRo_Globals.GetCurrentGTAVDirectory = VeltaRo_Globals.FileLocationList[0];
                        }

                        // Read Version's
                        VeltaRo_Globals.ReadExeVersion();
                        // After ReadExeVersion, each version label is filled only when its exe
                        // exists and shows "N/A" otherwise. The supported-version labels are set
                        // only in the found case and otherwise keep their previous content.
                        if (File.Exists(VeltaRo_Globals.GTAVExeLocation))
                        {
                            GTAVVersion.Content = VeltaRo_Globals.GTAVversion;
                        }
                        else
                        {
                            GTAVVersion.Content = "N/A";
                        }
                        if (File.Exists(VeltaRo_Globals.OpenIVExeLocation))
                        {
                            OpenIVVersion.Content = VeltaRo_Globals.OpenIVversion;
                            OpenIVSupportedVersion.Content = VeltaRo_Globals.OpenIVSupportedVersion;
                        }
                        else
                        {
                            OpenIVVersion.Content = "N/A";
                        }
                        if (File.Exists(VeltaRo_Globals.RPHExeLocation))
                        {
                            RPHVersion.Content = VeltaRo_Globals.RPHversion;
                            RPHSupportedVersion.Content = VeltaRo_Globals.RPHSupportedVersion;
                        }
                        else
                        {
                            RPHVersion.Content = "N/A";
                        }
                        if (File.Exists(VeltaRo_Globals.ScriptHookVExeLocation))
                        {
                            ScriptHookVVersion.Content = VeltaRo_Globals.ScriptHookVversion;
                            ScriptHookVSupportedVersion.Content = VeltaRo_Globals.ScriptHookVSupportedVersion;
                        }
                        else
                        {
                            ScriptHookVVersion.Content = "N/A";
                        }
                        if (File.Exists(VeltaRo_Globals.LSPDFRExeLocation))
                        {
                            LSPDFRVersion.Content = VeltaRo_Globals.LSPDFRversion;
                            LSPDFRSupportedVersion.Content = VeltaRo_Globals.LSPDFRSupportedVersion;
                        }
                        else
                        {
                            LSPDFRVersion.Content = "N/A";
                        }

                        // CheckVersions runs before the status pass. GetFilesFound ends in
                        // CheckStatus and CheckErrorStatus, which set the border colours and
                        // suggestions, and CheckCleared finally shows the General view.
                        VeltaRo_Globals.CheckVersions();

                        // Check Mod Status.
                        CheckUptoDateStatus();

                        // Update the Mods Found.
                        GetFilesFound();

                        // Clear List
                        CheckCleared();
                    }
                }
                else
                {
                    // First-time path. The event is logged and a message window asks for the
                    // directories; no file counts or versions are loaded.
                    if (Disclaimer_Globals.CompletedDisclaimer)
                    {
                        //Setting Up like there was no Settings File at all.
                        VeltaRo_Globals.GetException = "First Time Login";
                        VeltaRo_Globals.Logger();
                        ErrorDisplayGlobals.ErrorToDisplay = "Please find all of your directories before starting.";
                        var DisplayWindow = new ErrorDisplay.MainWindow();
                        DisplayWindow.Show();
                        DisplayWindow.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                VeltaRo_Globals.GetException = ex.ToString();
                VeltaRo_Globals.Logger();
                VeltaRo_Globals.ErrorMessage = ex.ToString();
            }
        } // End of Initializing

        #region Start Events

        /// <summary>
        /// MainWindow_Start
        /// Checks to see if Security Succeeded.
        /// </summary>
        private void SecurityChecker()
        {
            // Check FIles
            File_Installer.File_Installer_Globals.SecurityCheck();

            // Check Disclaimer
            if (Disclaimer_Globals.IsFirstTimeLogin)
            {
                // The window stays hidden until the disclaimer is completed; closing the terms
                // window after accepting runs CheckCleared, which makes it visible again.
                if (Disclaimer_Globals.CompletedDisclaimer == false)
                {
                    VeltaRo_Main.Visibility = Visibility.Hidden;
                    // Every disclaimer window already open gets the close handler; a window opened
                    // after this loop does not.
                    foreach (Disclaimer.MainWindow TermsWindow in Application.Current.Windows.OfType<Disclaimer.MainWindow>())
                    {
                        TermsWindow.Closed += (ClosedSender, ClosedArgs) =>
                        {
                            if (Disclaimer_Globals.CompletedDisclaimer)
                            {
                                CheckCleared();
                            }
                        };
                    }
                }
            }
            // No First Time Login Creation.
            else
            {
                // Not the first time logging in and Not Completed Disclaimer = Kill Program.
                if (VeltaRo_Globals.CompletedDisclaimer == false)
                {
                    // A returning user whose stored disclaimer flag is false gets an error text
                    // and a shutdown request.
                    VeltaRo_Globals.ErrorMessage = "There is an issue with your Security File! " +
                      "If the problem persists contact Fendanor Bound";
                    App.Current.Shutdown();
                }
            }
        } // End of Security

        /// <summary>
        /// MainWindow_Start
        /// Display UI XAML.
        /// </summary>
        public void CheckCleared()
        {
            // Clear Start View
            VeltaRo_Main.Visibility = Visibility.Visible;
            // Resets the layout to the General view. InstallHistoryView is not changed here.
            General.Visibility = Visibility.Visible;
            FileLocations.Visibility = Visibility.Collapsed;
            MainGameView.Visibility = Visibility.Collapsed;
            MainModsView.Visibility = Visibility.Collapsed;
            PluginsView.Visibility = Visibility.Collapsed;
            CalloutsView.Visibility = Visibility.Collapsed;
            AddMods.Visibility = Visibility.Collapsed;
        } // End of Startup 

        #endregion Start Events

        #region Refresh Events

        /// <summary>
        /// MainWindow
        /// Refresh Data Method.
        /// </summary>
        private void RefreshData()
        {
            //Initialize Variables Again.
            Initializing();

            // Check Mod Status.
            CheckUptoDateStatus();

            // Update the Mods Found.
            GetFilesFound();

            // Check Statuses.
            // This only checks red or other colors.
            CheckStatus();
        } // End of Refreshing Data Method.

        /// <summary>
        /// MainWindow
        /// First Load Up Refresh
        /// </summary>
        private void FirstTimeRefresh()
        {
        } // End of First Time Refresh.

        #endregion Refresh Events

        #region Navigational Events

        private void PowerBtn_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        #region File Locations

        /// <summary>
        /// Button: Search for GTAV Directory Folder and Save.
        /// </summary>
        private void SearchDirect_Click(object sender, RoutedEventArgs e)
        {
            string FilePath = "";

            // The folder picker comes from Windows Forms. Only OK changes anything: the label and
            // global path are updated, CreateXMLFile stores the locations, and the file counts and
            // status colours are recomputed.
            System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = folderDlg.SelectedPath;

                GTAVDirect.Content = FilePath;
                VeltaRo_Globals.GetCurrentGTAVDirectory = FilePath;
                VeltaRo_Globals.CreateXMLFile();

                GetFilesFound();
            }
        } // End of Searching for GTAV Folder

        /// <summary>
        /// Button: Search for OpenIV Directory Folder and Save.
        /// </summary>
        private void SearchOPENIV_Click(object sender, RoutedEventArgs e)
        {
            string FilePath = "";

            System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            // Same flow as SearchDirect_Click, for the OpenIV location, but without recomputing
            // file counts.
            if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = folderDlg.SelectedPath;

                OPENIVDirect.Content = FilePath;
                VeltaRo_Globals.GetCurrentOpenIVLocation = FilePath;
                VeltaRo_Globals.CreateXMLFile();
            }
        } // End of Searching for OpenIV Folder

        /// <summary>
        /// Button: Search for RagePluginHook Directory Folder and Save.
        /// </summary>
        private void SearchRagePluginHook_Click(object sender, RoutedEventArgs e)
        {
            string FilePath = "";

            System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            // Same flow for the RagePluginHook location, also without recomputing file counts.
            if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePath = folderDlg.SelectedPath;

                RagepluginhookVDirect.Content = FilePath;
                VeltaRo_Globals.GetCurrentRagePluginHookLocation = FilePath;
                VeltaRo_Globals.CreateXMLFile();
            }
        } // End of Searching for RagePluginHook Folder

        #endregion File Locations

        /// <summary>
        /// MainWindow
        /// General New Event Initialization for Buttons with similar goals.
        /// Such as ChangeView Buttons.
        /// </summary>
        private void ButtonNav_Click(object sender, RoutedEventArgs e)
        {
            // Each navigation button is identified by its Name. The named view becomes visible and
            // the others collapse, and any unlisted name returns to General. OpenAddPlugins also
            // ticks the main-mod box, which clears the other two, and posts StatusWaitingForMod.
            Button ButtonClicked = sender as Button;
            String ButtonName = ButtonClicked.Name;

            switch (ButtonName)
            {
                case "OpenAddPlugins":
                    AddMods.Visibility = Visibility.Visible;
                    General.Visibility = Visibility.Collapsed;
                    MainGameView.Visibility = Visibility.Collapsed;
                    MainModsView.Visibility = Visibility.Collapsed;
                    PluginsView.Visibility = Visibility.Collapsed;
                    CalloutsView.Visibility = Visibility.Collapsed;
                    FileLocations.Visibility = Visibility.Collapsed;
                    MainModCheckbox.IsChecked = true;
                    InstallStatus = SmartInstallerStatus.StatusWaitingForMod;
                    ReturnInstallerStatus();
                    break;
                case "InstallHistory":
                    InstallHistoryView.Visibility = Visibility.Visible;
                    AddMods.Visibility = Visibility.Collapsed;
                    General.Visibility = Visibility.Collapsed;
                    MainGameView.Visibility = Visibility.Collapsed;
                    MainModsView.Visibility = Visibility.Collapsed;
                    PluginsView.Visibility = Visibility.Collapsed;
                    CalloutsView.Visibility = Visibility.Collapsed;
                    FileLocations.Visibility = Visibility.Collapsed;
                    break;
                default:
                    General.Visibility = Visibility.Visible;
                    FileLocations.Visibility = Visibility.Collapsed;
                    MainGameView.Visibility = Visibility.Collapsed;
                    MainModsView.Visibility = Visibility.Collapsed;
                    PluginsView.Visibility = Visibility.Collapsed;
                    CalloutsView.Visibility = Visibility.Collapsed;
                    AddMods.Visibility = Visibility.Collapsed;
                    InstallHistoryView.Visibility = Visibility.Collapsed;
                    break;
            }
        } // End of ChangeView Buttons.

        /// <summary>
        /// General: Menu Bar
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Menu items are dispatched by Name, like ButtonNav_Click; an item with no name does
            // nothing. Every case here collapses every other view, InstallHistoryView included.
            MenuItem MenuItemClicked = sender as MenuItem;
            String ButtonName = MenuItemClicked.Name;


            if (ButtonName != null && ButtonName != "")
            {
                switch (ButtonName)
                {
                    case "GeneralMenu":
                        General.Visibility = Visibility.Visible;
                        FileLocations.Visibility = Visibility.Collapsed;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "MainGame":
                        MainGameView.Visibility = Visibility.Visible;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        General.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "MainMods":
                        MainModsView.Visibility = Visibility.Visible;
                        MainGameView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        General.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "Plugins":
                        PluginsView.Visibility = Visibility.Visible;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        General.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "Callouts":
                        CalloutsView.Visibility = Visibility.Visible;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        General.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "Locations":
                        FileLocations.Visibility = Visibility.Visible;
                        General.Visibility = Visibility.Collapsed;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    case "OpenAddPlugins":
                        AddMods.Visibility = Visibility.Visible;
                        General.Visibility = Visibility.Collapsed;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    // Opens the drop view with the main-mod destination preselected, without
                    // posting a status row.
                    case "SmartInstallerOpen":
                        AddMods.Visibility = Visibility.Visible;
                        MainModCheckbox.IsChecked = true;
                        General.Visibility = Visibility.Collapsed;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        FileLocations.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                    default:
                        General.Visibility = Visibility.Visible;
                        FileLocations.Visibility = Visibility.Collapsed;
                        MainGameView.Visibility = Visibility.Collapsed;
                        MainModsView.Visibility = Visibility.Collapsed;
                        PluginsView.Visibility = Visibility.Collapsed;
                        CalloutsView.Visibility = Visibility.Collapsed;
                        AddMods.Visibility = Visibility.Collapsed;
                        InstallHistoryView.Visibility = Visibility.Collapsed;
                        break;
                }
            }
        }

        /// <summary>
        /// Extender Selector will hide or show a stack panel under the mod's directory to show file listing per mod.
        /// </summary>
        private void ExtenderSelector_Click(object sender, RoutedEventArgs e)
        {
            // Each Extend button toggles its details panel between Collapsed and Visible. A panel
            // left Hidden is not toggled; an error text is set instead.
            Button ButtonClicked = sender as Button;
            String ButtonName = ButtonClicked.Name;

            switch (ButtonName)
            {
                case "ExtendOpenIV":
                    if (OpenIVExtended.Visibility == Visibility.Collapsed)
                    {
                        OpenIVExtended.Visibility = Visibility.Visible;
                    }
                    else if (OpenIVExtended.Visibility == Visibility.Visible)
                    {
                        OpenIVExtended.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        VeltaRo_Globals.ErrorMessage = "There was an error Extending OpenIV Data.";
                    }
                    break;
                case "ExtendRPH":
                    if (RPHExtended.Visibility == Visibility.Collapsed)
                    {
                        RPHExtended.Visibility = Visibility.Visible;
                    }
                    else if (RPHExtended.Visibility == Visibility.Visible)
                    {
                        RPHExtended.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        VeltaRo_Globals.ErrorMessage = "There was an error Extending RagePluginHook Data.";
                    }
                    break;
                case "ExtendScriptHookV":
                    if (ScriptHookVExtended.Visibility == Visibility.Collapsed)
                    {
                        ScriptHookVExtended.Visibility = Visibility.Visible;
                    }
                    else if (ScriptHookVExtended.Visibility == Visibility.Visible)
                    {
                        ScriptHookVExtended.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        VeltaRo_Globals.ErrorMessage = "There was an error Extending ScriptHookV Data.";
                    }
                    break;
                case "ExtendLSPDFR":
                    if (LSPDFRVExtended.Visibility == Visibility.Collapsed)
                    {
                        LSPDFRVExtended.Visibility = Visibility.Visible;
                    }
                    else if (LSPDFRVExtended.Visibility == Visibility.Visible)
                    {
                        LSPDFRVExtended.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        VeltaRo_Globals.ErrorMessage = "There was an error Extending LSPDFR Data.";
                    }
                    break;
            }
        } // End of Extender Selector

        #region GTAV

        /// <summary>
        /// Game Status: Show How To Fix GTAV. This will show an extended Help information for this.
        /// </summary>
        private void HowToFixGTAV_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens a new help window.
            ExtendedHelp HowToInformation = new ExtendedHelp();
            HowToInformation.Show();
            HowToInformation.Focus();
        } // End of HowToFixGTAV Extended Help Button

        private void RefreshBtn_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        #endregion

        #endregion Navigational Events

        #region MoreButtons

        /// <summary>
        /// MainWindow
        /// Mods Event Initialization
        /// </summary>
        private void ModStatus_Click(object sender, RoutedEventArgs e)
        {
            // Only the OpenIV and RagePluginHook buttons act. The other names match their cases
            // and do nothing.
            Button ButtonClicked = sender as Button;
            String ButtonName = ButtonClicked.Name;

            switch (ButtonName)
            {
                case "GTAVStatusClick":
                    break;
                case "OpenIVStatusClick":
                    // Process.Start goes through the shell here, so a folder opens in Explorer and
                    // an exe runs. A folder that is not there is reported instead.
                    if (Directory.Exists(VeltaRo_Globals.OpenIVLocation))
                    {
                        Process.Start(VeltaRo_Globals.OpenIVLocation);
                    }
                    else
                    {
                        VeltaRo_Globals.ErrorMessage = "OpenIV is not working. Please fix before trying to open.";
                    }
                    break;
                case "RagePluginHookStatusClick":
                    if (VeltaRo_Globals.RPHErrorCode == 4)
                    {
                        // The launcher's folder is found by removing the exe name from its path,
                        // so "C:\Game\RAGEPluginHook.exe" becomes "C:\Game\". Making it this
                        // process's current directory changes how every later relative path in the
                        // process resolves, and the program started next begins in that folder.
                        string RPHLocation = VeltaRo_Globals.RPHExeLocation.Replace("RAGEPluginHook.exe", "");
                        Directory.SetCurrentDirectory(RPHLocation);
                        Process.Start(VeltaRo_Globals.RPHExeLocation);
                    }
                    else if (RetryOpen > 0 && File.Exists(VeltaRo_Globals.RPHExeLocation))
                    {
                        string RPHLocation = VeltaRo_Globals.RPHExeLocation.Replace("RAGEPluginHook.exe", "");
                        Directory.SetCurrentDirectory(RPHLocation);
                        Process.Start(VeltaRo_Globals.RPHExeLocation);
                        RetryOpen = 0;
                    }
                    else
                    {
                        // When the file check failed, the first click only reports it. The next
                        // click then launches anyway when the exe is there and resets RetryOpen,
                        // which is static; with no exe every click reports it.
                        VeltaRo_Globals.ErrorMessage = "RagePluginHook is not working. Please fix before trying to open.";
                        RetryOpen = RetryOpen + 1;
                    }
                    break;
                case "ScriptHookVStatusClick":
                    break;
                case "LSPDFRStatusClick":
                    break;
            }
        }

        /// <summary>
        /// Shows a notice that the LSPDFR view is not finished yet.
        /// </summary>
        private void LSPDFRStatusClick_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Sorry This needs to be worked on!");
        }

        /// <summary>
        /// GTAVHover: Shows the GTA V Directory.
        /// </summary>
        private void GTAVDirect_MouseEnter(object sender, MouseEventArgs e)
        {
            // Prefers the stored directory. An empty or "N/A" value falls back to the label's
            // text.
            if (VeltaRo_Globals.GetCurrentGTAVDirectory != "" && VeltaRo_Globals.GetCurrentGTAVDirectory != "N/A")
            {
                txtSource.Text = VeltaRo_Globals.GetCurrentGTAVDirectory;
            }
            else
            {
                txtSource.Text = GTAVDirect.Content.ToString();
            }
        }

        /// <summary>
        /// OPENIVHover: Shows the OpenIV Directory.
        /// </summary>
        private void OPENIVDirect_MouseEnter(object sender, MouseEventArgs e)
        {
            if (VeltaRo_Globals.GetCurrentOpenIVLocation != "" && VeltaRo_Globals.GetCurrentOpenIVLocation != "N/A")
            {
                txtSource.Text = VeltaRo_Globals.GetCurrentOpenIVLocation;
            }
            else
            {
                txtSource.Text = OPENIVDirect.Content.ToString();
            }
        }

        /// <summary>
        /// InternetPingHover: Shows network status.
        /// </summary>
        private void InternetConnectivity_MouseEnter(object sender, MouseEventArgs e)
        {
            // Runs the connectivity check again on hover rather than reading the blink state.
            if (VeltaRo_Globals.IsInternetAvailable())
            {
                txtSource.Text = "Internet Connected";
            }
            else
            {
                txtSource.Text = "No available Internet";
            }
        }

        /// <summary>
        /// Refresh Button shows what button does.
        /// </summary>
        private void RefreshBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            txtSource.Text = "Refresh the Mod Status.";
        }

        #endregion MoreButtons

        /// <summary>
        /// MainWindow
        /// Checks UptoDateStatus and sets the Required Outline colors for the First View of the Program.
        /// </summary>
        private void CheckUptoDateStatus()
        {
            // Sets one border red. The status pass that follows in Initializing recolours it
            // through CheckStatus and FixSuggestion.
            MainGameStatusBorder3.BorderBrush = Brushes.Red;
        }

        /// <summary>
        /// MainWindow
        /// Get File Found's and Needed's in Directories.
        /// This will create a list of anything missing it needs.
        /// </summary>
        private void GetFilesFound()
        {
            // GTAV
            if (VeltaRo_Globals.GetCurrentGTAVDirectory != null && VeltaRo_Globals.GetCurrentGTAVDirectory != "N/A")
            {
                // Each counter call refreshes the found count and missing-file list in
                // VeltaRo_Globals before they are shown, as "found/expected" plus one "Missing
                // File:" line per entry.
                int Min = 0;
                VeltaRo_Globals.GTAFileCounter(Min);
                NumberOfFiles.Content = VeltaRo_Globals.GetNumOfGTAVFiles.ToString() + "/" + VeltaRo_Globals.ExpectedNumberOfGTAFiles.ToString();
                StringBuilder TabMissingfiles = new StringBuilder();
                foreach (string Missingfile in VeltaRo_Globals.MissingFiles)
                {
                    TabMissingfiles.Append("Missing File: " + Missingfile);
                    TabMissingfiles.AppendLine();
                }
                Missingfiles.Content = TabMissingfiles.ToString();
            }
            else
            {
                //Game Directory IS Wrong
            }
            //GTAV Status
            if (VeltaRo_Globals.GetNumOfGTAVFiles < VeltaRo_Globals.ExpectedNumberOfGTAFiles)
            {
                // This check only lowers GTAVStatus; CheckErrorStatus is where it can become true
                // again.
                VeltaRo_Globals.GTAVStatus = false;
            }

            // OpenIV
            if (VeltaRo_Globals.GetCurrentOpenIVLocation != null && VeltaRo_Globals.GetCurrentOpenIVLocation != "N/A")
            {
                int Min = 0;
                VeltaRo_Globals.OpenIVFileCounter(Min);
                OpenIVFileCount.Content = VeltaRo_Globals.GetNumOfOpenIVFiles.ToString() + "/" + VeltaRo_Globals.ExpectedNumberOfOpenIVFiles.ToString();
                StringBuilder TabMissingfiles = new StringBuilder();
                foreach (string Missingfile in VeltaRo_Globals.MissingOpenIVFiles)
                {
                    TabMissingfiles.Append("Missing File: " + Missingfile);
                    TabMissingfiles.AppendLine();
                }
                MissingOpenIVfiles.Content = TabMissingfiles.ToString();
            }
            else
            {
                VeltaRo_Globals.OpenIVStatus = false;
            }
            // OpenIV Status
            if (VeltaRo_Globals.GetNumOfOpenIVFiles < VeltaRo_Globals.ExpectedNumberOfOpenIVFiles)
            {
                // An OpenIV count short of the expected count gets code 0. A full count gets code
                // 2, which FixSuggestion shows with green suggestion labels when OpenIVStatus is
                // false.
                VeltaRo_Globals.OpenIVStatus = false;
                VeltaRo_Globals.OpenIVErrorCode = 0;
            }
            else
            {
                VeltaRo_Globals.OpenIVErrorCode = 2;
            }

            // RagePluginHook
            if (VeltaRo_Globals.GetCurrentRagePluginHookLocation != null && VeltaRo_Globals.GetCurrentRagePluginHookLocation != "N/A")
            {
                int Min = 0;
                VeltaRo_Globals.RagePluginHookFileCounter(Min);
                RPHFileCount.Content = VeltaRo_Globals.GetNumOfRagePluginHookFiles.ToString() + "/" + VeltaRo_Globals.ExpectedNumberOfRagePluginHookFiles.ToString();
                StringBuilder TabMissingfiles = new StringBuilder();
                foreach (string Missingfile in VeltaRo_Globals.MissingRagePluginHookFiles)
                {
                    TabMissingfiles.Append("Missing File: " + Missingfile);
                    TabMissingfiles.AppendLine();
                }
                MissingRPHfiles.Content = TabMissingfiles.ToString();
            }
            else
            {
                VeltaRo_Globals.RagePluginHookStatus = false;
                VeltaRo_Globals.RPHErrorCode = 0;
            }
            // RagePluginHook Status
            if (VeltaRo_Globals.GetNumOfRagePluginHookFiles < VeltaRo_Globals.ExpectedNumberOfRagePluginHookFiles)
            {
                // Short of the expected count gives code 0 and a false status. A full set gives
                // code 4, which the hover text and ModStatus_Click treat as ready to launch.
                VeltaRo_Globals.RagePluginHookStatus = false;
                VeltaRo_Globals.RPHErrorCode = 0;
            }
            else
            {
                VeltaRo_Globals.RPHErrorCode = 4;
            }

            //ScriptHookV
            if (VeltaRo_Globals.GetCurrentGTAVDirectory != null && VeltaRo_Globals.GetCurrentGTAVDirectory != "N/A")
            {
                // The ScriptHookV and LSPDFR files are counted whenever the game directory is set;
                // their own location fields are not checked here.
                int Min = 0;
                VeltaRo_Globals.ScriptHookVFileCounter(Min);
                ScriptHookVFileCount.Content = VeltaRo_Globals.GetNumOfScriptHookVFiles.ToString() + "/" + VeltaRo_Globals.ExpectedNumberOfScriptHookVFiles.ToString();
                StringBuilder TabMissingfiles = new StringBuilder();
                foreach (string Missingfile in VeltaRo_Globals.MissingScriptHookVFiles)
                {
                    TabMissingfiles.Append("Missing File: " + Missingfile);
                    TabMissingfiles.AppendLine();
                }
                MissingScriptHookVfiles.Content = TabMissingfiles.ToString();
            }
            else
            {
                VeltaRo_Globals.ScriptHookVStatus = false;
                VeltaRo_Globals.ScriptHookVErrorCode = 0;
            }
            // ScriptHookV Status
            if (VeltaRo_Globals.GetNumOfScriptHookVFiles < VeltaRo_Globals.ExpectedNumberOfScriptHookVFiles)
            {
                // Only a shortfall of exactly one file changes anything here. If that file is
                // NativeTrainer.asi, the code becomes 0 and the status is left alone; any other
                // single file makes the status false and the code 1. Two or more missing files
                // leave both unchanged until CheckErrorStatus.
                if (VeltaRo_Globals.MissingScriptHookVFiles.Count == 1)
                {
                    String SpecialException = "NativeTrainer.asi";
                    if (SpecialException == VeltaRo_Globals.MissingScriptHookVFiles[0])
                    {
                        VeltaRo_Globals.ScriptHookVErrorCode = 0;
                    }
                    else
                    {
                        VeltaRo_Globals.ScriptHookVStatus = false;
                        VeltaRo_Globals.ScriptHookVErrorCode = 1;
                    }
                }
            }

            //LSPDFR
            if (VeltaRo_Globals.GetCurrentGTAVDirectory != null && VeltaRo_Globals.GetCurrentGTAVDirectory != "N/A")
            {
                int Min = 0;
                VeltaRo_Globals.LSPDFRFileCounter(Min);
                LSPDFRFileCount.Content = VeltaRo_Globals.GetNumOfLSPDFRFiles.ToString() + "/" + VeltaRo_Globals.ExpectedNumberOfLSPDFRFiles.ToString();
                StringBuilder TabMissingfiles = new StringBuilder();
                foreach (string Missingfile in VeltaRo_Globals.MissingLSPDFRFiles)
                {
                    TabMissingfiles.Append("Missing File: " + Missingfile);
                    TabMissingfiles.AppendLine();
                }
                MissingLSPDFRfiles.Content = TabMissingfiles.ToString();
            }
            else
            {
                VeltaRo_Globals.LSPDFRStatus = false;
                VeltaRo_Globals.LSPDFRErrorCode = 0;
            }
            // LSPDFR Status
            if (VeltaRo_Globals.GetNumOfLSPDFRFiles < VeltaRo_Globals.ExpectedNumberOfLSPDFRFiles)
            {
                VeltaRo_Globals.LSPDFRStatus = false;
                VeltaRo_Globals.LSPDFRErrorCode = 0;
            } //End of LSPDFR Section

            // CheckStatus colours the borders first. CheckErrorStatus then settles the codes and
            // calls FixSuggestion, which sets several of the same borders again, so its colours
            // are the ones left showing.
            CheckStatus();
            CheckErrorStatus();
        } // End of Getting Files Found.

        private void CheckErrorStatus()
        {
            // The same ladder runs for each component whose status is false or which was not
            // found. Any missing file gives code 0 and a false status; a location of "N/A" gives
            // code 2 and a false status; an existing exe with nothing missing gives code 4 and
            // leaves the status unchanged. Otherwise the status becomes true. Example: two missing
            // game files give code 0.
            if (VeltaRo_Globals.GTAVStatus == false || !VeltaRo_Globals.GTAVFound)
            {
                if (VeltaRo_Globals.MissingFiles.Count > 0)
                {
                    VeltaRo_Globals.GTAErrorCode = 0;
                    VeltaRo_Globals.GTAVStatus = false;
                }
                else if (VeltaRo_Globals.GetCurrentGTAVDirectory == "N/A")
                {
                    VeltaRo_Globals.GTAErrorCode = 2;
                    VeltaRo_Globals.GTAVStatus = false;
                }
                else if (File.Exists(VeltaRo_Globals.GTAVExeLocation) && VeltaRo_Globals.MissingFiles.Count == 0)
                {
                    VeltaRo_Globals.GTAErrorCode = 4;
                }
            }
            else
            {
                VeltaRo_Globals.GTAVStatus = true;
                VeltaRo_Globals.GTAErrorCode = 4;
            }

            // OpenIV
            if (VeltaRo_Globals.OpenIVStatus == false || !VeltaRo_Globals.OpenIVFound)
            {
                if (VeltaRo_Globals.MissingOpenIVFiles.Count > 0)
                {
                    VeltaRo_Globals.OpenIVErrorCode = 0;
                    VeltaRo_Globals.OpenIVStatus = false;
                }
                else if (VeltaRo_Globals.GetCurrentOpenIVLocation == "N/A" || !VeltaRo_Globals.OpenIVFound)
                {
                    // For OpenIV this code-2 step also runs when the not-found flag is set, even
                    // with a real location.
                    VeltaRo_Globals.OpenIVErrorCode = 2;
                    VeltaRo_Globals.OpenIVStatus = false;
                }
                else if (File.Exists(VeltaRo_Globals.OpenIVExeLocation) && VeltaRo_Globals.MissingOpenIVFiles.Count == 0)
                {
                    VeltaRo_Globals.OpenIVErrorCode = 4;
                }
            }
            else
            {
                VeltaRo_Globals.OpenIVStatus = true;
            }

            // RagePluginHook
            if (VeltaRo_Globals.RagePluginHookStatus == false || !VeltaRo_Globals.RagePluginHookFound)
            {
                if (VeltaRo_Globals.MissingRagePluginHookFiles.Count > 0)
                {
                    VeltaRo_Globals.RPHErrorCode = 0;
                    VeltaRo_Globals.RagePluginHookStatus = false;
                }
                else if (VeltaRo_Globals.GetCurrentRagePluginHookLocation == "N/A")
                {
                    VeltaRo_Globals.RPHErrorCode = 2;
                    VeltaRo_Globals.RagePluginHookStatus = false;
                }
                else if (File.Exists(VeltaRo_Globals.RPHExeLocation) && VeltaRo_Globals.MissingRagePluginHookFiles.Count == 0)
                {
                    VeltaRo_Globals.RPHErrorCode = 4;
                }
            }
            else
            {
                VeltaRo_Globals.RagePluginHookStatus = true;
            }

            //ScriptHookV
            if (VeltaRo_Globals.ScriptHookVStatus == false || !VeltaRo_Globals.ScriptHookVFound)
            {
                // Repeats the NativeTrainer.asi exception. A lone missing NativeTrainer.asi gives
                // code 0 and leaves the status alone, any other single file gives 1, and several
                // missing files give 0 with a false status.
                if (VeltaRo_Globals.MissingScriptHookVFiles.Count > 0)
                {
                    if (VeltaRo_Globals.MissingScriptHookVFiles.Count == 1)
                    {
                        if (VeltaRo_Globals.MissingScriptHookVFiles[0] == "NativeTrainer.asi")
                        {
                            VeltaRo_Globals.ScriptHookVErrorCode = 0;
                        }
                        else
                        {
                            VeltaRo_Globals.ScriptHookVErrorCode = 1;
                            VeltaRo_Globals.ScriptHookVStatus = false;
                        }
                    }
                    else
                    {
                        VeltaRo_Globals.ScriptHookVErrorCode = 0;
                        VeltaRo_Globals.ScriptHookVStatus = false;
                    }
                }
                else if (VeltaRo_Globals.GetCurrentScriptHookVLocation == "N/A")
                {
                    VeltaRo_Globals.ScriptHookVErrorCode = 2;
                    VeltaRo_Globals.ScriptHookVStatus = false;
                }
                else if (File.Exists(VeltaRo_Globals.ScriptHookVExeLocation) && VeltaRo_Globals.MissingScriptHookVFiles.Count == 0)
                {
                    VeltaRo_Globals.ScriptHookVErrorCode = 0;
                }
            }
            else
            {
                VeltaRo_Globals.ScriptHookVStatus = true;
            }

            //LSPDFR
            if (VeltaRo_Globals.LSPDFRStatus == false || !VeltaRo_Globals.LSPDFRFound)
            {
                if (VeltaRo_Globals.MissingLSPDFRFiles.Count > 0)
                {
                    VeltaRo_Globals.LSPDFRErrorCode = 0;
                    VeltaRo_Globals.LSPDFRStatus = false;
                }
                else if (VeltaRo_Globals.GetCurrentLSPDFRLocation == "N/A")
                {
                    VeltaRo_Globals.LSPDFRErrorCode = 2;
                    VeltaRo_Globals.LSPDFRStatus = false;
                }
                else if (File.Exists(VeltaRo_Globals.LSPDFRExeLocation) && VeltaRo_Globals.MissingLSPDFRFiles.Count == 0)
                {
                    VeltaRo_Globals.LSPDFRErrorCode = 4;
                }
            }
            else
            {
                VeltaRo_Globals.LSPDFRStatus = true;
            }
            // Suggestions are drawn last, from the codes and flags settled above.
            FixSuggestion();
        }

        /// <summary>
        /// Fixing Suggestions Retrieval.
        /// </summary>
        private void FixSuggestion()
        {
            // GTAV Error Statuses
            if (VeltaRo_Globals.GTAVStatus == false)
            {
                GTAVSuggestionBorder.BorderBrush = Brushes.Red;
                GTAVSuggestiveFix.Foreground = Brushes.Red;
                GTAVHelpIcon.Foreground = Brushes.Red;
                SuggestFixGTAV.Foreground = Brushes.Red;

                // GTAErrorCode picks the hint: 0 for missing files, 1 for the version, 2 for the
                // directory. MainGameStatusBorder is set red after the switch, whichever case ran.
                switch (VeltaRo_Globals.GTAErrorCode)
                {
                    case 0:
                        // There are missing files somewhere.
                        SuggestFixStackPanel.Visibility = Visibility.Visible;
                        SuggestFixGTAV.Content = "Acquire Missing Files. Verify Game Cache through Steam.";
                        break;
                    case 1:
                        //Game is an incompatiable 
                        SuggestFixStackPanel.Visibility = Visibility.Visible;
                        SuggestFixGTAV.Content = "Incompatiable Version! Update GTA V.";
                        break;
                    case 2:
                        // Incorrect File Directory.
                        SuggestFixStackPanel.Visibility = Visibility.Visible;
                        SuggestFixGTAV.Content = "GTA V Directory Not Found! Relocate GTA V Directory.";
                        break;
                    case 4:
                        // Nothing was wrong. This shouldnt happen. If it does. Go to True Status.
                        SuggestFixStackPanel.Visibility = Visibility.Collapsed;
                        GTAVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                        GTAVSuggestiveFix.Foreground = Brushes.LimeGreen;
                        GTAVHelpIcon.Foreground = Brushes.LimeGreen;
                        SuggestFixGTAV.Foreground = Brushes.LimeGreen;
                        SuggestFixGTAV.Content = "No Suggestions Needed.";
                        MainGameStatusBorder.BorderBrush = Brushes.LimeGreen;
                        break;
                }
                MainGameStatusBorder.BorderBrush = Brushes.Red;
            }
            else
            {
                // A true status hides the hint panel and turns every game label and the main
                // border green.
                SuggestFixStackPanel.Visibility = Visibility.Collapsed;
                GTAVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                GTAVSuggestiveFix.Foreground = Brushes.LimeGreen;
                GTAVHelpIcon.Foreground = Brushes.LimeGreen;
                SuggestFixGTAV.Foreground = Brushes.LimeGreen;
                SuggestFixGTAV.Content = "No Suggestions Needed.";
                MainGameStatusBorder.BorderBrush = Brushes.LimeGreen;
            }
            
            // OpenIV Error Status
            if (VeltaRo_Globals.OpenIVStatus == false)
            {
                OpenIVSuggestionBorder.BorderBrush = Brushes.Red;
                OpenIVSuggestiveFix.Foreground = Brushes.Red;
                OpenIVHelpIcon.Foreground = Brushes.Red;
                OpenIVSuggestiveFix.Foreground = Brushes.Red;
                OpenIVSuggestiveFix.Content = "Suggested Fix";

                // OpenIVErrorCode picks the hint text. Code 2 instead turns the labels green and
                // collapses the hint.
                switch (VeltaRo_Globals.OpenIVErrorCode)
                {
                    case 0:
                        SuggestFixOpenIV.Content = "Download OpenIV and Install it.";
                        break;
                    case 1:
                        SuggestFixOpenIV.Content = "Incompatiable Version! Update OpenIV.";
                        break;
                    case 2:
                        OpenIVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                        OpenIVSuggestiveFix.Foreground = Brushes.LimeGreen;
                        OpenIVHelpIcon.Foreground = Brushes.LimeGreen;
                        OpenIVSuggestiveFix.Foreground = Brushes.LimeGreen;
                        SuggestFixOpenIV.Content = "No Suggestions Needed.";
                        SuggestFixOpenIV.Visibility = Visibility.Collapsed;
                        break;
                }
                MainGameStatusBorder1.BorderBrush = Brushes.Red;
            }
            else
            {
                OpenIVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                OpenIVSuggestiveFix.Foreground = Brushes.LimeGreen;
                OpenIVHelpIcon.Foreground = Brushes.LimeGreen;
                OpenIVSuggestiveFix.Foreground = Brushes.LimeGreen;
                OpenIVSuggestiveFix.Content = "No Suggestions Needed.";
                MainGameStatusBorder1.BorderBrush = Brushes.LimeGreen;
            }

            //RagePluginHook Error Status
            if (VeltaRo_Globals.RagePluginHookStatus == false)
            {
                RPHSuggestionBorder.BorderBrush = Brushes.Red;
                RPHSuggestiveFix.Foreground = Brushes.Red;
                RPHHelpIcon.Foreground = Brushes.Red;
                RPHSuggestiveFix.Foreground = Brushes.Red;
                // RPHErrorCode picks the hint: 0 download, 1 version, 2 relocate, 3 yellow labels
                // with an install-location hint, 4 green labels. MainGameStatusBorder2 is set red
                // after the switch in all cases.
                switch (VeltaRo_Globals.RPHErrorCode)
                {
                    case 0:
                        SuggestFixRPH.Content = "Download RagePluginHook and Install into GTA V Directory.";
                        break;
                    case 1:
                        SuggestFixRPH.Content = "Incompatiable Version! Update RagePluginHook.";
                        break;
                    case 2:
                        SuggestFixRPH.Content = "RagePluginHook Not Found! Relocate RagePluginHook Directory.";
                        break;
                    case 3:
                        RPHSuggestionBorder.BorderBrush = Brushes.Yellow;
                        RPHSuggestiveFix.Foreground = Brushes.Yellow;
                        RPHHelpIcon.Foreground = Brushes.Yellow;
                        RPHSuggestiveFix.Foreground = Brushes.Yellow;
                        RPHSuggestiveFix.Content = "Install in GTA V Directory.";
                        break;
                    case 4:
                        // Nothing was wrong. This shouldnt happen. If it does. Go to True Status.
                        RPHSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                        RPHSuggestiveFix.Foreground = Brushes.LimeGreen;
                        RPHHelpIcon.Foreground = Brushes.LimeGreen;
                        RPHSuggestiveFix.Foreground = Brushes.LimeGreen;
                        RPHSuggestiveFix.Content = "No Suggestions Needed.";
                        break;
                }
                MainGameStatusBorder2.BorderBrush = Brushes.Red;
            }
            else
            {
                // With a true status, code 3 turns the labels yellow and leaves
                // MainGameStatusBorder2 as CheckStatus set it, which is yellow for that code. Any
                // other code turns everything green.
                if (VeltaRo_Globals.RPHErrorCode == 3)
                {
                    RPHSuggestionBorder.BorderBrush = Brushes.Yellow;
                    RPHSuggestiveFix.Foreground = Brushes.Yellow;
                    RPHHelpIcon.Foreground = Brushes.Yellow;
                    RPHSuggestiveFix.Foreground = Brushes.Yellow;
                    RPHSuggestiveFix.Content = "Install in GTA V Directory.";
                }
                else
                {
                    RPHSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                    RPHSuggestiveFix.Foreground = Brushes.LimeGreen;
                    RPHHelpIcon.Foreground = Brushes.LimeGreen;
                    RPHSuggestiveFix.Foreground = Brushes.LimeGreen;
                    RPHSuggestiveFix.Content = "No Suggestions Needed.";
                    MainGameStatusBorder2.BorderBrush = Brushes.LimeGreen;
                }
            }

            //ScriptHookV Error Statuses
            if (VeltaRo_Globals.ScriptHookVStatus == false)
            {
                ScriptHookVSuggestionBorder.BorderBrush = Brushes.Red;
                ScriptHookVSuggestiveFix.Foreground = Brushes.Red;
                ScriptHookVHelpIcon.Foreground = Brushes.Red;
                ScriptHookVSuggestiveFix.Foreground = Brushes.Red;

                // ScriptHookVErrorCode has its own mapping, unlike the RPH codes: 0 green labels
                // and border, 1 download, 2 version, 3 relocate, 4 yellow labels.
                switch (VeltaRo_Globals.ScriptHookVErrorCode)
                {
                    case 0:
                        ScriptHookVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                        ScriptHookVSuggestiveFix.Foreground = Brushes.LimeGreen;
                        ScriptHookVHelpIcon.Foreground = Brushes.LimeGreen;
                        ScriptHookVSuggestiveFix.Foreground = Brushes.LimeGreen;
                        ScriptHookVSuggestiveFix.Content = "No Suggestions Needed.";
                        MainGameStatusBorder3.BorderBrush = Brushes.LimeGreen;
                        break;
                    case 1:
                        SuggestFixScriptHookV.Content = "Download ScriptHookV and Install into GTA V Directory.";
                        break;
                    case 2:
                        SuggestFixScriptHookV.Content = "Incompatiable Version! Update ScriptHookV.";
                        break;
                    case 3:
                        // There are no Directory set.
                        SuggestFixScriptHookV.Content = "ScriptHookV Not Found! Relocate ScriptHookV Directory.";
                        break;
                    case 4:
                        ScriptHookVSuggestionBorder.BorderBrush = Brushes.Yellow;
                        ScriptHookVSuggestiveFix.Foreground = Brushes.Yellow;
                        ScriptHookVHelpIcon.Foreground = Brushes.Yellow;
                        ScriptHookVSuggestiveFix.Foreground = Brushes.Yellow;
                        ScriptHookVSuggestiveFix.Content = "Install in GTA V Directory.";
                        break;
                }
            }
            else
            {
                // A true status is drawn yellow only for code 4 and green otherwise.
                if (VeltaRo_Globals.ScriptHookVErrorCode == 4)
                {
                    ScriptHookVSuggestionBorder.BorderBrush = Brushes.Yellow;
                    ScriptHookVSuggestiveFix.Foreground = Brushes.Yellow;
                    ScriptHookVHelpIcon.Foreground = Brushes.Yellow;
                    ScriptHookVSuggestiveFix.Foreground = Brushes.Yellow;
                    ScriptHookVSuggestiveFix.Content = "Install in GTA V Directory.";
                }
                else
                {
                    ScriptHookVSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                    ScriptHookVSuggestiveFix.Foreground = Brushes.LimeGreen;
                    ScriptHookVHelpIcon.Foreground = Brushes.LimeGreen;
                    ScriptHookVSuggestiveFix.Foreground = Brushes.LimeGreen;
                    ScriptHookVSuggestiveFix.Content = "No Suggestions Needed.";
                    MainGameStatusBorder3.BorderBrush = Brushes.LimeGreen;
                }
                
            }

            //LSPDFR Error Statuses
            if (VeltaRo_Globals.LSPDFRStatus == false)
            {
                LSPDFRSuggestionBorder.BorderBrush = Brushes.Red;
                LSPDFRSuggestiveFix.Foreground = Brushes.Red;
                LSPDFRHelpIcon.Foreground = Brushes.Red;
                LSPDFRSuggestiveFix.Foreground = Brushes.Red;
                // LSPDFRErrorCode uses the same mapping as RPHErrorCode, and MainGameStatusBorder4
                // is set red after the switch.
                switch (VeltaRo_Globals.LSPDFRErrorCode)
                {
                    case 0:
                        SuggestFixLSPDFR.Content = "Download LSPDFR and Install into GTA V Directory.";
                        break;
                    case 1:
                        SuggestFixLSPDFR.Content = "Incompatiable Version! Update LSPDFR.";
                        break;
                    case 2:
                        SuggestFixLSPDFR.Content = "LSPDFR Not Found! Relocate LSPDFR Directory.";
                        break;
                    case 3:
                        LSPDFRSuggestionBorder.BorderBrush = Brushes.Yellow;
                        LSPDFRSuggestiveFix.Foreground = Brushes.Yellow;
                        LSPDFRHelpIcon.Foreground = Brushes.Yellow;
                        LSPDFRSuggestiveFix.Foreground = Brushes.Yellow;
                        LSPDFRSuggestiveFix.Content = "Install in GTA V Directory.";
                        break;
                    case 4:
                        // Nothing was wrong. This shouldnt happen. If it does. Go to True Status.
                        LSPDFRSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                        LSPDFRSuggestiveFix.Foreground = Brushes.LimeGreen;
                        LSPDFRHelpIcon.Foreground = Brushes.LimeGreen;
                        LSPDFRSuggestiveFix.Foreground = Brushes.LimeGreen;
                        LSPDFRSuggestiveFix.Content = "No Suggestions Needed.";
                        break;
                }
                MainGameStatusBorder4.BorderBrush = Brushes.Red;
            }
            else
            {
                // Code 3 with a true status shows yellow labels and leaves the border as it was.
                if (VeltaRo_Globals.LSPDFRErrorCode == 3)
                {
                    LSPDFRSuggestionBorder.BorderBrush = Brushes.Yellow;
                    LSPDFRSuggestiveFix.Foreground = Brushes.Yellow;
                    LSPDFRHelpIcon.Foreground = Brushes.Yellow;
                    LSPDFRSuggestiveFix.Foreground = Brushes.Yellow;
                    LSPDFRSuggestiveFix.Content = "Install in GTA V Directory.";
                }
                else
                {
                    LSPDFRSuggestionBorder.BorderBrush = Brushes.LimeGreen;
                    LSPDFRSuggestiveFix.Foreground = Brushes.LimeGreen;
                    LSPDFRHelpIcon.Foreground = Brushes.LimeGreen;
                    LSPDFRSuggestiveFix.Foreground = Brushes.LimeGreen;
                    LSPDFRSuggestiveFix.Content = "No Suggestions Needed.";
                    MainGameStatusBorder4.BorderBrush = Brushes.LimeGreen;
                }
                
            }

            // The plugin and callout lists are re-read and rebuilt at the end of every status
            // pass, after which FirstTimeRefresh runs.
            VeltaRo_Globals.GetPluginNames();
            CreatePluginButtons();
            VeltaRo_Globals.GetCalloutNames();
            CreateCalloutButtons();

            FirstTimeRefresh();
        }

        /// <summary>
        /// Checks Statuses and sets Desired Color on Mod.
        /// </summary>
        private void CheckStatus()
        {
            // GTAV
            if (VeltaRo_Globals.GTAVStatus == false)
            {
                // A false flag gives a red border for every component in this method.
                MainGameStatusBorder.BorderBrush = Brushes.Red;
            }
            else
            {
                MainGameStatusBorder.BorderBrush = Brushes.LimeGreen;
            }
            // OpenIV
            if (VeltaRo_Globals.OpenIVStatus == false)
            {
                MainGameStatusBorder1.BorderBrush = Brushes.Red;
            }
            else
            {
                MainGameStatusBorder1.BorderBrush = Brushes.LimeGreen;
            }
            // RagePluginHook
            if (VeltaRo_Globals.RagePluginHookStatus == false)
            {
                MainGameStatusBorder2.BorderBrush = Brushes.Red;
            }
            else
            {
                // For the RagePluginHook border, a true status is further split by RPHErrorCode: 4
                // green, 3 yellow, anything else red.
                if (VeltaRo_Globals.RPHErrorCode == 4)
                {
                    MainGameStatusBorder2.BorderBrush = Brushes.LimeGreen;
                }
                else if (VeltaRo_Globals.RPHErrorCode == 3)
                {
                    MainGameStatusBorder2.BorderBrush = Brushes.Yellow;
                }
                else
                {
                    MainGameStatusBorder2.BorderBrush = Brushes.Red;
                }
                
            }
            // ScriptHookV
            if (VeltaRo_Globals.ScriptHookVStatus == false)
            {
                // Code 1 is a missing required file, so it fails like the rest.
                if (VeltaRo_Globals.ScriptHookVErrorCode == 1)
                {
                    MainGameStatusBorder3.BorderBrush = Brushes.Red;
                }
                else
                {
                    MainGameStatusBorder3.BorderBrush = Brushes.Red;
                }
            }
            else
            {
                if (VeltaRo_Globals.ScriptHookVErrorCode == 4)
                {
                    MainGameStatusBorder3.BorderBrush = Brushes.LimeGreen;
                }
                else if (VeltaRo_Globals.RPHErrorCode == 3)
                {
                    MainGameStatusBorder3.BorderBrush = Brushes.Yellow;
                }
                else
                {
                    MainGameStatusBorder3.BorderBrush = Brushes.LimeGreen;
                }
            }
            // LSPDFR
            if (VeltaRo_Globals.LSPDFRStatus == false)
            {
                MainGameStatusBorder4.BorderBrush = Brushes.Red;
            }
            else
            {
                if (VeltaRo_Globals.RPHErrorCode == 4)
                {
                    MainGameStatusBorder4.BorderBrush = Brushes.LimeGreen;
                }
                else if (VeltaRo_Globals.RPHErrorCode == 3)
                {
                    MainGameStatusBorder4.BorderBrush = Brushes.Yellow;
                }
                else
                {
                    MainGameStatusBorder4.BorderBrush = Brushes.LimeGreen;
                }
            }
        }

        /// <summary>
        /// Create Plugin Buttons for Plugins Menu.
        /// </summary>
        private void CreatePluginButtons()
        {
            // Runs only when the panel field is set. The panel is cleared and rebuilt from
            // VeltaRo_Globals.PluginNames. Each row is an 800-wide grid with two columns: the left
            // holds the name and version labels, a white border and an invisible button on top;
            // the right holds the disable checkbox.
            if (PluginStackPanel != null)
            {
                PluginStackPanel.Children.Clear();

                int CurrentNumber = 0;
                foreach (string PluginName in VeltaRo_Globals.PluginNames)
                {
                    Label LabelContent = new Label()
                    {
                        Content = PluginName,
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        Width = 200
                    };
                    string VersionNumber = "";
                    string GetFileLocation = VeltaRo_Globals.RagePluginHookPluginsDirectory + @"\" + PluginName;
                    if (File.Exists(GetFileLocation))
                    {
                        FileVersionInfo MetaFileInfo = FileVersionInfo.GetVersionInfo(GetFileLocation);
                        VersionNumber = MetaFileInfo.FileVersion;
                    }
                    if (VersionNumber == null || VersionNumber == "")
                    {
                        VersionNumber = "N/A";
                    }
                    else
                    {
                        VersionNumber = "Plugin Version: " + VersionNumber;
                    }

                    Label VersionLabel = new Label()
                    {
                        Content = VersionNumber,
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };

                    string StackPanelName = "Plugin" + CurrentNumber.ToString();

                    StackPanel ButtonStackPanel = new StackPanel()
                    {
                        Name = StackPanelName,
                        Orientation = Orientation.Horizontal
                    };

                    Border ButtonBorder = new Border
                    {
                        CornerRadius = new CornerRadius(5, 5, 5, 5),
                        BorderBrush = Brushes.White,
                        BorderThickness = new Thickness(3, 3, 3, 3)
                    };

                    Grid PluginGrid1 = new Grid()
                    {
                        Width = 400
                    };

                    Grid RowGrid = new Grid()
                    {
                        Width = 800
                    };
                    
                    RowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    RowGrid.ColumnDefinitions.Add(new ColumnDefinition());

                    Grid PluginGrid = new Grid()
                    {
                        HorizontalAlignment = HorizontalAlignment.Right,
                        Width = 400
                    };

                    // The checkbox name encodes the file name so that
                    // DisablePluginCheckboxBtn_Checked can rebuild it. "My Plugin.dll.disable"
                    // becomes "MySPACEPluginCheckbox", and "Tool.dll" becomes "ToolCheckbox".
                    String CheckboxName = "";
                    if (PluginName.Contains(".disable"))
                    {
                        CheckboxName = PluginName.Replace(".dll.disable", "Checkbox");
                    }
                    else
                    {

                        CheckboxName = PluginName.Replace(".dll", "Checkbox");
                    }
                    if (PluginName.Contains(" "))
                    {
                        CheckboxName = CheckboxName.Replace(" ", "SPACE");
                    }

                    CheckBox PluginCheckbox = new CheckBox()
                    {
                        Name = CheckboxName,
                        Background = Brushes.White,
                        Width = Double.NaN,
                        Margin = new Thickness(10, 0, 0, 0),
                        FontSize = 16,
                        VerticalContentAlignment = VerticalAlignment.Center,
                        Content = "Disable Callout",
                        Foreground = Brushes.White
                    };
                    // Checked and Unchecked share one handler, and IsChecked is set after
                    // subscribing. A disabled file's row therefore raises Checked while being
                    // built; the handler then looks for the enabled name, which is absent when
                    // only the disabled file exists, so nothing is renamed. An enabled file sets
                    // false on a new checkbox, which raises nothing.
                    PluginCheckbox.Checked += new RoutedEventHandler(DisablePluginCheckboxBtn_Checked);
                    PluginCheckbox.Unchecked += new RoutedEventHandler(DisablePluginCheckboxBtn_Checked);
                    if (PluginName.Contains(".disable"))
                    {
                        PluginCheckbox.IsChecked = true;
                    }
                    else
                    {
                        PluginCheckbox.IsChecked = false;
                    }

                    // The button carries the file name as Content with a transparent foreground.
                    // The name is invisible, but PluginButton_Click can read it back.
                    Button TransparentClick = new Button()
                    {

                        Background = Brushes.Transparent,
                        Width = Double.NaN,
                        Content = PluginName,
                        Foreground = Brushes.Transparent
                    };
                    TransparentClick.Click += new RoutedEventHandler(PluginButton_Click);

                    PluginGrid.Children.Add(PluginCheckbox);
                    
                    ButtonStackPanel.Children.Add(LabelContent);
                    ButtonStackPanel.Children.Add(VersionLabel);

                    PluginGrid1.Children.Add(ButtonStackPanel);
                    PluginGrid1.Children.Add(ButtonBorder);
                    PluginGrid1.Children.Add(TransparentClick);


                    RowGrid.Children.Add(PluginGrid1);
                    RowGrid.Children.Add(PluginGrid);

                    Grid.SetColumn(PluginGrid1, 0);
                    Grid.SetColumn(PluginGrid, 1);

                    PluginStackPanel.Children.Add(RowGrid);
                }
            }
        }

        private void PluginButton_Click(object sender, RoutedEventArgs e)
        {
            Button ButtonClicked = sender as Button;
            // The plugin is identified by the hidden Content text, which is the full file name.
            String ButtonName = ButtonClicked.Content.ToString();

            switch (ButtonName)
            {
                case "LSPD First Response.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is coming soon!";
                    break;
                case "Spotlight.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is coming soon!";
                    break;
                default:
                    VeltaRo_Globals.ErrorMessage = "We Haven't added this Plugin Yet. Please let us know.";
                    break;
            }
        }

        /// <summary>
        /// Create Callout Buttons for Callouts Menu.
        /// </summary>
        private void CreateCalloutButtons()
        {
            if (CalloutStackPanel != null)
            {
                // Rebuilt from scratch each time from VeltaRo_Globals.CalloutNames, like the
                // plugin list.
                CalloutStackPanel.Children.Clear();

                int CurrentNumber = 0;
                foreach (string CalloutName in VeltaRo_Globals.CalloutNames)
                {
                    Label LabelContent = new Label()
                    {
                        Content = CalloutName,
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        Width = 200
                    };
                    string VersionNumber = "";
                    // Same version lookup as the plugin rows, but in the callout folder.
                    string GetFileLocation = VeltaRo_Globals.LSPDFRCalloutDirectory + @"\" + CalloutName;
                    if (File.Exists(GetFileLocation))
                    {
                        FileVersionInfo MetaFileInfo = FileVersionInfo.GetVersionInfo(GetFileLocation);
                        VersionNumber = MetaFileInfo.FileVersion;
                    }
                    if (VersionNumber == null || VersionNumber == "")
                    {
                        VersionNumber = "N/A";
                    }
                    else
                    {
                        VersionNumber = "Plugin Version: " + VersionNumber;
                    }

                    Label VersionLabel = new Label()
                    {
                        Content = VersionNumber,
                        FontSize = 16,
                        Foreground = Brushes.DodgerBlue,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };

                    string StackPanelName = "Plugin" + CurrentNumber.ToString();

                    StackPanel ButtonStackPanel = new StackPanel()
                    {
                        Name = StackPanelName,
                        Orientation = Orientation.Horizontal
                    };

                    Border ButtonBorder = new Border
                    {
                        CornerRadius = new CornerRadius(5, 5, 5, 5),
                        BorderBrush = Brushes.White,
                        BorderThickness = new Thickness(3, 3, 3, 3)
                    };

                    Grid CalloutGrid1 = new Grid()
                    {

                        Width = 400
                    };

                    Grid RowGrid = new Grid()
                    {
                        Width = 800
                    };
                    RowGrid.ColumnDefinitions.Add(new ColumnDefinition());
                    RowGrid.ColumnDefinitions.Add(new ColumnDefinition());

                    Grid CalloutGrid = new Grid()
                    {

                        HorizontalAlignment = HorizontalAlignment.Right,
                        Width = 400
                    };

                    // Same name encoding as the plugin rows; DisableCheckboxBtn_Checked reverses
                    // it.
                    String CheckboxName = "";
                    if (CalloutName.Contains(".disable"))
                    {
                        CheckboxName = CalloutName.Replace(".dll.disable", "Checkbox");
                    }
                    else
                    {

                        CheckboxName = CalloutName.Replace(".dll", "Checkbox");
                    }
                    if (CalloutName.Contains(" "))
                    {
                        CheckboxName = CheckboxName.Replace(" ", "SPACE");
                    }

                    CheckBox CalloutCheckbox = new CheckBox()
                    {
                        Name = CheckboxName,
                        Background = Brushes.White,
                        Width = Double.NaN,
                        Margin = new Thickness(10, 0, 0, 0),
                        FontSize = 16,
                        VerticalContentAlignment = VerticalAlignment.Center,
                        Content = "Disable Callout",
                        Foreground = Brushes.White
                    };
                    // Same subscribe-then-set order as the plugin rows, so a disabled callout
                    // raises Checked while its row is built.
                    CalloutCheckbox.Checked += new RoutedEventHandler(DisableCheckboxBtn_Checked);
                    CalloutCheckbox.Unchecked += new RoutedEventHandler(DisableCheckboxBtn_Checked);
                    if (CalloutName.Contains(".disable"))
                    {
                        CalloutCheckbox.IsChecked = true;
                    }
                    else
                    {
                        CalloutCheckbox.IsChecked = false;
                    }

                    Button TransparentClick = new Button()
                    {
                      
                        Background = Brushes.Transparent,
                        Width = Double.NaN,
                        Content = CalloutName,
                        Foreground = Brushes.Transparent
                    };
                    TransparentClick.Click += new RoutedEventHandler(CalloutButton_Click);

                    CalloutGrid.Children.Add(CalloutCheckbox);

                    ButtonStackPanel.Children.Add(LabelContent);
                    ButtonStackPanel.Children.Add(VersionLabel);
                    
                    CalloutGrid1.Children.Add(ButtonStackPanel);
                    CalloutGrid1.Children.Add(ButtonBorder);
                    CalloutGrid1.Children.Add(TransparentClick);


                    RowGrid.Children.Add(CalloutGrid1);
                    RowGrid.Children.Add(CalloutGrid);

                    Grid.SetColumn(CalloutGrid1, 0);
                    Grid.SetColumn(CalloutGrid, 1);

                    CalloutStackPanel.Children.Add(RowGrid);
                    CurrentNumber++;
                }

                // Height grows by 38 per row, so 5 callouts give 190. With none, the panel is
                // given 400.
                if (CurrentNumber != 0)
                {
                    CalloutStackPanel.Height = 38 * CurrentNumber;
                }
                else
                {
                    CalloutStackPanel.Height = 400;
                }
            }
        }

        private void CalloutButton_Click(object sender, RoutedEventArgs e)
        {
            // Content holds the file name of the clicked row. Each case only sets a global flag or
            // message before the common handling after the switch.
            Button ButtonClicked = sender as Button;
            String ButtonName = ButtonClicked.Content.ToString();
            String ContentLabelName = ButtonClicked.Content.ToString();

            switch (ButtonName)
            {
                case "Arrest Manager.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "AssortedCallouts.dll":
                    VeltaRo_Globals.AssortedCalloutsSubClicked = true;
                    VeltaRo_Globals.ModInterfaceLabelName = ContentLabelName.Replace(".dll", "");
                    break;
                case "BasicCallouts.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "LSPDFR+.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "PoliceSmartRadio.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "StopThePed.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "SuperCallouts2.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "Traffic Policer.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "Typical Callouts.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;
                case "UltimateBackup.dll":
                    VeltaRo_Globals.ErrorMessage = "This Feature is Coming Soon!";
                    break;

                default:
                    VeltaRo_Globals.ModInterfaceLabelName = ContentLabelName;
                    VeltaRo_Globals.ModInterfaceLabelName = ContentLabelName.Replace(".dll", "");
                    break;
            }
            // Whatever the switch set, the label name is rebuilt here for every click.
            // "Stop.dll.disable" first loses ".dll" to give "Stop.disable", then ".disable" to
            // give "Stop". A ModInterface window then opens for every name.
            VeltaRo_Globals.ModInterfaceLabelName = ContentLabelName;
            if (VeltaRo_Globals.ModInterfaceLabelName.Contains(".dll"))
            {
                VeltaRo_Globals.ModInterfaceLabelName = ContentLabelName.Replace(".dll", "");
            }
            if (VeltaRo_Globals.ModInterfaceLabelName.Contains(".disable"))
            {
                VeltaRo_Globals.ModInterfaceLabelName = VeltaRo_Globals.ModInterfaceLabelName.Replace(".disable", "");
            }

            ModInterface NewMod = new ModInterface();
            NewMod.Show();
            NewMod.Focus();
        }

        #region Smart Installer

        #region Smart Installer: ReadMe

        ///
        /// This is the ReadMe Find First Step Find ReadMe.txt File in Directory.
        ///

        private void SmartInstaller()
        {
            // Runs the readme pass for the folder in SmartInstallerReadMeChecker: a scan of its
            // own files, then ReadMeSearch one level down, then up to two step-backs. Extracted
            // install lines are voted into a destination and shown with a timed wait. When no
            // lines were found, InstallMod runs at once.
            Thread.Sleep(25);

            // Clear ReadMe Instructions
            InstructionList.Clear();
            // The instruction list and found flag start fresh here. MainModCounter,
            // PluginModCounter and CalloutModCounter are fields that are not reset here, so their
            // counts carry over from earlier drops.
            ReadMeFileFound = false;
            string[] Directories = Directory.GetDirectories(SmartInstallerReadMeChecker);
            string[] Files = Directory.GetFiles(SmartInstallerReadMeChecker);

            // Display Current Return of Action.
            InstallStatus = SmartInstallerStatus.StatusSearchingReadMe;
            ReturnInstallerStatus();

            foreach (string FilePath in Files)
            {
                string[] SplitDirectories = FilePath.Split('\\');

                int LastIndex = SplitDirectories.Length - 1;

                string FileName = SplitDirectories[LastIndex];

                // Matching is case-sensitive on the listed spellings, so "ReadMe_v2.txt" and
                // "README.md" match while "Readme.txt" does not. A match in this top-level scan
                // sets the flag and the question text but reads no instructions.
                if (FileName == "ReadMe.txt" ||
                    FileName.Contains("ReadMe") || FileName.Contains("readMe") ||
                    FileName.Contains("readme") || FileName.Contains("README"))
                {
                    ReadMeFileFound = true;
                    string ReadMeText = File.ReadAllText(FilePath);
                    String[] InstallationSplit = FileName.Split(new string[] { "Installation" }, StringSplitOptions.None);

                    if (InstallationSplit.Length > 1)
                    {
                    }
                    else
                    {
                        InstallationSplit = FileName.Split(new string[] { "INSTALL" }, StringSplitOptions.None);
                    }
                    int LastPiece = InstallationSplit.Length - 1;

                    string PluginName = InstallationSplit[LastPiece];

                    // Contains tests whole path segments of the readme's path here.
                    // "…\Plugins\readme.txt" asks about the plugins folder, while
                    // "…\MyPlugins\readme.txt" sets no question.
                    if (SplitDirectories.Contains("Plugins"))
                    {
                        ErrorDisplayGlobals.ErrorToDisplay = "This might be a plugin. Would you like to install into the plugins Folder?";
                    }
                    else if (SplitDirectories.Contains("LSPDFR"))
                    {
                        ErrorDisplayGlobals.ErrorToDisplay = "This might be a Callout. Would you like to install into the Callout Folder?";
                    }
                    else if (SplitDirectories.Contains("Main GTA V Directory"))
                    {
                        ErrorDisplayGlobals.ErrorToDisplay = "This might be a Main Mod. Would you like to install into the Main GTA V Folder?";
                    }
                }
                else
                {
                    ReadMeFileFound = false;
                    ErrorDisplayGlobals.ErrorToDisplay = "Smart Checker didn't find a ReadMe.txt File. Installation will continue as previously instructed.";
                    ErrorDisplayGlobals.IsTimerStart = true;
                }
            }

            // Starting the Read Me Search One.
            ReadMeSearch();

            // Readme Is not found locally. Step Back 1 Directory and look again.
            if (!ReadMeFileFound)
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusReadMeNotFound;
                // A step-back moves the search root. The helper's result replaces
                // SmartInstallerReadMeChecker, so a later step starts from the path already moved
                // to. A null or empty result posts a failed status and keeps the root.
                ReturnInstallerStatus();

                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusSearchingReadMe;
                ReturnInstallerStatus();

                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusStepBack;
                ReturnInstallerStatus();

                // The second step-back below starts from this updated value, not from the dropped
                // folder.
                String ReadMeSearchPath = SmartInstallerReadMeChecker;
                ReadMeSearchPath = Helpers.Smart_Installer.ReadMeSearchDirectoryStepBackOnce(ReadMeSearchPath);
                if (ReadMeSearchPath != null && ReadMeSearchPath != "")
                {
                    SmartInstallerReadMeChecker = ReadMeSearchPath;
                    ReadMeSearch();
                }
                else
                {
                    // Display Current Return of Action.
                    InstallStatus = SmartInstallerStatus.StatusStepBackFailed;
                    ReturnInstallerStatus();
                }
            }

            // 2nd Directory Step Back if Still not found.
            if (!ReadMeFileFound)
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusReadMeNotFound;
                ReturnInstallerStatus();

                InstallStatus = SmartInstallerStatus.StatusSearchingReadMe;
                ReturnInstallerStatus();

                InstallStatus = SmartInstallerStatus.StatusStepBackAgain;
                ReturnInstallerStatus();

                String ReadMeSearchPath = SmartInstallerReadMeChecker;
                ReadMeSearchPath = Helpers.Smart_Installer.ReadMeSearchDirectoryStepBackTwice(ReadMeSearchPath);
                if (ReadMeSearchPath != null && ReadMeSearchPath != "")
                {
                    SmartInstallerReadMeChecker = ReadMeSearchPath;
                    ReadMeSearch();
                }
                else
                {
                    // Display Current Return of Action.
                    InstallStatus = SmartInstallerStatus.StatusStepBackTwiceFailed;
                    ReturnInstallerStatus();
                }
            }

            // No Readme Files can be found => Just to add no readmefile used in case
            ErrorDisplayGlobals.IQ = InstallerQuestions.NoQuestion;

            // Only a found readme with extracted instruction lines reaches the keyword vote.
            // Otherwise IQ stays NoQuestion.
            if (InstructionList.Count > 0 && ReadMeFileFound)
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusReadMeFound;
                ReturnInstallerStatus();

                // Analyze ReadMe
                float ListCount = InstructionList.Count;
                // ListCount is the number of extracted lines. It is passed with each counter and
                // PercentSearch to ICantDoMathHelper.Percentage.
                float PercentSearch = 0;

                foreach (string Instruction in InstructionList)
                {
                    // One line can raise more than one counter. "Copy X.dll into GTAV\plugins"
                    // adds one to MainModCounter for "GTAV" and one to PluginModCounter for
                    // "plugin".
                    if (Instruction.Contains("GTAV") || Instruction.Contains("Grand Theft Auto V") ||
                        Instruction.Contains("gtav") || Instruction.Contains("gta") ||
                        Instruction.Contains("grand theft auto"))
                    {
                        MainModCounter++;
                    }
                    if (Instruction.Contains("PLUGINS") || Instruction.Contains("Plugin")
                        || Instruction.Contains("plugin"))
                    {
                        PluginModCounter++;
                    }
                    if (Instruction.Contains("CALLOUTS") || Instruction.Contains("Callouts")
                        || Instruction.Contains("callouts"))
                    {
                        CalloutModCounter++;
                    }
                }

                // Percentage Given to Thinker Choice
                float MainPercentage = ICantDoMathHelper.Percentage(PercentSearch, MainModCounter, ListCount);
                float PluginPercentage = ICantDoMathHelper.Percentage(PercentSearch, PluginModCounter, ListCount);
                float CalloutPercentage = ICantDoMathHelper.Percentage(PercentSearch, CalloutModCounter, ListCount);

                // The comparisons are strict. On a tie no branch runs, so smartThinker keeps its
                // previous value and IQ stays NoQuestion.
                if (MainPercentage > PluginPercentage && MainPercentage > CalloutPercentage)
                {
                    // A clear winner sets the destination used if the question is accepted: the
                    // game directory here, or the plugins or callout folder in the branches below.
                    smartThinker = SmartInstallerThinker.MainGTAVDirectory;
                    ErrorDisplayGlobals.IQ = InstallerQuestions.ChangeToMainModFolder;
                    ErrorDisplayGlobals.InstallerLocation = VeltaRo_Globals.GetCurrentGTAVDirectory;
                }
                else if (PluginPercentage > MainPercentage && PluginPercentage > CalloutPercentage)
                {
                    smartThinker = SmartInstallerThinker.PluginDirectory;
                    ErrorDisplayGlobals.IQ = InstallerQuestions.ChangeToPluginFolder;
                    ErrorDisplayGlobals.InstallerLocation = VeltaRo_Globals.RagePluginHookPluginsDirectory;
                }
                else if (CalloutPercentage > MainPercentage && CalloutPercentage > PluginPercentage)
                {
                    smartThinker = SmartInstallerThinker.CalloutDirectory;
                    ErrorDisplayGlobals.IQ = InstallerQuestions.ChangeToCalloutFolder;
                    ErrorDisplayGlobals.InstallerLocation = VeltaRo_Globals.LSPDFRCalloutDirectory;
                }

                switch (smartThinker)
                {
                    case SmartInstallerThinker.MainGTAVDirectory:
                        break;
                    case SmartInstallerThinker.PluginDirectory:
                        break;
                    case SmartInstallerThinker.CalloutDirectory:
                        break;
                }
            }
            else
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusReadMeNotFound;
                ReturnInstallerStatus();
            }

            // Display the Data.
            if (InstructionList.Count > 0)
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusInstructionListDisplay;
                ReturnInstallerStatus();

                // Each instruction line is shown on its own line. When a window is already open,
                // the message is queued with its install-notification flag set to "true".
                StringBuilder ShowInstructions = new StringBuilder();


                foreach (string Instruction in InstructionList)
                {
                    ShowInstructions.Append(Instruction);
                    ShowInstructions.AppendLine();
                }

                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    ErrorDisplayGlobals.IsInstallNotificationQueue.Add("true");
                    ErrorDisplayGlobals.QueueList.Add(ShowInstructions.ToString());
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("false");
                }
                else
                {
                    ErrorDisplayGlobals.IsInstallNotification = true;
                    ErrorDisplayGlobals.ErrorToDisplay = ShowInstructions.ToString();
                    ErrorDisplayGlobals.IsMessageError = false;
                }
                DisplayMessage();

                SmartCheckerVerified = true;
                // The answer is waited for; SmartInstallControl_Timer runs InstallMod at the end.
                SmartInstallerControlTimer.Start();
            }
            else
            {
                // With no instruction lines, the install runs immediately into the checkbox
                // destination, and the message window then shows whatever text is current.
                InstallMod();
                ErrorDisplayGlobals.IsMessageError = false;
                DisplayMessage();
                SmartCheckerVerified = true;
            }
        } // End of Smart Installer

        private void ReadMeSearch()
        {
            // Looks only one level below the search root, at the files directly inside each
            // immediate subfolder, and does nothing when a readme was already flagged. The first
            // matching file ends the search through the return below.
            string[] Directories = Directory.GetDirectories(SmartInstallerReadMeChecker);
            string[] Files = Directory.GetFiles(SmartInstallerReadMeChecker);

            if (!ReadMeFileFound)
            {
                foreach (string Dir in Directories)
                {
                    string[] SubFolderFiles = Directory.GetFiles(Dir);

                    foreach (string SubFolderFile in SubFolderFiles)
                    {

                        string[] SplitDirectories = SubFolderFile.Split('\\');

                        int LastIndex = SplitDirectories.Length - 1;

                        string FileName = SplitDirectories[LastIndex];

                        if (FileName == "ReadMe.txt" ||
                            FileName.Contains("ReadMe") || FileName.Contains("readMe") ||
                            FileName.Contains("readme") || FileName.Contains("README"))
                        {
                            ReadMeFileFound = true;

                            // SearchLists
                            bool InstallReached = false;
                            // Lines up to and including the first one containing "Install" or
                            // "INSTALL" are skipped. After that, the first line containing any
                            // entry of VeltaRo_Globals.Alphabet starts the list, and each
                            // following line is added while it contains an entry; the first line
                            // with none ends collection. Example: "Installation", two numbered
                            // lines with entries, a line with none, then "Credits" yields the two
                            // numbered lines.
                            bool InstallListToggle = false;
                            bool InstallFinished = false;
                            int InstallCounter = 0;


                            using (StreamReader sr = new StreamReader(SubFolderFile))
                            {
                                String line = "";
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // Reset per line, so the first-line test adds a line only once
                                    // even when it contains several Alphabet entries.
                                    InstallCounter = 0;
                                    if (line != null)
                                    {
                                        //Checks for Install.
                                        if (InstallReached == false)
                                        {
                                            if (line.Contains("Install") || line.Contains("INSTALL"))
                                            {
                                                InstallReached = true;
                                            }

                                        }
                                        else
                                        {
                                            if (InstallFinished == false)
                                            {
                                                if (InstallListToggle == false)
                                                {
                                                    foreach (string BuildLetter in VeltaRo_Globals.Alphabet)
                                                    {
                                                        //Look for Alphanumeric Lettering Instruction.
                                                        //Should Eliminate Extra Data that is Useless.
                                                        if (line.Contains(BuildLetter))
                                                        {
                                                            //We set a counter to make sure there is no more than one instance called.
                                                            if (InstallCounter == 0)
                                                            {
                                                                //mark true for list.
                                                                InstallListToggle = true;
                                                                //Add Instruction Line to List.
                                                                InstructionList.Add(line);
                                                                InstallCounter++;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (string BuildLetter in VeltaRo_Globals.Alphabet)
                                                    {
                                                        if (line.Contains(BuildLetter))
                                                        {
                                                            InstallFinished = false;
                                                            break;
                                                        }
                                                        //Only Add if Install Hasn't Ended.
                                                        InstallFinished = true;
                                                    }
                                                    if (InstallFinished == false)
                                                    {
                                                        InstructionList.Add(line);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // A readme with no extracted lines reports, by message box, whether an
                            // installation heading appears anywhere in its text. It then sets the
                            // same segment-based question as the top-level scan.
                            if (ReadMeFileFound == true && InstructionList.Count < 1)
                            {
                                String ReadMeText = File.ReadAllText(SubFolderFile);
                                if (ReadMeText.Contains("Installation"))
                                {
                                    System.Windows.MessageBox.Show("Installation Instructions Found!");
                                }
                                else if (ReadMeText.Contains("INSTALLATION"))
                                {
                                    System.Windows.MessageBox.Show("INSTALLATION Instructions Found!");
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("Installation Instructions Not Found!");
                                }
                                String[] InstallationSplit = FileName.Split(new string[] { "Installation" }, StringSplitOptions.None);

                                if (InstallationSplit.Length > 1)
                                {
                                }
                                else
                                {
                                    InstallationSplit = FileName.Split(new string[] { "INSTALLATION" }, StringSplitOptions.None);
                                }
                                int LastPiece = InstallationSplit.Length - 1;

                                string PluginName = InstallationSplit[LastPiece];

                                if (SplitDirectories.Contains("Plugins"))
                                {
                                    ErrorDisplayGlobals.ErrorToDisplay = "This might be a plugin. Would you like to install into the plugins Folder?";
                                }
                                else if (SplitDirectories.Contains("LSPDFR"))
                                {
                                    ErrorDisplayGlobals.ErrorToDisplay = "This might be a Callout. Would you like to install into the Callout Folder?";
                                }
                                else if (SplitDirectories.Contains("Main GTA V Directory"))
                                {
                                    ErrorDisplayGlobals.ErrorToDisplay = "This might be a Main Mod. Would you like to install into the Main GTA V Folder?";
                                }
                            }
                            //Return Found
                            return;
                        }
                        else
                        {
                            // A non-matching file sets the fallback message and the timer flag. A
                            // readme later in the same folder still wins, because a match returns
                            // at once.
                            ReadMeFileFound = false;
                            ErrorDisplayGlobals.ErrorToDisplay = "Smart Checker didn't find a ReadMe.txt File. Installation will continue as previously instructed.";
                            ErrorDisplayGlobals.IsTimerStart = true;
                        }
                    }
                }
                if (!(InstructionList.Count > 0))
                {
                }
            }

        } // End of Read Me Search

        #region Readme.txt Detect Reader

        private void AutoDetectName()
        {
            //DLL
            float DLLPercentage = 0f;
            DLLPercentage = ICantDoMathHelper.Percentage(DLLPercentage, DLLFiles, FilesMovedCounter);
            //ASI
            float ASIPercentage = 0f;
            ASIPercentage = ICantDoMathHelper.Percentage(ASIPercentage, DLLFiles, FilesMovedCounter);
            //INI
            float INIPercentage = 0f;
            INIPercentage = ICantDoMathHelper.Percentage(INIPercentage, DLLFiles, FilesMovedCounter);

            String LoadedExtension = "";

            if (DLLPercentage > ASIPercentage && DLLPercentage > INIPercentage)
            {
                LoadedExtension = "dll";
            }
            else if (ASIPercentage > DLLPercentage && ASIPercentage > INIPercentage)
            {
                LoadedExtension = "asi";
            }
            else if (INIPercentage > DLLPercentage && INIPercentage > ASIPercentage)
            {
                LoadedExtension = "ini";
            }
            else
            {
                LoadedExtension = "None";
            }
            //Counter List of ReadMe
            ExtensionCounter.Clear();

            // For each entry, the file name after the last '/' is split on dots. A name with fewer
            // than three parts, such as "Foo.dll", is scored by how many entries contain its base
            // "Foo" and none of ".wav", ".ini", "RAGE" or ".txt". A name like "Foo.dll.config"
            // scores 0.
            string SplitterReadMe = "";
            int IndexFinder = 0;
            foreach (string CheckingFile in FilesExtractedToLocation)
            {
                string[] SplitDirectories = CheckingFile.Split('/');

                int LastIndex = SplitDirectories.Length - 1;

                string FileName = SplitDirectories[LastIndex];

                string[] Splitter = FileName.Split('.');

                IndexFinder = 0;

                if (Splitter.Length < 3 )
                {
                    SplitterReadMe = Splitter[0];
                    foreach(string Counter in FilesExtractedToLocation)
                    {
                        if (Counter.Contains(SplitterReadMe) && !Counter.Contains(".wav") && !Counter.Contains(".ini") && !Counter.Contains("RAGE") && !Counter.Contains(".txt"))
                        {
                            IndexFinder = IndexFinder + 1;
                        }
                    }
                }
                
                ExtensionCounter.Add(IndexFinder);
                
            }

            int CheckerNumber = 0;
            int BestIndex = 0;
            int CheckerNumberStored = 0;
            // The first entry with the highest score wins; ties keep the earlier entry, and
            // all-zero scores keep index 0. Example: "Foo.dll", "Foo/Foo.ini", "Foo/a.wav" and
            // "readme.txt" score 1, 1, 0 and 0, so index 0 is chosen.
            foreach (int S in ExtensionCounter)
            {
                if (S > CheckerNumberStored)
                {
                    CheckerNumberStored = S;
                    BestIndex = CheckerNumber;
                }
                CheckerNumber = CheckerNumber + 1;
            }

            string[] Splitting = FilesExtractedToLocation[BestIndex].Split('/');
            int LastPart = Splitting.Length - 1;
            string DetectedFileName = Splitting[LastPart];
            string[] NameParts = DetectedFileName.Split('.');

            // The name is the text before the first dot of the chosen file name, so "Foo.dll"
            // gives "Foo".
            AutoDetectedName = NameParts[0];
        }

        #endregion
        #endregion Smart Installer: ReadMe

        #region Smart Installer: Install Mod

        ///
        /// Install Mod: Second Step: Transfer the Mod Files into Required Places.
        ///
        private void InstallMod()
        {
            // Called directly from SmartInstaller or by the control timer. The first step stops
            // SmartInstallerControlTimer, so the timer path cannot call this method again; any
            // exception after that is caught below.
            try
            {
                //Stop the Timer For Install
                SmartInstallerControlTimer.Stop();
                // Character for Data String
                StringBuilder DataString = new StringBuilder();
                // Building Folders and Moving to Certain Folder

                //Getting Files from Folder

                // End Getting Files from Folder

                // For each source folder, every top-level file, not only .dll and .asi, is
                // appended to GetModFileCurrentToInstall, and that folder's file count goes to
                // GetNumberOfFilesPerFolder. The copy loop below walks the flat list with those
                // counts. Example: folders of 3 and 2 files give counts [3, 2], so destination 0
                // takes entries 0–2 and destination 1 takes entries 3–4. GetModToInstall must list
                // destinations in the same order as the source folders and have no more entries
                // than they do.
                foreach (String Folder in GetModFolderCurrentToInstall)
                {
                    string[] ScanningFileFileCount = Directory.GetFiles(Folder);

                    // Set File Counter in Drop Detect.
                    int FileCounter = 0;
                    // Storing Data for Later

                    foreach (String ScanningFiles in ScanningFileFileCount)
                    {
                        // Only .dll and .asi paths feed the record name, and the last one in
                        // listing order wins. Dropping only the last dot part keeps inner dots:
                        // "My.Mod.dll" gives "My.Mod" and "Foo.asi" gives "Foo".
                        if (ScanningFiles.Contains(".dll") || ScanningFiles.Contains(".asi"))
                        {
                            String[] Splitting = ScanningFiles.Split('\\');
                            int LastIndex = Splitting.Length - 1;
                            string ScannedFileName = Splitting[LastIndex];
                            String[] NameParts = ScannedFileName.Split('.');
                            String SplittingResult = "";
                            if (NameParts.Length > 2)
                            {
                                int LastOne = NameParts.Length - 1;
                                for (int i = 0; i < LastOne; i++)
                                {
                                    if (SplittingResult != "")
                                    {
                                        SplittingResult = SplittingResult + "." + NameParts[i];
                                    }
                                    else
                                    {
                                        SplittingResult = NameParts[i];
                                    }
                                }
                            }
                            else
                            {
                                SplittingResult = NameParts[0];
                            }
                            
                            if (SmartInstallerReadMeChecker.Contains(SplittingResult))
                            {
                                InstallXMLName = SplittingResult;
                            }
                            else
                            {
                                InstallXMLName = SplittingResult;
                            }

                        }
                        GetModFileCurrentToInstall.Add(ScanningFiles);
                        FileCounter++;
                    }

                    GetNumberOfFilesPerFolder.Add(FileCounter);
                }

                // Get Folder Needed
                int ModIndex = 0;
                int FileIndex = 0;
                int NumberOfFiles = 0;
                // Each file is copied into its destination under the same file name, replacing any
                // existing file. A destination folder that does not exist makes File.Copy throw,
                // and the catch below stops the run while earlier copies stay.
                foreach (string Mod in GetModToInstall)
                {
                    int i = 0;
                    int FilesInFolder = GetNumberOfFilesPerFolder[ModIndex];

                    while (FilesInFolder > i)
                    {
                        String GetFileName = GetModFileCurrentToInstall[FileIndex];
                        String[] CurrentFileParts = GetModFileCurrentToInstall[FileIndex].Split('\\');
                        int LastIndex = CurrentFileParts.Length - 1;
                        String FileName = Mod + @"\" + CurrentFileParts[LastIndex];
                        File.Copy(GetFileName, FileName, true);
                        NumberOfFiles++;

                        String AddEntry = GetModFileCurrentToInstall[i] + " belongs in " + Mod;
                        DataString.Append(AddEntry);
                        DataString.AppendLine();
                        i++;
                        FileIndex++;
                    }
                    ModIndex++;
                }
                // The record is written only after every copy succeeded, since a failed copy
                // throws before this point.
                CreateInstallXMLFile();
                // While a message window is open, the summary is queued, and no status rows or
                // cleanup start are posted from here.
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    StringBuilder NewInstall = new StringBuilder();

                    NewInstall.Append("Install Status: Successful");
                    NewInstall.AppendLine();
                    NewInstall.Append("Number of Files: " + NumberOfFiles.ToString());
                    NewInstall.AppendLine();
                    NewInstall.Append("Install Location: " + VeltaRo_Globals.GetCurrentGTAVDirectory);
                    NewInstall.AppendLine();
                    
                    ErrorDisplayGlobals.QueueList.Add(NewInstall.ToString());
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("false");
                    NewInstall.Clear();
                }
                else
                {
                    // Zero copied files posts StatusError, which also starts cleanup through
                    // ReturnInstallerStatus. Otherwise three success rows come before an explicit
                    // cleanup start.
                    if (NumberOfFiles == 0)
                    {
                        InstallStatus = SmartInstallerStatus.StatusError;
                        ReturnInstallerStatus();
                    }
                    else
                    {
                        // Display Current Return of Action.
                        InstallStatus = SmartInstallerStatus.StatusFilesInstalled;
                        ReturnInstallerStatus();

                        // Install Complete
                        InstallStatus = SmartInstallerStatus.StatusCompletedInstalled;
                        ReturnInstallerStatus();

                        // Display Finish Message - Installer Complete
                        InstallStatus = SmartInstallerStatus.StatusSucceeded;
                        ReturnInstallerStatus();

                        // Begin Cleanup
                        SmartInstallerCleanUp.Start();
                    }
                    
                    if (ErrorDisplayGlobals.CurrentlyDisplaying)
                    {
                        ErrorDisplayGlobals.QueueList.Add(NumberOfFiles.ToString() + " Files were installed into your " + VeltaRo_Globals.GetCurrentGTAVDirectory);
                        ErrorDisplayGlobals.IsErrorMessageQueue.Add("false");
                        ErrorDisplayGlobals.IsInstallNotificationQueue.Add("false");
                    }
                    else
                    {
                        // With 3 copied files and game directory "D:\Game", the text reads "3
                        // Files were installed into your D:\Game".
                        ErrorDisplayGlobals.ErrorToDisplay = NumberOfFiles.ToString() + " Files were installed into your " + VeltaRo_Globals.GetCurrentGTAVDirectory;
                        ErrorDisplayGlobals.IsMessageError = false;
                        ErrorDisplayGlobals.IsInstallNotification = false;
                    }
                    DisplayMessage();
                    
                }
                // Clear String
                DataString.Clear();
                Folders = null;
            }
            catch (Exception ex)
            {
                InstallStatus = SmartInstallerStatus.StatusError;
                ReturnInstallerStatus();
                // The cause goes to the log; files copied before the failure stay.
                VeltaRo_Globals.GetException = ex.ToString();
                VeltaRo_Globals.Logger();
            }
        }

        #endregion Smart Installer: Install Mod

        #region Smart Installer: Return Status per Step

        // Called everytime there needs to be any feedback from the Installer.
        private void ReturnInstallerStatus()
        {
            // Every error report starts the cleanup countdown from here, so a failed run's rows
            // are cleared about ten ticks later.
            if (InstallStatus == SmartInstallerStatus.StatusError)
            {
                SmartInstallerCleanUp.Start();
            }

            // Set Data Return
            string CurrentResult = "";

            // Display Install Status
            switch (InstallStatus)
            {
                // Maps each status to its row text. Any status without text here, other than
                // StatusCompletedReset, is shown as "Process Error!".
                case SmartInstallerStatus.StatusError:
                    CurrentResult = "ERROR! Exiting Installer.";                
                    break;
                case SmartInstallerStatus.StatusOK:
                    CurrentResult = "Status is Okay.";                
                    break;
                case SmartInstallerStatus.StatusThinking:
                    CurrentResult = "Currently Thinking...";
                    break;
                case SmartInstallerStatus.StatusSucceeded:
                    CurrentResult = "Install Succeeded!";
                    break;
                case SmartInstallerStatus.StatusStepBack:
                    CurrentResult = "Searching for Readme Step Back 1.";
                    break;
                case SmartInstallerStatus.StatusStepBackAgain:
                    CurrentResult = "Searching for Readme Step Back 2.";
                    break;
                case SmartInstallerStatus.StatusReadMeReturnNull:
                    CurrentResult = "Readme Returned Null.";
                    break;
                case SmartInstallerStatus.StatusCompletedReset:
                    // Empties the list and hides the spinner. Below, the status becomes
                    // StatusWaitingForMod, so the list ends with the single row "Waiting for Mod".
                    while (CurrentProcess.Items.Count > 0)
                    {
                        CurrentProcess.Items.Clear();
                    }
                    LoadingICON.Visibility = Visibility.Hidden;
                    break;
                case SmartInstallerStatus.StatusWaitingForMod:
                    CurrentResult = "Waiting for Mod";
                    break;
                case SmartInstallerStatus.StatusCleanUp:
                    CurrentResult = "Cleaning Up";
                    break;
                case SmartInstallerStatus.StatusStepBackFailed:
                    CurrentResult = "Readme Attempt 2 failed";
                    break;
                case SmartInstallerStatus.StatusStepBackTwiceFailed:
                    CurrentResult = "Readme Attempt 3 Failed";
                    break;
                case SmartInstallerStatus.StatusInstructionListDisplay:
                    CurrentResult = "Displaying Instruction List.";
                    break;
                case SmartInstallerStatus.StatusReadMeNotFound:
                    CurrentResult = "ReadMe Not Found";
                    break;
                case SmartInstallerStatus.StatusReadMeFound:
                    CurrentResult = "ReadMe Found";
                    break;
                case SmartInstallerStatus.StatusSearchingReadMe:
                    CurrentResult = "Searching for ReadMe";
                    break;
                case SmartInstallerStatus.StatusFilesInstalled:
                    CurrentResult = "The Files have installed Correctly";
                    break;
                case SmartInstallerStatus.StatusCompletedInstalled:
                    CurrentResult = "Install Complete";
                    break;
                case SmartInstallerStatus.StatusInstallerStart:
                    CurrentResult = "Smart Installer Started";
                    break;
                case SmartInstallerStatus.StatusTimeoutError:
                    CurrentResult = "Error: Timed Out";
                    break;
                case SmartInstallerStatus.StatusFileMoveStart:
                    CurrentResult = "Zipping Files...";
                    break;
                case SmartInstallerStatus.StatusZipFileCreated:
                    CurrentResult = "Zip File Created Successfully.";
                    break;
                case SmartInstallerStatus.StatusZipFileExtractSuccessfully:
                    CurrentResult = "Files have been Successfully Extracted!";
                    break;
                case SmartInstallerStatus.StatusFilesMoved:
                    CurrentResult = FilesMovedCounter + " Files Extracted!";
                    break;
                case SmartInstallerStatus.StatusFileMoveEnd:
                    CurrentResult = "File Moved Completed.";
                    break;
                
            }
            // Sleeps 100 ms per call on the UI thread. A successful drop posts nine rows before
            // the readme pass begins, so at least 0.9 s passes there.
            Thread.Sleep(100);
            if (CurrentResult == "" && InstallStatus != SmartInstallerStatus.StatusCompletedReset)
            {
                CurrentResult = "Process Error!";
            }
            else if (InstallStatus == SmartInstallerStatus.StatusCompletedReset)
            {
                InstallStatus = SmartInstallerStatus.StatusWaitingForMod;
                CurrentResult = "Waiting for Mod";
            }
            
            // Main Grid(1,1)
            Grid StatusGrid = new Grid();
            // Each row is a grid holding a rounded white border and a blue label, appended to
            // CurrentProcess.
            Border StatusBorder = new Border
            {
                CornerRadius = new CornerRadius(5),
                BorderThickness = new Thickness(2),
                BorderBrush = Brushes.White
            };
            Label InstallerLabel = new Label()
            {
                Content = CurrentResult,
                FontSize = 16,
                Foreground = Brushes.DodgerBlue,
            };
            StatusGrid.Children.Add(StatusBorder);
            StatusGrid.Children.Add(InstallerLabel);
            CurrentProcess.Items.Add(StatusGrid);
        }

        #endregion Smart Installer: Return Status per Step

        #region Smart Installer: Timers

        /// <summary>
        /// SmartInstallerControlTimer Event
        /// </summary>
        private void SmartInstallControl_Timer(object sender, EventArgs e)
        {
            // While time remains, each tick first checks for an accepted question; acceptance
            // points every destination at the voted InstallerLocation and zeroes the count. The
            // count then drops by one, and at zero or below InstallMod runs and stops this timer.
            // Unanswered, 30 reaches 0 on the 30th tick; accepted on the 5th, 0 becomes -1 and the
            // install starts on that tick.
            if (SmartInstallerControlTimerTimeout > 0)
            {

                if (ErrorDisplayGlobals.DidDirectoryChange)
                {
                    MessageBox.Show("Directory Has Changed");
                    SmartInstallerControlTimerTimeout = 0;
                    // Accepting installs into the folder the question named.
                    for (int ModIndex = 0; ModIndex < GetModToInstall.Count; ModIndex++)
                    {
                        GetModToInstall[ModIndex] = ErrorDisplayGlobals.InstallerLocation;
                    }
                }

            }
            SmartInstallerControlTimerTimeout--;

            // Times Up
            if (SmartInstallerControlTimerTimeout <= 0)
            {
                // Start Installation.
                InstallMod();
            }
        }

        /// <summary>
        /// Used to Close the Smart Installer after 10 seconds if there is a complete message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartInstallCleanUp_Timer(object sender, EventArgs e)
        {
            // The first tick posts one CleanUp row; the guard stops later ticks repeating it
            // unless another status was posted in between. After ten ticks, StatusCompletedReset
            // clears the list, and the count is refilled before the timer stops.
            if (InstallStatus != SmartInstallerStatus.StatusCleanUp)
            {
                InstallStatus = SmartInstallerStatus.StatusCleanUp;
                ReturnInstallerStatus();
            }
            SmartInstallerCleanUpTimeout--;

            // Time to close
            if (SmartInstallerCleanUpTimeout <= 0)
            {
                // Display Current Return of Action.
                InstallStatus = SmartInstallerStatus.StatusCompletedReset;
                ReturnInstallerStatus();

                // Return Time
                SmartInstallerCleanUpTimeout = 10;

                SmartInstallerCleanUp.Stop();
            }
        }

        /// <summary>
        /// If Installer seems to fail or process never completes within a certain of time. This will display the error message before insta-closing Brinotia
        /// building form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartInstallTimeoutAbort_Timer(object sender, EventArgs e)
        {
            // Counts down from 90 one-second ticks. At zero, a run still outside the end states
            // (installed, waiting for a mod, waiting for input, succeeded, cleaning up) gets a
            // timeout row and a cleanup start. In every case the count is refilled and the timer
            // stops.
            SmartInstallerCleanUpTimeoutAbort--;
            // Time to Error Out
            if (SmartInstallerCleanUpTimeoutAbort <= 0)
            {
                if (InstallStatus != SmartInstallerStatus.StatusCompletedInstalled &&
                    InstallStatus != SmartInstallerStatus.StatusWaitingForMod &&
                    InstallStatus != SmartInstallerStatus.StatusWaitingInput &&
                    InstallStatus != SmartInstallerStatus.StatusSucceeded &&
                    InstallStatus != SmartInstallerStatus.StatusCleanUp)
                {
                    // Call Error Out.
                    // Display Current Return of Action.
                    InstallStatus = SmartInstallerStatus.StatusTimeoutError;
                    ReturnInstallerStatus();
                    SmartInstallerCleanUp.Start();
                }

                // Time to close
                SmartInstallerCleanUpTimeoutAbort = 90;
                SmartInstallerTimeoutAbort.Stop();
            }
        }

        #endregion Smart Installer: Timers

        #endregion Smart Installer

        private void DisplayMessage()
        {
            // The ErrorDisplay mutex is created on the first call only, so isNewInstance can be
            // true at most once per process, and only if no other process held the name. After
            // that, a window opens only when CurrentlyDisplaying is false. The flag is set true
            // before showing, and callers queue text while it stays true.
            bool isNewInstance = false;
            if (ErrorDisplayMutex == null)
            {
                ErrorDisplayMutex = new Mutex(true, "ErrorDisplay", out isNewInstance);
            }

            if (isNewInstance == true || ErrorDisplayGlobals.CurrentlyDisplaying == false)
            {
                ErrorDisplayGlobals.CurrentlyDisplaying = true;
                var DisplayWindow = new ErrorDisplay.MainWindow();
                DisplayWindow.Show();
                DisplayWindow.Focus();
            }
        }

        #region Install History

        private void InstallHistoryView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            // Fires both when the view appears and when it hides. Each time, the list is rebuilt
            // from the file names in the records folder, so "<folder>\MyMod.xml" is listed as
            // "MyMod.xml". Clearing the items also clears the selection, which
            // RecentInstalls_SelectionChanged ignores.
            InstallXMLFiles.Clear();
            RecentInstalls.Items.Clear();
            if (Directory.Exists(VeltaRo_Globals.RecentInstallationsLocation))
            {
                string[] Folders = Directory.GetFiles(VeltaRo_Globals.RecentInstallationsLocation);
                foreach (String Folder in Folders)
                {
                    string[] PathParts = Folder.Split('\\');
                    int LastIndex = PathParts.Length - 1;
                    String FileName = PathParts[LastIndex];
                    RecentInstalls.Items.Add(FileName);
                }
            }
        }

        private void ReadInstallFilesXML()
        {
            try
            {
                // Clears the parse lists and the displayed panel, then reads the chosen record
                // line by line. The path joins folder and listed name directly, the same way
                // CreateInstallXMLFile built it.
                ReadXmlParentInstallsLines.Clear();
                ReadXmlParentInstalls.Clear();
                ReadXmlChildrenInstalls.Clear();
                InstalledFiles.Children.Clear();
                NumberOfParents.Clear();
                String XmlFile = VeltaRo_Globals.RecentInstallationsLocation + RecentInstalls.SelectedItem.ToString();
                using (StreamReader sr = new StreamReader(@"" + XmlFile))
                {
                    int Counter = 0;
                    String line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        ReadXmlParentInstallsLines.Add(line);
                        Counter++;
                    }

                    foreach (String RecordLine in ReadXmlParentInstallsLines)
                    {
                        // Lines containing '?' are skipped, which drops the XML declaration.
                        if (RecordLine.Contains("<") && RecordLine.Contains(">") && !RecordLine.Contains("?"))
                        {
                            String[] TagSplit = RecordLine.Split('>');
                            ReadXmlParentInstalls.Add(TagSplit[0].Replace("<", ""));
                        }
                    }

                    // Create Grid
                    foreach (String RecordLine in ReadXmlParentInstallsLines)
                    {
                        // Each line is split on '<', and the text after each '>' is kept. "
                        // <DirectoryInstall0>D:\Game\<FileInstalled>E:\a.dll</FileInstalled></DirectoryInstall0>"
                        // yields "D:\Game\", "E:\a.dll", "" and "".
                        if (RecordLine.Contains("<") && RecordLine.Contains(">") && !RecordLine.Contains("?"))
                        {
                            String[] TagSplit = RecordLine.Split('<');
                            foreach (String Trimmed in TagSplit)
                            {
                                if (Trimmed != null && Trimmed != "")
                                {
                                    string[] TextSplit = Trimmed.Split('>');
                                    if (TextSplit.Length > 1)
                                    {
                                        ReadXmlChildrenInstalls.Add(TextSplit[1].Replace(">", ""));
                                    }
                                }
                            }
                        }
                    }
                }
                CreateXmlReadXaml();
            }
            catch (Exception ex)
            {
                // Any read or parse failure is shown with its full exception text.
                System.Windows.MessageBox.Show(ex.ToString());
            }
        }

        private void CreateXmlReadXaml()
        {
            // Entry 0 is the empty text of the <InstalledFiles> line; the date is entry 1.
            DateInstalled.Content = ReadXmlChildrenInstalls[1];
            String LastNodeName = "";
            int WordCounter = 0;
            // First pass. A tag name that is non-empty, differs from the last counted name, is not
            // exactly "InstalledFiles" and has no "Date" starts a new run. Any other name adds one
            // to WordCounter, and a count above one is stored in NumberOfParents when the next run
            // starts.
            foreach (String NodeName in ReadXmlParentInstalls)
            {
                if (NodeName != "" && NodeName != LastNodeName && NodeName != "InstalledFiles"
                    && !NodeName.Contains("Date"))
                {
                    if (WordCounter > 1)
                    {
                        NumberOfParents.Add(WordCounter);
                    }
                    LastNodeName = NodeName;
                    WordCounter = 0;
                }
                else
                {
                    WordCounter++;
                }
            }

            LastNodeName = "";
            int ParentIndex = 0;
            // The lines ReadInstallFilesXML took the parent names from, in the same order.
            List<String> ParentLines = ReadXmlParentInstallsLines.Where(Line => Line.Contains("<") && Line.Contains(">") && !Line.Contains("?")).ToList();
            
            // Second pass: one panel per qualifying tag name, added to InstalledFiles. ParentIndex
            // advances for every name, skipped ones included, so it keeps pointing at the same
            // line in ParentLines.
            foreach (String AnotherName in ReadXmlParentInstalls)
            {
                if (AnotherName != "" && AnotherName != LastNodeName
                        && !AnotherName.Contains("Date") && !AnotherName.Contains("InstalledFiles"))
                {
                    LastNodeName = AnotherName;
                    // For the line "  <DirectoryInstall0>D:\Game\<FileInstalled>…", the head text
                    // is "D:\Game\": the part between the first '>' and the next '<'.
                    StackPanel StackCounters = new StackPanel();
                    String[] PathParts = LastNodeName.Split('\\');
                    int LastItem = PathParts.Length - 1;

                    int Index = 0;
                    int PieceIndex = 0;
                    // A record holds each folder as the text that follows the tag of parent
                    // ParentIndex, before any FileInstalled; it heads the folder's labels.
                    String HeadName = ParentLines[ParentIndex].Split('>')[1].Split('<')[0];
                    foreach (String Item in PathParts)
                    {
                        Index++;
                        if (Item == "Grand Theft Auto V")
                        {
                            PieceIndex = Index;
                            while (PieceIndex < LastItem)
                            {
                                if (HeadName != "")
                                {
                                    HeadName = HeadName + "\\" +
                                    PathParts[PieceIndex];
                                }
                                else
                                {
                                    HeadName = Item;
                                }
                                PieceIndex = PieceIndex + 1;
                            }
                        }
                    }
                    Label HeadLabel = new Label()
                    {
                        Content = HeadName,
                        FontSize = 20,
                        Foreground = Brushes.White,
                        HorizontalAlignment = HorizontalAlignment.Center

                    };
                    StackCounters.Children.Add(HeadLabel);

                    int ChildIndex = 0;

                    int LabelCounter = ParentIndex;

                    foreach (String NodeFileName in ReadXmlChildrenInstalls)
                    {
                        if (ChildIndex > 1 && NodeFileName != "")
                        {

                            while (ParentIndex < NumberOfParents.Count && LabelCounter < NumberOfParents[ParentIndex])
                            {
                                Label NodeLabel = new Label()
                                {
                                    Content = NodeFileName,
                                    FontSize = 16,
                                    HorizontalAlignment = HorizontalAlignment.Center,
                                    Foreground = Brushes.White
                                };
                                StackCounters.Children.Add(NodeLabel);

                                LabelCounter = LabelCounter + 1;
                            }

                        }
                        ChildIndex++;

                    }

                    InstalledFiles.Children.Add(StackCounters);
                }
                //Rest the Counter
                
                ParentIndex++;
            }
        }

        private void RecentInstalls_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectedItem is null after the list is cleared, so only a real selection opens a
            // record.
            if (RecentInstalls.SelectedItem != null)
            {
                if (RecentInstalls.SelectedItem.ToString() != "")
                {
                    ReadInstallFilesXML();
                }
            }
        }

        #endregion

        #region Callout Menu

        private void ActiveCalloutsBtn_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked can be true, false or null, and null counts as selected for the active
            // filter. The flag is stored before CalloutRefresh, so GetCalloutNames runs with it
            // set.
            if (ActiveCalloutsBtn.IsChecked == true)
            {
                VeltaRo_Globals.CalloutActiveSelected = true;
            }
            else if (ActiveCalloutsBtn.IsChecked == false)
            {
                VeltaRo_Globals.CalloutActiveSelected = false;
            }
            else
            {
                VeltaRo_Globals.CalloutActiveSelected = true;
            }

            CalloutRefresh();
        }

        private void DisabledCalloutsBtn_Checked(object sender, RoutedEventArgs e)
        {
            // For the disabled filter, a null state counts as not selected.
            if (DisabledCalloutsBtn.IsChecked == true)
            {
                VeltaRo_Globals.CalloutDisabledSelected = true;
            }
            else if (DisabledCalloutsBtn.IsChecked == false)
            {
                VeltaRo_Globals.CalloutDisabledSelected = false;
            }
            else
            {
                VeltaRo_Globals.CalloutDisabledSelected = false;
            }

            CalloutRefresh();
        }

        private void CalloutRefresh()
        {
            // Re-reads the names, then rebuilds the rows from them.
            VeltaRo_Globals.GetCalloutNames();
            CreateCalloutButtons();
        }
        #endregion

        #region Plugins Menu

        private void ActivePluginsBtn_Checked(object sender, RoutedEventArgs e)
        {
            // Same three-state handling as ActiveCalloutsBtn_Checked, applied to the plugin list.
            if (ActivePluginsBtn.IsChecked == true)
            {
                VeltaRo_Globals.PluginActiveSelected = true;
            }
            else if (ActivePluginsBtn.IsChecked == false)
            {
                VeltaRo_Globals.PluginActiveSelected = false;
            }
            else
            {
                VeltaRo_Globals.PluginActiveSelected = true;
            }

            PluginRefresh();
        }

        private void DisabledPluginsBtn_Checked(object sender, RoutedEventArgs e)
        {
            // A null state counts as not selected, as for the disabled callout filter.
            if (DisabledPluginsBtn.IsChecked == true)
            {
                VeltaRo_Globals.PluginDisabledSelected = true;
            }
            else if (DisabledPluginsBtn.IsChecked == false)
            {
                VeltaRo_Globals.PluginDisabledSelected = false;
            }
            else
            {
                VeltaRo_Globals.PluginDisabledSelected = false;
            }

            PluginRefresh();
        }

        private void PluginRefresh()
        {
            VeltaRo_Globals.GetPluginNames();
            CreatePluginButtons();
        }

        #endregion

        private void DisableCheckboxBtn_Checked(object sender, RoutedEventArgs e)
        {
            // Reverses the name encoding of CreateCalloutButtons and picks the name the file has
            // before the change. Checking looks for "X.dll" and renames it to "X.dll.disable";
            // clearing looks for "X.dll.disable" and renames it to "X.dll". Example:
            // "MySPACECalloutCheckbox" checked gives "My Callout.dll". Nothing happens when that
            // file is absent.
            CheckBox CalloutCheckboxClicked = sender as CheckBox;
            string PluginName = "";
            if (CalloutCheckboxClicked.IsChecked == true)
            {
                PluginName = CalloutCheckboxClicked.Name.Replace("Checkbox", ".dll");
            }
            else
            {
                PluginName = CalloutCheckboxClicked.Name.Replace("Checkbox", ".dll.disable");
            }
            if (PluginName.Contains("SPACE"))
            {
                PluginName = PluginName.Replace("SPACE", " ");
            }

            // The location is the callout folder value with the file name appended directly.
            string PluginNameLocation = VeltaRo_Globals.LSPDFRCalloutDirectory + PluginName;
            if (File.Exists(PluginNameLocation))
            {
                if (PluginNameLocation.Contains(".disable"))
                {
                    File.Move(PluginNameLocation, PluginNameLocation.Replace(".disable", ""));
                }
                else
                {
                    File.Move(PluginNameLocation, PluginNameLocation + ".disable");
                }
            }
        }

        private void DisablePluginCheckboxBtn_Checked(object sender, RoutedEventArgs e)
        {
            // Same renaming as DisableCheckboxBtn_Checked, but in the plugins folder.
            CheckBox PluginCheckboxClicked = sender as CheckBox;
            string PluginName = "";
            if (PluginCheckboxClicked.IsChecked == true)
            {
                PluginName = PluginCheckboxClicked.Name.Replace("Checkbox", ".dll");
            }
            else
            {
                PluginName = PluginCheckboxClicked.Name.Replace("Checkbox", ".dll.disable");
            }
            if (PluginName.Contains("SPACE"))
            {
                PluginName = PluginName.Replace("SPACE", " ");
            }

            string PluginNameLocation = VeltaRo_Globals.RagePluginHookPluginsDirectory + PluginName;
            if (File.Exists(PluginNameLocation))
            {
                if (PluginNameLocation.Contains(".disable"))
                {
                    File.Move(PluginNameLocation, PluginNameLocation.Replace(".disable", ""));
                }
                else
                {
                    File.Move(PluginNameLocation, PluginNameLocation + ".disable");
                }
            }
        }

        private void ActivatePolice_Click(object sender, RoutedEventArgs e)
        {
            // After a click on one of the three listed buttons, exactly one label reads "Active";
            // other names change nothing.
            Button ButtonClicked = sender as Button;
            String ButtonName = ButtonClicked.Name;

            switch (ButtonName)
            {
                case "ActivatePolice":
                    PoliceStatus.Content = "Active";
                    EMSStatus.Content = "Not Active";
                    FireStatus.Content = "Not Active";
                    break;
                case "ActivateEMS":
                    PoliceStatus.Content = "Not Active";
                    EMSStatus.Content = "Active";
                    FireStatus.Content = "Not Active";
                    break;
                case "ActivateFire":
                    PoliceStatus.Content = "Not Active";
                    EMSStatus.Content = "Not Active";
                    FireStatus.Content = "Active";
                    break;
            }
        }
    } // End of Main Window
} // End of NameSpace
