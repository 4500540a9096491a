/*
 * Drives the window's colour theme and the background loops that animate LEDs on graphics cards,
 * the motherboard, the audio and extension zones. SetUIColorMode turns the brush on
 * Canvas_CurrentColor into a ColorMode and restyles controls from resources whose keys end in that
 * mode's name. Each IlluminationMonitor method is an endless loop, paced by
 * Thread.CurrentThread.Join, that can pick a random effect for its device, advance colour indices,
 * and then call the effect handlers in a fixed order. The Breathing handlers here do work only
 * while their device's mode is Breathing. The loops and handlers share state through
 * App_Content.Fun_VGA mode fields, the LED_Color arrays, iColorGTX1/2, iMusicVolume and the
 * vgaMutex flag, so a handler's long waits also delay the next pass of the loop that called it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Collections.Concurrent;


using System.Linq;
using System.Threading;
using System.Management;
using System.Windows.Media.Effects;
using System.ServiceProcess;

using CoreAudioApi;
using System.Linq.Expressions;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        #region UI_Setting
        /// <summary>
        /// Picks a theme by matching text, not colour values: both a SolidColorBrush and a Color
        /// print as "#AARRGGBB", so a brush that is fully opaque and exactly equal to one of the
        /// listed colours selects its mode. Any other brush, including a near match or a
        /// semi-transparent one, falls through to Rotation. The ColorMode name is then used as a
        /// suffix in resource keys, so each mode needs a matching set of styles in the window
        /// resources.
        /// </summary>
        private void SetUIColorMode()
        {
            // Fill must be non-null here, or ToString throws before any branch is tried.
            string colorTemp = Canvas_CurrentColor.Fill.ToString();

            // Example: a brush of Color.FromRgb(0, 212, 22) prints "#FF00D416", which equals the
            // third test's string and selects Green. The text colour does not always equal the
            // matched colour; Indigo and Blue both use (51, 176, 255).
            if (colorTemp == System.Windows.Media.Colors.Red.ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Red;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 71, 71));
            }
            else if (colorTemp == System.Windows.Media.Color.FromRgb(255, 240, 0).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 241, 0));
            }
            else if (colorTemp == System.Windows.Media.Color.FromRgb(0, 212, 22).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Green;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 212, 22));
            }
            else if (colorTemp == System.Windows.Media.Color.FromRgb(0, 138, 255).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 176, 255));
            }
            else if (colorTemp == System.Windows.Media.Color.FromRgb(24, 6, 255).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(51, 176, 255));
            }
            else if (colorTemp == System.Windows.Media.Color.FromRgb(132, 0, 255).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(189, 118, 255));
            }
            else if (colorTemp == System.Windows.Media.Colors.White.ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.White;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            }
            else
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
                TextBlock_New.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
            }

            // For these board product codes the main canvas gets a per-mode background image,
            // whose path is built from the mode name, for example "/Images/Green/bg_LED_big.png".
            if (sMB_Product == "79912" || sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "7A54")
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/" + Window_Current_ColorMode + "/bg_LED_big.png")));
            }
            // When there is no supported board, one supported card, and one of these card product
            // codes, the yellow background is used whatever the mode. Because this test runs
            // second, it replaces the image set just above if both apply.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1 &&
                    ((sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")))
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Yellow/bg_LED_big.png")));
            }

            // The indexer on Resources returns null for a missing key, and "as Style" also gives
            // null for a non-Style value. Either way the control's Style is set to null and it
            // falls back to its default look.
            RadioButton_AllLED.Style = this.Resources["Style_RadioButton_AllLED_" + Window_Current_ColorMode] as Style;
            RadioButton_EachLED.Style = this.Resources["Style_RadioButton_EachLED_" + Window_Current_ColorMode] as Style;

            CheckBox_GTX1.Style = this.Resources["Style_CheckBox_GTX_" + Window_Current_ColorMode] as Style;
            CheckBox_GTX2.Style = this.Resources["Style_CheckBox_GTX_" + Window_Current_ColorMode] as Style;
            CheckBox_SLI.Style = this.Resources["Style_CheckBox_SLI_" + Window_Current_ColorMode] as Style;

            CheckBox_DS300.Style = this.Resources["Style_CheckBox_DS300_" + Window_Current_ColorMode] as Style;

            CheckBox_CoolMasterKB.Style = this.Resources["Style_CheckBox_CoolMaster_KB_" + Window_Current_ColorMode] as Style;

            CheckBox_GSKILLKB.Style = this.Resources["Style_CheckBox_GSKILL_KB_" + Window_Current_ColorMode] as Style;
            CheckBox_GSKILLMS.Style = this.Resources["Style_CheckBox_GSKILL_MS_" + Window_Current_ColorMode] as Style;
            CheckBox_CORSAIRKB.Style = this.Resources["Style_CheckBox_CORSAIR_KB_" + Window_Current_ColorMode] as Style;
            CheckBox_CORSAIRMS.Style = this.Resources["Style_CheckBox_CORSAIR_MS_" + Window_Current_ColorMode] as Style;

            CheckBox_CorsairDRAM.Style = this.Resources["Style_CheckBox_CorsairDRAM_" + Window_Current_ColorMode] as Style;
            CheckBox_KingStonDRAM.Style = this.Resources["Style_CheckBox_KingStonDRAM_" + Window_Current_ColorMode] as Style;

            RadioButton_Color1.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color2.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color3.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color4.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color5.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color6.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color7.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;
            RadioButton_Color8.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode] as Style;

            // In Rotation mode only the four LED and style combo boxes are restyled, and they use
            // the white styles. The other combo boxes in the else branch keep whatever style they
            // had before.
            if (Window_Current_ColorMode.ToString() == "Rotation")
            {
                combobox_led.Style = this.Resources["ComboBoxWhite"] as Style;
                combobox_led.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style;
                combobox_style.Style = this.Resources["ComboBoxWhite"] as Style;
                combobox_style.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style;

                combobox_Extend_LED.Style = this.Resources["ComboBoxWhite"] as Style;
                combobox_Extend_LED.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style;
                combobox_Extend_Style.Style = this.Resources["ComboBoxWhite"] as Style;
                combobox_Extend_Style.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style;
            }
            else
            {
                // The other modes take "ComboBox" plus the mode name, for example "ComboBoxGreen"
                // and "ComboBoxItemGreen".
                combobox_led.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_led.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;
                combobox_style.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_style.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_Extend_LED.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_Extend_LED.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;
                combobox_Extend_Style.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_Extend_Style.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_controlbymsi.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_controlbymsi.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_logo.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_logo.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_dpi.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_dpi.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_intensity.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_intensity.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_audio.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_audio.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_audio_light.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_audio_light.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;

                combobox_lightingeffects.Style = this.Resources["ComboBox" + Window_Current_ColorMode] as Style;
                combobox_lightingeffects.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode] as Style;
            }
        }
        #endregion UI_Setting

        #region Mutiple_Thread
        /// <summary>
        /// 所有場景
        /// </summary>
        public void IlluminationMonitorAll()
        {
            // Endless loop for the all-devices zone. It does nothing until Fun_VGA exists and
            // Init_Control_Illumination_All is set, and otherwise only sleeps 10 ms per pass.
            while (true)
            {               

                if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_All)
                {
                    if (bRandomAll)
                    {
                        // Next(1, 4) excludes the upper bound, so this picks 1, 2 or 3 and the
                        // switch always assigns one of the three effects. A fresh choice is made
                        // on every pass while bRandomAll is set.
                        int random = crandom.Next(1, 4);
                        switch (random)
                        {
                            case 1:
                                App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Breathing;
                                break;
                            case 2:
                                App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Flashing;
                                break;
                            case 3:
                                App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                break;
                        }
                        
                    }
                    // All three handlers are called on every pass, and the mode chosen above
                    // decides which of them does any work. Breathing_All can block this thread for
                    // several seconds, so the next random pick waits for it.
                    Breathing_All();
                    Flashing_All();
                    DoubleFlashing_All();
                    // Music is driven only when one of the single-colour card flags is set.
                    if (bVGAColorSingle_1 || bVGAColorSingle_2) Music_All();
                }
                // Join on the current thread with a timeout cannot finish early, so it just blocks
                // for 10 ms, the same as a sleep.
                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// 音樂
        /// </summary>
        public void IlluminationMonitorMusic()
        {
            // Samples the peak level of the default multimedia playback device into iMusicVolume,
            // a 0 to 100 value that music effects elsewhere can read. If the device cannot be
            // opened, it stays null and the loop retries.
            try
            {
                MMDeviceEnumerator deviceEnumerator = new MMDeviceEnumerator();
                // eRender with eMultimedia asks for the default output device used for media
                // playback.
                SelectedDevice = deviceEnumerator.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);

            }
            catch { SelectedDevice = null; }
            // Each pass takes about 10 ms. With no device, each pass retries the lookup; otherwise
            // it reads one level sample.
            while (true)
            {
                // A null device means the lookup failed or the device was dropped on purpose
                // below, so the default endpoint is looked up again. This lets a change of default
                // output device be picked up.
                if (SelectedDevice == null)
                {
                    try
                    {
                        MMDeviceEnumerator deviceEnumerator = new MMDeviceEnumerator();
                        SelectedDevice = deviceEnumerator.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                    }
                    catch { SelectedDevice = null; }
                    
                }
                else
                {
                    try
                    {
                        if (!SelectedDevice.AudioEndpointVolume.Mute)
                        {
                            // MasterPeakValue runs from 0.0 to 1.0, so for example 0.456 becomes
                            // 45.6, which Convert.ToInt32 rounds to 46. While the device is muted,
                            // iMusicVolume keeps its last value.
                            iMusicVolume = Convert.ToInt32(SelectedDevice.AudioMeterInformation.MasterPeakValue * 100);
                            // Silent samples add to iMusicVolumeCount, and a non-zero sample does
                            // not reset it, so the count is a running total of zero readings, not
                            // a run of consecutive ones.
                            if (iMusicVolume == 0) { iMusicVolumeCount++; }
                            // On the 301st zero reading the count resets and the device is
                            // dropped, so the next pass fetches the current default endpoint
                            // again.
                            if (iMusicVolumeCount > 300)
                            {
                                iMusicVolumeCount = 0;
                                SelectedDevice = null;
                            }
                        }
                    }
                    // A failed read drops the device, so the next pass looks up the default again.
                    catch { SelectedDevice = null; }
                }
                // Sets the sampling rate at about one reading per 10 ms, plus the time the meter
                // call takes.
                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// GPU 1
        /// </summary>
        public void IlluminationMonitorGTX1()
        {
            // Endless loop for the first card. Unlike the all-zone loop, it does not check Fun_VGA
            // for null before using it.
            while (true)
            {               

                if (bRandomGTX1)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                    
                }
                if (bRandomColorGTX1)
                {
                    // Seven-colour cycling: iColorGTX1Count runs 0 to 6 and then wraps, so
                    // m_colorList is read at seven indices. The value is read by the seven-colour
                    // branches of Breathing_GTX1 and Breathing_All.
                    iColorGTX1 = m_colorList[iColorGTX1Count];
                    // Example: a count of 6 yields m_colorList[6] and resets to 0, so the next
                    // pass reads m_colorList[0].
                    iColorGTX1Count = iColorGTX1Count == 6 ? 0 : iColorGTX1Count + 1;
                }

                // The RGB random colour for LED slot 1 is loaded from the three colour lists only
                // while iMusicGTX1_Count is 0.
                if (bRGBRandomColorGTX1 && iMusicGTX1_Count == 0)
                {
                    LED_ColorR[1] = colorListR[iRGBColorGTX1Count];
                    LED_ColorG[1] = colorListG[iRGBColorGTX1Count];
                    LED_ColorB[1] = colorListB[iRGBColorGTX1Count];
                }

                // The effect handlers run before the index advances, so the colour loaded above is
                // the one they send. With Breathing in RGB mode, a single call blocks for about 5
                // s, so the colour changes roughly once per breathing cycle.
                Breathing_GTX1();
                Flashing_GTX1();
                DoubleFlashing_GTX1();
                if (bVGAColorRGB_1 || bVGAColorSingle_1) Music_GTX1();

                // The RGB index advances after the effects, under the same condition, and wraps
                // from 6 to 0 like the seven-colour index.
                if (bRGBRandomColorGTX1 && iMusicGTX1_Count == 0)
                {
                    iRGBColorGTX1Count = iRGBColorGTX1Count == 6 ? 0 : iRGBColorGTX1Count + 1;
                }

                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// GPU 2
        /// </summary>
        public void IlluminationMonitorGTX2()
        {
            // Same structure as the first card's loop, using the gtx2 mode, the GTX2 counters and
            // LED slot 2.
            while (true)
            {               

                if (bRandomGTX2)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                    
                }
                if (bRandomColorGTX2)
                {
                    iColorGTX2 = m_colorList[iColorGTX2Count];
                    iColorGTX2Count = iColorGTX2Count == 6 ? 0 : iColorGTX2Count + 1;
                }

                // LED slot 2 is loaded from the RGB colour lists only while iMusicGTX2_Count is 0.
                // Its index advances after the effects, in the same way as slot 1.
                if (bRGBRandomColorGTX2 && iMusicGTX2_Count == 0)
                {
                    LED_ColorR[2] = colorListR[iRGBColorGTX2Count];
                    LED_ColorG[2] = colorListG[iRGBColorGTX2Count];
                    LED_ColorB[2] = colorListB[iRGBColorGTX2Count];
                }

                Breathing_GTX2();
                Flashing_GTX2();
                DoubleFlashing_GTX2();
                if (bVGAColorRGB_2 || bVGAColorSingle_2) Music_GTX2();

                if (bRGBRandomColorGTX2 && iMusicGTX2_Count == 0)
                {
                    iRGBColorGTX2Count = iRGBColorGTX2Count == 6 ? 0 : iRGBColorGTX2Count + 1;
                }

                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// SLI
        /// </summary>
        public void IlluminationMonitorSLI()
        {
            // Loop for the SLI zone. It only picks a random mode when asked and runs the three SLI
            // handlers, with no colour cycling or music.
            while (true)
            {               

                if (bRandomSLI)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                    
                }
                // Whether any of these three do work depends on illuminationmode_sli, which is set
                // either here or elsewhere.
                Breathing_SLI();
                Flashing_SLI();
                DoubleFlashing_SLI();
                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// Loop for the motherboard zone. It re-chooses a random mode on each pass while bRandomMB
        /// is set, then runs the three motherboard handlers.
        /// </summary>
        public void IlluminationMonitorMB()
        {
            while (true)
            {
                if (bRandomMB)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }

                }
                Breathing_MB();
                Flashing_MB();
                DoubleFlashing_MB();
                // This loop paces itself at 300 ms per pass rather than the 10 ms used by the card
                // loops.
                Thread.CurrentThread.Join(300);
            }
        }

        /// <summary>
        /// Loop for the board's extended zone. Which routines run depends on the board product
        /// code: the first list gets music and CPU-temperature handling, 7A40 gets Music_MB only,
        /// and any other code only sleeps.
        /// </summary>
        public void IlluminationMonitorMBExtend()
        {
            while (true)
            {

                // Both routines are called on every pass for these boards, and the mode presumably
                // decides which one acts. The pause below depends on illuminationmode_mb_extend.
                if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
                {
                    Music_MB_Extend();
                    CPUTemperature_MB_Extend();
                }
                else if (sMB_Product == "7A40")
                {
                    Music_MB();
                }

                // Music mode adds 90 ms to the 10 ms base, so a pass takes about 100 ms.
                if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Music)
                {
                    Thread.CurrentThread.Join(90);
                }
                // CPU-temperature mode adds 990 ms, so the temperature path runs about once per
                // second.
                if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.CPUTemperature)
                {
                    Thread.CurrentThread.Join(990);
                }

                // This 10 ms base wait runs in every mode, so modes other than the two above loop
                // about every 10 ms.
                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// Loop for the audio zone. The effect handlers are called only while Fun_MB exists and
        /// bRandomAudio is set, so with random off this loop only sleeps.
        /// </summary>
        public void IlluminationMonitorAudio()
        {
            while (true)
            {
                // The mode is written to Fun_VGA while the guard tests Fun_MB, so this branch also
                // needs Fun_VGA to be set.
                if (App_Content.Fun_MB != null && bRandomAudio)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                    // The handlers run right after a new random pick, so each pass can switch
                    // effects.
                    Breathing_Audio();
                    Flashing_Audio();
                    DoubleFlashing_Audio();
                }

                Thread.CurrentThread.Join(10);
            }
        }

        /// <summary>
        /// Loop for the extend zone, built the same way as the audio loop: the handlers run only
        /// while Fun_MB exists and bRandomExtend is set.
        /// </summary>
        public void IlluminationMonitorExtend()
        {
            while (true)
            {
                
                // With bRandomExtend cleared, the effect handlers in this loop are never reached
                // and the loop just waits 10 ms per pass.
                if (App_Content.Fun_MB != null && bRandomExtend)
                {
                    int random = crandom.Next(1, 4);
                    switch (random)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                    Breathing_Extend();
                    Flashing_Extend();
                    DoubleFlashing_Extend();
                }

                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Mysitic_Thread

        #region All_LED
        
        /// <summary>
        /// Handles Breathing for the all-devices zone in two stages. First it programs the
        /// motherboard LEDs. Then, if NVIDIA lighting is initialised and the mode is still
        /// Breathing, it drives the cards in single-colour, RGB or seven-colour style. It runs on
        /// the IlluminationMonitorAll thread and can hold it for several seconds.
        /// </summary>
        public void Breathing_All()
        {
            // The motherboard stage runs whenever the all-zone mode is Breathing, whatever the
            // card colour flags are.
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Breathing)
            {
                // The motherboard calls run in this order: zone control, Mystic control, mono
                // control, then the Extend slot's colour, and last the breathing mode itself. The
                // numeric arguments are passed through unchanged to Fun_MB.
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);

                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);

                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.Extend], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.Extend], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.Extend]);
                App_Content.Fun_MB.SetAllBreathingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 13);

                // A 3.8 s wait after setting the board's breathing mode, before the cards are
                // handled.
                Thread.CurrentThread.Join(3800);
            }
            // The mode is tested again because another thread may have changed it during the 3.8 s
            // wait.
            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
            {
                if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Breathing)
                {
                    // Single-colour cards get a brightness ramp done in software, one step every
                    // 16 ms.
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        if (App_Content.Fun_VGA != null)
                        {
                            if (App_Content.Fun_VGA.Init_Control_Illumination_All)
                            {
                                App_Content.Fun_VGA.Get_Illumination();
                                // Ramp: Counts rises by 2 per step and Value rises by 1 while
                                // Counts is at most 90, so Value goes up for 45 steps (Counts 2 to
                                // 90) and then goes down by 1 per step. The loop ends when Value
                                // reaches 10, which resets Counts for the next cycle, or when the
                                // mode becomes StyleOff.
                                while (App_Content.Fun_VGA.illuminationmode_all != Class_Fun_VGA.illuminationmode.StyleOff)
                                {
                                    // Counts and Value live on Fun_VGA, so a ramp cut short by
                                    // StyleOff resumes from the stored values on the next call.
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts += 2;
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts > 90 ? -1 : 1;
                                    App_Content.Fun_VGA.Set_IlluminationAll(App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value);
                                    // Example: starting at Value 60, the value climbs to 105 by
                                    // Counts 90, then falls and ends the loop on reaching 10. On
                                    // the way down it also hits 100, where it gets one extra 100
                                    // ms pause.
                                    if (App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value == 10)
                                    {
                                        App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts = 0;
                                        break;
                                    }
                                    else if (App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value == 100)
                                    {
                                        // Holds the peak, for a value of exactly 100, for an extra
                                        // 100 ms on top of the usual 16 ms step.
                                        Thread.CurrentThread.Join(100);
                                    }
                                    Thread.CurrentThread.Join(16);
                                }
                            }
                        }
                        // After the ramp, or when the card controls are not initialised, the
                        // thread pauses 900 ms before the RGB and seven-colour checks.
                        Thread.CurrentThread.Join(900);
                    }
                    
                    // RGB cards get one breathing command using LED slot GTX1's colour for the all
                    // zone.
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        // Waits in 5 ms steps while another handler holds vgaMutex, but at most
                        // 100 times, about 500 ms. After that it sets the flag and carries on even
                        // if the flag is still held.
                        for (int i = 0; vgaMutex && i < 100; i++) { Thread.CurrentThread.Join(5); };
                        vgaMutex = true;

                        Thread.CurrentThread.Join(20);
                        // The colour comes from the GTX1 slot even though this call targets all
                        // cards, so the all zone breathes in the first card's RGB colour.
                        App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1], true);
                        vgaMutex = false;
                        // The flag is cleared before this 2 s wait, so other handlers can reach
                        // the cards during it.
                        Thread.CurrentThread.Join(2000);
                    }
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        // Seven-colour mode sends two writes to every card 50 ms apart, and only the
                        // second one passes true as the last argument.
                        App_Content.Fun_VGA.Set_IlluminationAll(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                        Thread.CurrentThread.Join(50);
                        App_Content.Fun_VGA.Set_IlluminationAll(27, iColorGTX1, 0, 0, 0, 4, 0, 0, true);
                        // Seven-colour mode uses iColorGTX1 for every card, and it waits 3 s after
                        // the second write.
                        Thread.CurrentThread.Join(3000);
                    }
                }
            }
        }        
        #endregion
        #region GTX1/GTX2/SLI
        /// <summary>
        /// Breathing for the first card only. It follows the same three branches as the card stage
        /// of Breathing_All, but targets GTX1 and uses the gtx1 mode and ramp counters. Unlike
        /// Breathing_All it has no motherboard stage and no NVIDIA-initialised check.
        /// </summary>
        public void Breathing_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Breathing)
            {
                // Same ramp as the all zone: Counts rises by 2 per step, so the climb lasts 45
                // steps of 16 ms, about 0.7 s, before Value starts to fall towards 10.
                if (bVGAColorSingle_1)
                {
                    if (App_Content.Fun_VGA != null)
                    {
                        if (App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                        {
                            App_Content.Fun_VGA.Get_Illumination();
                            while (App_Content.Fun_VGA.illuminationmode_gtx1 != Class_Fun_VGA.illuminationmode.StyleOff)
                            {
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts += 2;
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts > 90 ? -1 : 1;
                                App_Content.Fun_VGA.Set_IlluminationGTX1(App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value);
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value == 10)
                                {
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts = 0;
                                    break;
                                }
                                else if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value == 100)
                                {
                                    Thread.CurrentThread.Join(100);
                                }
                                Thread.CurrentThread.Join(16);
                            }
                        }
                    }
                    Thread.CurrentThread.Join(900);
                }
                // RGB breathing for the first card takes the vgaMutex flag with the same bounded
                // 500 ms wait. The card loop and the all loop both use this flag, so their RGB
                // writes usually do not overlap.
                if (bVGAColorRGB_1)
                {
                    // Gives up waiting after 100 tries of 5 ms, then takes the flag anyway.
                    for (int i = 0; vgaMutex && i < 100; i++) { Thread.CurrentThread.Join(5); };
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1], true);
                    vgaMutex = false;
                    // A longer 4.9 s hold than the all-zone RGB branch. It is the main reason the
                    // first card's loop, and its RGB colour cycling, advances only about once
                    // every 5 s in this mode.
                    Thread.CurrentThread.Join(4900);
                }
                if (bVGAColorSeven_1)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(27, iColorGTX1, 0, 0, 0, 4, 0, 0, true);
                    Thread.CurrentThread.Join(3000);
                }
            }            
        }

        /// <summary>
        /// Breathing for the second card, the same as Breathing_GTX1 but with GTX2's mode,
        /// counters, LED slot and colour index.
        /// </summary>
        public void Breathing_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Breathing)
            {
                if (bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null)
                    {
                        if (App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                        {
                            App_Content.Fun_VGA.Get_Illumination();
                            while (App_Content.Fun_VGA.illuminationmode_gtx2 != Class_Fun_VGA.illuminationmode.StyleOff)
                            {
                                // Counts rises by 1 here, not by 2 as in the other ramps, so Value
                                // climbs for 90 steps (about 1.4 s at 16 ms) before falling, and
                                // this card's breathing cycle is slower and reaches higher values.
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts++;
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts > 90 ? -1 : 1;
                                App_Content.Fun_VGA.Set_IlluminationGTX2(App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value);
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value == 10)
                                {
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts = 0;
                                    break;
                                }
                                else if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value == 100)
                                {
                                    Thread.CurrentThread.Join(100);
                                }
                                Thread.CurrentThread.Join(16);
                            }
                        }
                    }
                    Thread.CurrentThread.Join(900);
                }
                // RGB breathing for the second card shares the vgaMutex flag and the 4.9 s hold
                // with the first card's handler.
                if (bVGAColorRGB_2)
                {
                    for (int i = 0; vgaMutex && i < 100; i++) { Thread.CurrentThread.Join(5); };
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX2], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX2], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX2], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(4900);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(27, iColorGTX2, 0, 0, 0, 4, 0, 0, true);
                    Thread.CurrentThread.Join(3000);
                }
            }
        }

        #endregion
        #endregion
    }
}
