/*
 * Checkfiles sets one found flag per tool from files in the folders held in HMInstaller_Globals.
 * It runs twice, so the flags must follow files added between the calls.
 */
using ValreBex;
using Xunit;

namespace MRC.Tests
{
    /// <summary>
    /// Verify finds each tool by its main file.
    /// </summary>
    public class InstallerTests
    {
        [Fact]
        public void CheckfilesFindsThePresentToolsOnly()
        {
            using (TempFolder Game = new TempFolder())
            using (TempFolder OpenIV = new TempFolder())
            {
                Game.File("GTA5.exe");
                Game.File("RAGEPluginHook.exe");
                Game.File("ScriptHookV.dll");
                // The GTA V label ends in a separator, as SearchDirect_Click fills it.
                HMInstaller_Globals.GTAVMainLocation = Game.Root + System.IO.Path.DirectorySeparatorChar;
                HMInstaller_Globals.OpenIVLocation = OpenIV.Root;

                HMInstaller_Globals.Checkfiles();

                Assert.True(HMInstaller_Globals.GTAVFound);
                Assert.True(HMInstaller_Globals.RagePluginHookFound);
                Assert.True(HMInstaller_Globals.ScriptHookVFound);
                // There is no Plugins folder yet, so LSPDFRFound stays false even though the
                // game's own files are present.
                Assert.False(HMInstaller_Globals.LSPDFRFound);
                Assert.False(HMInstaller_Globals.OpenIVFound);

                OpenIV.File("OpenIV.exe");
                // The dll goes in a Plugins subfolder of the game root, and the second call has to
                // find it there.
                Game.File("Plugins", "LSPD First Response.dll");
                HMInstaller_Globals.Checkfiles();
                Assert.True(HMInstaller_Globals.OpenIVFound);
                Assert.True(HMInstaller_Globals.LSPDFRFound);
            }
        }
    }
}
