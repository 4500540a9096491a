using System;
using System.Collections.Generic;
using System.IO;

namespace MysticLight
{
    /// <summary>
    /// Reads and writes one INI file ("[Section]" lines followed by "key=value" lines). Section and
    /// key names match without regard to case, as the Windows profile functions do.
    /// </summary>
    public class Class_INI
    {
        public string path;

        public Class_INI(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// Replaces the key's value, adds the key at the end of its section, or adds the section
        /// at the end of the file; a missing file is created. Failures are ignored.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            try
            {
                var lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
                var start = FindSection(lines, Section);
                if (start < 0)
                {
                    lines.Add("[" + Section + "]");
                    lines.Add(Key + "=" + Value);
                }
                else
                {
                    var end = start + 1;
                    while (end < lines.Count && !IsSection(lines[end])) end++;
                    var index = FindKey(lines, start + 1, end, Key);
                    if (index >= 0)
                        lines[index] = Key + "=" + Value;
                    else
                        lines.Insert(end, Key + "=" + Value);
                }
                File.WriteAllLines(path, lines);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the trimmed value, or Default when the file, section or key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key, string Default)
        {
            try
            {
                if (!File.Exists(path)) return Default;
                var lines = new List<string>(File.ReadAllLines(path));
                var start = FindSection(lines, Section);
                if (start < 0) return Default;
                var end = start + 1;
                while (end < lines.Count && !IsSection(lines[end])) end++;
                var index = FindKey(lines, start + 1, end, Key);
                if (index >= 0)
                    return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
            }
            catch (Exception)
            {
            }
            return Default;
        }

        private static bool IsSection(string line)
        {
            var text = line.Trim();
            return text.StartsWith("[") && text.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string Section)
        {
            return lines.FindIndex(line => IsSection(line) && string.Equals(line.Trim().Trim('[', ']').Trim(), Section, StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(List<string> lines, int start, int end, string Key)
        {
            for (var i = start; i < end; i++)
            {
                var split = lines[i].IndexOf('=');
                if (split > 0 && string.Equals(lines[i].Substring(0, split).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
