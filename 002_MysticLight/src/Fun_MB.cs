/*
 * Detects the motherboard through WMI and drives its LEDs by sending commands through a service
 * client. Compare_Support_MB fills the shared WMI_MB_Info from a Win32_BaseBoard query, matches it
 * against a supported list and copies a hit into MB_Info. Init_MB then writes those same values to
 * the INI file and sends the initial command, so it relies on that earlier call having filled
 * WMI_MB_Info. Most LED methods write their arguments as keys in the INI "Value" section and then
 * call cli.Execute with one ServiceCommand, so the parameters travel through the file rather than
 * through the call; the rest send only the command. Methods with empty bodies, and the two Check
 * methods that return false, leave those features with no effect.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Timers;
namespace MysticLight
{
    public struct WMI_VGA
    {
        public string Name { get; set; }
        public string PNPDeviceID { get; set; }
        public string VID { get; set; }
        public string DID { get; set; }
        public string SSID { get; set; }
        public string SVID { get; set; }
    }

    public class Class_Fun_MB
    {
        /// <summary>
        /// Supplies class_ini for every INI write in this class, and receives the Support_ASUS_MB
        /// flag from Compare_Support_MB.
        /// </summary>
        public App App_Content;
        /// <summary>
        /// Never assigned in this class, so the owner must set it before any method that calls
        /// Execute; on null those calls throw NullReferenceException.
        /// </summary>
        public ServiceClient cli;
        /// <summary>
        /// Filled in place by GetWMI and read afterwards by Compare_Support_MB and Init_MB, so the
        /// order of those calls matters.
        /// </summary>
        public WMI_MB WMI_MB_Info = new WMI_MB();
        /// <summary>
        /// Written only when Compare_Support_MB finds a matching list entry, or when the ASUS
        /// Market match succeeds; otherwise it keeps its earlier contents.
        /// </summary>
        public MBInfo MB_Info = new MBInfo();
        public string Closed = "false";

        public Class_Fun_MB(App App_Content)
        {
            this.App_Content = App_Content;
        }

        /// <summary>
        /// Reads every Win32_BaseBoard object from the root\CIMV2 namespace into WMI_MB_Info; with
        /// more than one object, the last one's values win.
        /// </summary>
        private WMI_MB GetWMI()
        {
            try
            {
                //Set scope
                var searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_BaseBoard");

                //Get data
                foreach (ManagementObject obj in searcher.Get())
                {
                    //Get Manufacturer
                    WMI_MB_Info.Manufacturer = obj["Manufacturer"].ToString();
                    //Get Product
                    string res, res1;
                    // Product is expected to look like "Market (Model)", with the closing
                    // parenthesis as its last character.
                    res = obj["Product"].ToString();
                    // Worked example: "ABC (MS-7A59)" has '(' at index 4 and length 13, so Market
                    // becomes "ABC " (trailing space kept) and Product becomes Substring(5,
                    // 13-4-2=7), which is "MS-7A59".
                    if (res.IndexOf("(") > -1)
                    {
                        WMI_MB_Info.Market = res.Substring(0, res.IndexOf("("));
                        // The length L - i - 2 skips the '(' and drops the final character,
                        // whatever that character is.
                        res = res.Substring(res.IndexOf('(') + 1, res.Length - res.IndexOf('(') - 2);
                        WMI_MB_Info.Product = res;
                    }
                    else
                    {
                        WMI_MB_Info.Market = res;
                        // With no parenthesis, the whole Product string becomes Market and Product
                        // gets this fixed placeholder, which can only match list entries that
                        // start with it.
                        WMI_MB_Info.Product = "MS-XXXX";
                    }
                    //Get Version
                    res1 = obj["Version"].ToString();
                    //Delete last char use String.Remove method .  
                    res1 = res1.Remove(res1.Length - 1, 1);
                    // After the last character is dropped, a Version of "1.0" becomes "1.", which
                    // is the form compared against "MS-7A54|1." and the other pairs in
                    // Compare_Support_MB.
                    WMI_MB_Info.Version = res1;
                }
                
            }
            catch
            {
                
            }
            // The empty catch swallows any exception, such as ToString on a missing property, so
            // the fields keep whatever was set before the failure. If the query returns no
            // objects, the fields are left unchanged.
            return WMI_MB_Info;
        }

        /// <summary>
        /// Returns true only for a matching list entry; the ASUS Market match also fills MB_Info
        /// but returns false and signals through App_Content.Support_ASUS_MB instead.
        /// </summary>
        public bool Compare_Support_MB(List<string> List_Support)
        {
                // The return value is ignored; the method reads the WMI_MB_Info field that GetWMI
                // has just updated.
                GetWMI();
                // If any of the three fields is null or empty, for example after a failed query,
                // the list is not scanned and the result is false.
                if (!string.IsNullOrEmpty(WMI_MB_Info.Manufacturer) &&
                    !string.IsNullOrEmpty(WMI_MB_Info.Product) &&
                    !string.IsNullOrEmpty(WMI_MB_Info.Version) )
                {
                    // Entries are tried in list order and the first accepted entry ends the scan,
                    // so order decides which entry wins when several could match.
                    foreach (string str in List_Support)
                    {
                            // Each entry loses its last character and must then begin with
                            // "Product|Version". For example, an entry "MS-7A59|1.0" becomes
                            // "MS-7A59|1." and matches Product "MS-7A59" with Version "1.". An
                            // empty entry makes Remove throw, since the count would be -1.
                            if (str.Remove(str.Length - 1, 1).IndexOf(WMI_MB_Info.Product + "|" + WMI_MB_Info.Version) == 0)
                            {
                                // These four model and version pairs also require a Market token.
                                // If it is missing, continue moves on to the next entry instead of
                                // accepting this one.
                                if (WMI_MB_Info.Product + "|" + WMI_MB_Info.Version == "MS-7A54|1.")
                                {
                                    // The index must be > 0, so a token counts only when it is not
                                    // at the very start of Market. Market is upper-cased here and
                                    // in Init_MB.
                                    if (WMI_MB_Info.Market.ToUpper().IndexOf("WORKSTATION") > 0 ||
                                        WMI_MB_Info.Market.ToUpper().IndexOf("SLI") > 0 ||
                                        WMI_MB_Info.Market.ToUpper().IndexOf("S04") > 0
                                        )
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else if (WMI_MB_Info.Product + "|" + WMI_MB_Info.Version == "MS-7A59|1.")
                                {
                                    // Any Market that contains "Z270 SLI" passes this test, and
                                    // that already includes every Market that contains "Z270 SLI
                                    // PLUS".
                                    if (WMI_MB_Info.Market.ToUpper().IndexOf("Z270 SLI PLUS") >= 0 ||
                                        WMI_MB_Info.Market.ToUpper().IndexOf("Z270 SLI") >= 0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else if (WMI_MB_Info.Product + "|" + WMI_MB_Info.Version == "MS-7A71|1.")
                                {
                                    if (WMI_MB_Info.Market.ToUpper().IndexOf("Z270-A PRO") >= 0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else if (WMI_MB_Info.Product + "|" + WMI_MB_Info.Version == "MS-7A33|2.")
                                {
                                    if (WMI_MB_Info.Market.ToUpper().IndexOf("X370 SLI PLUS") >= 0)
                                    {
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }

                                // Chipset_Type is copied as it stands; GetWMI does not set it.
                                MB_Info.Product = WMI_MB_Info.Product;
                                MB_Info.Version = WMI_MB_Info.Version;
                                MB_Info.Chipset_Type = WMI_MB_Info.Chipset_Type;
                                MB_Info.Market = WMI_MB_Info.Market;
                                return true;
                            }
                            else
                            {
                                // Reached only for entries that fail the prefix test. The entry
                                // must equal Market exactly, including any trailing space left by
                                // the parse in GetWMI, while the Manufacturer test ignores case.
                                if (WMI_MB_Info.Manufacturer.ToUpper().IndexOf("ASUS") >= 0 && str == WMI_MB_Info.Market)
                                {
                                    App_Content.Support_ASUS_MB = true;
                                    MB_Info.Product = WMI_MB_Info.Product;
                                    MB_Info.Version = WMI_MB_Info.Version;
                                    MB_Info.Chipset_Type = WMI_MB_Info.Chipset_Type;
                                    MB_Info.Market = WMI_MB_Info.Market;
                                    return false;
                                }
                            }
                    }
                }
            // Also the result when the guard fails or when no entry matches.
            return false;
        }

        /// <summary>
        /// Expects WMI_MB_Info to be filled already, normally by Compare_Support_MB, and writes its
        /// values to the "Info" section before the service is told to initialise. It always returns
        /// true.
        /// </summary>
        public bool Init_MB()
        {
            App_Content.class_ini.IniWriteValue("Info", "MBID", WMI_MB_Info.Product);
            App_Content.class_ini.IniWriteValue("Info", "MBVer", WMI_MB_Info.Version);
            App_Content.class_ini.IniWriteValue("Info", "MBMarket", WMI_MB_Info.Market);
            string str_tmp = System.IO.Path.GetPathRoot(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System)); //顯示系統所在的根目錄 


            string path;
            // Worked example: when the system folder is on drive C, GetPathRoot gives "C:\", so
            // path becomes "C:\MSI\GamingAPP\FANLED.cfg".
            path = str_tmp + "MSI\\GamingAPP\\FANLED.cfg";

            App_Content.class_ini.IniWriteValue("Info", "MBRoot", path);
            // Sent only after all four Info keys have been written, because this command carries
            // no parameters of its own.
            cli.Execute(ServiceCommand.WM_INITIAL_MB);
            // "MS-7A54" has "7A54" at index 3, so > 0 holds for it. The Market tests below ignore
            // case, as Compare_Support_MB does.
            if(WMI_MB_Info.Product.IndexOf("7A54")>0)
            { 
                // WORKSTATION is tested first, so a Market that contains both WORKSTATION and SLI
                // gets model "5". If neither branch matches, no model key is written, although the
                // command below is still sent.
                if(WMI_MB_Info.Market.ToUpper().IndexOf("WORKSTATION")>0)
                {
                    App_Content.class_ini.IniWriteValue("Value", "model", "5");
                }
                else if(WMI_MB_Info.Market.ToUpper().IndexOf("SLI")>0 || WMI_MB_Info.Market.ToUpper().IndexOf("S04") > 0)
                {
                    App_Content.class_ini.IniWriteValue("Value", "model", "4");
                }
                // Sent for every Product that contains "7A54", whether or not a model value was
                // written.
                cli.Execute(ServiceCommand.WM_SET_LED_MODEL_NAME);
            }
            return true;
        }



        public void LEDControl(int ledmode)
        {

            // Only the value 0x15 turns the LEDs on; every other value, including 0 and negative
            // numbers, sends the off command.
            if (ledmode==0x15)
            {
                cli.Execute(ServiceCommand.WM_SET_LED_ON);
            }
            else
            {
                cli.Execute(ServiceCommand.WM_SET_LED_OFF);
            }
        }

        /// <summary>
        /// Empty body, so a call has no effect and sends nothing to the service.
        /// </summary>
        public void LEDMysticControl(int ledmode)
        {
            //not Support
        }


        public void LEDAudioControl(int ledmode)
        {
            //not Support
        }


        public void SetBreathingMode()
        {
            cli.Execute(ServiceCommand.WM_SET_BREATHING);
        }

        public void SetMysticBreathingMode()
        {
            //not Support
        }

        public void SetAudioBreathingMode()
        {
            //not Support
        }

        public void SetFlashingMode()
        {
            cli.Execute(ServiceCommand.WM_SET_FLASH);
        }

        public void SetMysticFlashingMode()
        {
            //not Support
        }

        public void SetAudioFlashingMode()
        {
            //not Support
        }

        public void SetDualBlinkingMode()
        {
            cli.Execute(ServiceCommand.WM_SET_DUALFLASH);
        }

        public void SetMysticDualBlinkingMode()
        {
            //not Support
        }

        public void SetAudioDualBlinkingMode()
        {
            //not Support
        }

        public void SetMysticMarqueeMode()
        {
            //not Support
        }

        public void SetMysticRainbowMode()
        {
            //not Support
        }

        public void SetMysticMeteorMode()
        {
            //not Support
        }

        public void SetMysticLightningMode()
        {
            //not Support
        }

        public void SetMysticSequenceMode(int mode)
        {
            //not Support
        }

        public void ResetLED()
        {
            cli.Execute(ServiceCommand.WM_RESET_LED);
        }

        public void SetMysticLEDColor(int R,int G,int B)
        {
            //not Support
        }

        public void SetMusicLED(bool mystic,bool on,int mode)
        {
            //not Support
        }

        /// <summary>
        /// The V2 methods share the keys of the "Value" section, so each call overwrites the keys
        /// it writes, and Execute is called only after all of them have been written.
        /// </summary>
        public void LEDMysticControlV2(int index1, int index2, int range, int ledmode)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "ledmode", ledmode.ToString());

            cli.Execute(ServiceCommand.WM_LED_MYSTIC_CONTROL_V2);

        }

        /// <summary>
        /// Writes no range key, so any range in the section is whatever an earlier call left there.
        /// </summary>
        public void LEDMonoControlV2(int index1, int index2, int ledmode)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "ledmode", ledmode.ToString());

            cli.Execute(ServiceCommand.WM_LED_MONO_CONTROL_V2);

        }

        /// <summary>
        /// The four indexes are stored under the generic keys index1 to index4, in the order
        /// index70, index71, index80, index81, rather than under their own names.
        /// </summary>
        public void LEDAllControlV2(int index70, int index71, int index80, int index81, int ledmode)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index70.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index71.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index3", index80.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index4", index81.ToString());
            App_Content.class_ini.IniWriteValue("Value", "ledmode", ledmode.ToString());

            cli.Execute(ServiceCommand.WM_LED_ALL_CONTROL_V2);

        }

        /// <summary>
        /// onTime is written but offTime is not, so flashing and dual blinking values from earlier
        /// calls stay in the section.
        /// </summary>
        public void SetMysticBreathingModeV2(int index1, int index2, int range, int onTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_BREATHING_V2);

        }

        public void SetMonoBreathingModeV2(int index1, int index2, int range, int onTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MONO_BREATHING_V2);

        }

        public void SetAllBreathingModeV2(int index70, int index71, int index80, int index81, int range, int onTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index70.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index71.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index3", index80.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index4", index81.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_ALL_BREATHING_V2);

        }

        public void SetMysticFlashingModeV2(int index1, int index2, int range, int onTime, int offTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_FLASH_V2);

        }

        public void SetMonoFlashingModeV2(int index1, int index2, int range, int onTime, int offTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MONO_FLASH_V2);

        }

        public void SetAllFlashingModeV2(int index70, int index71, int index80, int index81, int range, int onTime, int offTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index70.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index71.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index3", index80.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index4", index81.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_ALL_FLASH_V2);

        }

        /// <summary>
        /// The dual blinking variants add darkTime on top of the flashing keys; the All variant
        /// writes eight keys in all.
        /// </summary>
        public void SetMysticDualBlinkingModeV2(int index1, int index2, int range, int onTime, int offTime, int darkTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "darkTime", darkTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_DUALFLASH_V2);

        }

        public void SetMonoDualBlinkingModeV2(int index1, int index2, int range, int onTime, int offTime, int darkTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "darkTime", darkTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_MONO_DUALFLASH_V2);

        }

        public void SetAllDualBlinkingModeV2(int index70, int index71, int index80, int index81, int range, int onTime, int offTime, int darkTime)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index70.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index71.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index3", index80.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index4", index81.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());
            App_Content.class_ini.IniWriteValue("Value", "onTime", onTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "offTime", offTime.ToString());
            App_Content.class_ini.IniWriteValue("Value", "darkTime", darkTime.ToString());

            cli.Execute(ServiceCommand.WM_SET_ALL_DUALFLASH_V2);

        }

        /// <summary>
        /// The R, G and B keys are shared with SetColorMode and the Aura methods, so whichever of
        /// them runs last sets the colour in the file.
        /// </summary>
        public void SetMysticLEDColorV2(int index1, int index2, int R, int G, int B)
        {

            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "R", R.ToString());
            App_Content.class_ini.IniWriteValue("Value", "G", G.ToString());
            App_Content.class_ini.IniWriteValue("Value", "B", B.ToString());

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_LED_COLOR_V2);

        }
        /// <summary>
        /// Uses the key "mode"; SetExtendSequence writes "extMode" instead, so the two do not
        /// overwrite each other.
        /// </summary>
        public void SetMusicLEDV2(int mode)
        {
            App_Content.class_ini.IniWriteValue("Value", "mode", mode.ToString());
            cli.Execute(ServiceCommand.WM_SET_MUSIC_V2);
        }

        /// <summary>
        /// Writes no INI keys, so the command depends only on the values already stored in the
        /// file, if it uses any.
        /// </summary>
        public void SetMysticMarqueeModeV2()
        {

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_MARQUEE_V2); 

        }

        public void SetMysticRainbowModeV2()
        {

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_RAINBOW_V2);

        }

        public void SetMysticMeteorModeV2()
        {

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_METEOR_V2);

        }

        /// <summary>
        /// Lightning takes the same index1, index2 and range keys as the other Mystic V2 methods
        /// but no timing keys.
        /// </summary>
        public void SetMysticLightningModeV2(int index1, int index2, int range)
        {
            App_Content.class_ini.IniWriteValue("Value", "index1", index1.ToString());
            App_Content.class_ini.IniWriteValue("Value", "index2", index2.ToString());
            App_Content.class_ini.IniWriteValue("Value", "range", range.ToString());

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_LIGHTNING_V2);

        }
        public void SetMysticStackV2()
        {

            cli.Execute(ServiceCommand.WM_SET_MYSTIC_STACK_V2);

        }

        /// <summary>
        /// The sequence mode is stored under "extMode" before the command is sent.
        /// </summary>
        public void SetExtendSequence(int mode)
        {
            App_Content.class_ini.IniWriteValue("Value", "extMode", mode.ToString());
            cli.Execute(ServiceCommand.WM_SET_EXTENDSEQUENCE);
        }

        public void CloseLEDControl()
        {
            cli.Execute(ServiceCommand.WM_CLOSE_LED_CONTROL);

        }

        /// <summary>
        /// Always returns false, which goes with ControlLANLED and ControlBTLED having empty
        /// bodies.
        /// </summary>
        public bool CheckLANLED()
        {
            return false;
        }
        public void ControlLANLED(int value)
        {
            //not supported
        }
        public void ControlBTLED(int value)
        {
            //not supported
        }

        public bool CheckBTLED()
        {
            return false;
        }

        public void SetKeepV2()
        {
            cli.Execute(ServiceCommand.WM_SET_KEEP_V2);
        }
        /// <summary>
        /// Writes only R, G and B; no index keys are written, so this command has no per-index
        /// values of its own.
        /// </summary>
        public void SetColorMode(int R,int G,int B)
        {
            App_Content.class_ini.IniWriteValue("Value", "R", R.ToString());
            App_Content.class_ini.IniWriteValue("Value", "G", G.ToString());
            App_Content.class_ini.IniWriteValue("Value", "B", B.ToString());

            cli.Execute(ServiceCommand.WM_SET_COLOR_MODE);
        }

        public void SetCPUTempColor()
        {
            cli.Execute(ServiceCommand.WM_SET_CPU_TEMP_COLOR);
        }

        /// <summary>
        /// The three Aura methods write the same R, G and B keys and differ only in the command
        /// they send afterwards.
        /// </summary>
        public void AuraNoanimation(int R, int G, int B)
        {
            App_Content.class_ini.IniWriteValue("Value", "R", R.ToString());
            App_Content.class_ini.IniWriteValue("Value", "G", G.ToString());
            App_Content.class_ini.IniWriteValue("Value", "B", B.ToString());

            cli.Execute(ServiceCommand.WM_AURA_NOANIMATION);
        }

        public void AuraBreathing(int R, int G, int B)
        {
            App_Content.class_ini.IniWriteValue("Value", "R", R.ToString());
            App_Content.class_ini.IniWriteValue("Value", "G", G.ToString());
            App_Content.class_ini.IniWriteValue("Value", "B", B.ToString());

            cli.Execute(ServiceCommand.WM_AURA_BREATHING);
        }

        public void AuraFlashing(int R, int G, int B)
        {
            App_Content.class_ini.IniWriteValue("Value", "R", R.ToString());
            App_Content.class_ini.IniWriteValue("Value", "G", G.ToString());
            App_Content.class_ini.IniWriteValue("Value", "B", B.ToString());

            cli.Execute(ServiceCommand.WM_AURA_FLASHING);
        }
    }
}
