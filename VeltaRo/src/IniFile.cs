using System;
using System.Collections.Generic;
using System.IO;

namespace VeltaRo
{
    /// <summary>
    /// Reads and writes one .ini file: "[Section]" headers and "Key=Value" lines. Section and key
    /// names match without regard to case, and lines starting with ';' or '#' are comments.
    /// </summary>
    public class IniFile
    {
        string Path;

        public IniFile(string IniPath)
        {
            Path = IniPath;
        }

        /// <summary>
        /// The value of Key in Section, or "" when either is missing.
        /// </summary>
        public string Read(string Key, string Section)
        {
            List<string> Lines = ReadLines();
            int SectionEnd;
            int KeyLine = FindKey(Lines, Key, Section, out SectionEnd);
            if (KeyLine < 0)
            {
                return "";
            }
            return Lines[KeyLine].Substring(Lines[KeyLine].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets Key in Section to Value: the key's line is replaced, or added at the end of the
        /// section, or a new section is added at the end of the file.
        /// </summary>
        public void Write(string Key, string Value, string Section)
        {
            List<string> Lines = ReadLines();
            int SectionEnd;
            int KeyLine = FindKey(Lines, Key, Section, out SectionEnd);
            if (KeyLine >= 0)
            {
                Lines[KeyLine] = Key + "=" + Value;
            }
            else if (SectionEnd >= 0)
            {
                Lines.Insert(SectionEnd, Key + "=" + Value);
            }
            else
            {
                Lines.Add("[" + Section + "]");
                Lines.Add(Key + "=" + Value);
            }
            File.WriteAllLines(Path, Lines);
        }

        public bool KeyExists(string Key, string Section)
        {
            int SectionEnd;
            return FindKey(ReadLines(), Key, Section, out SectionEnd) >= 0;
        }

        private List<string> ReadLines()
        {
            return File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
        }

        /// <summary>
        /// The line index of Key inside Section, or -1. SectionEnd is the index just after the
        /// section's last key or header, or -1 when the section is missing.
        /// </summary>
        private static int FindKey(List<string> Lines, string Key, string Section, out int SectionEnd)
        {
            SectionEnd = -1;
            bool InSection = false;
            for (int i = 0; i < Lines.Count; i++)
            {
                string Line = Lines[i].Trim();
                if (Line.StartsWith("[") && Line.EndsWith("]"))
                {
                    InSection = string.Equals(Line.Substring(1, Line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (InSection)
                    {
                        SectionEnd = i + 1;
                    }
                }
                else if (InSection && Line.Contains("=") && !Line.StartsWith(";") && !Line.StartsWith("#"))
                {
                    SectionEnd = i + 1;
                    if (string.Equals(Line.Substring(0, Line.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
