using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;

namespace MysticLight
{
    /// <summary>
    /// Detects the supported graphics cards and drives their lighting. AMD cards go through
    /// Class_ADL_FN, NVIDIA cards through the driver's illumination library (NativeMethods).
    /// GTX1 is the first supported card, GTX2 the second; both lists List_VGA_AdapterSettings and
    /// List_Support_Index are in that order once Init_VGA has run.
    /// </summary>
    public class Class_Fun_VGA
    {
        /// <summary>
        /// Colour index of seven-colour cards. The value is sent to the card as led1.
        /// </summary>
        public enum ColorMode
        {
            Rotation = 0,
            Red = 1,
            Green = 2,
            Yellow = 3,
            Blue = 4,
            Purple = 5,
            Indigo = 6,
            White = 7
        }

        /// <summary>
        /// The values are the card commands that switch the LEDs on and off.
        /// </summary>
        public enum LEDMode
        {
            OFF = 19,
            ON = 21
        }

        /// <summary>
        /// Lighting effect of a device slot; stored as int in the settings. Music, Marquee,
        /// Meteor, Stack and Rainbow are the single-LED kinds the settings loader recognises.
        /// </summary>
        public enum illuminationmode
        {
            NoAnimation = 0,
            Off = 1,
            StyleOff = 2,
            None = 3,
            GTX600_Linkage = 4,
            Breathing = 5,
            Flashing = 6,
            DoubleFlashing = 7,
            Random = 8,
            Lightning = 9,
            Wave = 10,
            CPUTemperature = 11,
            Music = 29,
            Rainbow = 32,
            Stack = 65,
            Meteor = 67,
            Marquee = 68
        }

        /// <summary>
        /// Slot index into the windows' per-device arrays.
        /// </summary>
        public enum DeviceNumber
        {
            SLI = 0,
            GTX1 = 1,
            GTX2 = 2,
            MB = 3,
            Audio = 4,
            Extend = 5,
            MB_EXTEND = 6
        }

        /// <summary>
        /// Entry points of the NVIDIA card illumination library. A GPU index is the position of
        /// the card among the installed NVIDIA cards, in the order WMI lists them. The parameters
        /// of the Parm calls have the meaning of Class_ADL.ADL_SetIlluminationParm.
        /// </summary>
        public static class NativeMethods
        {
            public const string NVIllumination_DLL_FileName = @"Lib\NVIllumination.dll";

            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_Initialize();

            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_Unload();

            /// <summary>
            /// Brightness of the card's LEDs in percent.
            /// </summary>
            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_GetLevel(int iGpuIndex, out int Level);

            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_SetLevel(int iGpuIndex, int Level);

            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_SetIlluminationParm(int iGpuIndex,
                int cmd,
                int led1,
                int led2,
                int ontime,
                int offtime,
                int chgtime,
                int darktime,
                int duty,
                bool One);

            [DllImport(NVIllumination_DLL_FileName, CharSet = CharSet.Unicode)]
            public static extern bool NVIllumination_SetIlluminationParmColor_RGB(int iGpuIndex,
                int cmd,
                int led1,
                int led2,
                int ontime,
                int offtime,
                int chgtime,
                int darktime,
                int duty,
                int R,
                int G,
                int B,
                bool One);
        }

        private const string AMD_PNP_Prefix = @"PCI\VEN_1002";
        private const string NVIDIA_PNP_Prefix = @"PCI\VEN_10DE";

        public App App_Content;
        private Class_ADL_FN ADL_FN;
        private bool Init_NVIDIA_Status = false;

        public List<WMI_VGA> List_WMI_VGA = new List<WMI_VGA>();
        public List<VGA_AdapterSettings> List_VGA_AdapterSettings = new List<VGA_AdapterSettings>();
        /// <summary>
        /// One entry per initialised card, in the order of List_VGA_AdapterSettings: the index
        /// its library addresses it by (ADL adapter index for AMD, GPU index for NVIDIA).
        /// </summary>
        public List<int> List_Support_Index = new List<int>();
        /// <summary>
        /// Device name of the primary screen; Class_ADL_FN.Monitor compares the cards' display
        /// names with it.
        /// </summary>
        public string Main_Display;

