// Stand-in for the Windows Script Host COM type library (IWshRuntimeLibrary), which cannot be
// referenced here: the members the installer calls. Save writes a Windows shell link (.lnk) that
// points at TargetPath by its local path and carries Description as its name.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public WshCollection SpecialFolders { get; } = new WshCollection();

        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public class WshCollection
    {
        /// <summary>
        /// The folder of a special-folder name such as "Desktop".
        /// </summary>
        public object Item(ref object Index)
        {
            return Environment.GetFolderPath((Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder), (string)Index));
        }
    }

    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        void Save();
    }

    public class WshShortcut : IWshShortcut
    {
        readonly string FullName;

        public WshShortcut(string PathLink)
        {
            FullName = PathLink;
        }

        public string Description { get; set; } = "";
        public string TargetPath { get; set; } = "";

        /// <summary>
        /// Writes the link: a 76-byte header, a LinkInfo holding the target's local path, the
        /// description as its name string, and the terminal block.
        /// </summary>
        public void Save()
        {
            const int HasLinkInfo = 0x2, HasName = 0x4, IsUnicode = 0x80;
            byte[] LocalBasePath = Encoding.Default.GetBytes(TargetPath + "\0");
            using (BinaryWriter Link = new BinaryWriter(File.Create(FullName)))
            {
                Link.Write(0x4C);
                Link.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                Link.Write(HasLinkInfo | HasName | IsUnicode);
                Link.Write(0x20); // FILE_ATTRIBUTE_ARCHIVE
                Link.Write(new byte[8 * 3 + 4 + 4]); // times, file size, icon index
                Link.Write(1); // SW_SHOWNORMAL
                Link.Write(new byte[2 + 2 + 4 + 4]); // hot key and reserved

                // LinkInfo: its header, a VolumeID for a fixed drive with an empty label, the
                // local base path and an empty common path suffix.
                const int InfoHeaderSize = 0x1C, VolumeIDSize = 0x11;
                Link.Write(InfoHeaderSize + VolumeIDSize + LocalBasePath.Length + 1);
                Link.Write(InfoHeaderSize);
                Link.Write(1); // VolumeIDAndLocalBasePath
                Link.Write(InfoHeaderSize);
                Link.Write(InfoHeaderSize + VolumeIDSize);
                Link.Write(0);
                Link.Write(InfoHeaderSize + VolumeIDSize + LocalBasePath.Length);
                Link.Write(VolumeIDSize);
                Link.Write(3); // DRIVE_FIXED
                Link.Write(0);
                Link.Write(0x10);
                Link.Write((byte)0);
                Link.Write(LocalBasePath);
                Link.Write((byte)0);

                Link.Write((ushort)Description.Length);
                Link.Write(Encoding.Unicode.GetBytes(Description));
                Link.Write(0);
            }
        }
    }
}
