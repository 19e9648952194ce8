/*
 * Tests check IniFile's reads, writes and key lookups against real files in a TempFolder. The
 * saved text is compared line by line, so edits must keep comments, blank lines and untouched
 * sections where they were. A file that does not exist yet reads as empty until the first Write
 * creates it.
 */
using System.IO;
using VeltaRo;
using Xunit;

namespace MRC.Tests
{
    /// <summary>
    /// A callout's .ini keys are read, edited and saved through IniFile.
    /// </summary>
    public class IniFileTests
    {
        [Fact]
        public void ReadsWritesAndFindsKeysBySection()
        {
            using (TempFolder Folder = new TempFolder())
            {
                string Path = Folder.File("StopThePed.ini");
                // The "; settings" comment, the blank line and the spaces around "=" are here so
                // the exact-line comparison below can show they survive a save.
                File.WriteAllLines(Path, new[] { "; settings", "[Keys]", "TalkKey=Y", "", "[Main]", "Beat = North" });
                IniFile Ini = new IniFile(Path);

                Assert.Equal("Y", Ini.Read("TalkKey", "Keys"));
                // A lower-case key and section still find "Beat", and the value comes back without
                // the spaces around "=".
                Assert.Equal("North", Ini.Read("beat", "main"));
                Assert.True(Ini.KeyExists("TalkKey", "Keys"));
                Assert.False(Ini.KeyExists("TalkKey", "Main"));
                // An absent key reads as the empty string, not null.
                Assert.Equal("", Ini.Read("Missing", "Keys"));

                Ini.Write("TalkKey", "E", "Keys");
                Ini.Write("EndKey", "End", "Keys");
                Ini.Write("Volume", "5", "Sound");

                // Three expectations: the existing key is rewritten in place, the new key goes at
                // the end of its own section before the blank line, and the unknown section is
                // appended at the end of the file.
                Assert.Equal(new[] { "; settings", "[Keys]", "TalkKey=E", "EndKey=End", "", "[Main]", "Beat = North", "[Sound]", "Volume=5" },
                    File.ReadAllLines(Path));
            }
        }

        [Fact]
        public void AMissingFileReadsEmptyAndIsCreatedByWrite()
        {
            using (TempFolder Folder = new TempFolder())
            {
                IniFile Ini = new IniFile(System.IO.Path.Combine(Folder.Root, "keys.ini"));
                Assert.False(Ini.KeyExists("PURSUIT_MENU_Key", "Section"));
                Ini.Write("PURSUIT_MENU_Key", "None", "Section");
                Assert.Equal("None", Ini.Read("PURSUIT_MENU_Key", "Section"));
            }
        }
    }
}