        public bool Init_NVIDIA_Illumination = false;
        public bool Init_NVIDIA_SLI_Illumination = false;
        public bool Init_AMD_Illumination = false;
        public bool Init_VGA_AMD_Status = false;

        public bool Init_Control_Illumination_All = false;
        public bool Init_Control_Illumination_GTX1 = false;
        public bool Init_Control_Illumination_GTX2 = false;
        public bool Init_Control_Illumination_SLI = false;
        public bool Init_Control_Illumination_MB = false;
        public bool Init_Control_Illumination_MBExtend = false;
        public bool Init_Control_Illumination_Audio = false;
        public bool Init_Control_Illumination_Extend = false;

        /// <summary>
        /// The windows copy these into their combo state; the lighting starts switched on.
        /// </summary>
        public LEDMode ledmode = LEDMode.ON;
        public LEDMode extendledmode = LEDMode.ON;
        public illuminationmode illuminationmode_all = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx1 = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_gtx2 = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_sli = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_mb = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_mb_extend = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_audio = illuminationmode.NoAnimation;
        public illuminationmode illuminationmode_extend = illuminationmode.NoAnimation;

        /// <summary>
        /// Ramp state of the windows' breathing loops.
        /// </summary>
        public int Breathing_Illumination_Run_All_Counts = 0;
        public int Breathing_Illumination_Run_All_Value = 0;
        public int Breathing_Illumination_Run_GTX1_Counts = 0;
        public int Breathing_Illumination_Run_GTX1_Value = 0;
        public int Breathing_Illumination_Run_GTX2_Counts = 0;
        public int Breathing_Illumination_Run_GTX2_Value = 0;
        public int Breathing_Illumination_Run_SLI_Counts = 0;
        public int Breathing_Illumination_Run_SLI_Value = 0;

        /// <summary>
        /// Level last read by Get_Illumination.
        /// </summary>
        public int Illumination_Level = 0;

        public Class_Fun_VGA(App App_Content)
        {
            this.App_Content = App_Content;
        }

        /// <summary>
        /// Reads the installed cards through WMI and keeps, in WMI order, those that Support.cfg
        /// lists. False when none is listed or WMI fails.
        /// </summary>
        public bool Compare_Support_VGA(List<string> graphics, List<string> graphicsNumber)
        {
            // Support.cfg entries (the parser drops every line holding ';'):
            //   [Graphics]        one PNP-id prefix per line; a card is listed when its PNP id
            //                     starts with it (case ignored), e.g.
            //                     PCI\VEN_10DE&DEV_1B80&SUBSYS_33611462
            //   [GraphicsNumber]  Prefix|AdapterName|BIOSNumber|LED, Prefix equal to a [Graphics]
            //                     line; LED is iControlLED (0 single colour, 1 seven colours,
            //                     2 RGB); an empty BIOSNumber accepts any BIOS (AMD only), e.g.
            //                     PCI\VEN_10DE&DEV_1B80&SUBSYS_33611462|GeForce GTX 1080 GAMING X 8G||2
            // A card listed in [Graphics] without a [GraphicsNumber] line is not supported.
            this.List_WMI_VGA.Clear();
            this.List_VGA_AdapterSettings.Clear();
            try
            {
                using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_VideoController"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        WMI_VGA vga = new WMI_VGA();
                        vga.Name = Convert.ToString(obj["Name"]);
                        vga.PNPDeviceID = Convert.ToString(obj["PNPDeviceID"]);
                        vga.VID = GetPNPField(vga.PNPDeviceID, "VEN_", 4);
                        vga.DID = GetPNPField(vga.PNPDeviceID, "DEV_", 4);
                        // SUBSYS_ssssvvvv: subsystem device id, then subsystem vendor id.
                        string subsys = GetPNPField(vga.PNPDeviceID, "SUBSYS_", 8);
                        vga.SSID = subsys.Length == 8 ? subsys.Substring(0, 4) : string.Empty;
                        vga.SVID = subsys.Length == 8 ? subsys.Substring(4, 4) : string.Empty;
                        this.List_WMI_VGA.Add(vga);
                    }
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is COMException || ex is UnauthorizedAccessException)
            {
                // Without WMI no card is known; the program runs on without the cards.
                this.List_WMI_VGA.Clear();
                return false;
            }

