/*
 * Builds the settings panel for three device entries in the device list (CORSAIRKB, CORSAIRMS and
 * CorsairDRAM) and handles the checkbox clicks that select them. Each click handler forces its own
 * checkbox on. Unless CheckBoxCount() reports 1, it then clears the other device checkboxes and
 * calls the matching panel builder. A builder shows the control-by-MSI, LED and style rows and
 * picks the canvas background. It then restores the saved colour and picker positions from
 * Class_StorageSpace, refills the style list and sets selections and enabled states from the
 * CORSAIR_KB_* or CORSAIR_MS_* fields. Those fields and the shared LED_ColorR/G/B arrays are
 * window state; slot 11 is used for CORSAIRKB and slot 12 for CORSAIRMS.
 */
using MysticLight;
using System;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Rebuilds the panel for the CORSAIRKB entry. Each step overwrites control state left by
        /// whichever device was shown before, so the order matters: the ControlByMSI block at the
        /// end has the final say on which controls are enabled.
        /// </summary>
        private void CORSAIRKB_Click()
        {
            // Collapsed rows take no layout space, unlike Hidden ones, so the three visible rows
            // close up under each other; the margins set below rely on this.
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

            // Thickness is left, top, right, bottom. Labels are indented 45 and combo boxes get
            // only top spacing, which places each combo box just under its label.
            TextBlock_ControlByMSI.Margin = new Thickness(45, 20, 0, 0);
            combobox_controlbymsi.Margin = new Thickness(0, 13, 0, 0);
            TextBlock_Effects2.Margin = new Thickness(45, 12, 0, 0);
            combobox_led.Margin = new Thickness(0, 6, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);

            TextBlock_color.Visibility = Visibility.Visible;

            // A product-specific background is chosen only when no motherboard is supported and
            // the VGA support list holds exactly one entry. Any other combination, including an
            // empty list, gets the LED background.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {
                    // Pack URIs point at images built into the application's resources, so these
                    // paths must match the resource layout exactly.
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Yellow/bg_LED_big-no color.png")));
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png")));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png")));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png")));
            }

            // The ControlByMSI block at the end always calls EnableWindow again, so the picker's
            // final enabled state is decided there, not here.
            if (CheckBox_OnOff.IsChecked == true)
            {
                ColorControl.EnableWindow(true);
            }
            else
            {
                ColorControl.EnableWindow(false);
            }

            // The ColorControl picker stands in for Canvas_Color on this device; Hidden keeps
            // Canvas_Color's layout space reserved.
            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Hidden;

            // Stored components use a 0–32 scale and overwrite slot 11 only when a non-blank value
            // exists, so a missing key keeps whatever the slot already held. A non-numeric string
            // makes Convert.ToInt32 throw.
            string Color;
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorR"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorR[11] = Convert.ToInt32(Color); }
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorG"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorG[11] = Convert.ToInt32(Color); }
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorB"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorB[11] = Convert.ToInt32(Color); }
            // Scales 0–32 to 0–255 with integer math: 32 gives 32*255/32 = 255, and 16 gives
            // 4080/32 = 127 with the fraction dropped. Values above 32 do not fit in a byte. The
            // same colour goes to both CreateColor and SetCurrentColor.
            ColorControl.CreateColor((byte)(LED_ColorR[11] * 255 / 32), (byte)(LED_ColorG[11] * 255 / 32), (byte)(LED_ColorB[11] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[11] * 255 / 32), (byte)(LED_ColorG[11] * 255 / 32), (byte)(LED_ColorB[11] * 255 / 32));

            // Saved positions are stored as "left|top". Only the first two parts are read, parsed
            // with the current culture, and at least two parts must be present or s1[1] throws.
            string FocusPoint_Margin;
            FocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(FocusPoint_Margin))
            {
                string[] s1 = FocusPoint_Margin.Split('|');
                double d1 = Convert.ToDouble(s1[0]), d2 = Convert.ToDouble(s1[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(d1, d2, 0, 0);
            }

            // Same "left|top" format, here for the position of the picker's background selector
            // image.
            string SelectColor_Margin;
            SelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(SelectColor_Margin))
            {
                string[] s1 = SelectColor_Margin.Split('|');
                double d1 = Convert.ToDouble(s1[0]), d2 = Convert.ToDouble(s1[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(d1, d2, 0, 0);
            }

            // Both strings are passed on even when blank, because the blank checks above only skip
            // the margin updates and leave the variables holding what GetData returned.
            ColorControl.LoadData_Special(FocusPoint_Margin, SelectColor_Margin);

            // The list is rebuilt for each device. Its eight entries fix the indexes 0–7 that the
            // style switch below selects, so any reordering here needs the same change there.
            // FindResource throws if a key is missing from the application resources.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleNoAnimation")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleBreathing")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleSpiral")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleRainbow")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleMarquee")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleRainDrop")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleColorShift")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleWave")));

            // ON selects LED index 1 and hides the Rect_Center_Gray overlay, while OFF selects
            // index 0 and shows it. Any other mode leaves the LED selection and overlay as the
            // previously shown device left them.
            switch (CORSAIR_KB_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }

            // With OFF no style is selected from the saved fields, and since Items.Clear above
            // reset the selection, the style combo stays without one.
            if (CORSAIR_KB_LEDMode == Class_Fun_VGA.LEDMode.OFF)
            {
                combobox_style.IsEnabled = false;
                ColorControl.EnableWindow(false);
            }
            else
            {
                combobox_style.IsEnabled = true;
                ColorControl.EnableWindow(true);

                // Maps the saved style to its list index and gates the colour picker. SolidColor,
                // SlowBreathe, Wave and the fallback enable it only when CheckBox_OnOff is
                // checked, while SpiralRainbow, RainbowWave, Visor, Rain and ColorShift always
                // disable it.
                switch (CORSAIR_KB_illuminationmode)
                {
                    case MSIStyleId.SolidColor:
                        combobox_style.SelectedIndex = 0;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    case MSIStyleId.SlowBreathe:
                        combobox_style.SelectedIndex = 1;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    case MSIStyleId.SpiralRainbow:
                        combobox_style.SelectedIndex = 2;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.RainbowWave:
                        combobox_style.SelectedIndex = 3;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.Visor:
                        combobox_style.SelectedIndex = 4;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.Rain:
                        combobox_style.SelectedIndex = 5;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.ColorShift:
                        combobox_style.SelectedIndex = 6;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.Wave:
                        combobox_style.SelectedIndex = 7;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    // ColorPulse, ColorWave, Ripple and any unlisted value have no entry in this
                    // list, so they are shown as the index 0 entry.
                    case MSIStyleId.ColorPulse:
                    case MSIStyleId.ColorWave:
                    case MSIStyleId.Ripple:
                    default:
                        combobox_style.SelectedIndex = 0;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                }
            }

            // When true, this re-enables the LED and style combos even if the LED-mode block
            // disabled style. It enables the picker only for SolidColor, SlowBreathe or Wave with
            // CheckBox_OnOff checked, so styles folded into index 0 above, such as ColorPulse, end
            // with the picker disabled. When false, all three controls are disabled and index 0 is
            // shown.
            if (CORSAIR_KB_ControlByMSI == true)
            {
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = true;
                combobox_controlbymsi.SelectedIndex = 1;
                if (CORSAIR_KB_illuminationmode == MSIStyleId.SolidColor || CORSAIR_KB_illuminationmode == MSIStyleId.SlowBreathe || CORSAIR_KB_illuminationmode == MSIStyleId.Wave)
                {
                    if (CheckBox_OnOff.IsChecked == true)
                    {
                        ColorControl.EnableWindow(true);
                    }
                    else
                    {
                        ColorControl.EnableWindow(false);
                    }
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
        /// The same exclusive-selection rule as the mouse handler below, for the keyboard.
        /// </summary>
        private void CheckBox_CORSAIRKB_Click(object sender, RoutedEventArgs e)
        {
            // The click has just toggled this box, so it is forced back on; clicking an already
            // selected entry therefore leaves it selected.
            CheckBox_CORSAIRKB.IsChecked = true;
            // When CheckBoxCount() reports 1, the handler returns before clearing the others or
            // calling CORSAIRKB_Click, so the panel is not rebuilt in that case.
            if (CheckBoxCount() == 1)
            {
                return;
            }
            // Clears the thirteen other device checkboxes so only this entry stays selected.
            // Adding a device means extending this list in every handler.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            CORSAIRKB_Click();
        }

        /// <summary>
        /// Same selection flow as CheckBox_CORSAIRKB_Click, for the CORSAIRMS entry: force this box
        /// on, return early when CheckBoxCount() reports 1, otherwise clear the rest and rebuild.
        /// </summary>
        private void CheckBox_CORSAIRMS_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_CORSAIRMS.IsChecked = true;
            if (CheckBoxCount() == 1)
            {
                return;
            }
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            CORSAIRMS_Click();
        }

        /// <summary>
        /// Follows CORSAIRKB_Click step for step, using the CORSAIR_MS_* fields, CORSAIR_MS_*
        /// storage keys and colour slot 12. The differences are the five-entry style list and its
        /// index mapping.
        /// </summary>
        private void CORSAIRMS_Click()
        {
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

            // Same background choice as the CORSAIRKB builder, keyed on sVGA_Product when exactly
            // one VGA entry and no motherboard are supported.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Yellow/bg_LED_big-no color.png")));
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png")));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png")));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png")));
            }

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

            string Color;
            // Slot 12 of the shared colour arrays is used here; as before, a blank stored value
            // keeps the slot's existing value.
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorR"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorR[12] = Convert.ToInt32(Color); }
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorG"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorG[12] = Convert.ToInt32(Color); }
            Color = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorB"); if (!String.IsNullOrWhiteSpace(Color)) { LED_ColorB[12] = Convert.ToInt32(Color); }
            // Same 0–32 to 0–255 scaling: a stored 8 becomes 8*255/32 = 2040/32 = 63.
            ColorControl.CreateColor((byte)(LED_ColorR[12] * 255 / 32), (byte)(LED_ColorG[12] * 255 / 32), (byte)(LED_ColorB[12] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[12] * 255 / 32), (byte)(LED_ColorG[12] * 255 / 32), (byte)(LED_ColorB[12] * 255 / 32));

            string FocusPoint_Margin;
            FocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(FocusPoint_Margin))
            {
                string[] s1 = FocusPoint_Margin.Split('|');
                double d1 = Convert.ToDouble(s1[0]), d2 = Convert.ToDouble(s1[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(d1, d2, 0, 0);
            }

            string SelectColor_Margin;
            SelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(SelectColor_Margin))
            {
                string[] s1 = SelectColor_Margin.Split('|');
                double d1 = Convert.ToDouble(s1[0]), d2 = Convert.ToDouble(s1[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(d1, d2, 0, 0);
            }

            ColorControl.LoadData_Special(FocusPoint_Margin, SelectColor_Margin);

            // Only five styles are offered, so the indexes differ from the CORSAIRKB list: Marquee
            // is 2, ColorShift is 3 and Wave is 4. The switch below must follow this order.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleNoAnimation")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleBreathing")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleMarquee")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleColorShift")));
            combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("String3RDStyleWave")));

            switch (CORSAIR_MS_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    break;
                default:
                    break;
            }

            // As in the CORSAIRKB builder, OFF disables style and picker here, but the
            // ControlByMSI block below can re-enable the style combo.
            if (CORSAIR_MS_LEDMode == Class_Fun_VGA.LEDMode.OFF)
            {
                combobox_style.IsEnabled = false;
                ColorControl.EnableWindow(false);
            }
            else
            {
                combobox_style.IsEnabled = true;
                ColorControl.EnableWindow(true);

                // Visor maps to index 2 and ColorShift to index 3, both with the picker disabled.
                // SpiralRainbow and RainbowWave have no case here and fall to default.
                switch (CORSAIR_MS_illuminationmode)
                {
                    case MSIStyleId.SolidColor:
                        combobox_style.SelectedIndex = 0;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    case MSIStyleId.SlowBreathe:
                        combobox_style.SelectedIndex = 1;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    case MSIStyleId.Visor:
                        combobox_style.SelectedIndex = 2;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.ColorShift:
                        combobox_style.SelectedIndex = 3;
                        ColorControl.EnableWindow(false);
                        break;
                    case MSIStyleId.Wave:
                        combobox_style.SelectedIndex = 4;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                    // Rain has no entry in this five-item list, so it is shown as index 0, with
                    // the picker gated by CheckBox_OnOff like SolidColor.
                    case MSIStyleId.Rain:
                    default:
                        combobox_style.SelectedIndex = 0;
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            ColorControl.EnableWindow(true);
                        }
                        else
                        {
                            ColorControl.EnableWindow(false);
                        }
                        break;
                }
            }

            // Sets the final enabled state as in the CORSAIRKB builder. Rain and other styles
            // shown as index 0 above end here with the colour picker disabled, because only
            // SolidColor, SlowBreathe and Wave qualify.
            if (CORSAIR_MS_ControlByMSI == true)
            {
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = true;
                combobox_controlbymsi.SelectedIndex = 1;

                if (CORSAIR_MS_illuminationmode == MSIStyleId.SolidColor || CORSAIR_MS_illuminationmode == MSIStyleId.SlowBreathe || CORSAIR_MS_illuminationmode == MSIStyleId.Wave)
                {
                    if (CheckBox_OnOff.IsChecked == true)
                    {
                        ColorControl.EnableWindow(true);
                    }
                    else
                    {
                        ColorControl.EnableWindow(false);
                    }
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
        /// Same exclusive-selection flow for the CorsairDRAM entry, ending in CorsairDRAM_Click.
        /// </summary>
        private void CheckBox_CorsairDRAM_Click(object sender, RoutedEventArgs e)
        {
            // Forcing IsChecked back to true keeps a second click from deselecting the entry, as
            // in the other handlers.
            CheckBox_CorsairDRAM.IsChecked = true;
            if (CheckBoxCount() == 1)
            {
                return;
            }
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            CorsairDRAM_Click();
        }
    }
}
