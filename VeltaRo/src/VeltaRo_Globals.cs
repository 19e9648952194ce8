/*
 * Holds MRC's shared state as static fields and turns the saved tool locations into the paths the
 * rest of the program checks. SettingTheVariables reads the settings file that CreateXMLFile
 * writes and derives every executable, folder and tool path from it. SetLocations,
 * CheckFileExistence, the file counters, ReadExeVersion and the plugin and callout listings all
 * read those derived fields, so until it has run they work on empty or "N/A" paths. ReadExeVersion
 * fills the version strings that CheckVersions compares. SecurityCheck and the ErrorMessage
 * property link this state to Disclaimer_Globals, File_Installer_Globals and ErrorDisplayGlobals.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using Disclaimer;
using ErrorDisplay;
using File_Installer;

namespace VeltaRo
{
    /// <summary>
    /// Global variables of MRC: the tool locations and the paths derived from them, the file
    /// checks, versions, plugin and callout lists, messages and the security check.
    /// </summary>
    public sealed class VeltaRo_Globals
    {
        #region Locations

        /// <summary>
        /// MRC's own data folder beside the exe; the installer creates it.
        /// </summary>
        public static string DataDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        /// <summary>
        /// The settings file CreateXMLFile writes and SettingTheVariables reads.
        /// </summary>
        public static string SettingsFileLocation = Path.Combine(DataDirectory, "FileLocations.xml");
        /// <summary>
        /// Static initializers run in textual order, so this and the paths below can use
        /// DataDirectory because it is declared above them.
        /// </summary>
        public static string LogFileLocation = Path.Combine(DataDirectory, "MRC.log");
        public static string DefaultKeysINIFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Defaults", "keys.ini");

        /// <summary>
        /// "N/A" means no location is known yet; SettingTheVariables replaces these from the
        /// settings file, and CreateXMLFile saves the first three.
        /// </summary>
        public static string GetCurrentGTAVDirectory = "N/A";
        public static string GetCurrentOpenIVLocation = "N/A";
        public static string GetCurrentRagePluginHookLocation = "N/A";
        public static string GetCurrentScriptHookVLocation = "N/A";
        public static string GetCurrentLSPDFRLocation = "N/A";
        /// <summary>
        /// The GTA V locations read from the settings file.
        /// </summary>
        public static List<string> FileLocationList = new List<string>();

        /// <summary>
        /// Full paths to each tool's main file; SettingTheVariables rebuilds them from the
        /// GetCurrent locations on every call.
        /// </summary>
        public static string GTAVExeLocation = "";
        public static string OpenIVLocation = "N/A";
        public static string OpenIVExeLocation = "";
        public static string RPHExeLocation = "";
        public static string ScriptHookVExeLocation = "";
        public static string LSPDFRExeLocation = "";
        /// <summary>
        /// Folders that callers append file names to, so they end in a separator.
        /// </summary>
        public static string RagePluginHookPluginsDirectory = "";
        /// <summary>
        /// Also ends in a separator, so SetLocations can append "lspdfr.ini" and "keys.ini" to it
        /// directly.
        /// </summary>
        public static string LSPDFRCalloutDirectory = "";
        public static string RecentInstallationsLocation = Path.Combine(DataDirectory, "RecentInstalls") + Path.DirectorySeparatorChar;
        public static string RecentInstallationZipLocation = Path.Combine(DataDirectory, "Zip") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Filled by SettingTheVariables; the two ini paths below are filled only by SetLocations.
        /// </summary>
        public static string LSPDFRConfigurator = "";
        public static string LSPDFRUninstall = "";
        public static string LSPDFRMainIni = "";
        public static string LSPDFRKeysIni = "";

        #endregion

        #region Checks

        /// <summary>
        /// Set by CheckFileExistence from whether each tool's main file exists.
        /// </summary>
        public static bool GTAVFound = false;
        public static bool OpenIVFound = false;
        public static bool RagePluginHookFound = false;
        public static bool ScriptHookVFound = false;
        public static bool LSPDFRFound = false;

        /// <summary>
        /// CheckVersions in this class only clears these to false when a tool's supported version
        /// is older than the game's.
        /// </summary>
        public static bool GTAVStatus = false;
        public static bool OpenIVStatus = false;
        public static bool RagePluginHookStatus = false;
        public static bool ScriptHookVStatus = false;
        public static bool LSPDFRStatus = false;

        /// <summary>
        /// 0 means no error recorded; CheckVersions sets 1, or 2 for ScriptHookV.
        /// </summary>
        public static int GTAErrorCode = 0;
        public static int OpenIVErrorCode = 0;
        public static int RPHErrorCode = 0;
        public static int ScriptHookVErrorCode = 0;
        public static int LSPDFRErrorCode = 0;

        public static string GTAVUpdateStatus = "";
        public static string OpenIVUpdateStatus = "";
        public static string RagePluginHookUpdateStatus = "";
        public static string ScriptHookVUpdateStatus = "";
        public static string LSPDFRUpdateStatus = "";

        /// <summary>
        /// The files each tool's install holds, relative to its folder. The first of each list
        /// is the file CheckFileExistence looks for.
        /// </summary>
        static readonly string[] GTAVFiles = { "GTA5.exe", "GTAVLauncher.exe", "PlayGTAV.exe", "bink2w64.dll", "common.rpf",
            "d3dcompiler_46.dll", "d3dcsx_46.dll", "GFSDK_ShadowLib.win64.dll", "GFSDK_TXAA.win64.dll",
            "GFSDK_TXAA_AlphaResolve.win64.dll", "GPUPerfAPIDX11-x64.dll", "NvPmApi.Core.win64.dll",
            "x64a.rpf", "x64b.rpf", "x64c.rpf", "x64d.rpf", "x64e.rpf" };
        static readonly string[] OpenIVFiles = { "OpenIV.exe" };
        static readonly string[] RagePluginHookFiles = { "RAGEPluginHook.exe", "RAGEPluginHookSDK.dll" };
        static readonly string[] ScriptHookVFiles = { "ScriptHookV.dll", "dinput8.dll", "NativeTrainer.asi" };
        static readonly string[] LSPDFRFiles = { Path.Combine("Plugins", "LSPD First Response.dll"), "RAGENativeUI.dll" };

        /// <summary>
        /// Results of the file counters: how many expected files, from the counter's StartIndex on,
        /// were found.
        /// </summary>
        public static int GetNumOfGTAVFiles = 0;
        public static int GetNumOfOpenIVFiles = 0;
        public static int GetNumOfRagePluginHookFiles = 0;
        public static int GetNumOfScriptHookVFiles = 0;
        public static int GetNumOfLSPDFRFiles = 0;
        /// <summary>
        /// Taken from the array lengths at type initialization: 17, 1, 2, 3 and 2, which relies on
        /// the arrays being declared above.
        /// </summary>
        public static int ExpectedNumberOfGTAFiles = GTAVFiles.Length;
        public static int ExpectedNumberOfOpenIVFiles = OpenIVFiles.Length;
        public static int ExpectedNumberOfRagePluginHookFiles = RagePluginHookFiles.Length;
        public static int ExpectedNumberOfScriptHookVFiles = ScriptHookVFiles.Length;
        public static int ExpectedNumberOfLSPDFRFiles = LSPDFRFiles.Length;
        /// <summary>
        /// Each list is cleared and refilled by its counter, so it holds only the last count's
        /// missing names.
        /// </summary>
        public static List<string> MissingFiles = new List<string>();
        public static List<string> MissingOpenIVFiles = new List<string>();
        public static List<string> MissingRagePluginHookFiles = new List<string>();
        public static List<string> MissingScriptHookVFiles = new List<string>();
        public static List<string> MissingLSPDFRFiles = new List<string>();

        #endregion

        #region Versions

        /// <summary>
        /// "N/A" until ReadExeVersion finds the file and it carries a file version.
        /// </summary>
        public static string GTAVversion = "N/A";
        public static string OpenIVversion = "N/A";
        public static string RPHversion = "N/A";
        public static string ScriptHookVversion = "N/A";
        public static string LSPDFRversion = "N/A";
        /// <summary>
        /// The game version each tool is supported for here.
        /// </summary>
        public static string RPHSupportedVersion = "1.0.2060.0";
        public static string LSPDFRSupportedVersion = "1.0.2060.0";
        public static string OpenIVSupportedVersion = "1.0.2060.0";
        public static string ScriptHookVSupportedVersion = "1.0.2060.0";

        #endregion

        #region Lists and Windows

        /// <summary>
        /// Refilled by GetPluginNames and GetCalloutNames.
        /// </summary>
        public static List<string> PluginNames = new List<string>();
        public static List<string> CalloutNames = new List<string>();
        /// <summary>
        /// Read at the moment GetPluginNames or GetCalloutNames is called and passed by value, so
        /// changing them afterwards does not refilter a list.
        /// </summary>
        public static bool PluginActiveSelected = false;
        public static bool PluginDisabledSelected = false;
        public static bool CalloutActiveSelected = false;
        public static bool CalloutDisabledSelected = false;
        /// <summary>
        /// A readme line holding any of these is an instruction; one holding none is empty.
        /// </summary>
        public static string[] Alphabet = Array.ConvertAll("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray(), Letter => Letter.ToString());

        public static string ModInterfaceLabelName = "";
        public static string ModInterfaceScreenCode = "";
        public static bool LSPDFRSubClicked = false;
        public static bool SpotlightSubClicked = false;
        public static bool AssortedCalloutsSubClicked = false;
        public static string LSPDFRFileStatus;
        public static string LSPDFRPossibleIssues;
        public static string AssortedFileStatus;
        public static string AssortedPossibleIssues;

        #endregion

        #region Messages, Log and Security

        /// <summary>
        /// The text Logger writes.
        /// </summary>
        public static string GetException = "";
        /// <summary>
        /// Backing field for ErrorMessage.
        /// </summary>
        private static string LastErrorMessage = "";
        /// <summary>
        /// Setting it shows the text in the ErrorDisplay window, or queues it while one is showing.
        /// </summary>
        public static string ErrorMessage
        {
            get { return LastErrorMessage; }
            // Every set, even of the same text, shows or queues a message.
            set
            {
                LastErrorMessage = value;
                if (ErrorDisplayGlobals.CurrentlyDisplaying)
                {
                    // The three queue lists are appended together so that one index refers to the
                    // text and its two flags.
                    ErrorDisplayGlobals.QueueList.Add(value);
                    ErrorDisplayGlobals.IsErrorMessageQueue.Add("true");
                    ErrorDisplayGlobals.IsInstallNotificationQueue.Add("false");
                }
                else
                {
                    // The display values are set before the window is created and shown.
                    ErrorDisplayGlobals.ErrorToDisplay = value;
                    ErrorDisplayGlobals.IsMessageError = true;
                    ErrorDisplayGlobals.IsInstallNotification = false;
                    ErrorDisplay.MainWindow DisplayWindow = new ErrorDisplay.MainWindow();
                    DisplayWindow.Show();
                    DisplayWindow.Focus();
                }
            }
        }

        /// <summary>
        /// LoggerText is set first because LogError is called right after it.
        /// </summary>
        public static void Logger()
        {
            ErrorDisplayGlobals.LoggerText = GetException + Environment.NewLine;
            ErrorDisplayGlobals.LogError();
        }

        /// <summary>
        /// Reset to false at the start of every SecurityCheck, so a pass from an earlier call is
        /// not kept.
        /// </summary>
        public static bool SecurityCheckerPassed = false;

        /// <summary>
        /// Read-only view of the flag the terms window sets on accepting.
        /// </summary>
        public static bool CompletedDisclaimer
        {
            get { return Disclaimer_Globals.CompletedDisclaimer; }
        }

        /// <summary>
        /// Passes when the security file already records accepted terms, and carries its first-time
        /// flag into Disclaimer_Globals. It opens no window, so it can run before MainWindow exists.
        /// </summary>
        public static void SecurityCheck()
        {
            SecurityCheckerPassed = false;
            try
            {
                XmlDocument SecurityFile = new XmlDocument();
                // A missing or malformed file throws here and ends in the catch with the check
                // failed.
                SecurityFile.Load(File_Installer_Globals.SecurityFileLocation);
                // Anything but the exact text "False", including a missing node, counts as a first
                // start.
                Disclaimer_Globals.IsFirstTimeLogin = SecurityFile.SelectSingleNode("//FirstTimeLogin")?.InnerText.Trim() != "False";
                // Both conditions are needed, so FirstTimeLogin "False" with TermsAccepted missing
                // or "true" in another case still fails.
                SecurityCheckerPassed = !Disclaimer_Globals.IsFirstTimeLogin &&
                    SecurityFile.SelectSingleNode("//TermsAccepted")?.InnerText.Trim() == "True";
            }
            catch (Exception)
            {
                // A missing or unreadable file leaves the check failed; File_Installer_Globals
                // then shows the terms or reports the file.
            }
        }

        /// <summary>
        /// The result of the last finished check; false until the first background check completes.
        /// </summary>
        private static bool InternetAvailable = false;
        /// <summary>
        /// 0 when no check is running, 1 while one is; an int so it can go through
        /// Interlocked.Exchange.
        /// </summary>
        private static int InternetCheckRunning = 0;

        /// <summary>
        /// Answers from the last finished check and starts the next one in the background, so the
        /// half-second ping timer never waits on the network.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            // Exchange sets the flag to 1 and returns its old value, so only the call that finds
            // it at 0 starts a check and at most one runs at a time.
            if (Interlocked.Exchange(ref InternetCheckRunning, 1) == 0)
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        // The check passes only when this page's body starts with "Microsoft
                        // Connect Test"; a page with other content counts as no connection.
                        HttpWebRequest Request = (HttpWebRequest)WebRequest.Create("http://www.msftconnecttest.com/connecttest.txt");
                        // In milliseconds, so one check waits at most about five seconds for the
                        // response.
                        Request.Timeout = 5000;
                        using (WebResponse Response = Request.GetResponse())
                        using (StreamReader Reader = new StreamReader(Response.GetResponseStream()))
                        {
                            InternetAvailable = Reader.ReadToEnd().StartsWith("Microsoft Connect Test");
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure, such as a timeout or a DNS error, is reported as offline
                        // until the next check.
                        InternetAvailable = false;
                    }
                    // Cleared after the result is stored, so the next call starts a fresh check.
                    InternetCheckRunning = 0;
                });
            }
            // Returns at once without waiting for the check just started; the first call therefore
            // returns false.
            return InternetAvailable;
        }

        #endregion

        #region Settings File

        /// <summary>
        /// Saves the GTA V, OpenIV and RagePluginHook locations to the settings file.
        /// </summary>
        public static void CreateXMLFile()
        {
            // The writer cannot create the Data folder itself.
            Directory.CreateDirectory(DataDirectory);
            XmlTextWriter writer = new XmlTextWriter(SettingsFileLocation, System.Text.Encoding.UTF8);
            // The declaration is written with standalone="yes".
            writer.WriteStartDocument(true);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartElement("FileLocations");
            // Only one GTAVLocation is written, and SettingTheVariables takes its first
            // GTAVLocation as the current folder.
            writer.WriteElementString("GTAVLocation", GetCurrentGTAVDirectory);
            writer.WriteElementString("OpenIVLocation", GetCurrentOpenIVLocation);
            writer.WriteElementString("RagePluginHookLocation", GetCurrentRagePluginHookLocation);
            writer.WriteEndElement();
            writer.WriteEndDocument();
            // Close flushes the written XML into the file.
            writer.Close();
        }

        /// <summary>
        /// Creates the log file, reads the settings file back and derives every path from the
        /// locations. ScriptHookV and LSPDFR live in the GTA V folder.
        /// </summary>
        public static void SettingTheVariables()
        {
            Directory.CreateDirectory(DataDirectory);
            // Set before anything else here, so the log file used from now on is the one created
            // below.
            ErrorDisplayGlobals.FileLoggerLocation = LogFileLocation;
            if (!File.Exists(LogFileLocation))
            {
                // File.Create returns an open stream, which is closed at once so the log file is
                // not left locked.
                File.Create(LogFileLocation).Close();
            }

            // Cleared so repeated calls do not pile up locations from earlier reads.
            FileLocationList.Clear();
            if (File.Exists(SettingsFileLocation))
            {
                XmlDocument Settings = new XmlDocument();
                // A malformed settings file throws out of this method to its caller.
                Settings.Load(SettingsFileLocation);
                foreach (XmlNode Location in Settings.GetElementsByTagName("GTAVLocation"))
                {
                    FileLocationList.Add(Location.InnerText.Trim());
                }
                // A missing element gives "N/A" through the null-conditional and ??.
                GetCurrentOpenIVLocation = Settings.SelectSingleNode("//OpenIVLocation")?.InnerText.Trim() ?? "N/A";
                GetCurrentRagePluginHookLocation = Settings.SelectSingleNode("//RagePluginHookLocation")?.InnerText.Trim() ?? "N/A";
            }
            // With no settings file or no GTAVLocation, the GTA V folder keeps its earlier value.
            if (FileLocationList.Count > 0)
            {
                GetCurrentGTAVDirectory = FileLocationList[0];
            }
            // Only a known GTA V folder is copied; otherwise the ScriptHookV and LSPDFR locations
            // keep their earlier values.
            if (GetCurrentGTAVDirectory != "N/A")
            {
                GetCurrentScriptHookVLocation = GetCurrentGTAVDirectory;
                GetCurrentLSPDFRLocation = GetCurrentGTAVDirectory;
            }

            // Each path uses the first name in its tool's file list; a location still "N/A" gives
            // a relative path such as "N/A\GTA5.exe".
            GTAVExeLocation = Path.Combine(GetCurrentGTAVDirectory, GTAVFiles[0]);
            OpenIVLocation = GetCurrentOpenIVLocation;
            OpenIVExeLocation = Path.Combine(GetCurrentOpenIVLocation, OpenIVFiles[0]);
            RPHExeLocation = Path.Combine(GetCurrentRagePluginHookLocation, RagePluginHookFiles[0]);
            ScriptHookVExeLocation = Path.Combine(GetCurrentScriptHookVLocation, ScriptHookVFiles[0]);
            // LSPDFRFiles[0] holds the Plugins subfolder, so this points to GTA V
            // folder\Plugins\LSPD First Response.dll.
            LSPDFRExeLocation = Path.Combine(GetCurrentLSPDFRLocation, LSPDFRFiles[0]);
            // Both mod folders come from the GTA V folder, not from the RagePluginHook location.
            RagePluginHookPluginsDirectory = Path.Combine(GetCurrentGTAVDirectory, "Plugins") + Path.DirectorySeparatorChar;
            LSPDFRCalloutDirectory = Path.Combine(GetCurrentGTAVDirectory, "Plugins", "LSPDFR") + Path.DirectorySeparatorChar;
            LSPDFRConfigurator = Path.Combine(GetCurrentLSPDFRLocation, "LSPDFR Configurator.exe");
            LSPDFRUninstall = Path.Combine(GetCurrentLSPDFRLocation, "LSPDFR Uninstaller.exe");
        }

        /// <summary>
        /// Must run after SettingTheVariables; with the callout folder still "" these become the
        /// bare relative names "lspdfr.ini" and "keys.ini".
        /// </summary>
        public static void SetLocations()
        {
            LSPDFRMainIni = LSPDFRCalloutDirectory + "lspdfr.ini";
            LSPDFRKeysIni = LSPDFRCalloutDirectory + "keys.ini";
        }

        #endregion

        #region File Checks

        public static void CheckFileExistence()
        {
            // Each flag tests the main-file path SettingTheVariables built, not the location
            // itself.
            GTAVFound = File.Exists(GTAVExeLocation);
            OpenIVFound = File.Exists(OpenIVExeLocation);
            RagePluginHookFound = File.Exists(RPHExeLocation);
            ScriptHookVFound = File.Exists(ScriptHookVExeLocation);
            LSPDFRFound = File.Exists(LSPDFRExeLocation);
        }

        /// <summary>
        /// StartIndex skips that many entries at the start of the list; for example 1 checks the 16
        /// GTA V files after GTA5.exe.
        /// </summary>
        public static void GTAFileCounter(int StartIndex)
        {
            GetNumOfGTAVFiles = CountFiles(GetCurrentGTAVDirectory, GTAVFiles, StartIndex, MissingFiles);
        }

        public static void OpenIVFileCounter(int StartIndex)
        {
            GetNumOfOpenIVFiles = CountFiles(GetCurrentOpenIVLocation, OpenIVFiles, StartIndex, MissingOpenIVFiles);
        }

        public static void RagePluginHookFileCounter(int StartIndex)
        {
            GetNumOfRagePluginHookFiles = CountFiles(GetCurrentRagePluginHookLocation, RagePluginHookFiles, StartIndex, MissingRagePluginHookFiles);
        }

        public static void ScriptHookVFileCounter(int StartIndex)
        {
            GetNumOfScriptHookVFiles = CountFiles(GetCurrentScriptHookVLocation, ScriptHookVFiles, StartIndex, MissingScriptHookVFiles);
        }

        public static void LSPDFRFileCounter(int StartIndex)
        {
            GetNumOfLSPDFRFiles = CountFiles(GetCurrentLSPDFRLocation, LSPDFRFiles, StartIndex, MissingLSPDFRFiles);
        }

        /// <summary>
        /// Counts the expected files from StartIndex on that are in Folder; the names not found
        /// replace the contents of Missing.
        /// </summary>
        private static int CountFiles(string Folder, string[] ExpectedFiles, int StartIndex, List<string> Missing)
        {
            Missing.Clear();
            int Found = 0;
            // A StartIndex at or past the list's end counts nothing and leaves Missing empty.
            for (int i = StartIndex; i < ExpectedFiles.Length; i++)
            {
                // The expected name may hold a subfolder, as LSPDFR's first entry does, since it
                // is combined with Folder.
                if (File.Exists(Path.Combine(Folder, ExpectedFiles[i])))
                {
                    Found++;
                }
                else
                {
                    Missing.Add(ExpectedFiles[i]);
                }
            }
            return Found;
        }

        #endregion

        #region Versions

        public static void ReadExeVersion()
        {
            GTAVversion = FileVersion(GTAVExeLocation);
            OpenIVversion = FileVersion(OpenIVExeLocation);
            RPHversion = FileVersion(RPHExeLocation);
            ScriptHookVversion = FileVersion(ScriptHookVExeLocation);
            LSPDFRversion = FileVersion(LSPDFRExeLocation);
        }

        /// <summary>
        /// "N/A" is returned both for a missing file and for a file without a file-version
        /// resource.
        /// </summary>
        private static string FileVersion(string FileLocation)
        {
            if (!File.Exists(FileLocation))
            {
                return "N/A";
            }
            // FileVersion can be null when the file carries no version information; ?? turns that
            // into "N/A".
            return FileVersionInfo.GetVersionInfo(FileLocation).FileVersion ?? "N/A";
        }

        /// <summary>
        /// A tool whose supported game version is older than the installed game gets error code
        /// 1 and a false status; for ScriptHookV the "Incompatiable Version!" code is 2.
        /// </summary>
        public static void CheckVersions()
        {
            // Example: supported "1.0.2060.0" and game "1.0.2189.0" compare 2060 against 2189 in
            // the third part, so OpenIV gets code 1.
            if (IsOlder(OpenIVSupportedVersion, GTAVversion))
            {
                OpenIVErrorCode = 1;
                OpenIVStatus = false;
            }
            if (IsOlder(RPHSupportedVersion, GTAVversion))
            {
                RPHErrorCode = 1;
                RagePluginHookStatus = false;
            }
            if (IsOlder(ScriptHookVSupportedVersion, GTAVversion))
            {
                ScriptHookVErrorCode = 2;
                ScriptHookVStatus = false;
            }
            if (IsOlder(LSPDFRSupportedVersion, GTAVversion))
            {
                LSPDFRErrorCode = 1;
                LSPDFRStatus = false;
            }
        }

        /// <summary>
        /// True only when both strings parse and the first is lower; an "N/A" game version makes
        /// every check here false.
        /// </summary>
        private static bool IsOlder(string OlderVersion, string NewerVersion)
        {
            Version Older, Newer;
            return Version.TryParse(OlderVersion, out Older) && Version.TryParse(NewerVersion, out Newer) && Older < Newer;
        }

        #endregion

        #region Plugins and Callouts

        public static void GetPluginNames()
        {
            // The selection flags are copied in now, so the list reflects their values at this
            // call.
            GetModNames(RagePluginHookPluginsDirectory, PluginNames, PluginActiveSelected, PluginDisabledSelected);
        }

        public static void GetCalloutNames()
        {
            GetModNames(LSPDFRCalloutDirectory, CalloutNames, CalloutActiveSelected, CalloutDisabledSelected);
        }

        /// <summary>
        /// Fills Names with the .dll and .dll.disable file names in Folder: only the enabled ones
        /// when only ActiveSelected is set, only the disabled ones when only DisabledSelected is.
        /// </summary>
        private static void GetModNames(string Folder, List<string> Names, bool ActiveSelected, bool DisabledSelected)
        {
            // Cleared before the folder test, so a missing folder leaves an empty list rather than
            // old names.
            Names.Clear();
            if (!Directory.Exists(Folder))
            {
                return;
            }
            foreach (string ModFile in Directory.GetFiles(Folder))
            {
                string Name = Path.GetFileName(ModFile);
                // ".dll.disable" does not end in ".dll", so a file counts as at most one of the
                // two kinds; files of other types are skipped.
                bool Enabled = Name.EndsWith(".dll");
                bool Disabled = Name.EndsWith(".dll.disable");
                // Example: only ActiveSelected set keeps "a.dll" and drops "b.dll.disable";
                // neither or both flags set keeps both kinds.
                if ((Enabled && !(DisabledSelected && !ActiveSelected)) || (Disabled && !(ActiveSelected && !DisabledSelected)))
                {
                    Names.Add(Name);
                }
            }
        }

        #endregion
    }
}
