/*
 * Handles the all-LED view of the window and applies the extend LED channel, which is slot 5 of
 * the per-channel arrays. Apply_Extend stops the extend timer thread, sends commands through
 * App_Content.Fun_MB that match the slot-5 LED mode and illumination mode, and starts a new timer
 * thread when that slot is ON and animated. The bNoSingleType flag links one call to the next: the
 * Music case sets it, and the next single-type mode or OFF first replays a restore sequence on the
 * all-LED ids and then clears it. Load_AllLED and AllLED_Click send no hardware commands. They
 * only set up combo boxes, visibility, check boxes and the color picker from the saved all-LED
 * mode fields, and AllLED_Click also changes the style list depending on motherboard and
 * graphics-card support.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Windows.Threading;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Any running extend timer thread is aborted first, so only the thread started at the end
        /// of this method drives the extend LEDs. Init_Control_Illumination_Extend and
        /// bRandomExtend are then cleared, so each apply starts from the same state. Only the
        /// Random case sets bRandomExtend back to true.
        /// </summary>
        private void Apply_Extend()
        {
            if (Thread_TimerExtend != null)
            {
                Thread_TimerExtend.Abort();
            }

            App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;

            bRandomExtend = false;

            // Only slot 5 is read and written here, both for the modes and for LED_ColorR/G/B. If
            // the LED mode is neither ON nor OFF, no branch runs, but the timer check at the end
            // is still evaluated.
            switch (Window_Combo_LEDMode[5])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[5])
                    {
                        // Wave sends nothing to the hardware. Because the mode is ON and not
                        // NoAnimation, the timer thread is still started at the end.
                        case Class_Fun_VGA.illuminationmode.Wave:
                            break;
                        // Static color: the extend ids get the control call with 2 and 19, then
                        // the slot-5 color. NoAnimation is the one ON mode for which the final
                        // check starts no timer thread.
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            // bNoSingleType is true only after a Music apply. This block then
                            // sends the all-LED control calls again, paints the all-LED ids red
                            // (255, 0, 0), resets slots 4 and 5 to NoAnimation, and clears the
                            // flag so the sequence runs only once.
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                // The loop covers slots 4 and 5 only. Slot 5 already holds
                                // NoAnimation in this case, so nothing has to be restored after
                                // it.
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            break;
                        // Breathing follows the same order as the other animated modes: control
                        // call, optional restore, slot-5 color, then the mode call.
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            if (Thread_TimerExtend != null)
                            {
                                Thread_TimerExtend.Abort();
                            }
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                // The loop above sets slot 5 to NoAnimation, so Breathing is
                                // written back here. Without this, the check at the end would see
                                // NoAnimation and start no timer thread. The Flashing,
                                // DoubleFlashing, Random and Lightning branches restore their own
                                // mode in the same way.
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Breathing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // The color is sent before the breathing mode call. The values 2 and
                            // 13 are passed through unchanged.
                            App_Content.Fun_MB.SetMysticBreathingModeV2(iExtendLED80, iExtendLED81, 2, 13);
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Flashing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // Flashing sends the slot-5 color first, then the flashing call with
                            // 2, 50 and 100.
                            App_Content.Fun_MB.SetMysticFlashingModeV2(iExtendLED80, iExtendLED81, 2, 50, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // DoubleFlashing uses the same order, with the values 2, 50, 25 and
                            // 100.
                            App_Content.Fun_MB.SetMysticDualBlinkingModeV2(iExtendLED80, iExtendLED81, 2, 50, 25, 100);
                            break;
                        // Random sends a static slot-5 color like NoAnimation. What sets it apart
                        // is bRandomExtend, which stays true until the next Apply_Extend, and the
                        // timer thread that the final check starts.
                        case Class_Fun_VGA.illuminationmode.Random:
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Random;
                                bNoSingleType = false;
                            }
                            bRandomExtend = true;
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            break;
                        // Music stops the audio thread, resets both GTX music counters to 25, and
                        // issues all-LED control calls before SetMusicLEDV2(1). It does not check
                        // bNoSingleType. It sets the flag instead, so the next non-Music apply of
                        // this channel runs the restore sequence first.
                        case Class_Fun_VGA.illuminationmode.Music:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }

                            iMusicGTX1_Count = 25;
                            iMusicGTX2_Count = 25;

                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                            App_Content.Fun_MB.SetMusicLEDV2(1);

                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);

                            bNoSingleType = true;
                            break;
                        // Marquee sends the slot-5 color to the all-LED ids iAllLED80/81 rather
                        // than to the extend ids. It leaves bNoSingleType unchanged.
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            App_Content.Fun_MB.SetMysticMarqueeModeV2();
                            break;

                        // Meteor sends no color. The picker is reset and disabled, so the user
                        // cannot pick a color while this mode is selected.
                        case Class_Fun_VGA.illuminationmode.Meteor:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticMeteorModeV2();
                            ColorControl.ResetUI();
                            ColorControl.EnableWindow(false);
                            break;

                        case Class_Fun_VGA.illuminationmode.Stack:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            App_Content.Fun_MB.SetMysticStackV2();
                            break;

                        // Rainbow passes 0 and 0 in place of the first two all-LED ids. Only slot
                        // 4 is reset to NoAnimation and slot 5 keeps Rainbow, so the timer thread
                        // still starts at the end.
                        case Class_Fun_VGA.illuminationmode.Rainbow:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDAllControlV2(0, 0, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticRainbowModeV2();
                            ColorControl.ResetUI();
                            ColorControl.EnableWindow(false);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                            Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        // Lightning sends no color and disables the picker. When the restore
                        // sequence runs, slot 5 is written back to Lightning, so the timer thread
                        // still starts.
                        case Class_Fun_VGA.illuminationmode.Lightning:
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Lightning;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            App_Content.Fun_MB.SetMysticLightningModeV2(iExtendLED80, iExtendLED81, 2);
                            ColorControl.ResetUI();
                            ColorControl.EnableWindow(false);
                            break;
                    }
                    break;
                // OFF runs the restore sequence when bNoSingleType is set. That sequence here also
                // calls SetKeepV2, which no other branch does. After that, the extend ids get the
                // control call with no color, and the picker is reset and disabled.
                case Class_Fun_VGA.LEDMode.OFF:
                    if (bNoSingleType == true)
                    {
                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                        App_Content.Fun_MB.SetKeepV2();
                        for (int i = 4; i < 6; i++)
                        {
                            Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                        }
                        bNoSingleType = false;
                    }
                    App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;
                    App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                    ColorControl.ResetUI();
                    ColorControl.EnableWindow(false);
                    break;
            }

            // The timer starts only when slot 5 is ON with a mode other than NoAnimation. For
            // example, ON plus Breathing starts a thread. ON plus NoAnimation, and any OFF state,
            // leave none running, because the thread was aborted at the top of the method.
            if (Window_Combo_LEDMode[5] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[5] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                Thread_TimerExtend = new Thread(ThreadStart_TimerExtend);
                Thread_TimerExtend.Start();
            }
        }

        /// <summary>
        /// Syncs the all-LED controls with the saved all-LED state and sends nothing to the
        /// hardware. The gray center rectangle is shown only when motherboard support is present
        /// and sMB_Product is not "7A54". The extend LED controls and the on/off check box are
        /// hidden.
        /// </summary>
        private void Load_AllLED()
        {
            combobox_style.Visibility = Visibility.Visible;
            if (App_Content.Support_MB == true && sMB_Product != "7A54")
            {
                Rect_Center_Gray.Visibility = Visibility.Visible;
            }
            else
            {
                Rect_Center_Gray.Visibility = Visibility.Hidden;
            }
            TextBlock_Extend_LED.Visibility = Visibility.Hidden;
            combobox_Extend_LED.Visibility = Visibility.Hidden;
            TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
            combobox_Extend_Style.Visibility = Visibility.Hidden;
            TextBlock_color.Visibility = Visibility.Hidden;
            CheckBox_OnOff.Visibility = Visibility.Hidden;
            TextBlock_color.Visibility = Visibility.Visible;
            // The LED combo box uses index 1 for ON and 0 for OFF. Any other mode leaves the
            // selection as it is.
            switch (Window_Combo_AllLEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    break;
            }
            // Style indices 0 to 5 follow the order NoAnimation, Breathing, Flashing,
            // DoubleFlashing, Random, Music. Marquee and every other mode leave the current
            // selection unchanged.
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
                case Class_Fun_VGA.illuminationmode.Music:
                    combobox_style.SelectedIndex = 5;
                    break;
                case Class_Fun_VGA.illuminationmode.Marquee:
                    break;
                default:
                    break;
            }
            // All six source check boxes are disabled while the all-LED view is shown, so no
            // single target can be toggled from here.
            CheckBox_GTX1.IsEnabled = false;
            CheckBox_GTX2.IsEnabled = false;
            CheckBox_SLI.IsEnabled = false;
            CheckBox_MB.IsEnabled = false;
            CheckBox_Audio.IsEnabled = false;
            CheckBox_Extend.IsEnabled = false;
            // The style combo box can be used only when the all-LED mode is ON. When it is OFF,
            // the style stays visible but disabled.
            if (Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON)
            {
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
        /// Click handler that delegates to AllLED_Click, so the same setup can also run without a
        /// button event.
        /// </summary>
        private void Button_AllLED_Click(object sender, RoutedEventArgs e)
        {
            
            AllLED_Click();
        }



        /// <summary>
        /// Does its work only while bClickAllLED is false, and this method never sets that flag. It
        /// first rebuilds the style list from the first five style resource keys, indices 0 to 4,
        /// each looked up with FindResource and cast to string.
        /// </summary>
        private void AllLED_Click()
        {
            if (bClickAllLED == false)
            {
                combobox_style.Items.Clear();
                for (int i = 0; i < 5; i++)
                {
                    ComboBoxItem ComboItem = CreateComboBox((string)Application.Current.FindResource(style[i]));
                    combobox_style.Items.Add(ComboItem);

                }
                combobox_style.Visibility = Visibility.Visible;
                if (App_Content.Support_MB == true)
                {
                    // For motherboard product "7A54", the picker replaces Canvas_Color and is
                    // disabled and reset. A sixth Music item is added when there is no
                    // graphics-card support, or when any of the four graphics-card color flags is
                    // set.
                    if (sMB_Product == "7A54")
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        ColorControl.Visibility = Visibility.Visible;
                        Canvas_Color.Visibility = Visibility.Hidden;
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                        ColorControl.EnableWindow(false);
                        ColorControl.ResetUI();
                        if (App_Content.Support_VGA == false)
                        {
                            ComboBoxItem ComboItem = CreateComboBox((string)Application.Current.FindResource("StringDataMusic"));
                            combobox_style.Items.Add(ComboItem);
                        }
                        else if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true || bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                        {
                            ComboBoxItem ComboItem = CreateComboBox((string)Application.Current.FindResource("StringDataMusic"));
                            combobox_style.Items.Add(ComboItem);
                        }
                    }
                    else
                    {
                        // For any other motherboard product, the large background, the gray
                        // rectangle and Canvas_Color are shown, and the picker is hidden.
                        Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.Visibility = Visibility.Hidden;
                        Canvas_Color.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    // With no motherboard support, an RGB graphics card switches to the picker and
                    // rebuilds the list with six style entries, indices 0 to 5. Otherwise
                    // Canvas_Color is kept and the list stays at five entries.
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                    {
                        ColorControl.Visibility = Visibility.Visible;
                        Canvas_Color.Visibility = Visibility.Hidden;
                        combobox_style.Items.Clear();
                        for (int i = 0; i < 6; i++)
                        {
                            ComboBoxItem ComboItem = CreateComboBox((string)Application.Current.FindResource(style[i]));
                            combobox_style.Items.Add(ComboItem);
                        }
                    }
                    else
                    {
                        ColorControl.Visibility = Visibility.Hidden;
                        Canvas_Color.Visibility = Visibility.Visible;
                    }
                }
                switch (Window_Combo_AllLEDMode)
                {
                    case Class_Fun_VGA.LEDMode.ON:
                        combobox_led.SelectedIndex = 1;
                        break;
                    case Class_Fun_VGA.LEDMode.OFF:
                        combobox_led.SelectedIndex = 0;
                        break;
                }

                // Same index mapping as in Load_AllLED. Index 5, Music, refers to a sixth item,
                // which exists only when one of the branches above added it.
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
                    case Class_Fun_VGA.illuminationmode.Music:
                        combobox_style.SelectedIndex = 5;
                        break;
                    case Class_Fun_VGA.illuminationmode.Marquee:
                        break;
                    default:
                        break;
                }
                // Unlike Load_AllLED, this also disables the calibration button.
                CheckBox_GTX1.IsEnabled = false;
                CheckBox_GTX2.IsEnabled = false;
                CheckBox_SLI.IsEnabled = false;
                CheckBox_MB.IsEnabled = false;
                CheckBox_Audio.IsEnabled = false;
                CheckBox_Extend.IsEnabled = false;
                Button_Calibration.IsEnabled = false;

                // ON enables the style combo box and the picker. OFF disables both and resets the
                // picker.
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

                // Without motherboard support, SetUI_Move(true) is used only for NoAnimation and
                // false for every other style. With motherboard support, it is always true.
                if (App_Content.Support_MB == false)
                {
                    if (Window_Combo_Allilluminationmode == Class_Fun_VGA.illuminationmode.NoAnimation)
                    {
                        ColorControl.SetUI_Move(true);
                    }
                    else
                    {
                        ColorControl.SetUI_Move(false);
                    }
                }
                if (App_Content.Support_MB == true)
                {
                    ColorControl.SetUI_Move(true);
                }

                // This runs last, so for product "7A54" it overrides the ON branch above. For
                // example, motherboard "7A54" with mode ON gets EnableWindow(true) and then
                // EnableWindow(false) with a reset.
                if (sMB_Product == "7A54")
                {
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                }
            }
        }

        /// <summary>
        /// Click handler that delegates to EachLED_Click.
        /// </summary>
        private void Button_EachLED_Click(object sender, RoutedEventArgs e)
        {
            EachLED_Click();
        }
    }
}
