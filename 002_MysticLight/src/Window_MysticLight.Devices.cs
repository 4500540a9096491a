/*
 * Drives the device-selection side of the lighting window for the third-party devices, where a row
 * of check boxes acts as a single choice and choosing one rebuilds the shared settings area for
 * that device. Each CheckBox_*_Click handler forces its own box on, clears the other thirteen
 * unless it is already the only one checked, and then calls the matching *_Click panel builder.
 * The builders share one set of rows, combo boxes and the ColorControl picker, so each sets the
 * rows' visibility and reloads colour, marker margins, style list and enabled state from
 * Class_StorageSpace and the per-device fields. ReInitSupportDevice hides the boxes of devices
 * whose b* flags are false and moves the selection away if a hidden box was checked.
 */
namespace MysticLight
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Microsoft.Win32;
    using System.Windows.Threading;

    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Counts how many of the fourteen device check boxes are checked. IsChecked is a nullable
        /// bool, so only true counts and an indeterminate null does not. The click handlers call
        /// this right after forcing their own box on, so a result of 1 means that box is the only
        /// selection.
        /// </summary>
        int CheckBoxCount()
        {
            int iCount = 0;
            if (CheckBox_MB.IsChecked == true) iCount++;
            if (CheckBox_Audio.IsChecked == true) iCount++;
            if (CheckBox_Extend.IsChecked == true) iCount++;
            if (CheckBox_SLI.IsChecked == true) iCount++;
            if (CheckBox_GTX1.IsChecked == true) iCount++;
            if (CheckBox_GTX2.IsChecked == true) iCount++;
            if (CheckBox_DS300.IsChecked == true) iCount++;
            if (CheckBox_CoolMasterKB.IsChecked == true) iCount++;
            if (CheckBox_GSKILLKB.IsChecked == true) iCount++;
            if (CheckBox_GSKILLMS.IsChecked == true) iCount++;
            if (CheckBox_CORSAIRKB.IsChecked == true) iCount++;
            if (CheckBox_CORSAIRMS.IsChecked == true) iCount++;
            if (CheckBox_CorsairDRAM.IsChecked == true) iCount++;
            if (CheckBox_KingStonDRAM.IsChecked == true) iCount++;

            return iCount;
        }

        /// <summary>
        /// Brings the eight third-party boxes in line with bDS300, bCMKB, bGSKB, bGSMS, bCSKB,
        /// bCSMS, bKingStonDRAM and bCorsairDRAM. A box whose flag is true is made visible. A box
        /// whose flag is false is collapsed, and if it was checked it is unchecked and
        /// EachLED_Click is called, so no hidden box stays selected. The MB, Audio, Extend, SLI,
        /// GTX1 and GTX2 boxes are not touched here.
        /// </summary>
        public void ReInitSupportDevice()
        {
            // The flags are read once into locals, so all eight checks below see the same snapshot
            // of them.
            bool bSupport_DS300 = bDS300;
            bool bSupport_CoolMasterKB = bCMKB;
            bool bSupport_GSKILLKB = bGSKB;
            bool bSupport_GSKILLMS = bGSMS;
            bool bSupport_CORSAIRKB = bCSKB;
            bool bSupport_CORSAIRMS = bCSMS;
            bool bSupport_KingStonDRAM = bKingStonDRAM;
            bool bSupport_CorsairDRAM = bCorsairDRAM;
            if (bSupport_DS300)
            {
                CheckBox_DS300.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_DS300.Visibility = Visibility.Collapsed;
                // The selection is moved only when the hidden box was the checked one. Unchecking
                // it first means EachLED_Click runs with that box already cleared.
                if (CheckBox_DS300.IsChecked == true)
                {
                    CheckBox_DS300.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_CoolMasterKB)
            {
                CheckBox_CoolMasterKB.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_CoolMasterKB.Visibility = Visibility.Collapsed;
                if (CheckBox_CoolMasterKB.IsChecked == true)
                {
                    CheckBox_CoolMasterKB.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_GSKILLKB)
            {
                CheckBox_GSKILLKB.Visibility = Visibility.Visible;

            }
            else
            {
                CheckBox_GSKILLKB.Visibility = Visibility.Collapsed;
                if (CheckBox_GSKILLKB.IsChecked == true)
                {
                    CheckBox_GSKILLKB.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_GSKILLMS)
            {
                CheckBox_GSKILLMS.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_GSKILLMS.Visibility = Visibility.Collapsed;
                if (CheckBox_GSKILLMS.IsChecked == true)
                {
                    CheckBox_GSKILLMS.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_CORSAIRKB)
            {
                CheckBox_CORSAIRKB.Visibility = Visibility.Visible;        
            }
            else
            {
                CheckBox_CORSAIRKB.Visibility = Visibility.Collapsed;
                if (CheckBox_CORSAIRKB.IsChecked == true)
                {
                    CheckBox_CORSAIRKB.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_CORSAIRMS)
            {
                CheckBox_CORSAIRMS.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_CORSAIRMS.Visibility = Visibility.Collapsed;
                if (CheckBox_CORSAIRMS.IsChecked == true)
                {
                    CheckBox_CORSAIRMS.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_KingStonDRAM)
            {
                CheckBox_KingStonDRAM.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_KingStonDRAM.Visibility = Visibility.Collapsed;
                if (CheckBox_KingStonDRAM.IsChecked == true)
                {
                    CheckBox_KingStonDRAM.IsChecked = false;
                    EachLED_Click();
                }
            }

            if (bSupport_CorsairDRAM)
            {
                CheckBox_CorsairDRAM.Visibility = Visibility.Visible;
            }
            else
            {
                CheckBox_CorsairDRAM.Visibility = Visibility.Collapsed;
                if (CheckBox_CorsairDRAM.IsChecked == true)
                {
                    CheckBox_CorsairDRAM.IsChecked = false;
                    EachLED_Click();
                }
            }
        }
        /// <summary>
        /// Makes the DS300 box the single selection. WPF toggles a check box before raising Click,
        /// so the box is set back to true, which means clicking the selected box never unchecks it.
        /// </summary>
        private void CheckBox_DS300_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_DS300.IsChecked = true;
            // A count of 1 means no other box is checked, either because this box already was the
            // selection or because nothing was selected. In both cases the method returns without
            // building the panel through DS300_Click.
            if (CheckBoxCount() == 1) return;

            // Otherwise the earlier selection is among these thirteen boxes. All of them are
            // cleared so only DS300 stays checked before its panel is built.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            DS300_Click();
        }

        /// <summary>
        /// Builds the DS300 panel. It shows the LOGO, DPI, Intensity and lighting-effects rows,
        /// hides the control, LED, style, audio and extend rows, and fills the picker from colour
        /// slot 7 and the stored marker positions. Unlike ShowDevicePanel, it leaves the rows'
        /// margins as they were.
        /// </summary>
        private void DS300_Click()
        {
            TextBlock_ControlByMSI.Visibility = Visibility.Collapsed;
            TextBlock_Effects2.Visibility = Visibility.Collapsed;
            TextBlock_Style.Visibility = Visibility.Collapsed;
            TextBlock_Extend_LED.Visibility = Visibility.Collapsed;
            TextBlock_LOGO.Visibility = Visibility.Visible;
            TextBlock_DPI.Visibility = Visibility.Visible;
            TextBlock_Intensity.Visibility = Visibility.Visible;
            TextBlock_Audio.Visibility = Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = Visibility.Visible;
            TextBlock_Extend_Effects.Visibility = Visibility.Collapsed;
            combobox_controlbymsi.Visibility = Visibility.Collapsed;
            combobox_led.Visibility = Visibility.Collapsed;
            combobox_style.Visibility = Visibility.Collapsed;
            combobox_Extend_LED.Visibility = Visibility.Collapsed;
            combobox_logo.Visibility = Visibility.Visible;
            combobox_dpi.Visibility = Visibility.Visible;
            combobox_intensity.Visibility = Visibility.Visible;
            combobox_audio.Visibility = Visibility.Collapsed;
            combobox_audio_light.Visibility = Visibility.Collapsed;
            combobox_lightingeffects.Visibility = Visibility.Visible;
            combobox_Extend_Style.Visibility = Visibility.Collapsed;
            TextBlock_color.Visibility = Visibility.Visible;

            // A special background is chosen only when mainboard support is off and the VGA
            // support list holds exactly one entry; sVGA_Product then picks one of three images.
            // With mainboard support, or with zero or several entries, the LED background is used.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Yellow/bg_LED_big-no color.png")));
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png")));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
            }

            // The picker follows the global on/off box. Nothing later in this method calls
            // EnableWindow again.
            if (CheckBox_OnOff.IsChecked == true)
            {
                ColorControl.EnableWindow(true);
            }
            else
            {
                ColorControl.EnableWindow(false);
            }

            ColorControl.Visibility = Visibility.Visible;
            // The picker takes the place of Canvas_Color. Hidden, unlike Collapsed, keeps the
            // canvas's layout space.
            Canvas_Color.Visibility = Visibility.Hidden;

            // A stored channel replaces slot 7 only when its key holds text. A missing or blank
            // key keeps the value already in LED_ColorR, LED_ColorG or LED_ColorB. A non-numeric
            // value makes Convert.ToInt32 throw.
            String sLoadData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorR");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorR[7] = Convert.ToInt32(sLoadData);
            }
            sLoadData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorG");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorG[7] = Convert.ToInt32(sLoadData);
            }
            sLoadData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorB");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorB[7] = Convert.ToInt32(sLoadData);
            }

            // Each stored channel is scaled by 255/32 with integer arithmetic. For example, 32
            // gives 32*255/32 = 255, 16 gives 4080/32 = 127 because the .5 is dropped, and 0 gives
            // 0.
            ColorControl.CreateColor((byte)(LED_ColorR[7] * 255 / 32), (byte)(LED_ColorG[7] * 255 / 32), (byte)(LED_ColorB[7] * 255 / 32));
            // Both calls receive the same three bytes, so the picker's built colour and its
            // current colour start out equal.
            ColorControl.SetCurrentColor((byte)(LED_ColorR[7] * 255 / 32), (byte)(LED_ColorG[7] * 255 / 32), (byte)(LED_ColorB[7] * 255 / 32));

            String sData = Class_StorageSpace.GetData("LEDMystic", "DS300_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(sData))
            {
                String[] sStrArray = sData.Split('|');
                double dml = Convert.ToDouble(sStrArray[0]);
                double dmt = Convert.ToDouble(sStrArray[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(dml, dmt, 0, 0);
            }

            // The colour-bar marker uses the same "left|top" format under its own key.
            String sData1 = Class_StorageSpace.GetData("LEDMystic", "DS300_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(sData1))
            {
                String[] sStrArray = sData1.Split('|');
                double dml = Convert.ToDouble(sStrArray[0]);
                double dmt = Convert.ToDouble(sStrArray[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(dml, dmt, 0, 0);
            }
            else
            {
                // Without a stored colour-bar position both markers fall back to defaults, which
                // also replaces a focus margin restored just above. The bar marker goes 7 left of
                // Image_SelectColor and 18 below AdjustY: with Left 200 and AdjustY 10 it gets
                // (193, 28, 0, 0).
                ColorControl.Image_SelectZone.Margin = new Thickness(166, 28, 0, 0);
                ColorControl.Image_SelectBG.Margin = new Thickness(ColorControl.Image_SelectColor.Margin.Left - 7, ColorControl.AdjustY + 18, 0, 0);
            }
            // Both raw strings, which may be null or blank, are handed over as read, after the
            // margins above have been set.
            ColorControl.LoadData_Special(sData, sData1);
        }

        /// <summary>
        /// Applies the same one-selection rule as the DS300 handler and ends in CoolMasterKB_Click.
        /// </summary>
        private void CheckBox_CoolMasterKB_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_CoolMasterKB.IsChecked = true;
            if (CheckBoxCount() == 1) return;

            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            CoolMasterKB_Click();
        }

        /// <summary>
        /// Shows the control, LED and style rows of a keyboard or mouse panel with the colour
        /// picker, on the background the board and card call for.
        /// </summary>
        private void ShowDevicePanel()
        {
            // Every row is given a visibility here, because the panel shown before may have left
            // any of them visible. Only the control, LED and style rows remain, and their margins
            // are set to fixed values instead of being left as the previous panel had them.
            TextBlock_ControlByMSI.Visibility = Visibility.Visible;
            TextBlock_Effects2.Visibility = Visibility.Visible;
            TextBlock_Style.Visibility = Visibility.Visible;
            TextBlock_Extend_LED.Visibility = Visibility.Collapsed;
            TextBlock_LOGO.Visibility = Visibility.Collapsed;
            TextBlock_DPI.Visibility = Visibility.Collapsed;
            TextBlock_Intensity.Visibility = Visibility.Collapsed;
            TextBlock_Audio.Visibility = Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = Visibility.Collapsed;
            combobox_controlbymsi.Visibility = Visibility.Visible;
            combobox_led.Visibility = Visibility.Visible;
            combobox_style.Visibility = Visibility.Visible;
            combobox_Extend_LED.Visibility = Visibility.Collapsed;
            combobox_logo.Visibility = Visibility.Collapsed;
            combobox_dpi.Visibility = Visibility.Collapsed;
            combobox_intensity.Visibility = Visibility.Collapsed;
            combobox_audio.Visibility = Visibility.Collapsed;
            combobox_audio_light.Visibility = Visibility.Collapsed;
            combobox_lightingeffects.Visibility = Visibility.Collapsed;
            combobox_Extend_Style.Visibility = Visibility.Collapsed;
            TextBlock_ControlByMSI.Margin = new Thickness(45, 20, 0, 0);
            combobox_controlbymsi.Margin = new Thickness(0, 13, 0, 0);
            TextBlock_Effects2.Margin = new Thickness(45, 12, 0, 0);
            combobox_led.Margin = new Thickness(0, 6, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);
            TextBlock_color.Visibility = Visibility.Visible;

            // Uses the same background rule as DS300_Click: the product check applies only with no
            // mainboard support and exactly one VGA entry.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Yellow/bg_LED_big-no color.png")));
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png")));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
            }

            // This picker state is only provisional. The caller's LED mode, style and control steps
            // can change it.
            if (CheckBox_OnOff.IsChecked == true)
            {
                ColorControl.EnableWindow(true);
            }
            else
            {
                ColorControl.EnableWindow(false);
            }

            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Builds the CoolMasterKB panel from colour slot 8, the CoolMaster_KB storage keys and the
        /// CoolMaster_KB_LEDMode, CoolMaster_KB_illuminationmode and CoolMaster_KB_ControlByMSI
        /// fields. The steps run in a fixed order: shared rows, colour, marker margins, style list,
        /// LED and style selection, and last the control block that decides the enabled state.
        /// </summary>
        private void CoolMasterKB_Click()
        {
            ShowDevicePanel();

            // Slot 8 is filled as DS300 fills slot 7: a blank key keeps the slot's current value,
            // and the same 255/32 scaling follows.
            String sLoadData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorR");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorR[8] = Convert.ToInt32(sLoadData);
            }
            sLoadData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorG");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorG[8] = Convert.ToInt32(sLoadData);
            }
            sLoadData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorB");
            if (!String.IsNullOrWhiteSpace(sLoadData))
            {
                LED_ColorB[8] = Convert.ToInt32(sLoadData);
            }

            ColorControl.CreateColor((byte)(LED_ColorR[8] * 255 / 32), (byte)(LED_ColorG[8] * 255 / 32), (byte)(LED_ColorB[8] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[8] * 255 / 32), (byte)(LED_ColorG[8] * 255 / 32), (byte)(LED_ColorB[8] * 255 / 32));


            // Marker margins use the DS300 format and fallback, so the default (166, 28) for
            // Image_SelectZone is applied only when the colour-bar key is blank.
            String sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(sData))
            {
                String[] sStrArray = sData.Split('|');
                double dml = Convert.ToDouble(sStrArray[0]);
                double dmt = Convert.ToDouble(sStrArray[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(dml, dmt, 0, 0);
            }

            String sData1 = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(sData1))
            {
                String[] sStrArray = sData1.Split('|');
                double dml = Convert.ToDouble(sStrArray[0]);
                double dmt = Convert.ToDouble(sStrArray[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(dml, dmt, 0, 0);
            }
            else
            {
                ColorControl.Image_SelectZone.Margin = new Thickness(166, 28, 0, 0);
                ColorControl.Image_SelectBG.Margin = new Thickness(ColorControl.Image_SelectColor.Margin.Left - 7, ColorControl.AdjustY + 18, 0, 0);
            }
            ColorControl.LoadData_Special(sData, sData1);

            // The list is rebuilt on each call because GSKILL_Click loads its own styles into the
            // same combo box. These ten positions are the indices the EFF_INDEX switch below
            // selects, so adding or reordering items here must be matched there.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleNoAnimation")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleBreathing")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleColorCycle")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleFlashing")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleRainbow")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleRipple")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleCrossMode")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleRainDrop")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleStarEffect")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleGameSnake")));

           
           // Only ON and OFF are handled here. Any other LEDMode leaves combobox_led on whatever
           // selection the previous panel left.
           switch(CoolMaster_KB_LEDMode)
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
         
            // With the LED off the picker is disabled, and the freshly rebuilt style list is given
            // no selection.
            if (CoolMaster_KB_LEDMode == Class_Fun_VGA.LEDMode.OFF)
            {
                ColorControl.EnableWindow(false);
            }
            else
            {
                // Maps each EFF_INDEX to its list position, from FULL_ON at 0 and BREATH at 1 up
                // to SNAKE at 9. Only FULL_ON lets the picker follow the on/off box; every
                // animated style disables it.
                switch (CoolMaster_KB_illuminationmode)
                {
                    case EFF_INDEX.EFF_FULL_ON:
                        combobox_style.SelectedIndex = 0;    
                        if(CheckBox_OnOff.IsChecked == true)
                          ColorControl.EnableWindow(true);
                        else
                          ColorControl.EnableWindow(false);   
                      break;

                    case EFF_INDEX.EFF_BREATH:
                        combobox_style.SelectedIndex = 1;
                        ColorControl.EnableWindow(false);
                        break;

                    case EFF_INDEX.EFF_BREATH_CYCLE:
                        combobox_style.SelectedIndex = 2;
                        ColorControl.EnableWindow(false);    
                        break;

                    case EFF_INDEX.EFF_SINGLE:
                        combobox_style.SelectedIndex = 3;
                        ColorControl.EnableWindow(false);
                        break;

                    case EFF_INDEX.EFF_WAVE:
                        combobox_style.SelectedIndex = 4;
                        ColorControl.EnableWindow(false);
                        break;

                    case EFF_INDEX.EFF_RIPPLE:
                        combobox_style.SelectedIndex = 5;
                        ColorControl.EnableWindow(false);
                        break;

                    case EFF_INDEX.EFF_CROSS:
                        combobox_style.SelectedIndex = 6;
                        ColorControl.EnableWindow(false);
                        break;

                    case EFF_INDEX.EFF_RAIN:
                        combobox_style.SelectedIndex = 7;                       
                        ColorControl.EnableWindow(false) ;
                        break;

                    case EFF_INDEX.EFF_STAR:
                        combobox_style.SelectedIndex = 8;
                        ColorControl.EnableWindow(false);                                           
                        break;

                    case EFF_INDEX.EFF_SNAKE:
                        combobox_style.SelectedIndex = 9;
                        ColorControl.EnableWindow(false);
                        break;

                    // A mode not listed shows position 0 and enables the picker whatever the
                    // on/off box says.
                    default:
                        combobox_style.SelectedIndex = 0;
                        ColorControl.EnableWindow(true);
                        break;
                }
            }


            // This block runs last, so its EnableWindow call and the IsEnabled values it sets
            // replace whatever the LED mode and style steps above chose. When control here is off,
            // both combo boxes and the colour picker end up disabled.
            if (CoolMaster_KB_ControlByMSI == true)
            {
                // Under control both combo boxes are enabled even when the LED mode is OFF. The
                // picker then depends only on the style and the on/off box, not on the LED mode.
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = true;
                combobox_controlbymsi.SelectedIndex = 1;
                if (CoolMaster_KB_illuminationmode == EFF_INDEX.EFF_FULL_ON)
                {
                    if (CheckBox_OnOff.IsChecked == true)
                        ColorControl.EnableWindow(true);
                    else
                        ColorControl.EnableWindow(false);
                }
                else
                {
                    ColorControl.EnableWindow(false);
                }
            }
            else
            {  
                combobox_led.IsEnabled = false;
                combobox_style.IsEnabled = false;
                combobox_controlbymsi.SelectedIndex = 0;
                ColorControl.EnableWindow(false);
            }

        }
        
        /// <summary>
        /// Applies the same one-selection rule as the DS300 handler and ends in GSKILLKB_Click.
        /// </summary>
        private void CheckBox_GSKILLKB_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_GSKILLKB.IsChecked = true;
            if (CheckBoxCount() == 1) return;

            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            GSKILLKB_Click();
        }

        /// <summary>
        /// Same one-selection rule as the DS300 handler, for this mouse.
        /// </summary>
        private void CheckBox_GSKILLMS_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_GSKILLMS.IsChecked = true;
            if (CheckBoxCount() == 1) return;

            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            GSKILLMS_Click();
        }

        /// <summary>
        /// The keyboard panel: slot 9 and the GSKILL_KB keys. The picker follows the keyboard's
        /// rule in Check_OnOff_Click: only styles 0 and 1 take a colour.
        /// </summary>
        private void GSKILLKB_Click()
        {
            // The last argument is computed from the keyboard's style at call time. For any style
            // other than the two named, it is false, so the picker stays disabled even under
            // control with the LED on.
            GSKILL_Click("GSKILL_KB", 9, GSKILL_KB_LEDMode, GSKILL_KB_illuminationmode, GSKILL_KB_ControlByMSI,
                GSKILL_KB_illuminationmode == GSKILL_EFF_INDEX.NoAnimation || GSKILL_KB_illuminationmode == GSKILL_EFF_INDEX.ColorCycle);
        }

        /// <summary>
        /// The mouse panel: slot 10 and the GSKILL_MS keys. Every mouse style takes a colour.
        /// </summary>
        private void GSKILLMS_Click()
        {
            // Passing true means the mouse picker depends only on control, LED mode and the on/off
            // box.
            GSKILL_Click("GSKILL_MS", 10, GSKILL_MS_LEDMode, GSKILL_MS_illuminationmode, GSKILL_MS_ControlByMSI, true);
        }

        /// <summary>
        /// Shows the control, LED and style rows of a GSKILL device, restores its saved colour and
        /// marker positions from the keys that start with sDevice, fills the style list in
        /// GSKILL_EFF_INDEX order and sets the LED, style and colour-picker state, as
        /// CoolMasterKB_Click does for its keyboard.
        /// </summary>
        private void GSKILL_Click(String sDevice, int iSlot, Class_Fun_VGA.LEDMode LEDMode, GSKILL_EFF_INDEX illuminationmode, bool ControlByMSI, bool bStyleColor)
        {
            // The shared rows come first, then this device's colour in slot iSlot, which keeps the
            // keyboard's and the mouse's colours apart.
            ShowDevicePanel();

            // Keys are built from the prefix, so "GSKILL_KB" reads GSKILL_KB_ColorR,
            // GSKILL_KB_ColorG and GSKILL_KB_ColorB. A blank key keeps the slot's current value,
            // and the scaling matches DS300_Click, with 32 mapping to 255.
            String sLoadData = Class_StorageSpace.GetData("LEDMystic", sDevice + "_ColorR");
            if (!String.IsNullOrWhiteSpace(sLoadData)) LED_ColorR[iSlot] = Convert.ToInt32(sLoadData);
            sLoadData = Class_StorageSpace.GetData("LEDMystic", sDevice + "_ColorG");
            if (!String.IsNullOrWhiteSpace(sLoadData)) LED_ColorG[iSlot] = Convert.ToInt32(sLoadData);
            sLoadData = Class_StorageSpace.GetData("LEDMystic", sDevice + "_ColorB");
            if (!String.IsNullOrWhiteSpace(sLoadData)) LED_ColorB[iSlot] = Convert.ToInt32(sLoadData);
            ColorControl.CreateColor((byte)(LED_ColorR[iSlot] * 255 / 32), (byte)(LED_ColorG[iSlot] * 255 / 32), (byte)(LED_ColorB[iSlot] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[iSlot] * 255 / 32), (byte)(LED_ColorG[iSlot] * 255 / 32), (byte)(LED_ColorB[iSlot] * 255 / 32));

            // The marker strings go straight to LoadData_Special. Unlike DS300_Click and
            // CoolMasterKB_Click, no margin is parsed or defaulted here first.
            ColorControl.LoadData_Special(Class_StorageSpace.GetData("LEDMystic", sDevice + "_FocusPoint_Margin"),
                Class_StorageSpace.GetData("LEDMystic", sDevice + "_SelectColor_Margin"));

            // The list positions are the GSKILL_EFF_INDEX values, so the stored style selects its
            // own item.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleNoAnimation")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleColorCycle")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleRipple")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleWave")));
            combobox_style.Items.Add(this.CreateComboBox((String)App.Current.FindResource("String3RDStyleBreathing")));
            // The stored style is cast directly to a list index, so the five items above must stay
            // in enum order.
            combobox_style.SelectedIndex = (int)illuminationmode;

            // Any mode other than OFF, not only ON, selects position 1. Unlike CoolMasterKB_Click,
            // this always gives combobox_led a selection.
            combobox_led.SelectedIndex = LEDMode == Class_Fun_VGA.LEDMode.OFF ? 0 : 1;
            // Under control the style box follows the LED mode. The picker needs all three of: LED
            // not OFF, a colour-taking style and the on/off box checked. For example, LED ON with
            // bStyleColor true but the on/off box unchecked gives a disabled picker.
            if (ControlByMSI == true)
            {
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = LEDMode != Class_Fun_VGA.LEDMode.OFF;
                combobox_controlbymsi.SelectedIndex = 1;
                ColorControl.EnableWindow(LEDMode != Class_Fun_VGA.LEDMode.OFF && bStyleColor && CheckBox_OnOff.IsChecked == true);
            }
            else
            {
                // Without control the LED box, the style box and the picker are all locked,
                // whatever the LED mode or style.
                combobox_led.IsEnabled = false;
                combobox_style.IsEnabled = false;
                combobox_controlbymsi.SelectedIndex = 0;
                ColorControl.EnableWindow(false);
            }
        }

    }
}
