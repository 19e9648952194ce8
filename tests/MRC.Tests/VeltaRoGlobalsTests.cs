/*
 * Tests drive VeltaRo_Globals the way a start does. PointDataInto sends the data, settings and log
 * paths into a TempFolder. Start saves a game directory with CreateXMLFile and reloads the derived
 * locations with SettingTheVariables. Each test then runs one group of checks (file counters,
 * version codes, plugin or callout lists) against files it creates. All of this state is static,
 * so each test sets every flag it relies on before calling.
 */
using System.IO;
using System.Linq;
using ErrorDisplay;
using VeltaRo;
using Xunit;

namespace MRC.Tests
{
    /// <summary>
    /// MRC's locations, file checks, versions and plugin and callout lists, as MainWindow's
    /// Initializing and Refresh run them.
    /// </summary>
    public class VeltaRoGlobalsTests
    {
        static void PointDataInto(TempFolder Folder)
        {
            VeltaRo_Globals.DataDirectory = Path.Combine(Folder.Root, "Data");
            VeltaRo_Globals.SettingsFileLocation = Path.Combine(VeltaRo_Globals.DataDirectory, "FileLocations.xml");
            VeltaRo_Globals.LogFileLocation = Path.Combine(VeltaRo_Globals.DataDirectory, "MRC.log");
        }

        /// <summary>
        /// Saves GTAVDirectory as the File Locations button does, then derives the paths as a
        /// start does.
        /// </summary>
        static void Start(TempFolder Folder, string GTAVDirectory)
        {
            PointDataInto(Folder);
            VeltaRo_Globals.GetCurrentGTAVDirectory = GTAVDirectory;
            VeltaRo_Globals.GetCurrentOpenIVLocation = "N/A";
            VeltaRo_Globals.GetCurrentRagePluginHookLocation = "N/A";
            VeltaRo_Globals.CreateXMLFile();
            // CreateXMLFile comes first because SettingTheVariables reads the saved file back and
            // derives the other paths from it.
            VeltaRo_Globals.SettingTheVariables();
        }

        [Fact]
        public void ChosenLocationsComeBackAtTheNextStart()
        {
            using (TempFolder Folder = new TempFolder())
            {
                string Game = Path.Combine(Folder.Root, "Grand Theft Auto V");
                string OpenIV = Path.Combine(Folder.Root, "OpenIV");
                PointDataInto(Folder);
                VeltaRo_Globals.GetCurrentGTAVDirectory = Game;
                VeltaRo_Globals.GetCurrentOpenIVLocation = OpenIV;
                VeltaRo_Globals.GetCurrentRagePluginHookLocation = Game;
                // The locations are saved and then blanked to "N/A", so the asserts below pass
                // only if SettingTheVariables reads them back from SettingsFileLocation.
                VeltaRo_Globals.CreateXMLFile();

                VeltaRo_Globals.GetCurrentGTAVDirectory = "N/A";
                VeltaRo_Globals.GetCurrentOpenIVLocation = "N/A";
                VeltaRo_Globals.GetCurrentRagePluginHookLocation = "N/A";
                VeltaRo_Globals.SettingTheVariables();

                // FileLocationList holds only the game directory, even though three locations were
                // saved.
                Assert.Equal(new[] { Game }, VeltaRo_Globals.FileLocationList);
                Assert.Equal(Game, VeltaRo_Globals.GetCurrentGTAVDirectory);
                Assert.Equal(OpenIV, VeltaRo_Globals.GetCurrentOpenIVLocation);
                Assert.Equal(Game, VeltaRo_Globals.GetCurrentRagePluginHookLocation);
                // The ScriptHookV location is not set before the reload, yet it comes back equal
                // to the game directory.
                Assert.Equal(Game, VeltaRo_Globals.GetCurrentScriptHookVLocation);
                Assert.Equal(Path.Combine(Game, "RAGEPluginHook.exe"), VeltaRo_Globals.RPHExeLocation);
                // The callout directory is Plugins/LSPDFR under the game root and, unlike
                // RPHExeLocation, ends in a separator.
                Assert.Equal(Path.Combine(Game, "Plugins", "LSPDFR") + Path.DirectorySeparatorChar, VeltaRo_Globals.LSPDFRCalloutDirectory);
                // The log file errors go to is there from the start.
                Assert.Equal(VeltaRo_Globals.LogFileLocation, ErrorDisplayGlobals.FileLoggerLocation);
                Assert.True(File.Exists(VeltaRo_Globals.LogFileLocation));
            }
        }

