/*
 * Stores small key=value settings files and plain line lists. GetData and SetData work on
 * Key=Value lines in the file at IsoPath plus the given name. SetData collects every pair into a
 * dictionary, replaces or adds the key, then rewrites the whole file; checkFile tests that same
 * path. GetListData reads instead from the user's isolated store for the assembly. Each method
 * swallows exceptions and falls back to an empty list, an empty string or false.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

namespace MysticLight
{
    public class Class_StorageSpace
    {
        /// <summary>
        /// Prefix joined to the file name by GetData, SetData and checkFile; while it holds its
        /// empty start value, the name alone is the path.
        /// </summary>
        internal static string IsoPath = "";

        /// <summary>
        /// Returns lines in order up to the first empty line or the end of the file.
        /// FileMode.OpenOrCreate turns a missing file into an empty one, so the result is an empty
        /// list. A failure partway through returns the lines read before it.
        /// </summary>
        internal static List<string> GetListData(string sFileName)
        {
            var result = new List<string>();
            try
            {
                var temp = "";
                var myStore = IsolatedStorageFile.GetUserStoreForAssembly();
                using (
                    var myReader =
                        new StreamReader(new IsolatedStorageFileStream(sFileName, FileMode.OpenOrCreate, myStore)))
                {
                    while (!string.IsNullOrEmpty(temp = myReader.ReadLine()))
                        result.Add(temp);
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so for the line "Mode=3", Key "Mode" gives "3" and
        /// Key "mode" gives "". An empty name or key, or a file that cannot be opened, also gives
        /// "".
        /// </summary>
        internal static string GetData(string sFileName, string Key)
        {
            if (!string.IsNullOrEmpty(sFileName) && !string.IsNullOrEmpty(Key))
                try
                {
                    var temp = "";
                    string[] parameter = null;
                    var myStore = IsolatedStorageFile.GetUserStoreForAssembly();
                    using (var myReader = new StreamReader(IsoPath + sFileName))
                    {
                        while ((temp = myReader.ReadLine()) != null)
                        {
                            parameter = temp.Split(new[] {'='});
                            // A line with more than one '=' splits into more than two parts and
                            // never matches, and a blank line is passed over. The first matching
                            // line wins.
                            if (parameter.Length == 2 && Key.Equals(parameter[0]))
                                return parameter[1];
                        }
                    }
                }
                catch
                {
                }

            return "";
        }

        /// <summary>
        /// Returns true only after the file has been read and rewritten. An empty name, key or
        /// value, or a file that cannot be opened for reading, gives false, and nothing is written
        /// or created.
        /// </summary>
        internal static bool SetData(string sFileName, string Key, string Value)
        {
            if (!string.IsNullOrEmpty(sFileName) && !string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Value))
                try
                {
                    var temp = "";
                    string[] parameter = null;
                    var bFind = false;
                    var inputParam = new Dictionary<string, string>();
                    using (var myReader = new StreamReader(IsoPath + sFileName))
                    {
                        // Blank lines are passed over and are not written back.
                        while ((temp = myReader.ReadLine()) != null)
                        {
                            parameter = temp.Split(new[] {'='});
                            if (parameter != null && parameter.Length == 2)
                            {
                                if (parameter[0].Equals(Key))
                                {
                                    bFind = true;
                                    // The indexer sets rather than adds, so repeated lines for Key
                                    // do not throw; they collapse into one entry holding the new
                                    // Value.
                                    inputParam[parameter[0]] = Value;
                                }
                                else
                                {
                                    // For other keys the first value seen is kept; a later
                                    // duplicate makes Add throw, the exception is ignored, and
                                    // that line is dropped on rewrite.
                                    try
                                    {
                                        inputParam.Add(parameter[0], parameter[1]);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }

                    // Key was not in the file, so it is added as a new pair.
                    if (!bFind)
                        try
                        {
                            inputParam.Add(Key, Value);
                        }
                        catch
                        {
                        }

                    // Overwrites the file with only the pairs gathered above; lines that did not
                    // split into exactly two parts are not written back.
                    using (var myWriter = new StreamWriter(IsoPath + sFileName))
                    {
                        foreach (var item in inputParam)
                        {
                            myWriter.WriteLine(item.Key + "=" + item.Value);
                            myWriter.Flush();
                        }
                    }

                    return true;
                }
                catch
                {
                }

            return false;
        }

        internal static bool checkFile(string sFileName)
        {
            // A null or empty name gives false without touching the disk.
            if (!string.IsNullOrEmpty(sFileName))
                return File.Exists(IsoPath + sFileName);

            return false;
        }

        /// <summary>
        /// Uses only the first two characters after every "0x" is removed, e.g. "0x1F" gives 1*16 +
        /// 15 = 31. A single digit is read as the low digit, e.g. "0xF" gives 15. A character that
        /// is not hex adds 0.
        /// </summary>
        internal static byte StrToHEX(string inchar)
        {
            var char2 = inchar.Replace("0x", "");
            if (char2.Length == 1)
                char2 = "0" + char2;
            byte outValue = 0;
            // Only an empty string after removing "0x" reaches here unpadded, and it gives 0.
            if (char2 != "")
            {
                if (char2[0] >= '0' && char2[0] <= '9')
                    outValue = (byte) ((char2[0] - '0') * 16);
                else if (char2[0] >= 'A' && char2[0] <= 'F')
                    outValue = (byte) ((char2[0] - 'A' + 10) * 16);
                else if (char2[0] >= 'a' && char2[0] <= 'f')
                    outValue = (byte) ((char2[0] - 'a' + 10) * 16);

                // The padding above guarantees a second character here.
                if (char2[1] >= '0' && char2[1] <= '9')
                    outValue += (byte) (char2[1] - '0');
                else if (char2[1] >= 'A' && char2[1] <= 'F')
                    outValue += (byte) (char2[1] - 'A' + 10);
                else if (char2[1] >= 'a' && char2[1] <= 'f')
                    outValue += (byte) (char2[1] - 'a' + 10);
            }

            return outValue;
        }
    }
}
