using System;
using System.IO;

namespace ValreBex
{
    /// <summary>
    /// Global variables of the installer: where MRC goes, where it comes from, and the tool checks
    /// of the Verify step.
    /// </summary>
    public sealed class HMInstaller_Globals
    {
        /// <summary>
        /// The install location the wizard starts with. The location checks remove
        /// "Brinotia Modder\" and test that the rest exists, so it ends with it.
        /// </summary>
        public static string LocalFileDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Brinotia Modder\";
        /// <summary>
        /// The location chosen on the first step; InstallFiles creates it.
        /// </summary>
        public static string DesiredInstallLocation = "";
        /// <summary>
        /// MRC's build as the installer's build lays it out beside the installer: its files, and
        /// its Data and Defaults folders.
        /// </summary>
        public static string FilesToTransfer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MRC");

        /// <summary>
        /// The GTA V folder from the Verify step; "N/A" when none was browsed. RagePluginHook,
        /// ScriptHookV and LSPDFR live in it.
        /// </summary>
        public static string GTAVMainLocation = "N/A";
        /// <summary>
        /// OpenIV's usual install folder until another is browsed.
        /// </summary>
        public static string OpenIVLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "New Technology Studio", "Apps", "OpenIV");

        public static bool GTAVFound = false;
        public static bool OpenIVFound = false;
        public static bool RagePluginHookFound = false;
        public static bool ScriptHookVFound = false;
        public static bool LSPDFRFound = false;

        /// <summary>
        /// Each tool is found when its main file is in its folder.
        /// </summary>
        public static void Checkfiles()
        {
            GTAVFound = File.Exists(Path.Combine(GTAVMainLocation, "GTA5.exe"));
            OpenIVFound = File.Exists(Path.Combine(OpenIVLocation, "OpenIV.exe"));
            RagePluginHookFound = File.Exists(Path.Combine(GTAVMainLocation, "RAGEPluginHook.exe"));
            ScriptHookVFound = File.Exists(Path.Combine(GTAVMainLocation, "ScriptHookV.dll"));
            LSPDFRFound = File.Exists(Path.Combine(GTAVMainLocation, "Plugins", "LSPD First Response.dll"));
        }
    }
}
