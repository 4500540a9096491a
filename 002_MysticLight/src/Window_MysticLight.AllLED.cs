/*
 * Turns the stored on/off state, style and colour channels (on a 0..32 scale) of several extra
 * lighting targets into device calls, and switches the window's shared controls between an all-LED
 * view and a per-target view. Three Apply_ methods call the MsiGskFX mouse functions and the
 * CORSAIR effect functions directly. The two DRAM methods instead write their settings into the
 * "Value" section of the ini file and then send service commands. Load_AllLED, AllLED_Click and
 * EachLED_Click rebuild combobox_style, pick either ColorControl or the Canvas_Color swatches, and
 * copy stored modes into combobox_led and combobox_style, branching on App_Content.Support_MB,
 * sMB_Product and the bVGAColor flags. EachLED_Click then hands over to Audio_Click, MB_Click or
 * GTX1_Click.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.Timers;
using Microsoft.Win32;
using MsiGskFX;
using System.Media;
using System.ServiceProcess;
using System.Management;

namespace MysticLight
{
    public partial class Window_MysticLight
    {
        //Start GSKILL_MS
        private void Apply_GSKILLMS()
        {
            // ON sends one effect chosen by GSKILL_MS_illuminationmode. OFF sends black through
            // the same Background_Color_All call. This method never writes the stored style or
            // colour, so a later call with ON sends them again unchanged.
            switch (GSKILL_MS_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    // Only NoAnimation, Breathing and ColorCycle have cases. Any other stored
                    // style makes no call at all, and the mouse keeps whatever it last received.
                    switch (GSKILL_MS_illuminationmode)
                    {
                        case GSKILL_EFF_INDEX.NoAnimation:
                            // Each channel is scaled by 255/32 with the multiplication done first,
                            // so a channel of 32 gives 255 and 0 stays 0. The byte cast does not clamp,
                            // so channels must stay within 0..32. The last argument is 255 here
                            // and 0 in the OFF branch.
                            MsiGskFX.GSKILL.MX780_Mouse.LED.Background_Color_All(deviceGSMS, (byte)(GSKILL_MS_ColorR * 255 / 32),
                                                                                              (byte)(GSKILL_MS_ColorG * 255 / 32),
                                                                                              (byte)(GSKILL_MS_ColorB * 255 / 32), 255);
                            break;
                        // Worked example for all three calls: channels 16, 8 and 0 become
                        // 16*255/32 = 127, 8*255/32 = 63 and 0, because integer division drops the
                        // fractions .5 and .75. Breathing adds one extra argument of 3 and
                        // ColorCycle adds two.
                        case GSKILL_EFF_INDEX.Breathing:
                            MsiGskFX.GSKILL.MX780_Mouse.LED.Breathing_Color_All(deviceGSMS, (byte)(GSKILL_MS_ColorR * 255 / 32),
                                                                                            (byte)(GSKILL_MS_ColorG * 255 / 32),
                                                                                            (byte)(GSKILL_MS_ColorB * 255 / 32), 255, 3);
                            break;
                        case GSKILL_EFF_INDEX.ColorCycle:
                            MsiGskFX.GSKILL.MX780_Mouse.LED.Cycle_Color_All(deviceGSMS, (byte)(GSKILL_MS_ColorR * 255 / 32),
                                                                                        (byte)(GSKILL_MS_ColorG * 255 / 32),
                                                                                        (byte)(GSKILL_MS_ColorB * 255 / 32), 255, 3, 3);
                            break;
                    }
                    break;
                // OFF ignores the stored style and colour entirely and sends 0 for every channel
                // and for the last argument.
                case Class_Fun_VGA.LEDMode.OFF:
                    MsiGskFX.GSKILL.MX780_Mouse.LED.Background_Color_All(deviceGSMS, 0,
                                                                                     0,
                                                                                     0, 0);
                    break;
            }
        }
        //End GSKILL_MS
        //Start CORSAIR_KB
        private void Apply_CORSAIRKB()
        {
            // Builds at most one effect for index 0 and then plays index 0 after the switch.
            // PlayEffect(0) therefore runs for ON, for OFF and for styles that build nothing.
            switch (CORSAIR_KB_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (CORSAIR_KB_illuminationmode)
                    {
                        // ColorPulse, ColorWave and Ripple build no effect here, so for them only
                        // the PlayEffect(0) call at the end runs.
                        case MSIStyleId.ColorPulse:
                            break;
                        case MSIStyleId.ColorWave:
                            break;
                        case MSIStyleId.Ripple:
                            break;
                        // Example: channels 32, 16 and 1 are passed as 255, 127 and 7 (1*255/32 =
                        // 7.97, truncated). Because there is no byte cast, the ints are handed
                        // over as computed.
                        case MSIStyleId.SolidColor:
                            // Same 255/32 scaling as the mouse code, but passed without a byte
                            // cast.
                            CORSAIR.MSILFXCreateSolidColorEffect(0, CORSAIR_KB_ColorR * 255 / 32,
                                                                 CORSAIR_KB_ColorG * 255 / 32,
                                                                 CORSAIR_KB_ColorB * 255 / 32);
                            break;
                        case MSIStyleId.SlowBreathe:
                            CORSAIR.MSILFXCreateSlowBreatheEffect(0, CORSAIR_KB_ColorR * 255 / 32,
                                                                  CORSAIR_KB_ColorG * 255 / 32,
                                                                  CORSAIR_KB_ColorB * 255 / 32);
                            break;
                        // SpiralRainbow, RainbowWave, Visor, Rain and ColorShift pass only fixed
                        // arguments. The stored CORSAIR_KB colour has no effect while one of these
                        // styles is chosen.
                        case MSIStyleId.SpiralRainbow:
                            CORSAIR.MSILFXCreateSpiralRainbowEffect(0, 1, 0);
                            break;
                        case MSIStyleId.RainbowWave:
                            CORSAIR.MSILFXCreateRainbowWaveEffect(0, 1, 1);
                            break;
                        case MSIStyleId.Visor:
                            CORSAIR.MSILFXCreateVisorEffect(0, 1, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case MSIStyleId.Rain:
                            //20170801 FIX CORSAIR KB Rain
                            CORSAIR.MSILFXCreateRainEffect(0, 1, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case MSIStyleId.ColorShift:
                            CORSAIR.MSILFXCreateColorShiftEffect(0, 1, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case MSIStyleId.Wave:
                            // Wave is the only style here that pairs the scaled colour with
                            // further fixed numbers and a bool. The mouse method passes the same
                            // values to its own Wave call.
                            CORSAIR.MSILFXCreateWaveEffect(0, CORSAIR_KB_ColorR * 255 / 32,
                                                              CORSAIR_KB_ColorG * 255 / 32,
                                                              CORSAIR_KB_ColorB * 255 / 32,
                                                              5,
                                                              20,
                                                              5,
                                                              -30,
                                                              false);
                            break;

                    }
                    break;
                // OFF is expressed as a black solid-colour effect on index 0 and is played by the
                // same call below. There is no separate switch-off call.
                case Class_Fun_VGA.LEDMode.OFF:
                    CORSAIR.MSILFXCreateSolidColorEffect(0, 0, 0, 0);
                    break;
            }
            // Runs after either branch, so whatever effect was last built for index 0 is played.
            // Every Create call in this method uses the same index 0.
            CORSAIR.MSILFXPlayEffect(0);
        }
        // End CORSAIR_KB
        // Start CORSAIR_MS
        private void Apply_CORSAIRMS()
        {
            // Same pattern as Apply_CORSAIRKB, with index 1 for every Create call and for
            // PlayEffect. The style set is smaller: Rain builds nothing, and ColorPulse,
            // ColorWave, Ripple, SpiralRainbow and RainbowWave have no case. For all of these only
            // PlayEffect(1) runs.
            switch (CORSAIR_MS_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (CORSAIR_MS_illuminationmode)
                    {
                        case MSIStyleId.Rain:
                            break;
                        case MSIStyleId.SolidColor:
                            // Example: channels 32, 8 and 0 are passed as 255, 63 and 0, computed
                            // exactly as for the keyboard.
                            CORSAIR.MSILFXCreateSolidColorEffect(1, CORSAIR_MS_ColorR * 255 / 32,
                                                                 CORSAIR_MS_ColorG * 255 / 32,
                                                                 CORSAIR_MS_ColorB * 255 / 32);
                            break;
                        case MSIStyleId.SlowBreathe:
                            CORSAIR.MSILFXCreateSlowBreatheEffect(1, CORSAIR_MS_ColorR * 255 / 32,
                                                                  CORSAIR_MS_ColorG * 255 / 32,
                                                                  CORSAIR_MS_ColorB * 255 / 32);
                            break;
                        case MSIStyleId.Visor:
                            CORSAIR.MSILFXCreateVisorEffect(1, 1, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        case MSIStyleId.ColorShift:
                            CORSAIR.MSILFXCreateColorShiftEffect(1, 1, 0, 0, 0, 0, 0, 0, 0);
                            break;
                        // Apart from the index, the arguments match the keyboard's Wave call: the
                        // scaled colour, the same four numbers and false.
                        case MSIStyleId.Wave:
                            CORSAIR.MSILFXCreateWaveEffect(1, CORSAIR_MS_ColorR * 255 / 32,
                                                              CORSAIR_MS_ColorG * 255 / 32,
                                                              CORSAIR_MS_ColorB * 255 / 32,
                                                              5,
                                                              20,
                                                              5,
                                                              -30,
                                                              false);
                            break;
                    }
                    break;
                // Black on index 1 stands for off. The stored style and colours stay as they were
                // for the next ON.
                case Class_Fun_VGA.LEDMode.OFF:
                    CORSAIR.MSILFXCreateSolidColorEffect(1, 0, 0, 0);
                    break;
            }
            // Played for ON and OFF alike, after the switch has built whatever effect applies.
            CORSAIR.MSILFXPlayEffect(1);
        }
        // End CORSAIR_MS
        // Start CORSAIR_DRAM
        private void Apply_Corsair_DRAM()
        {
            // Memory lighting is not driven from here. Each branch first writes its choice into
            // the ini file and only then sends the two service commands, so the new values are on
            // file before either command goes out.
            switch (CORSAIR_DRAM_LEDMode)
            {
                // The style is stored as the enum member's name and each channel already scaled.
                // For example, a channel of 32 is written as "255" and 20 as "159" (5100/32 =
                // 159.375, truncated).
                case Class_Fun_VGA.LEDMode.ON:
                    //記錄Corsair Dram Mode
                    //OFF,SLOW_BREATHING,FIXED
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_Style",
                                                                  CORSAIR_DRAM_illuminationmode.ToString());
                    //記錄R
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorR",
                                                                    (CORSAIR_DRAM_ColorR * 255 / 32).ToString());
                    //記錄G
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorG",
                                                                    (CORSAIR_DRAM_ColorG * 255 / 32).ToString());
                    //記錄B
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_ColorB",
                                                                    (CORSAIR_DRAM_ColorB * 255 / 32).ToString());
                    //20180103 Corsair DRAM Command
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_CORSAIR_DRAMLED);
                    // WM_SET_CORSAIR_DRAMLED always follows WM_CONTROL_CORSAIR_DRAMLED, in the
                    // same order in both branches. Only the ini contents differ between ON and
                    // OFF.
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_CORSAIR_DRAMLED);
                    break;
                // OFF writes only the style key, as the literal "OFF". The three colour keys keep
                // the values last written by the ON branch.
                case Class_Fun_VGA.LEDMode.OFF:
                    //記錄Corsair Dram Mode
                    //OFF,SLOW_BREATHING,FIXED
                    App_Content.class_ini.IniWriteValue("Value", "CORSAIR_DRAM_Style", "OFF");
                    //20180103 Corsair DRAM Command
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_CORSAIR_DRAMLED);
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_CORSAIR_DRAMLED);
                    break;
            }
        }
        // End CORSAIR_DRAM
        // Start KingSton_DRAM
        private void Apply_KingSton_DRAM()
        {
            // Same ini-then-command pattern as Apply_Corsair_DRAM, under KingSton_DRAM keys. Only
            // one command, WM_CONTROL_KINGSTON_DRAMLED, is sent, for ON and OFF alike.
            switch (KingSton_DRAM_LEDMode)
            {
                // The style is written as the enum member's name and each channel already scaled.
                // For example, 8 becomes "63" and 32 becomes "255".
                case Class_Fun_VGA.LEDMode.ON:
                    //記錄KingSton Dram Mode
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_Style",
                                                                  KingSton_DRAM_illuminationmode.ToString());
                    //記錄R
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorR",
                                                                    (KingSton_DRAM_ColorR * 255 / 32).ToString());
                    //記錄G
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorG",
                                                                    (KingSton_DRAM_ColorG * 255 / 32).ToString());
                    //記錄B
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_ColorB",
                                                                    (KingSton_DRAM_ColorB * 255 / 32).ToString());
                    //20180108 Kingston DRAM Command
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_KINGSTON_DRAMLED);
                    break;
                // Only the style key changes, to "OFF". The colour keys keep their last ON values.
                case Class_Fun_VGA.LEDMode.OFF:
                    //記錄KingSton Dram Mode
                    App_Content.class_ini.IniWriteValue("Value", "KingSton_DRAM_Style", "OFF");
                    //20180108 Kingston DRAM Command
                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_KINGSTON_DRAMLED);
                    break;
            }
        }
        // End KingSton_DRAM

        private void Load_AllLED()
        {
            //此動作是與Click相反,因為按下時會變換顏色UI,所以反向,好讀取
            combobox_style.Visibility = Visibility.Visible;
            // Unlike AllLED_Click, this method does not check bClickAllLED and does not rebuild
            // combobox_style or switch between palette and swatches. The grey rectangle shows only
            // on a supported board other than 7A54. On 7A54, or without board support, it is
            // hidden.
            if (App_Content.Support_MB && sMB_Product != "7A54")
            {
                Rect_Center_Gray.Visibility = Visibility.Visible;
            }
            else
            {
                Rect_Center_Gray.Visibility = Visibility.Hidden;
            }

            // The extend LED and extend effect selectors are hidden whenever this method runs.
            TextBlock_Extend_LED.Visibility = Visibility.Hidden;
            combobox_Extend_LED.Visibility = Visibility.Hidden;
            TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
            combobox_Extend_Style.Visibility = Visibility.Hidden;

            // TextBlock_color is hidden here and shown again a few lines down, so its net state is
            // visible. CheckBox_OnOff stays hidden.
            TextBlock_color.Visibility = Visibility.Hidden;
            CheckBox_OnOff.Visibility = Visibility.Hidden;

            TextBlock_color.Visibility = Visibility.Visible;

            // In every method here, combobox_led index 0 means OFF and index 1 means ON.
            switch (Window_Combo_AllLEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    break;
            }

            // The style index follows the stored mode: NoAnimation 0, Breathing 1, Flashing 2,
            // DoubleFlashing 3, Random 4 and Music 5. Marquee, and any mode without a case, leaves
            // the current selection alone. This method adds no items, so index 5 relies on the
            // list already holding a sixth entry.
            switch (Window_Combo_Allilluminationmode)
            {
                case Class_Fun_VGA.illuminationmode.NoAnimation:
                    combobox_style.SelectedIndex = 0;
                    break;
                case Class_Fun_VGA.illuminationmode.Breathing:
                    combobox_style.SelectedIndex = 1;
                    break;
                case Class_Fun_VGA.illuminationmode.Flashing:
                    combobox_style.SelectedIndex = 2;
                    break;
                case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                    combobox_style.SelectedIndex = 3;
                    break;
                case Class_Fun_VGA.illuminationmode.Random:
                    combobox_style.SelectedIndex = 4;
                    break;
                //20170720 For VGA Light Star Sky
                case Class_Fun_VGA.illuminationmode.Music:
                    combobox_style.SelectedIndex = 5;
                    break;
                case Class_Fun_VGA.illuminationmode.Marquee:
                    break;
            }

            // All per-target checkboxes are disabled. Among the methods here, only EachLED_Click
            // enables them again. Unlike AllLED_Click, Button_Calibration is left as it is.
            CheckBox_GTX1.IsEnabled = false;
            CheckBox_GTX2.IsEnabled = false;
            CheckBox_SLI.IsEnabled = false;
            CheckBox_MB.IsEnabled = false;
            CheckBox_Audio.IsEnabled = false;
            CheckBox_Extend.IsEnabled = false;

            //20170928 只要All LED開啟就允許Style能動作
            if (Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON)
            {
                // Writes the same combobox_led value as the switch above and ties combobox_style's
                // enabled state to it, so the style can only be changed while All LED is ON.
                combobox_led.SelectedIndex = 1;
                combobox_style.IsEnabled = true;
            }
            else
            {
                combobox_led.SelectedIndex = 0;
                combobox_style.IsEnabled = false;
            }
        }

        /// <summary>
        /// Button handler. The work sits in AllLED_Click, which takes no event arguments.
        /// </summary>
        private void Button_AllLED_Click(object sender, RoutedEventArgs e)
        {
            AllLED_Click();
        }

        private void AllLED_Click()
        {
            // Nothing happens when bClickAllLED is already true. This method reads the flag but
            // never changes it.
            if (!bClickAllLED)
            {
                //切換模式改UI
                combobox_style.Items.Clear();
                // The style list restarts from the first five names in style, each looked up as an
                // application resource. A sixth entry is added only in some of the branches below.
                for (int i = 0; i < 5; i++)
                    combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource(style[i])));
                combobox_style.Visibility = Visibility.Visible;

                if (App_Content.Support_MB)
                {
                    // On the 7A54 board the palette replaces the swatch canvas, gets its own
                    // background image, and starts greyed and reset.
                    if (sMB_Product == "7A54")
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        ColorControl.Visibility = Visibility.Visible;  //調色盤
                        Canvas_Color.Visibility = Visibility.Hidden;   //色板
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                        ColorControl.EnableWindow(false);   //調色盤設定灰階
                        ColorControl.ResetUI();            //起始顏色UI
                        // Music is offered on 7A54 when there is no VGA support, or when there is
                        // VGA support and at least one of the four VGA colour flags is set. With
                        // VGA support but no flag set, the list keeps five styles.
                        if (!App_Content.Support_VGA)
                        {
                            combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource("StringDataMusic")));
                        }
                        else if (bVGAColorRGB_1 || bVGAColorRGB_2 || bVGAColorSingle_1 || bVGAColorSingle_2)
                        {
                            combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource("StringDataMusic")));
                        }
                    }
                    else
                    {
                        // Other supported boards use the swatch canvas with the grey rectangle and
                        // a different background image.
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.Visibility = Visibility.Hidden;  //調色盤
                        Canvas_Color.Visibility = Visibility.Visible;   //色板
                    }
                }
                else
                {
                    // Without board support, Canvas_Main's background is not touched in this
                    // method.
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    // For an RGB VGA card the palette is used and the list is cleared once more
                    // and refilled with style[0] to style[5], six entries instead of five.
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)//20180109
                    {
                        ColorControl.Visibility = Visibility.Visible;  //調色盤
                        Canvas_Color.Visibility = Visibility.Hidden;   //色板

                        combobox_style.Items.Clear();
                        for (int i = 0; i < 6; i++)
                            combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource(style[i])));
                    }
                    else
                    {
                        // With no RGB flag set, the swatches are shown instead of the palette, and
                        // the five-entry list stands.
                        ColorControl.Visibility = Visibility.Hidden;  //調色盤
                        Canvas_Color.Visibility = Visibility.Visible;   //色板
                    }
                }

                //20170720 For VGA Light Star Sky
                switch (Window_Combo_AllLEDMode)
                {
                    case Class_Fun_VGA.LEDMode.ON:
                        combobox_led.SelectedIndex = 1;
                        break;
                    case Class_Fun_VGA.LEDMode.OFF:
                        combobox_led.SelectedIndex = 0;
                        break;
                }

                // Same mode-to-index mapping as Load_AllLED. Music's index 5 exists only when one
                // of the branches above added a sixth item. Marquee leaves the selection as it is.
                switch (Window_Combo_Allilluminationmode)
                {
                    case Class_Fun_VGA.illuminationmode.NoAnimation:
                        combobox_style.SelectedIndex = 0;
                        break;
                    case Class_Fun_VGA.illuminationmode.Breathing:
                        combobox_style.SelectedIndex = 1;
                        break;
                    case Class_Fun_VGA.illuminationmode.Flashing:
                        combobox_style.SelectedIndex = 2;
                        break;
                    case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                        combobox_style.SelectedIndex = 3;
                        break;
                    case Class_Fun_VGA.illuminationmode.Random:
                        combobox_style.SelectedIndex = 4;
                        break;
                    //20170720 For VGA Light Star Sky
                    case Class_Fun_VGA.illuminationmode.Music:
                        combobox_style.SelectedIndex = 5;
                        break;
                    case Class_Fun_VGA.illuminationmode.Marquee:
                        break;
                }

                //20170720 For VGA Light Star Sky - End
                CheckBox_GTX1.IsEnabled = false;
                CheckBox_GTX2.IsEnabled = false;
                CheckBox_SLI.IsEnabled = false;
                CheckBox_MB.IsEnabled = false;
                CheckBox_Audio.IsEnabled = false;
                CheckBox_Extend.IsEnabled = false;
                // Button_Calibration is disabled as well, which Load_AllLED does not do.
                // EachLED_Click enables it again.
                Button_Calibration.IsEnabled = false;
                // With All LED ON the palette is enabled for input. OFF greys it and puts it back
                // to its starting colour UI.
                if (Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON)
                {
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    ColorControl.EnableWindow(true);
                }
                else
                {
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                }
                //button組合Setup的燈效
                if (!App_Content.Support_MB)
                {
                    // Without board support only NoAnimation turns SetUI_Move on; with board support
                    // it is always on.
                    if (Window_Combo_Allilluminationmode == Class_Fun_VGA.illuminationmode.NoAnimation)
                        ColorControl.SetUI_Move(true);
                    else
                        ColorControl.SetUI_Move(false);
                }
                else
                {
                    ColorControl.SetUI_Move(true);
                }

                // Runs after the on/off branch above, so on the 7A54 board the palette always ends
                // greyed and reset, even when All LED is on and EnableWindow(true) was just called.
                if (sMB_Product == "7A54")
                {
                    ColorControl.EnableWindow(false);   //調色盤設定灰階
                    ColorControl.ResetUI();
                }
            }
        }

        /// <summary>
        /// Button handler that forwards to EachLED_Click.
        /// </summary>
        private void Button_EachLED_Click(object sender, RoutedEventArgs e)
        {
            EachLED_Click();
        }

        private void EachLED_Click()
        {
            // The view is rebuilt only when bClickAllLED is true. The hand-off at the end of the
            // method runs on every call, so pressing the button again in the per-target view still
            // re-runs one target's click routine.
            if (bClickAllLED)
            {
                //切換模式改UI
                combobox_style.Items.Clear();
                // The list restarts from the first five style names. Music is appended later only
                // on 7A54 or for an RGB VGA card.
                for (int i = 0; i < 5; i++)
                    combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource(style[i])));

                //20170928
                if (Window_Combo_illuminationmode[5] == Class_Fun_VGA.illuminationmode.Marquee ||
                    Window_Combo_illuminationmode[5] == Class_Fun_VGA.illuminationmode.Meteor ||
                    Window_Combo_illuminationmode[5] == Class_Fun_VGA.illuminationmode.Stack ||
                    Window_Combo_illuminationmode[5] == Class_Fun_VGA.illuminationmode.Rainbow)
                {
                    // When slot 5 holds Marquee, Meteor, Stack or Rainbow, style 0 is preselected.
                    // A later switch whose own slot holds a mode without a case then leaves this 0
                    // in place.
                    combobox_style.SelectedIndex = 0;
                }

                //此動作是與Click相反,因為按下時會變換顏色UI,所以反向,好讀取
                if (App_Content.Support_MB)
                {
                    // On 7A54 the stored state comes from slot 4 and the Audio checkbox is ticked.
                    // On other boards slot 3 is used and the MB checkbox is ticked instead.
                    if (sMB_Product == "7A54")
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        ColorControl.Visibility = Visibility.Visible;  //調色盤
                        Canvas_Color.Visibility = Visibility.Hidden;   //色板
                        //20170720 For VGA Light Star Sky
                        //此動作是與Click相反,因為按下時會變換顏色UI,所以反向,好讀取
                        combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource("StringDataMusic")));
                        // combobox_style is enabled only while slot 4 is ON.
                        switch (Window_Combo_LEDMode[4])
                        {
                            case Class_Fun_VGA.LEDMode.ON:
                                combobox_led.SelectedIndex = 1;
                                combobox_style.IsEnabled = true;
                                break;
                            case Class_Fun_VGA.LEDMode.OFF:
                                combobox_led.SelectedIndex = 0;
                                combobox_style.IsEnabled = false;
                                break;
                        }
                        // Same mode-to-index mapping as the all-LED view. Index 5 is safe here
                        // because Music was just appended as the sixth item.
                        switch (Window_Combo_illuminationmode[4])
                        {
                            //7A54
                            //20170801 For FW modify
                            case Class_Fun_VGA.illuminationmode.NoAnimation:
                                combobox_style.SelectedIndex = 0;
                                break;
                            case Class_Fun_VGA.illuminationmode.Breathing:
                                combobox_style.SelectedIndex = 1;
                                break;
                            case Class_Fun_VGA.illuminationmode.Flashing:
                                combobox_style.SelectedIndex = 2;
                                break;
                            case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                                combobox_style.SelectedIndex = 3;
                                break;
                            case Class_Fun_VGA.illuminationmode.Random:
                                combobox_style.SelectedIndex = 4;
                                break;
                            //20170720 For VGA Light Star Sky
                            case Class_Fun_VGA.illuminationmode.Music:
                                combobox_style.SelectedIndex = 5;
                                break;
                            case Class_Fun_VGA.illuminationmode.Marquee:
                                break;
                        }
                        // The palette is greyed and reset here even when slot 4 is ON, while
                        // SetUI_Move is always turned on.
                        ColorControl.EnableWindow(false);   //調色盤設定灰階
                        ColorControl.ResetUI();            //起始顏色UI
                        ColorControl.SetUI_Move(true);
                        //20170720 For VGA Light Star Sky - End
                        CheckBox_MB.IsChecked = false;
                        //sel Audio
                        CheckBox_Audio.IsChecked = true;
                    }
                    else
                    {
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.Visibility = Visibility.Hidden;  //調色盤
                        Canvas_Color.Visibility = Visibility.Visible;   //色板
                        //20170720 For VGA Light Star Sky
                        switch (Window_Combo_LEDMode[3])
                        {
                            case Class_Fun_VGA.LEDMode.ON:
                                combobox_led.SelectedIndex = 1;
                                combobox_style.IsEnabled = true;
                                break;
                            case Class_Fun_VGA.LEDMode.OFF:
                                combobox_led.SelectedIndex = 0;
                                combobox_style.IsEnabled = false;
                                break;
                        }
                        // Slot 3's mapping has no Music case, and this branch adds no Music item.
                        // A Music mode in slot 3 therefore leaves the style selection unchanged.
                        switch (Window_Combo_illuminationmode[3])
                        {
                            case Class_Fun_VGA.illuminationmode.NoAnimation:
                                combobox_style.SelectedIndex = 0;
                                break;
                            case Class_Fun_VGA.illuminationmode.Breathing:
                                combobox_style.SelectedIndex = 1;
                                break;
                            case Class_Fun_VGA.illuminationmode.Flashing:
                                combobox_style.SelectedIndex = 2;
                                break;
                            case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                                combobox_style.SelectedIndex = 3;
                                break;
                            case Class_Fun_VGA.illuminationmode.Random:
                                combobox_style.SelectedIndex = 4;
                                break;
                            case Class_Fun_VGA.illuminationmode.Marquee:
                                break;
                        }
                        //setting
                        Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                        // The MB checkbox is ticked and Audio unticked, the reverse of the 7A54
                        // branch. The current swatch was just copied from Canvas_SelectColor,
                        // which this branch does not set.
                        CheckBox_MB.IsChecked = true;
                        //20170720 For VGA Light Star Sky - End
                        CheckBox_Audio.IsChecked = false;
                    }
                    // GTX1 is unticked in both board branches. Only the no-board branch below
                    // ticks it.
                    CheckBox_GTX1.IsChecked = false;
                }
                else
                {
                    // Without board support, slot 1 supplies on/off, style and colour. The palette
                    // is used only for an RGB VGA card, and GTX1 is ticked at the end.
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        // Music becomes the sixth item only for an RGB VGA card, so the index 5
                        // set by the Music case below exists only then.
                        ColorControl.Visibility = Visibility.Visible;  //調色盤
                        Canvas_Color.Visibility = Visibility.Hidden;   //色板
                        //20180109 add back available back to music mode
                        combobox_style.Items.Add(CreateComboBox((string)App.Current.FindResource("StringDataMusic")));
                    }
                    else
                    {
                        ColorControl.Visibility = Visibility.Hidden;  //調色盤
                        Canvas_Color.Visibility = Visibility.Visible;   //色板
                    }


                    //20170720 For VGA Light Star Sky
                    switch (Window_Combo_LEDMode[1])
                    {
                        // Here the palette also follows slot 1: it is enabled when ON, and greyed
                        // and reset when OFF.
                        case Class_Fun_VGA.LEDMode.ON:
                            combobox_led.SelectedIndex = 1;
                            combobox_style.IsEnabled = true;
                            ColorControl.EnableWindow(true);
                            break;
                        case Class_Fun_VGA.LEDMode.OFF:
                            combobox_led.SelectedIndex = 0;
                            combobox_style.IsEnabled = false;
                            ColorControl.EnableWindow(false);
                            ColorControl.ResetUI();
                            break;
                    }
                    switch (Window_Combo_illuminationmode[1])
                    {
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            combobox_style.SelectedIndex = 0;
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            combobox_style.SelectedIndex = 1;
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            combobox_style.SelectedIndex = 2;
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            combobox_style.SelectedIndex = 3;
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            combobox_style.SelectedIndex = 4;
                            break;
                        //20170720 For VGA Light Star Sky
                        case Class_Fun_VGA.illuminationmode.Music:
                            combobox_style.SelectedIndex = 5;
                            break;
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                    }


                    // Turns the saved colour of slot 1 into the swatch, the radio button and
                    // iSelectedColor. Rotation shows the autocolor image instead of a solid
                    // colour and sets the count to 0; a colour with no case leaves all three
                    // unchanged.
                    switch (Window_Combo_Color[1])
                    {
                        case Class_Fun_VGA.ColorMode.Red:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 0, 0));
                            iSelectedColor = 1;
                            RadioButton_Color1.IsChecked = true;
                            break;
                        // iSelectedColor does not follow the radio button order. For example,
                        // Yellow is 3 on RadioButton_Color2 while Green is 2 on
                        // RadioButton_Color3.
                        case Class_Fun_VGA.ColorMode.Yellow:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 240, 0));
                            iSelectedColor = 3;
                            RadioButton_Color2.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Green:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 212, 22));
                            iSelectedColor = 2;
                            RadioButton_Color3.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Indigo:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 138, 255));
                            iSelectedColor = 6;
                            RadioButton_Color4.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Blue:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(24, 6, 255));
                            iSelectedColor = 4;
                            RadioButton_Color5.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Purple:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(132, 0, 255));
                            iSelectedColor = 5;
                            RadioButton_Color6.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.White:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.White;
                            Canvas_SelectColor.Fill = new SolidColorBrush(System.Windows.Media.Color.FromRgb(255, 255, 255));
                            iSelectedColor = 7;
                            RadioButton_Color7.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Rotation:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
                            Canvas_SelectColor.Fill = new ImageBrush(autocolor);
                            iSelectedColor = 0;
                            RadioButton_Color8.IsChecked = true;
                            break;
                    }
                    // Copies the chosen swatch, or the autocolor image for Rotation, into the
                    // current-colour canvas. If no colour case matched, the previous fill of
                    // Canvas_SelectColor is copied.
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                    // In this branch only NoAnimation on slot 1 turns SetUI_Move on. Every other
                    // style turns it off.
                    if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.NoAnimation)
                        ColorControl.SetUI_Move(true);
                    else
                        ColorControl.SetUI_Move(false);

                    //20170720 For VGA Light Star Sky - End
                    CheckBox_GTX1.IsChecked = true;
                    // Ticks GTX1 and unticks MB, matching the slot 1 state read above.
                    CheckBox_MB.IsChecked = false;
                }
                // Every per-target checkbox and the calibration button are enabled again, undoing
                // what AllLED_Click disabled. GTX2, SLI and Extend always start unticked.
                CheckBox_GTX1.IsEnabled = true;
                CheckBox_GTX2.IsEnabled = true;
                CheckBox_SLI.IsEnabled = true;
                CheckBox_MB.IsEnabled = true;
                CheckBox_Audio.IsEnabled = true;
                CheckBox_Extend.IsEnabled = true;
                Button_Calibration.IsEnabled = true;
                CheckBox_GTX2.IsChecked = false;
                CheckBox_SLI.IsChecked = false;
                CheckBox_Extend.IsChecked = false;
            }

            // The hand-off runs whether or not the view was rebuilt: Audio_Click on 7A54, MB_Click
            // on other supported boards, and GTX1_Click when only VGA is supported. With neither
            // supported, nothing more happens.
            if (App_Content.Support_MB)
            {
                if (sMB_Product == "7A54")
                {
                    Audio_Click();
                }
                else
                {
                    //20170821 FIX BUG
                    //Single thread now
                    MB_Click();

                }
            }
            else if (!App_Content.Support_MB && App_Content.Support_VGA)
            {
                // Reached only when there is no board support and VGA support is present.
                GTX1_Click();
            }
        }

        //Save the States of GTX setting
        //CSPD0285
        //20170801 FIX Emax light mode
        private void Check_GTX1_Click(object sender, RoutedEventArgs e)
        {
            // Re-ticks the box at once, so a click can never leave GTX1 unticked. CheckBoxCount()
            // is therefore called with GTX1 already ticked, and GTX1_Click runs unless it returns
            // 1.
            CheckBox_GTX1.IsChecked = true;
            if (CheckBoxCount() != 1)
                GTX1_Click();
        }
    }
}
