/*
 * Saves and restores the lighting settings of this window, and switches all lighting on or off.
 * SaveData queues a UI-thread job that writes the on/off state, all-LED mode and style, the state
 * of each visible device check box, and seven-slot arrays of mode, style, colour and R/G/B as
 * pipe-joined strings. LoadData reads the same keys back into the Window_Combo_* and LED_Color*
 * arrays, copies them into App_Content.Fun_VGA fields and applies each visible device.
 * Check_OnOff_Click aborts the timer threads and sends off commands, or calls LoadData, and then
 * always starts SaveData. CloseFunction sends the final hardware commands.
 */
using System;
using System.Linq;
using System.Data;
using System.Management;
using System.ServiceProcess;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Forms = System.Windows.Forms;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Callers start this on a worker thread (see Check_OnOff_Click), but the work reads WPF
        /// controls, so it is queued to the window's Dispatcher. At SystemIdle priority it runs
        /// only after pending UI work, so it saves the state as it stands then, not as it was when
        /// the call was made.
        /// </summary>
        private void SaveData()
        {
            // The try only covers queuing the delegate. Anything thrown inside the delegate
            // happens later on the dispatcher thread, outside this catch.
            try
            {
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    // Reused scratch buffer for each pipe-joined array. It is reset to empty
                    // before every loop so values from the previous key do not carry over.
                    string FinalString_Int;

                    //Save On/Off
                    Class_StorageSpace.SetData("LEDMystic", "OnOffLED_IsCheck", ((int)CheckBox_OnOff_bool).ToString());

                    //Save LED
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_IsCheck", (RadioButton_AllLED.IsChecked == true) ? "1" : "0");
                    // Enum values are stored as their integer codes. LoadData casts them back with
                    // Convert.ToInt32, so renumbering the LEDMode or illuminationmode enums would
                    // change how existing stored settings read back.
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_LEDMode", ((int)Window_Combo_AllLEDMode).ToString());
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_StyleMode", ((int)Window_Combo_Allilluminationmode).ToString());
                    // The radio button states are written as "1" or "0". A null IsChecked also
                    // writes "0".
                    Class_StorageSpace.SetData("LEDMystic", "EachLED_IsCheck", (RadioButton_EachLED.IsChecked == true) ? "1" : "0");

                    // Only visible device boxes are written. A box that is hidden keeps whatever
                    // value the store already held for its key, and LoadData also reads a key only
                    // when its box is visible.
                    if (CheckBox_GTX1.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_GTX1", (CheckBox_GTX1.IsChecked == true) ? "1" : "0"); }
                    if (CheckBox_GTX2.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_GTX2", (CheckBox_GTX2.IsChecked == true) ? "1" : "0"); }
                    if (CheckBox_SLI.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_SLI", (CheckBox_SLI.IsChecked == true) ? "1" : "0"); }
                    if (CheckBox_MB.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_MB", (CheckBox_MB.IsChecked == true) ? "1" : "0"); }
                    if (CheckBox_Audio.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_Audio", (CheckBox_Audio.IsChecked == true) ? "1" : "0"); }
                    if (CheckBox_Extend.Visibility == Visibility.Visible) { Class_StorageSpace.SetData("LEDMystic", "CheckBox_Extend", (CheckBox_Extend.IsChecked == true) ? "1" : "0"); }

                    FinalString_Int = string.Empty;
                    // Joins the seven slots with '|' and no trailing separator. For example, slots
                    // 1,0,2,1,1,0,3 give "1|0|2|1|1|0|3". LoadData splits on '|' and reads exactly
                    // seven parts, so both sides must keep the count of seven.
                    for (int i = 0; i < 7; i++) { FinalString_Int += ((int)Window_Combo_LEDMode[i]).ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDMystic", "LEDMode_Array", FinalString_Int);

                    FinalString_Int = string.Empty;
                    for (int i = 0; i < 7; i++) { FinalString_Int += ((int)Window_Combo_illuminationmode[i]).ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDMystic", "Style_Array", FinalString_Int);

                    FinalString_Int = string.Empty;
                    for (int i = 0; i < 7; i++) { FinalString_Int += ((int)Window_Combo_Color[i]).ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDMystic", "Color_Array", FinalString_Int);



                    // The R, G and B arrays go to the "LEDRenesas" section, not "LEDMystic".
                    // LoadData reads them from the same section, but only when the "LEDMystic"
                    // file check passes.
                    FinalString_Int = string.Empty;
                    for (int i = 0; i < 7; i++) { FinalString_Int += LED_ColorR[i].ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorR", FinalString_Int);

                    FinalString_Int = string.Empty;
                    for (int i = 0; i < 7; i++) { FinalString_Int += LED_ColorG[i].ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorG", FinalString_Int);

                    FinalString_Int = string.Empty;
                    for (int i = 0; i < 7; i++) { FinalString_Int += LED_ColorB[i].ToString() + ((i == 6) ? "" : "|"); }
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorB", FinalString_Int);
                }), System.Windows.Threading.DispatcherPriority.SystemIdle);
            }
            catch { }
        }
        /// <summary>
        /// Restores the stored settings and pushes them to the hardware, or sets first-run defaults
        /// when no "LEDMystic" data exists. Any exception ends the whole restore silently. Later
        /// steps, including the click handlers and the bNoSingleType update at the end, are then
        /// skipped.
        /// </summary>
        public void LoadData()
        {
            // A stored value that is not numeric makes Convert.ToInt32 throw a FormatException. An
            // array with fewer than seven parts makes TempString[i] throw. Both end in the empty
            // catch.
            try
            {
                /// <summary>
                /// 載入 VGA顯示卡 Data
                /// </summary>
                if (Class_StorageSpace.checkFile("LEDMystic") == true)
                {
                    // Each key below follows the same rule: a blank or whitespace value leaves the
                    // current field unchanged, so defaults survive partly written data.
                    string FinalString = string.Empty;

                    FinalString = Class_StorageSpace.GetData("LEDMystic", "AllLED_LEDMode");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        // The all-LED mode is written both to the window field and to the shared
                        // Fun_VGA.ledmode. The per-device blocks further down overwrite
                        // Fun_VGA.ledmode again.
                        Window_Combo_AllLEDMode = (Class_Fun_VGA.LEDMode)System.Convert.ToInt32(FinalString);
                        App_Content.Fun_VGA.ledmode = Window_Combo_AllLEDMode;
                    }

                    FinalString = Class_StorageSpace.GetData("LEDMystic", "AllLED_StyleMode");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        Window_Combo_Allilluminationmode = (Class_Fun_VGA.illuminationmode)System.Convert.ToInt32(FinalString);
                        // The all-LED style goes to Fun_VGA.illuminationmode_all, which the
                        // per-device blocks do not touch.
                        App_Content.Fun_VGA.illuminationmode_all = Window_Combo_Allilluminationmode;
                    }

                    FinalString = Class_StorageSpace.GetData("LEDMystic", "LEDMode_Array");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        // Split gives one part per '|'-separated field. A stored string with more
                        // than seven parts is accepted and the extra parts are ignored.
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            Window_Combo_LEDMode[i] = (Class_Fun_VGA.LEDMode)System.Convert.ToInt32(TempString[i]);
                        }
                    }

                    FinalString = string.Empty;
                    FinalString = Class_StorageSpace.GetData("LEDMystic", "Style_Array");
                    // Set to true when any of the seven slots uses Music, Marquee, Meteor, Stack
                    // or Rainbow. It is copied to bNoSingleType only at the end of this branch.
                    bool Style_Check = false;
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            Window_Combo_illuminationmode[i] = (Class_Fun_VGA.illuminationmode)System.Convert.ToInt32(TempString[i]);

                            //取得哪一顆是單燈模式
                            if (System.Convert.ToInt32(TempString[i]) == (int)Class_Fun_VGA.illuminationmode.Music || System.Convert.ToInt32(TempString[i]) == (int)Class_Fun_VGA.illuminationmode.Marquee || System.Convert.ToInt32(TempString[i]) == (int)Class_Fun_VGA.illuminationmode.Meteor || System.Convert.ToInt32(TempString[i]) == (int)Class_Fun_VGA.illuminationmode.Stack || System.Convert.ToInt32(TempString[i]) == (int)Class_Fun_VGA.illuminationmode.Rainbow)
                            {
                                // One matching slot is enough. For example, "0|0|Rainbow|0|0|0|0"
                                // (as codes) sets the flag, even though the other slots stay as
                                // they are.
                                Style_Check = true;
                            }
                        }
                    }

                    FinalString = string.Empty;
                    FinalString = Class_StorageSpace.GetData("LEDMystic", "Color_Array");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            // Colour slots are stored as ColorMode codes. A value of 0 for GTX1 is
                            // replaced with 3 further down.
                            Window_Combo_Color[i] = (Class_Fun_VGA.ColorMode)System.Convert.ToInt32(TempString[i]);
                        }
                    }

                    //----------------------------------------------------------------

                    FinalString = string.Empty;
                    FinalString = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorR");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            // The R, G and B arrays are restored as plain integers with no range
                            // check, so a stored value outside 0–255 loads as it is.
                            LED_ColorR[i] = System.Convert.ToInt32(TempString[i]);
                        }
                    }

                    FinalString = string.Empty;
                    FinalString = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorG");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            LED_ColorG[i] = System.Convert.ToInt32(TempString[i]);
                        }
                    }

                    FinalString = string.Empty;
                    FinalString = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorB");
                    if (!string.IsNullOrWhiteSpace(FinalString))
                    {
                        string[] TempString = FinalString.Split('|');
                        for (int i = 0; i < 7; i++)
                        {
                            LED_ColorB[i] = System.Convert.ToInt32(TempString[i]);
                        }
                    }

                    //----------------------------------------------------------------
                    if (First_Load == true)     //初始化只執行一次
                    {
                        // First_Load is cleared before the stored on/off value is read, so this
                        // block runs once. Check_OnOff_Click sets CheckBox_OnOff_bool and then
                        // calls LoadData before saving. Without this guard, the old stored value
                        // would be read back and would undo the switch the user just made.
                        First_Load = false;

                        FinalString = string.Empty;
                        FinalString = Class_StorageSpace.GetData("LEDMystic", "OnOffLED_IsCheck");
                        if (!string.IsNullOrWhiteSpace(FinalString))
                        {
                            // The on/off flag is stored as an LEDMode code, the same encoding
                            // SaveData uses.
                            CheckBox_OnOff_bool = (Class_Fun_VGA.LEDMode)System.Convert.ToInt32(FinalString);
                        }
                        // The stored-off case tears everything down the same way the off branch of
                        // Check_OnOff_Click does. It aborts every timer thread, greys the whole
                        // panel and sends the motherboard LEDControl(19).
                        if (CheckBox_OnOff_bool == Class_Fun_VGA.LEDMode.OFF)
                        {
                            CheckBox_OnOff.IsChecked = false;
                            // Thread.Abort is called on threads that may already have finished.
                            // Each field is only checked for null.
                            if (Thread_TimerAll != null) { Thread_TimerAll.Abort(); }
                            if (Thread_TimerGTX1 != null) { Thread_TimerGTX1.Abort(); }
                            if (Thread_TimerGTX2 != null) { Thread_TimerGTX2.Abort(); }
                            if (Thread_TimerSLI != null) { Thread_TimerSLI.Abort(); }
                            if (Thread_TimerMB != null) { Thread_TimerMB.Abort(); }
                            if (Thread_TimerMBExtend != null) { Thread_TimerMBExtend.Abort(); }
                            if (Thread_TimerAudio != null) { Thread_TimerAudio.Abort(); }
                            if (Thread_TimerExtend != null) { Thread_TimerExtend.Abort(); }

                            Rect_All_Gray.Visibility = Visibility.Visible;
                            App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                            App_Content.Fun_MB.LEDControl(19);

                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true) { App_Content.Fun_VGA.Set_IlluminationAll(0); }
                                // Thread.CurrentThread.Join(50) blocks the calling thread for 50
                                // ms, because a thread never ends while waiting on itself. It
                                // works as a pause between commands.
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true) { App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false); System.Threading.Thread.CurrentThread.Join(50); }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    // Sends command 24 and then command 19 for each index from 1
                                    // to 7, 5 ms apart, giving fourteen calls in all, before the
                                    // final Set_IlluminationAll(0).
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }

                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                        }
                        else
                        {
                            // Only this box state changes here. The per-device blocks below use it
                            // to decide whether to apply.
                            CheckBox_OnOff.IsChecked = true;
                        }
                    }

                    // Both radio buttons are hidden after every load, whether or not the box was
                    // checked.
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    RadioButton_EachLED.Visibility = Visibility.Hidden;

                    // The all-LED mode is switched off and its timer thread aborted before any
                    // per-device Apply call, so the two modes are not driven together.
                    App_Content.Fun_VGA.Init_Control_Illumination_All = false;
                    if (Thread_TimerAll != null) { Thread_TimerAll.Abort(); }
                    if (CheckBox_GTX1.Visibility == Visibility.Visible)
                    {
                        // iSelectedColor is a shared field. Each visible device block overwrites
                        // it just before that device's Apply call, so after the chain it holds the
                        // colour of the last visible device. Only GTX1 maps colour 0 to 3. For
                        // example, a stored GTX1 colour of 0 is applied as 3.
                        iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX1];
                        if (iSelectedColor == 0)
                            iSelectedColor = 3;
                        // Any stored value other than "1" unchecks the box.
                        CheckBox_GTX1.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_GTX1").Equals("1"));

                        // Fun_VGA.ledmode is shared in the same way. Each block sets it to its own
                        // slot just before its Apply call.
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX1];

                        App_Content.Fun_VGA.illuminationmode_gtx1 = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.GTX1];
                        if (CheckBox_OnOff.IsChecked == true) { Apply_GTX1(); }
                    }
                    if (CheckBox_GTX2.Visibility == Visibility.Visible)
                    {
                        iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX2];
                        CheckBox_GTX2.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_GTX2").Equals("1"));
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX2];
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.GTX2];
                        // The Apply call runs only when the master switch is on. The box itself is
                        // still restored when the switch is off.
                        if (CheckBox_OnOff.IsChecked == true) { Apply_GTX2(); }
                    }
                    if (CheckBox_SLI.Visibility == Visibility.Visible)
                    {
                        iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.SLI];
                        CheckBox_SLI.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_SLI").Equals("1"));
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.SLI];
                        App_Content.Fun_VGA.illuminationmode_sli = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.SLI];
                        if (CheckBox_OnOff.IsChecked == true) { Apply_VGA_SLI(); }
                    }
                    if (CheckBox_MB.Visibility == Visibility.Visible)
                    {
                        // For these products the colour comes from the MB_EXTEND slot. The
                        // MB box is checked whatever value was stored.
                        if (sMB_Product == "7A59" || sMB_Product == "7A70" ||
                            sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
                        {
                            // Both colour fields take the MB_EXTEND slot here. The mode and style
                            // for Apply_MB still come from the MB slot.
                            iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.MB_EXTEND];
                            Extend_Music_iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.MB_EXTEND];
                            if (sMB_Product == "7A38")
                                Extend_Music_iSelectedColor = iSelectedColor;

                            CheckBox_MB.IsChecked = true;
                            App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.MB];
                            App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.MB];
                            // Apply_MB runs first with the MB slot values. Then extendledmode and
                            // the extend style are set from the MB_EXTEND slot for
                            // Apply_MB_Extend.
                            if (CheckBox_OnOff.IsChecked == true) { Apply_MB(); }

                            App_Content.Fun_VGA.extendledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.MB_EXTEND];
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.MB_EXTEND];
                            if (CheckBox_OnOff.IsChecked == true) { Apply_MB_Extend(); }
                        }
                        else
                        {
                            iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.MB];
                            // Outside the listed products, the colour and the music colour both
                            // come from the MB slot, and the box follows the stored value.
                            Music_iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.MB];
                            CheckBox_MB.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_MB").Equals("1"));
                            App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.MB];
                            App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.MB];
                            if (CheckBox_OnOff.IsChecked == true) { Apply_MB(); }
                        }
                    }
                    if (CheckBox_Audio.Visibility == Visibility.Visible)
                    {
                        iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.Audio];
                        CheckBox_Audio.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_Audio").Equals("1"));
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.Audio];
                        // The Audio slot's style is written into illuminationmode_mb. No Apply
                        // call is made here; a checked Audio box is acted on only by Audio_Click
                        // below.
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.Audio];
                    }
                    if (CheckBox_Extend.Visibility == Visibility.Visible)
                    {
                        iSelectedColor = (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.Extend];
                        CheckBox_Extend.IsChecked = (Class_StorageSpace.GetData("LEDMystic", "CheckBox_Extend").Equals("1"));
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.Extend];
                        // The Extend slot also writes illuminationmode_mb. When Audio and Extend
                        // are both visible, the Extend value is the one left in that field.
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.Extend];
                    }

                    // The click handlers run in the order SLI, GTX1, GTX2, MB, Audio, Extend. This
                    // is not the order of the Apply calls above. Each runs only for a checked box,
                    // including boxes left checked while hidden.
                    if (CheckBox_SLI.IsChecked == true) { SLI_Click(); }
                    if (CheckBox_GTX1.IsChecked == true) { GTX1_Click(); }
                    if (CheckBox_GTX2.IsChecked == true) { GTX2_Click(); }
                    if (CheckBox_MB.IsChecked == true) { MB_Click(); }
                    if (CheckBox_Audio.IsChecked == true) { Audio_Click(); }
                    if (CheckBox_Extend.IsChecked == true) { Extend_Click(); }

                    // bNoSingleType is updated only when the whole restore above succeeded.
                    bNoSingleType = Style_Check;
                }
                else
                {
                    // First-run defaults, used when no "LEDMystic" data exists. Product 7A54 and
                    // systems without motherboard support hide the centre overlay.
                    if (App_Content.Support_MB == true && sMB_Product != "7A54")
                    {
                        if (sMB_Product == "7A38" || sMB_Product == "7A40")
                            Rect_Center_Gray.Visibility = Visibility.Collapsed;
                        else
                            Rect_Center_Gray.Visibility = Visibility.Visible;

                        if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "99999999" || sMB_Product == "B153")
                        {
                            // Only the five listed product codes send WM_SET_BIOS_ON on first run.
                            App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_ON);
                        }

                        if (sMB_Product == "7A40")
                        {
                            iSelectedColor = 1;
                            RadioButton_Color1.IsChecked = true;
                            // The default colour is selected by checking the first colour button
                            // and calling its click handler directly, with a null sender and null
                            // event args.
                            RadioButton_Color1_Click(null, null);
                        }
                    }
                    else
                        Rect_Center_Gray.Visibility = Visibility.Hidden;

                    // The current-colour swatch is set to the same Brush object as the selected
                    // swatch.
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                }
            }
            catch { }
        }
        /// <summary>
        /// Sends the final lighting commands. Only the Audio, Extend, GTX1 and GTX2 timer threads
        /// are aborted here; the All, SLI, MB and MBExtend threads are left running.
        /// </summary>
        public void CloseFunction()
        {
            if (Thread_TimerAudio != null) { Thread_TimerAudio.Abort(); }
            if (Thread_TimerExtend != null) { Thread_TimerExtend.Abort(); }
            if (Thread_TimerGTX1 != null) { Thread_TimerGTX1.Abort(); }
            if (Thread_TimerGTX2 != null) { Thread_TimerGTX2.Abort(); }

            // When GTX1 is off or the master switch is unchecked, a fixed command set is sent and
            // the method returns early. This path skips the SLI step at the end.
            if (Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX1] == Class_Fun_VGA.LEDMode.OFF
                || CheckBox_OnOff.IsChecked == false)
            {
                App_Content.Fun_VGA.Set_IlluminationGTX1(21, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);

                App_Content.Fun_VGA.Set_IlluminationAll(100);
                return;
            }

            // Without NVIDIA illumination initialised, this whole block is skipped and only the
            // final RGB command and optional SLI step run.
            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
            {
                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true) { App_Content.Fun_VGA.Set_IlluminationAll(100); }
                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                {
                    for (int i = 1; i <= 7; i++)
                    {
                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                    }
                }
                // In all-LED mode only slot 0 is used, and only when its mode is ON. Rotation is
                // sent as colour 3 and any other colour as its own code. For example, a ColorMode
                // code of 5 is sent as 5 with both commands 19 and 21.
                if (App_Content.Fun_VGA.Init_Control_Illumination_All == true)
                {
                    if (Window_Combo_LEDMode[0] == Class_Fun_VGA.LEDMode.ON)
                    {
                        if (Window_Combo_Color[0] == Class_Fun_VGA.ColorMode.Rotation)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(19, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(21, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                        else
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(19, (int)Window_Combo_Color[0], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(21, (int)Window_Combo_Color[0], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }
                }
                else
                {
                    // The per-card path uses the same Rotation→3 rule separately for GTX1 and
                    // GTX2, using each card's own slot.
                    if (Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX1] == Class_Fun_VGA.LEDMode.ON)
                    {
                        if (Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX1] == Class_Fun_VGA.ColorMode.Rotation)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(19, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationGTX1(21, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                        else
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(19, (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX1], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationGTX1(21, (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX1], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }

                    // GTX2 commands are sent only when List_Support_Index holds more than one
                    // entry, so a single-card system never gets them.
                    if (Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX2] == Class_Fun_VGA.LEDMode.ON && App_Content.Fun_VGA.List_Support_Index.Count > 1)
                    {
                        if (Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX2] == Class_Fun_VGA.ColorMode.Rotation)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(19, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationGTX2(21, 3, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                        else
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(19, (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX2], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationGTX2(21, (int)Window_Combo_Color[(int)Class_Fun_VGA.DeviceNumber.GTX2], 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }
                }
            }

            // Reached in every path that did not return early. It sends command 21 with RGB
            // 255,255,255 to all cards.
            App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);

            // The SLI step runs only when SLI illumination was initialised.
            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                App_Content.Fun_VGA.Set_IlluminationSLI(100);
        }


        /// <summary>
        /// Toggles all lighting. In both branches a new thread then runs SaveData, which only
        /// queues the save to the dispatcher.
        /// </summary>
        private void Check_OnOff_Click(object sender, RoutedEventArgs e)
        {
            // Loop counter shared with the seven-step loop in the off branch.
            int i = 0;
            System.Threading.Thread WorkerThreadApply;

            // Only an explicit false takes the off branch. A null (indeterminate) box state falls
            // through to the on branch.
            if (CheckBox_OnOff.IsChecked == false)
            {
                // The flag is set before any command is sent, so SaveData, which runs later,
                // stores OFF even if a later hardware call throws.
                CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.OFF;
                Rect_All_Gray.Visibility = Visibility.Visible;
                TextBlock_Apply.IsEnabled = false;

                if (Thread_TimerAll != null) { Thread_TimerAll.Abort(); }
                if (Thread_TimerGTX1 != null) { Thread_TimerGTX1.Abort(); }
                if (Thread_TimerGTX2 != null) { Thread_TimerGTX2.Abort(); }
                if (Thread_TimerSLI != null) { Thread_TimerSLI.Abort(); }
                if (Thread_TimerMB != null) { Thread_TimerMB.Abort(); }
                if (Thread_TimerMBExtend != null) { Thread_TimerMBExtend.Abort(); }
                if (Thread_TimerAudio != null) { Thread_TimerAudio.Abort(); }
                if (Thread_TimerExtend != null) { Thread_TimerExtend.Abort(); }

                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
                {
                    if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true) { App_Content.Fun_VGA.Set_IlluminationAll(0); }
                    // The 50 ms Join pauses the UI thread, because this handler runs on it.
                    if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true) { App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false); System.Threading.Thread.CurrentThread.Join(50); }
                    if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                    {
                        for (i = 1; i <= 7; i++)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false); System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }
                    App_Content.Fun_VGA.Set_IlluminationAll(0);
                }
                if (App_Content.Support_MB)
                {
                    // Product 7A54 is switched off through the three V2 calls with the stored
                    // iAllLED values and code 19. The other products use LEDControl(19) and clear
                    // Init_Control_Illumination_MB.
                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                    }
                    else
                    {
                        App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                        App_Content.Fun_MB.LEDControl(19);
                    }
                    // SetKeepV2 runs after either motherboard path, for every supported product.
                    App_Content.Fun_MB.SetKeepV2();
                }
            }
            else
            {
                CheckBox_OnOff_bool = Class_Fun_VGA.LEDMode.ON;
                Rect_All_Gray.Visibility = Visibility.Hidden;
                TextBlock_Apply.IsEnabled = true;
                // With the first LED option selected, the style and extend-LED combos are disabled
                // only if they are visible. For 7A40 the colour panel is also greyed, disabled,
                // reloaded and reset.
                if (combobox_led.SelectedIndex == 0)
                {
                    if (combobox_style.Visibility == Visibility.Visible)
                        combobox_style.IsEnabled = false;

                    if (combobox_Extend_LED.Visibility == Visibility.Visible)
                        combobox_Extend_LED.IsEnabled = false;

                    if (sMB_Product == "7A40")
                    {
                        Rect_Down_Gray.Visibility = Visibility.Visible;
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.EnableWindow(false);
                        ColorControl.LoadData();
                        ColorControl.ResetUI();
                    }
                }
                // LoadData then re-applies the stored device settings. Once First_Load has been
                // cleared, it leaves the ON state set above unchanged.
                LoadData();
            }

            // SaveData's work runs on the dispatcher at SystemIdle priority, after this handler
            // returns, so it saves the state the handler leaves behind.
            WorkerThreadApply = new System.Threading.Thread(SaveData);
            WorkerThreadApply.Start();
        }
    }
}
