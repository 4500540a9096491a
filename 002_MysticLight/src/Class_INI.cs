/*
 * Stores settings as section, key and string value in one INI file through the Win32
 * private-profile calls, with the file path set once at construction.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace MysticLight
{
    /// <summary>
    /// Reads and writes one INI file through the Windows profile functions, which take one writer
    /// at a time.
    /// </summary>
    public class Class_INI
    {
        public string path;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public Class_INI(string INIPath)
        {
            path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        public string IniReadValue(string Section, string Key, string Default)
        {
            StringBuilder temp = new StringBuilder(1024);
            // If the section or key is missing, Default is copied instead. Longer values are cut
            // to 1023 characters, because the terminating null takes one slot of the 1024.
            GetPrivateProfileString(Section, Key, Default, temp, temp.Capacity, path);
            return temp.ToString();
        }
    }
}