            foreach (WMI_VGA vga in this.List_WMI_VGA)
            {
                string prefix = graphics.Find(str => str.Trim().Length > 0 && IsVendor(vga.PNPDeviceID, str.Trim()));
                if (prefix == null)
                {
                    continue;
                }
                foreach (string str in graphicsNumber)
                {
                    string[] fields = str.Split('|');
                    int iControlLED;
                    if (fields.Length == 4 && fields[0].Trim().Equals(prefix.Trim(), StringComparison.OrdinalIgnoreCase) &&
                        int.TryParse(fields[3].Trim(), out iControlLED))
                    {
                        VGA_AdapterSettings settings = new VGA_AdapterSettings();
                        settings.AdapterName = fields[1].Trim();
                        // The full PNP id: Class_ADL_FN matches it exactly against the card ADL reports.
                        settings.PNPString = vga.PNPDeviceID;
                        settings.BIOSNumber = fields[2].Trim();
                        settings.iControlLED = iControlLED;
                        this.List_VGA_AdapterSettings.Add(settings);
                        break;
                    }
                }
            }
            return this.List_VGA_AdapterSettings.Count > 0;
        }

        /// <summary>
        /// Initialises the card libraries for the cards Compare_Support_VGA kept, then keeps in
        /// List_VGA_AdapterSettings and List_WMI_VGA only the cards that answered, so that
        /// positions 0 and 1 are GTX1 and GTX2. A library that is not on the machine leaves its
        /// cards unsupported.
        /// </summary>
        public bool Init_VGA()
        {
            this.Destroy();
            this.Main_Display = System.Windows.Forms.Screen.PrimaryScreen.DeviceName;
            this.ADL_FN = new Class_ADL_FN(this);

            if (this.List_VGA_AdapterSettings.Exists(settings => IsVendor(settings.PNPString, AMD_PNP_Prefix)))
            {
                TryCall(this.ADL_FN.Init_ADL_Fn);
            }
            if (this.List_VGA_AdapterSettings.Exists(settings => IsVendor(settings.PNPString, NVIDIA_PNP_Prefix)))
            {
                this.Init_NVIDIA_Status = TryCall(NativeMethods.NVIllumination_Initialize);
            }

            // ADL adapter index of each card Class_ADL_FN accepted, by its PNP id.
            Dictionary<string, int> amdIndex = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (int adapterIndex in this.ADL_FN.List_Support_Index)
            {
                ADL_GraphicsInfo graphicsInfo = new ADL_GraphicsInfo();
                if (TryCall(() => Class_ADL.ADL_GetGraphicsInfo(adapterIndex, out graphicsInfo)) && graphicsInfo.Card_PNP != null)
                {
                    amdIndex[graphicsInfo.Card_PNP] = adapterIndex;
                }
            }
            // NVIDIA GPU index: position among the installed NVIDIA cards, in WMI order.
            List<WMI_VGA> installed = this.List_WMI_VGA;
            List<WMI_VGA> nvidiaCards = installed.FindAll(vga => IsVendor(vga.PNPDeviceID, NVIDIA_PNP_Prefix));

            List<VGA_AdapterSettings> initialised = new List<VGA_AdapterSettings>();
            int nvidiaCount = 0;
            foreach (VGA_AdapterSettings settings in this.List_VGA_AdapterSettings)
            {
                int cardIndex;
                if (IsVendor(settings.PNPString, NVIDIA_PNP_Prefix))
                {
                    int gpuIndex = nvidiaCards.FindIndex(vga => vga.PNPDeviceID == settings.PNPString);
                    // The level query tells whether the card answers.
                    if (this.Init_NVIDIA_Status && TryCall(() => NativeMethods.NVIllumination_GetLevel(gpuIndex, out this.Illumination_Level)))
                    {
                        initialised.Add(settings);
                        this.List_Support_Index.Add(gpuIndex);
                        nvidiaCount++;
                    }
                }
                else if (amdIndex.TryGetValue(settings.PNPString, out cardIndex))
                {
                    initialised.Add(settings);
                    this.List_Support_Index.Add(cardIndex);
                }
            }
            this.List_VGA_AdapterSettings = initialised;
            this.List_WMI_VGA = initialised.ConvertAll(settings => installed.Find(vga => vga.PNPDeviceID == settings.PNPString));

            this.Init_NVIDIA_Illumination = nvidiaCount > 0;
            this.Init_NVIDIA_SLI_Illumination = nvidiaCount > 1;
            return this.List_Support_Index.Count > 0;
        }

