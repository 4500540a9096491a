/*
 * Sets up the shared colour panel for two DRAM lighting entries and handles window-level Windows
 * messages for the main window. For each DRAM entry, a click handler shows three option rows and
 * picks a background. It then loads that entry's saved colour and picker positions from
 * Class_StorageSpace under the "LEDMystic" section and refills the style list. Selections and
 * enabled states come from the entry's LED mode, style and ControlByMSI fields, with the
 * ControlByMSI pass applied last. A hook added at SourceInitialized routes power, session-end,
 * close, device-change and show messages: the shutdown branches are guarded by bClosed, device
 * changes re-probe attached peripherals, and resume or show reloads data with First_Load set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.ServiceProcess;
using System.Management;
using MsiGskFX;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {

        /// <summary>
        /// Rebuilds the panel for the CorsairDRAM entry, which keeps its colour in slot 13 of the
        /// LED_ColorR/G/B arrays and its settings under CORSAIR_DRAM_* storage keys. Controls are
        /// laid out before their values are set, and the enabled state of the combo boxes and the
        /// colour picker is decided by several passes in order, so the last pass wins.
        /// </summary>
        private void CorsairDRAM_Click()
        {
            // Only the ControlByMSI, effect and style rows are shown; every other option row is
            // collapsed so it takes no space in the layout.
            TextBlock_ControlByMSI.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Effects2.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Style.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_LOGO.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_DPI.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Intensity.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Audio.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Collapsed;

            combobox_controlbymsi.Visibility = System.Windows.Visibility.Visible;
            combobox_led.Visibility = System.Windows.Visibility.Visible;
            combobox_style.Visibility = System.Windows.Visibility.Visible;
            combobox_Extend_LED.Visibility = System.Windows.Visibility.Collapsed;
            combobox_logo.Visibility = System.Windows.Visibility.Collapsed;
            combobox_dpi.Visibility = System.Windows.Visibility.Collapsed;
            combobox_intensity.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio_light.Visibility = System.Windows.Visibility.Collapsed;
            combobox_lightingeffects.Visibility = System.Windows.Visibility.Collapsed;
            combobox_Extend_Style.Visibility = System.Windows.Visibility.Collapsed;


            // The first row gets a larger top margin (20 for the label, 13 for the box) than the
            // two rows under it (12 and 6), and every label is indented 45 from the left.
            TextBlock_ControlByMSI.Margin = new Thickness(45, 20, 0, 0);
            combobox_controlbymsi.Margin = new Thickness(0, 13, 0, 0);

            TextBlock_Effects2.Margin = new Thickness(45, 12, 0, 0);
            combobox_led.Margin = new Thickness(0, 6, 0, 0);

            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);

            TextBlock_color.Visibility = System.Windows.Visibility.Visible;
            // A product-specific background is chosen only when no motherboard is supported and
            // List_Support_Index holds exactly one VGA entry; with zero or several entries, or
            // with a motherboard, the LED background is used.
            if (!App_Content.Support_MB && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                // sVGA_Product is compared as an exact string, so any value not listed here falls
                // through to the LED background.
                if (sVGA_Product == "3250" ||
                    sVGA_Product == "3251" ||
                    sVGA_Product == "3252")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Yellow/bg_LED_big-no color.png", UriKind.Absolute)));
                }
                else if (sVGA_Product == "3369" ||
                    sVGA_Product == "3309" ||
                    sVGA_Product == "8C94" ||
                    sVGA_Product == "8C95" ||
                    sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png", UriKind.Absolute)));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
            }


            // This first EnableWindow call only reflects CheckBox_OnOff; the LED-mode, style and
            // ControlByMSI passes below can each replace it.
            if (CheckBox_OnOff.IsChecked == true)
            {
                ColorControl.EnableWindow(true);
            }
            else
            {
                ColorControl.EnableWindow(false);
            }
            // The ColorControl picker takes the place of Canvas_Color; Hidden keeps Canvas_Color's
            // layout space, unlike Collapsed.
            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Hidden;

            //First Enter UI
            String Data = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorR");
            // Each component is read on its own; a missing or blank entry leaves the value already
            // in the slot unchanged, while non-numeric text makes Convert.ToInt32 throw.
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorR[13] = Convert.ToInt32(Data);
            }
            Data = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorG");
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorG[13] = Convert.ToInt32(Data);
            }
            Data = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorB");
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorB[13] = Convert.ToInt32(Data);
            }

            // Components are kept on a 0–32 scale and stretched to 0–255 with integer division
            // before the cast to byte: 32 gives 8160/32 = 255, 16 gives 4080/32 = 127 and 0 stays
            // 0.
            ColorControl.CreateColor((byte)(LED_ColorR[13] * 255 / 32), (byte)(LED_ColorG[13] * 255 / 32), (byte)(LED_ColorB[13] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[13] * 255 / 32), (byte)(LED_ColorG[13] * 255 / 32), (byte)(LED_ColorB[13] * 255 / 32));

            String FocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(FocusPoint_Margin))
            {
                String[] FocusPoint_Margin_Array = FocusPoint_Margin.Split('|');
                double Left = Convert.ToDouble(FocusPoint_Margin_Array[0]);
                double Top = Convert.ToDouble(FocusPoint_Margin_Array[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(Left, Top, 0, 0);
            }
            String Select_Color_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(Select_Color_Margin))
            {
                String[] SelectColor_Margin_Array = Select_Color_Margin.Split('|');
                double Left2 = Convert.ToDouble(SelectColor_Margin_Array[0]);
                double Top2 = Convert.ToDouble(SelectColor_Margin_Array[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(Left2, Top2, 0, 0);
            }
            else
            {
                ColorControl.Image_SelectZone.Margin = new Thickness(166, 28, 0, 0);
                ColorControl.Image_SelectBG.Margin = new Thickness(ColorControl.Image_SelectColor.Margin.Left - 7, ColorControl.AdjustY + 18, 0, 0);
            }
            // Both raw strings are passed on as read, null or blank included, after the margins
            // above have been applied.
            ColorControl.LoadData_Special(FocusPoint_Margin,Select_Color_Margin);

            // Clearing first stops the list from growing on each visit and resets SelectedIndex to
            // -1. The order of the four items fixes the indexes used below: 0 NoAnimation, 1
            // Breathing, 2 Flashing, 3 ColorShift.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleNoAnimation") as string));
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleBreathing") as string));
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleFlashing") as string));
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleColorShift") as string));

            // Only ON and OFF are handled; any other mode leaves combobox_led's selection and the
            // style box's enabled state as they were. Index 1 is the ON entry and 0 the OFF entry.
            switch (CORSAIR_DRAM_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    {
                        combobox_led.SelectedIndex = 1;
                        combobox_style.IsEnabled = true;
                        break;
                    }
                case Class_Fun_VGA.LEDMode.OFF:
                    {
                        combobox_led.SelectedIndex = 0;
                        combobox_style.IsEnabled = false;
                        break;
                    }
            }

            #region SetColorControl
            // With the LED OFF the picker is disabled and no style case runs, so the style box
            // keeps the -1 selection left by Items.Clear.
            if (CORSAIR_DRAM_LEDMode == Class_Fun_VGA.LEDMode.OFF)
			{
			    ColorControl.EnableWindow(false);
			}
			else
			{
                // Each style selects its matching index; for NoAnimation, Breathing, Flashing and
                // the default, the picker follows CheckBox_OnOff.
                switch (CORSAIR_DRAM_illuminationmode)
                {
                    case CORSAIR_DRAM_Style.NoAnimation:
                        {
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
                    case CORSAIR_DRAM_Style.Breathing:
                        {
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
                        }
                    case CORSAIR_DRAM_Style.Flashing:
                        {
                            combobox_style.SelectedIndex = 2;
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
                    // ColorShift always disables the picker, whatever CheckBox_OnOff says.
                    case CORSAIR_DRAM_Style.ColorShift:
                        {
                            combobox_style.SelectedIndex = 3;
                            ColorControl.EnableWindow(false);


                            break;
                        }
                    // Any style value not listed falls back to index 0 and is treated like
                    // NoAnimation.
                    default:
                        {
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
			}
            #endregion

            // This block runs last, so it overrides the IsEnabled and EnableWindow results set
            // above. When ControlByMSI is false, both boxes and the picker are always disabled.
            if (CORSAIR_DRAM_ControlByMSI == true)
            {
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = true;
                // true maps to index 1 of combobox_controlbymsi and false to index 0.
                combobox_controlbymsi.SelectedIndex = 1;
                // This enabling ignores the LED mode, so with ControlByMSI on and the LED OFF both
                // combo boxes become enabled again and the picker follows CheckBox_OnOff unless
                // the style is ColorShift.
                if (CORSAIR_DRAM_illuminationmode == CORSAIR_DRAM_Style.ColorShift)
                {
                    ColorControl.EnableWindow(false);
                }
                else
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
        /// Handles a click on the KingSton DRAM check box. The box is set back to checked first, so
        /// a click never leaves it cleared; when CheckBoxCount() reports 1 the method stops there.
        /// Otherwise every other device box is cleared before KingStonDRAM_Click rebuilds the
        /// panel.
        /// </summary>
        private void CheckBox_KingStonDRAM_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_KingStonDRAM.IsChecked = true;
            if (CheckBoxCount() == 1)
            {
                return;
            }
            else
            {
                // Clearing all other device boxes keeps the selection exclusive;
                // CheckBox_CorsairDRAM is among them, so the two DRAM entries are never checked
                // together by this handler.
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
                CheckBox_CorsairDRAM.IsChecked = false;
                KingStonDRAM_Click();
            }
        }

        /// <summary>
        /// Follows the same layout and loading steps as CorsairDRAM_Click, but uses slot 14 and the
        /// KingSton_DRAM_* keys, offers Marquee as the fourth style, and has no style that disables
        /// the picker by itself.
        /// </summary>
        private void KingStonDRAM_Click()
        {
            TextBlock_ControlByMSI.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Effects2.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Style.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_LOGO.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_DPI.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Intensity.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Audio.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Collapsed;

            combobox_controlbymsi.Visibility = System.Windows.Visibility.Visible;
            combobox_led.Visibility = System.Windows.Visibility.Visible;
            combobox_style.Visibility = System.Windows.Visibility.Visible;
            combobox_Extend_LED.Visibility = System.Windows.Visibility.Collapsed;
            combobox_logo.Visibility = System.Windows.Visibility.Collapsed;
            combobox_dpi.Visibility = System.Windows.Visibility.Collapsed;
            combobox_intensity.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio_light.Visibility = System.Windows.Visibility.Collapsed;
            combobox_lightingeffects.Visibility = System.Windows.Visibility.Collapsed;
            combobox_Extend_Style.Visibility = System.Windows.Visibility.Collapsed;


            TextBlock_ControlByMSI.Margin = new Thickness(45, 20, 0, 0);
            combobox_controlbymsi.Margin = new Thickness(0, 13, 0, 0);

            TextBlock_Effects2.Margin = new Thickness(45, 12, 0, 0);
            combobox_led.Margin = new Thickness(0, 6, 0, 0);

            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);

            TextBlock_color.Visibility = System.Windows.Visibility.Visible;
            // Same background rule as the Corsair path: the product codes only matter with no
            // motherboard and exactly one VGA entry.
            if (!App_Content.Support_MB && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" ||
                    sVGA_Product == "3251" ||
                    sVGA_Product == "3252")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Yellow/bg_LED_big-no color.png", UriKind.Absolute)));
                }
                else if (sVGA_Product == "3369" ||
                    sVGA_Product == "3309" ||
                    sVGA_Product == "8C94" ||
                    sVGA_Product == "8C95" ||
                    sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png", UriKind.Absolute)));
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
                }
            }
            else
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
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

            //First Enter UI
            String Data = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorR");
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorR[14] = Convert.ToInt32(Data);
            }
            Data = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorG");
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorG[14] = Convert.ToInt32(Data);
            }
            Data = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorB");
            if (!String.IsNullOrWhiteSpace(Data))
            {
                LED_ColorB[14] = Convert.ToInt32(Data);
            }

            // Same 0–32 to 0–255 scaling as above; for example a stored 8 becomes 2040/32 = 63.
            ColorControl.CreateColor((byte)(LED_ColorR[14] * 255 / 32), (byte)(LED_ColorG[14] * 255 / 32), (byte)(LED_ColorB[14] * 255 / 32));
            ColorControl.SetCurrentColor((byte)(LED_ColorR[14] * 255 / 32), (byte)(LED_ColorG[14] * 255 / 32), (byte)(LED_ColorB[14] * 255 / 32));

            String FocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_FocusPoint_Margin");
            if (!String.IsNullOrWhiteSpace(FocusPoint_Margin))
            {
                String[] FocusPoint_Margin_Array = FocusPoint_Margin.Split('|');
                double Left = Convert.ToDouble(FocusPoint_Margin_Array[0]);
                double Top = Convert.ToDouble(FocusPoint_Margin_Array[1]);
                ColorControl.Image_SelectZone.Margin = new Thickness(Left, Top, 0, 0);
            }
            String Select_Color_Margin = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_SelectColor_Margin");
            if (!String.IsNullOrWhiteSpace(Select_Color_Margin))
            {
                String[] SelectColor_Margin_Array = Select_Color_Margin.Split('|');
                double Left2 = Convert.ToDouble(SelectColor_Margin_Array[0]);
                double Top2 = Convert.ToDouble(SelectColor_Margin_Array[1]);
                ColorControl.Image_SelectBG.Margin = new Thickness(Left2, Top2, 0, 0);
            }
            else
            {
                // As in the Corsair path, a missing select-colour margin also moves the select
                // zone back to 166,28, even if a focus-point margin was just restored.
                ColorControl.Image_SelectZone.Margin = new Thickness(166, 28, 0, 0);
                ColorControl.Image_SelectBG.Margin = new Thickness(ColorControl.Image_SelectColor.Margin.Left - 7, ColorControl.AdjustY + 18, 0, 0);
            }
            ColorControl.LoadData_Special(FocusPoint_Margin,Select_Color_Margin);

            // The item order fixes the mapping used by the style switch: 0 NoAnimation, 1
            // Breathing, 2 Flashing, 3 Marquee.
            combobox_style.Items.Clear();
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleNoAnimation") as string));
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleBreathing") as string));
            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleFlashing") as string));

            combobox_style.Items.Add(CreateComboBox(Application.Current.FindResource("String3RDStyleMarquee") as string));

            switch (KingSton_DRAM_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    {
                        combobox_led.SelectedIndex = 1;
                        combobox_style.IsEnabled = true;
                        break;
                    }
                case Class_Fun_VGA.LEDMode.OFF:
                    {
                        combobox_led.SelectedIndex = 0;
                        combobox_style.IsEnabled = false;
                        break;
                    }
            }
            // With the LED OFF the picker is disabled and the style box keeps the -1 selection
            // left by Items.Clear.
            if (KingSton_DRAM_LEDMode == Class_Fun_VGA.LEDMode.OFF)
            {
                ColorControl.EnableWindow(false);
            }
            else
            {
                // Unlike the Corsair path, the picker state is set once from CheckBox_OnOff before
                // the style switch, so every style, Marquee included, leaves it enabled when the
                // box is checked.
                if (CheckBox_OnOff.IsChecked == true)
                {
                    ColorControl.EnableWindow(true);
                }
                else
                {
                    ColorControl.EnableWindow(false);
                }
                switch (KingSton_DRAM_illuminationmode)
                {
                    case KingSton_DRAM_Style.NoAnimation:
                        {
                            combobox_style.SelectedIndex = 0;

                            break;
                        }
                    case KingSton_DRAM_Style.Breathing:
                        {
                            combobox_style.SelectedIndex = 1;

                            break;
                        }
                    case KingSton_DRAM_Style.Flashing:
                        {
                            combobox_style.SelectedIndex = 2;
                            break;
                        }
                    case KingSton_DRAM_Style.Marquee:
                        {
                            combobox_style.SelectedIndex = 3;
                            break;
                        }
                    default:
                        {
                            combobox_style.SelectedIndex = 0;

                            break;
                        }
                }
            }

            // This final pass overrides the LED-mode result: when ControlByMSI is true the picker
            // follows CheckBox_OnOff even if the LED mode is OFF, and when false both combo boxes
            // and the picker are disabled.
            if (KingSton_DRAM_ControlByMSI == true)
            {
                combobox_led.IsEnabled = true;
                combobox_style.IsEnabled = true;
                combobox_controlbymsi.SelectedIndex = 1;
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
                combobox_led.IsEnabled = false;
                combobox_style.IsEnabled = false;
                combobox_controlbymsi.SelectedIndex = 0;
                ColorControl.EnableWindow(false);
            }
        }

        #region OtherFun
        #region MainWindow Event
        /// <summary>
        /// Closing the window runs the close button's handler, which receives a null sender and
        /// null arguments; the cancel arguments are not passed on.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Button_Close_Click(null, null);
        }

        #region HwndHook
        /// <summary>
        /// SourceInitialized is raised once the Win32 handle exists, the earliest point an
        /// HwndSource can be obtained and WndProc hooked in. If sender yields no HwndSource,
        /// hwndSource is null and AddHook throws.
        /// </summary>
        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            hwndSource = PresentationSource.FromVisual((Visual)sender) as System.Windows.Interop.HwndSource;
            hwndSource.AddHook(WndProc);
        }
        /// <summary>
        /// Inspects every message sent to the window and always returns IntPtr.Zero without setting
        /// handled, so WPF still processes each message normally after this runs.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_POWERBROADCAST)
            {

                //WPARAM Event
                //lParam Power state
                PowerBroadcast(wParam, lParam);
            }
            else if (msg == WM_QUERYENDSESSION)
            {
                // bClosed lets only the first of this branch and the WM_CLOSE branch run its
                // shutdown sequence; it stays set until WM_SHOWAPP or a resume clears it.
                if (bClosed == false)
                {
                    bClosed = true;
                    // On session end the motherboard LEDs are reset before LED control is closed;
                    // the WM_CLOSE branch instead writes a colour mode.
                    App_Content.Fun_MB.ResetLED();
                    App_Content.Fun_MB.CloseLEDControl();
                    // SetKeepV2 is called only for this one motherboard product, after LED control
                    // is handled and before the app's own cleanup.
                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.SetKeepV2();
                    }
                    CloseFunction();
                    App_Content.CloseAPP(null, null);
                }
            }
            else if (msg == WM_ENDSESSION)
            {
            }
            else if (msg == WM_CLOSE)
            {
                if (bClosed == false)
                {
                    bClosed = true;
                    // iSelectedColor is read as a bit set: 1 is HeatSink, 2 is MOSFET and 4 is
                    // Chipset. Each selected zone gets 15. For example, 5 = 1 + 4 sets HeatSink
                    // and Chipset and leaves MOSFET at 0. A value outside 1..7 leaves all three at
                    // 0.
                    int HeatSink = 0, MOSFET = 0, Chipset = 0;
                    if (iSelectedColor == 1) HeatSink = 15;
                    if (iSelectedColor == 3)
                    {
                        HeatSink = 15;
                        MOSFET = 15;
                    }
                    if (iSelectedColor == 2) MOSFET = 15;

                    if (iSelectedColor == 6)
                    {
                        MOSFET = 15;
                        Chipset = 15;
                    }
                    if (iSelectedColor == 4) Chipset = 15;

                    if (iSelectedColor == 5)
                    {
                        HeatSink = 15;
                        Chipset = 15;
                    }
                    if (iSelectedColor == 7)
                    {
                        HeatSink = 15;
                        MOSFET = 15;
                        Chipset = 15;
                    }
                    // The order here is LEDControl, then SetColorMode with the zone values worked
                    // out above, then the product-specific SetKeepV2, and last CloseFunction and
                    // CloseAPP.
                    App_Content.Fun_MB.LEDControl(0x15);
                    App_Content.Fun_MB.SetColorMode(HeatSink, MOSFET, Chipset); 

                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.SetKeepV2();
                    }
                    CloseFunction();
                    App_Content.CloseAPP(null, null);
                }
            }
            else if (msg == 0x0219)
            {
                //WPARAM Device Event
                bDS300 = DS300.LinkDS300() == 0;

                // On a device-change message each peripheral family is probed again and its flag
                // rewritten before ReInitSupportDevice runs. Indexes 0 to 3 are tried in turn and
                // the loop stops at the first plugged device, so the control device stays set to
                // that index; if none is found, bCMKB is false and index 3 stays selected.
                for (int i = 0; i < 4; i++)
                {
                    CoolMaster.SetControlDevice((DEVICE_INDEX)i);
                    bCMKB = CoolMaster.IsDevicePlug();
                    if (bCMKB == true)
                    {
                        break;
                    }
                }

                // The keyboard and the mouse each count as present only if they are reported
                // connected and their open call returns a non-zero handle; a zero handle clears
                // the flag. A handle is opened on every device-change message.
                bGSKB = MsiGskFX.GSKILL.KM780_Keyboard.IsKM780Contact();
                if (bGSKB == true)
                {
                    deviceGSKB = MsiGskFX.GSKILL.KM780_Keyboard.Keyboard_Open();
                    if (deviceGSKB == IntPtr.Zero)
                    {
                        bGSKB = false;
                    }
                }
                bGSMS = MsiGskFX.GSKILL.MX780_Mouse.IsMX780Connect();
                if (bGSMS == true)
                {
                    deviceGSMS = MsiGskFX.GSKILL.MX780_Mouse.Mouse_Open();
                    if (deviceGSMS == IntPtr.Zero)
                    {
                        bGSMS = false;
                    }
                }

                // GetProcessesByName matches the process name without its extension. Each HID flag
                // ends up true only when a "cue" process is running and IsDeviceConnect returns 1
                // for the matching IDs.
                bool bCorsairCUE = false;
                bool bCorsairKB = false;
                bool bCorsairMS = false;
                Process[] processesCORSAIR = Process.GetProcessesByName("cue");
                if (processesCORSAIR.Length > 0)
                {
                    bCorsairCUE = true;
                }
                bCorsairKB = HID_Basic.IsDeviceConnect(0x1B1C, 0x1B20, 0, 0) == 1;
                bCorsairMS = HID_Basic.IsDeviceConnect(0x1B1C, 0x1B1E, 0, 0) == 1;
                bCSKB = bCorsairCUE == false ? false : bCorsairKB;
                bCSMS = bCorsairCUE == false ? false : bCorsairMS;
                // The handshake and LED-position query run only when at least one of the two
                // devices passed both checks, and they run again on each later device-change
                // message.
                if (bCSKB == true || bCSMS == true)
                {
                    CORSAIR.MSIPerformProtocolHandshake();
                    CORSAIR.MSIGetLedPositions();
                }

                ReInitSupportDevice();
            }

            // This test is a separate if, so it is evaluated for every message after the chain
            // above. Showing the window clears bClosed so the shutdown branches can run again,
            // restores the information window only if it was open, and reloads settings with
            // First_Load set.
            if (msg == WM_SHOWAPP)
            {
                Show();
                App_Content.notifyIcon.Visible = true;

                bClosed = false;

                if (App_Content.window_Information != null && App_Content.bInformationOpen)
                {
                    App_Content.window_Information.Visibility = Visibility.Visible;
                }

                First_Load = true;
                LoadData();
            }
            return IntPtr.Zero;
        }
        /// <summary>
        /// Handles WM_POWERBROADCAST, where wParam carries the event code; only suspend (0x0004)
        /// and resume (0x0007) act, and every other code falls through with no effect.
        /// </summary>
        public void PowerBroadcast(IntPtr wParam, IntPtr lParam)
        {
            int iParam = (int)wParam;
            int iParamlParam = (int)lParam;
            switch (iParam)
            {
                #region PBT_APMSUSPEND 
                //System beginning to suspend
                case 0x0004:
                    {
                        // On suspend, unless the app has already shut down, the motherboard LEDs
                        // are reset and control is closed, then the board is initialised again and
                        // LEDControl(0x15) is called.
                        if (bClosed == false)
                        {
                            App_Content.Fun_MB.ResetLED();
                            App_Content.Fun_MB.CloseLEDControl();
                            App_Content.Fun_MB.Init_MB();
                            App_Content.Fun_MB.LEDControl(0x15);
                        }
                        break;
                    }
                #endregion

                #region PBT_APMRESUMESUSPEND
                //System beginning to work
                case 0x0007:
                    {
                        //Wait 10 seconds to let the software retrieval authority
                        Thread.CurrentThread.Join(10000);
                        // Thread.CurrentThread.Join can never finish on the calling thread, so it
                        // waits the full 10000 ms and returns. WndProc runs on the UI thread, so
                        // the window does not respond during that wait. The board is
                        // re-initialised only when motherboard support is present.
                        if (App_Content.Support_MB == true)
                        {
                            App_Content.Fun_MB.Init_MB();
                        }
                        // Clearing bClosed and reloading with First_Load set repeats the
                        // WM_SHOWAPP reload, so settings are applied again after resume.
                        bClosed = false;
                        First_Load = true;
                        LoadData();
                        break;
                    }
                #endregion
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
