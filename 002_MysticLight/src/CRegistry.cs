using Microsoft.Win32;

namespace MysticLight
{
    /// <summary>
    /// Reads the values that the installer keeps under the program's key in HKEY_LOCAL_MACHINE.
    /// </summary>
    public static class CRegistry
    {
        public const string ProgramKey = @"SOFTWARE\Mystic Light";

        /// <summary>
        /// Returns the value under ProgramKey\subKey (ProgramKey itself when subKey is empty) as a
        /// string, or "" when the key or the value is missing.
        /// </summary>
        public static string GetKeyValue(string subKey, string valueName)
        {
            string keyName = string.IsNullOrEmpty(subKey) ? ProgramKey : ProgramKey + @"\" + subKey;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    object value = key == null ? null : key.GetValue(valueName);
                    return value == null ? "" : value.ToString();
                }
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }
}
