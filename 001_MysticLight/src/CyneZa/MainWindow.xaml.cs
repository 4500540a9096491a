using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.ServiceProcess;

namespace MysticLight
{
    /// <summary>
    /// Loads the [Motherboard], [Graphics] and [GraphicsNumber] sections of Support.cfg into the
    /// three public lists.
    /// </summary>
    internal class Class_ParseCfg
    {
        private App App_Content;
        private string CurrentWorkPath = "";

        public List<string> List_Motherboard = new List<string>();
        public List<string> List_Graphics = new List<string>();
        public List<string> List_GraphicsNumber = new List<string>();

        public Class_ParseCfg(App App_Content)
        {
            this.App_Content = App_Content;
            // The path is joined to the file name with no separator added, so it must already end
            // with one.
            CurrentWorkPath = this.App_Content.CurrentWorkPath;
        }

        public bool ParseCfgFile()
        {
            var path = CurrentWorkPath + "Support.cfg";
            if (File.Exists(path))
            {
                var temp = new List<string>();
                using (var file = new StreamReader(path))
                {
                    var line = "";
                    // Blank lines and any line containing ';' anywhere are dropped before the
                    // section headers are searched.
                    while ((line = file.ReadLine()) != null)
                        if (line.Length > 0 && line.IndexOf(";") == -1)
                            temp.Add(line);

                    file.Close();
                }

                if (temp.Count > 0)
                {
                    var index_Motherboard = -1;
                    var index_Graphics = -1;
                    var index_GraphicsNumber = -1;
                    index_Motherboard = temp.FindIndex(Content => Content.Equals("[Motherboard]"));
                    index_Graphics = temp.FindIndex(Content => Content.Equals("[Graphics]"));
                    index_GraphicsNumber = temp.FindIndex(Content => Content.Equals("[GraphicsNumber]"));

                    // The lists are cleared only after both required headers are found, so a
                    // failed parse keeps the earlier contents.
                    if (index_Motherboard != -1 && index_Graphics != -1)
                    {
                        List_Motherboard.Clear();
                        List_Graphics.Clear();
                        List_GraphicsNumber.Clear();
                        // Without a [GraphicsNumber] section the graphics entries run to the end
                        // of the file and that list stays empty.
                        if (index_GraphicsNumber == -1)
                            index_GraphicsNumber = temp.Count;
                        // Entries are the lines between two headers, so the headers must appear in
                        // this order.
                        for (var i = index_Motherboard + 1; i < index_Graphics; i++)
                            List_Motherboard.Add(temp[i]);
                        for (var i = index_Graphics + 1; i < index_GraphicsNumber; i++)
                            List_Graphics.Add(temp[i]);
                        for (var i = index_GraphicsNumber + 1; i < temp.Count; i++)
                            List_GraphicsNumber.Add(temp[i]);

                        return true;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
    }

    public class Class_StorageSpace
    {
        internal static string IsoPath = "";

        /// <summary>
        /// Reading stops at the first empty line. On an exception the lines read so far are
        /// returned.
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

        internal static string GetData(string sFileName, string Key)
        {
            // Returns "" when the key is missing or reading fails, so an empty result cannot be
            // told apart from a failure.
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
        /// Rewrites the whole file. A file that does not exist makes the reader throw, so false is
        /// returned and nothing is created.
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
                                    inputParam[parameter[0]] = Value;
                                }
                                else
                                {
                                    try
                                    {
                                        // On a duplicate key Add throws and the first value is
                                        // kept.
                                        inputParam.Add(parameter[0], parameter[1]);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }

                    if (!bFind)
                        try
                        {
                            inputParam.Add(Key, Value);
                        }
                        catch
                        {
                        }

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
            if (char2 != "")
            {
                if (char2[0] >= '0' && char2[0] <= '9')
                    outValue = (byte) ((char2[0] - '0') * 16);
                else if (char2[0] >= 'A' && char2[0] <= 'F')
                    outValue = (byte) ((char2[0] - 'A' + 10) * 16);
                else if (char2[0] >= 'a' && char2[0] <= 'f')
                    outValue = (byte) ((char2[0] - 'a' + 10) * 16);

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
    
    public class ServiceClient
    {
        private ServiceController _SvcCtrller;

        /// <summary>
        /// If no service has exactly this name, _SvcCtrller stays null.
        /// </summary>
        public ServiceClient(string name)
        {
            var services = ServiceController.GetServices();

            foreach (var service in services)
                if (service.ServiceName == name)
                {
                    _SvcCtrller = new ServiceController(name, Environment.MachineName);
                    break;
                }
        }

        public void Execute(ServiceCommand command)
        {
            // GetName returns null for a value that is not a member of the enum, and Parse then
            // throws outside the try.
            var cmdName = Enum.GetName(typeof (ServiceCommand), command);
            var cmdnum = (int) Enum.Parse(typeof (ServiceCommand), cmdName);
            try
            {
                // Windows accepts only custom command codes 128 to 255. All exceptions are
                // swallowed, including the one a null controller raises, so the caller gets no
                // sign of failure.
                _SvcCtrller.ExecuteCommand(cmdnum);
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
            }
            catch (Exception)
            {
            }
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            // Blocks with no time limit.
            _SvcCtrller.WaitForStatus(desiredStatus);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            // Throws System.ServiceProcess.TimeoutException if the status is not reached in time.
            _SvcCtrller.WaitForStatus(desiredStatus, timeout);
        }
    }
}