        [Fact]
        public void FileChecksCountFoundAndMissingFiles()
        {
            using (TempFolder Folder = new TempFolder())
            {
                string Game = Path.Combine(Folder.Root, "Game");
                // Of the files the counters expect, only GTA5.exe exists for the game, and two
                // ScriptHookV files exist. Nothing exists under Plugins.
                Folder.File("Game", "GTA5.exe");
                Folder.File("Game", "ScriptHookV.dll");
                Folder.File("Game", "dinput8.dll");
                Start(Folder, Game);

                // CheckFileExistence sets the found flags, while the three counters fill the
                // counts and missing lists; the asserts need both.
                VeltaRo_Globals.CheckFileExistence();
                VeltaRo_Globals.GTAFileCounter(0);
                VeltaRo_Globals.ScriptHookVFileCounter(0);
                VeltaRo_Globals.LSPDFRFileCounter(0);

                Assert.True(VeltaRo_Globals.GTAVFound);
                Assert.True(VeltaRo_Globals.ScriptHookVFound);
                Assert.False(VeltaRo_Globals.LSPDFRFound);
                Assert.Equal(1, VeltaRo_Globals.GetNumOfGTAVFiles);
                // With one game file found, every other expected file is listed as missing:
                // ExpectedNumberOfGTAFiles minus one entries, none of them GTA5.exe.
                Assert.Equal(VeltaRo_Globals.ExpectedNumberOfGTAFiles - 1, VeltaRo_Globals.MissingFiles.Count);
                Assert.DoesNotContain("GTA5.exe", VeltaRo_Globals.MissingFiles);
                Assert.Equal(2, VeltaRo_Globals.GetNumOfScriptHookVFiles);
                Assert.Equal(3, VeltaRo_Globals.ExpectedNumberOfScriptHookVFiles);
                // ScriptHookV.dll and dinput8.dll were created, so the count is 2 of 3 and
                // NativeTrainer.asi is the only file missing.
                Assert.Equal(new[] { "NativeTrainer.asi" }, VeltaRo_Globals.MissingScriptHookVFiles);
                Assert.Equal(0, VeltaRo_Globals.GetNumOfLSPDFRFiles);

                // Each count starts over: a file put back is no longer listed as missing.
                Folder.File("Game", "NativeTrainer.asi");
                VeltaRo_Globals.ScriptHookVFileCounter(0);
                Assert.Equal(3, VeltaRo_Globals.GetNumOfScriptHookVFiles);
                Assert.Empty(VeltaRo_Globals.MissingScriptHookVFiles);
            }
        }

        [Fact]
        public void AGameNewerThanSupportedMarksTheToolsIncompatible()
        {
            // Version 1.0.2060.0 counts as supported, so the preset code 4 and status true come
            // through unchanged.
            VeltaRo_Globals.GTAVversion = "1.0.2060.0";
            VeltaRo_Globals.RPHErrorCode = 4;
            VeltaRo_Globals.RagePluginHookStatus = true;
            VeltaRo_Globals.CheckVersions();
            Assert.Equal(4, VeltaRo_Globals.RPHErrorCode);
            Assert.True(VeltaRo_Globals.RagePluginHookStatus);

            // Build 2189 is newer than supported, so RPHErrorCode becomes 1 and
            // RagePluginHookStatus becomes false.
            VeltaRo_Globals.GTAVversion = "1.0.2189.0";
            VeltaRo_Globals.CheckVersions();
            Assert.Equal(1, VeltaRo_Globals.RPHErrorCode);
            Assert.False(VeltaRo_Globals.RagePluginHookStatus);
            // ScriptHookV's suggestion shows code 2 as the incompatible version.
            Assert.Equal(2, VeltaRo_Globals.ScriptHookVErrorCode);

            // No version read leaves the codes alone.
            VeltaRo_Globals.GTAVversion = "N/A";
            // The code is reset to 4 after the 2189 run set it to 1, so an unchanged 4 shows this
            // call wrote nothing.
            VeltaRo_Globals.RPHErrorCode = 4;
            VeltaRo_Globals.CheckVersions();
            Assert.Equal(4, VeltaRo_Globals.RPHErrorCode);
        }

        [Fact]
        public void PluginListFollowsTheActiveAndDisabledToggles()
        {
            using (TempFolder Folder = new TempFolder())
            {
                // Three files: one active plugin, one renamed with .disable, and a text file that
                // no list may include.
                Folder.File("Game", "Plugins", "Active.dll");
                Folder.File("Game", "Plugins", "Sleeping.dll.disable");
                Folder.File("Game", "Plugins", "readme.txt");
                Start(Folder, Path.Combine(Folder.Root, "Game"));

                // With both toggles off, active and disabled plugins are listed together. Their
                // order is not fixed, so the assert sorts them.
                VeltaRo_Globals.PluginActiveSelected = false;
                VeltaRo_Globals.PluginDisabledSelected = false;
                VeltaRo_Globals.GetPluginNames();
                Assert.Equal(new[] { "Active.dll", "Sleeping.dll.disable" }, VeltaRo_Globals.PluginNames.OrderBy(Name => Name));

                VeltaRo_Globals.PluginActiveSelected = true;
                VeltaRo_Globals.GetPluginNames();
                Assert.Equal(new[] { "Active.dll" }, VeltaRo_Globals.PluginNames);

                VeltaRo_Globals.PluginActiveSelected = false;
                VeltaRo_Globals.PluginDisabledSelected = true;
                VeltaRo_Globals.GetPluginNames();
                Assert.Equal(new[] { "Sleeping.dll.disable" }, VeltaRo_Globals.PluginNames);

                VeltaRo_Globals.PluginActiveSelected = true;
                VeltaRo_Globals.GetPluginNames();
                // Both toggles on gives the same two plugins as both off, and still no readme.txt.
                Assert.Equal(2, VeltaRo_Globals.PluginNames.Count);
            }
        }

        [Fact]
        public void CalloutListReadsTheLSPDFRFolderAndAMissingFolderIsEmpty()
        {
            using (TempFolder Folder = new TempFolder())
            {
                // Start creates no Plugins folder, so this first call reads a missing LSPDFR
                // folder and must return empty rather than fail.
                Start(Folder, Path.Combine(Folder.Root, "Game"));
                VeltaRo_Globals.CalloutActiveSelected = false;
                VeltaRo_Globals.CalloutDisabledSelected = false;
                VeltaRo_Globals.GetCalloutNames();
                Assert.Empty(VeltaRo_Globals.CalloutNames);

                // NotACallout.dll sits one level up in Plugins and is left out; only files inside
                // Plugins/LSPDFR are listed, and each call refills the list.
                Folder.File("Game", "Plugins", "NotACallout.dll");
                Folder.File("Game", "Plugins", "LSPDFR", "StopThePed.dll");
                VeltaRo_Globals.GetCalloutNames();
                Assert.Equal(new[] { "StopThePed.dll" }, VeltaRo_Globals.CalloutNames);
            }
        }
    }
}
