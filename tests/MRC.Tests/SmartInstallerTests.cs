/*
 * One test walks the readme search's parent steps from a folder under the temp path, then checks
 * the result at a drive root and for empty input.
 */
using System.IO;
using VeltaRo.Helpers;
using Xunit;

namespace MRC.Tests
{
    /// <summary>
    /// Without a readme in the dropped folder, SmartInstaller steps back at most two
    /// parent folders.
    /// </summary>
    public class SmartInstallerTests
    {
        [Fact]
        public void ReadMeSearchStepsBackOneFolderEachTime()
        {
            string Dropped = Path.Combine(Path.GetTempPath(), "Downloads", "MyMod");
            // The trailing separator is dropped before stepping up. So "…/Downloads/MyMod/" gives
            // "…/Downloads", with no separator at its end.
            string Once = Smart_Installer.ReadMeSearchDirectoryStepBackOnce(Dropped + Path.DirectorySeparatorChar);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Downloads"), Once);
            Assert.Equal(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar), Smart_Installer.ReadMeSearchDirectoryStepBackTwice(Once));

            string Root = Path.GetPathRoot(Dropped);
            // A root has no parent, and the step gives null or empty rather than throwing.
            Assert.True(string.IsNullOrEmpty(Smart_Installer.ReadMeSearchDirectoryStepBackOnce(Root)));
            Assert.True(string.IsNullOrEmpty(Smart_Installer.ReadMeSearchDirectoryStepBackOnce("")));
        }
    }
}