        /// <summary>
        /// Unloads the card libraries that Init_VGA loaded.
        /// </summary>
        public void Destroy()
        {
            if (this.ADL_FN != null && this.Init_VGA_AMD_Status)
            {
                TryCall(() => { this.ADL_FN.Destroy_ADL_Fn(); return true; });
            }
            if (this.ADL_FN != null)
            {
                this.ADL_FN.List_Support_Index.Clear();
            }
            if (this.Init_NVIDIA_Status)
            {
                TryCall(NativeMethods.NVIllumination_Unload);
            }
            this.Init_VGA_AMD_Status = false;
            this.Init_NVIDIA_Status = false;
            this.Init_AMD_Illumination = false;
            this.Init_NVIDIA_Illumination = false;
            this.Init_NVIDIA_SLI_Illumination = false;
            this.List_Support_Index.Clear();
        }

        /// <summary>
        /// Reads the brightness of the first NVIDIA card into Illumination_Level.
        /// </summary>
        public void Get_Illumination()
        {
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                if (this.IsNVIDIA(i))
                {
                    NativeMethods.NVIllumination_GetLevel(this.List_Support_Index[i], out this.Illumination_Level);
                    return;
                }
            }
        }

        /// <summary>
        /// Brightness in percent for every NVIDIA card.
        /// </summary>
        public void Set_IlluminationAll(int level)
        {
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                this.SetLevel(i, level);
            }
        }

        public void Set_IlluminationGTX1(int level)
        {
            this.SetLevel(0, level);
        }

        public void Set_IlluminationGTX2(int level)
        {
            this.SetLevel(1, level);
        }

        /// <summary>
        /// Brightness of the SLI pair, the two NVIDIA cards.
        /// </summary>
        public void Set_IlluminationSLI(int level)
        {
            if (this.Init_NVIDIA_SLI_Illumination)
            {
                this.Set_IlluminationAll(level);
            }
        }

        /// <summary>
        /// Lighting command for every card, in the form of Class_ADL_FN.Set_IlluminationAll.
        /// </summary>
        public void Set_IlluminationAll(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool One)
        {
            if (this.ADL_FN != null)
            {
                this.ADL_FN.Set_IlluminationAll(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                if (this.IsNVIDIA(i))
                {
                    NativeMethods.NVIllumination_SetIlluminationParm(this.List_Support_Index[i], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
                }
            }
        }

        public void Set_IlluminationGTX1(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool One = false)
        {
            this.SendCommand(0, cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
        }

        public void Set_IlluminationGTX2(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool One = false)
        {
            this.SendCommand(1, cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
        }

        /// <summary>
        /// Colour command for every card. ADL has no colour entry, so AMD cards get the command
        /// without R, G, B.
        /// </summary>
        public void Set_IlluminationAllColor_RGB(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, int R, int G, int B, bool One)
        {
            if (this.ADL_FN != null)
            {
                this.ADL_FN.Set_IlluminationAll(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
            for (int i = 0; i < this.List_Support_Index.Count; i++)
            {
                if (this.IsNVIDIA(i))
                {
                    NativeMethods.NVIllumination_SetIlluminationParmColor_RGB(this.List_Support_Index[i], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, R, G, B, One);
                }
            }
        }

        public void Set_IlluminationGTX1Color_RGB(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, int R, int G, int B, bool One = false)
        {
            this.SendColorCommand(0, cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, R, G, B, One);
        }

        public void Set_IlluminationGTX2Color_RGB(int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, int R, int G, int B, bool One = false)
        {
            this.SendColorCommand(1, cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, R, G, B, One);
        }

        /// <summary>
        /// Steady colour scaled by level (percent, clamped to 0..100).
        /// </summary>
        public void Set_IlluminationGTX1Color_Music(int led, int level, int R, int G, int B)
        {
            level = Math.Max(0, Math.Min(100, level));
            this.Set_IlluminationGTX1Color_RGB((int)LEDMode.ON, led, 0, 0, 0, 4, 0, 0, R * level / 100, G * level / 100, B * level / 100, false);
        }

        public void Set_IlluminationGTX2Color_Music(int led, int level, int R, int G, int B)
        {
            level = Math.Max(0, Math.Min(100, level));
            this.Set_IlluminationGTX2Color_RGB((int)LEDMode.ON, led, 0, 0, 0, 4, 0, 0, R * level / 100, G * level / 100, B * level / 100, false);
        }

        private void SetLevel(int position, int level)
        {
            if (this.IsNVIDIA(position))
            {
                NativeMethods.NVIllumination_SetLevel(this.List_Support_Index[position], level);
            }
        }

        /// <summary>
        /// Class_ADL_FN addresses its cards by their order in its own List_Support_Index: the
        /// first through Set_IlluminationGTX1, the second through Set_IlluminationGTX2.
        /// </summary>
        private void SendCommand(int position, int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, bool One)
        {
            if (this.IsNVIDIA(position))
            {
                NativeMethods.NVIllumination_SetIlluminationParm(this.List_Support_Index[position], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
            else if (position < this.List_Support_Index.Count)
            {
                int amdPosition = this.ADL_FN.List_Support_Index.IndexOf(this.List_Support_Index[position]);
                if (amdPosition == 0)
                {
                    this.ADL_FN.Set_IlluminationGTX1(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
                }
                else if (amdPosition == 1)
                {
                    this.ADL_FN.Set_IlluminationGTX2(cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
                }
            }
        }

        private void SendColorCommand(int position, int cmd, int led1, int led2, int ontime, int offtime, int chgtime, int darktime, int duty, int R, int G, int B, bool One)
        {
            if (this.IsNVIDIA(position))
            {
                NativeMethods.NVIllumination_SetIlluminationParmColor_RGB(this.List_Support_Index[position], cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, R, G, B, One);
            }
            else
            {
                // AMD: ADL has no colour entry, so the command goes without R, G, B.
                this.SendCommand(position, cmd, led1, led2, ontime, offtime, chgtime, darktime, duty, One);
            }
        }

        private bool IsNVIDIA(int position)
        {
            return position < this.List_Support_Index.Count && IsVendor(this.List_VGA_AdapterSettings[position].PNPString, NVIDIA_PNP_Prefix);
        }

        /// <summary>
        /// True when the PNP id starts with prefix, case ignored.
        /// </summary>
        private static bool IsVendor(string pnp, string prefix)
        {
            return pnp != null && pnp.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The length characters after key ("VEN_", "DEV_", "SUBSYS_") in a PNP id, upper-case;
        /// empty when key is absent.
        /// </summary>
        private static string GetPNPField(string pnp, string key, int length)
        {
            int start = pnp.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (start < 0 || start + key.Length + length > pnp.Length)
            {
                return string.Empty;
            }
            return pnp.Substring(start + key.Length, length).ToUpperInvariant();
        }

        /// <summary>
        /// Runs a card library call; a library that is missing or of the wrong build counts as
        /// a failed call.
        /// </summary>
        private static bool TryCall(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException || ex is BadImageFormatException)
            {
                return false;
            }
        }
    }
}
