/*
 * Sets up the shared lighting controls for the SLI panel and hooks the motherboard checkbox.
 * SLI_Click hides the controls unrelated to SLI, shows the LED, style and extend controls, and
 * moves them into place. It then refills the style list and selects the items that match the
 * stored mode for index 0. Last, it unchecks every other device checkbox. Check_MB_Click keeps the
 * motherboard box checked and only calls MB_Click when CheckBoxCount() does not return 1.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using static MysticLight.Class_Fun_VGA;
using static MysticLight.Class_Fun_VGA.NativeMethods;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        private void SLI_Click()
        {
            TextBlock_ControlByMSI.Visibility = Visibility.Hidden;
            TextBlock_Effects2.Visibility = Visibility.Visible;
            TextBlock_Style.Visibility = Visibility.Visible;
            TextBlock_Extend_LED.Visibility = Visibility.Visible;
            TextBlock_LOGO.Visibility = Visibility.Hidden;
            TextBlock_DPI.Visibility = Visibility.Hidden;
            TextBlock_Intensity.Visibility = Visibility.Hidden;
            TextBlock_Audio.Visibility = Visibility.Hidden;
            TextBlock_LightingEffects.Visibility = Visibility.Hidden;
            TextBlock_Extend_Effects.Visibility = Visibility.Visible;

            combobox_controlbymsi.Visibility = Visibility.Hidden;
            combobox_led.Visibility = Visibility.Visible;
            combobox_style.Visibility = Visibility.Visible;
            combobox_Extend_LED.Visibility = Visibility.Visible;
            combobox_logo.Visibility = Visibility.Hidden;
            combobox_dpi.Visibility = Visibility.Hidden;
            combobox_intensity.Visibility = Visibility.Hidden;
            combobox_audio.Visibility = Visibility.Hidden;
            combobox_audio_light.Visibility = Visibility.Hidden;
            combobox_lightingeffects.Visibility = Visibility.Hidden;

            TextBlock_Extend_Effects.Visibility = Visibility.Visible;

            // Margins are set on each call, so the controls end up in the same spot whichever
            // panel was shown before.
            TextBlock_Effects2.Margin = new Thickness(45, 42, 0, 0);
            combobox_led.Margin = new Thickness(0, 38, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);

            combobox_led.IsEnabled = true;
            combobox_style.IsEnabled = true;
            CheckBox_SLI.IsChecked = true;

            // The list is cleared first so that repeated calls do not add duplicate entries. Each
            // key in style[0] through style[4] must exist as an application resource, or
            // FindResource throws.
            combobox_style.Items.Clear();
            for (int i = 0; i < 5; i++)
            {
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            combobox_style.Visibility = Visibility.Visible;
            Rect_Center_Gray.Visibility = Visibility.Visible;
            ColorControl.Visibility = Visibility.Hidden;
            Canvas_Color.Visibility = Visibility.Visible;
            // Only element 0 of the stored mode arrays drives this panel. A mode not listed here
            // leaves the LED selection as it was.
            switch (Window_Combo_LEDMode[0])
            {
                case LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    break;
                case LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    // With the LEDs off, no style can be chosen, so the style box is disabled.
                    combobox_style.IsEnabled = false;

                    break;
            }
            switch (Window_Combo_illuminationmode[0])
            {
                case illuminationmode.NoAnimation:
                    combobox_style.SelectedIndex = 0;
                    break;
                case illuminationmode.Breathing:
                    combobox_style.SelectedIndex = 1;
                    break;
                case illuminationmode.Flashing:
                    combobox_style.SelectedIndex = 2;
                    break;
                case illuminationmode.DoubleFlashing:
                    combobox_style.SelectedIndex = 3;
                    break;
                case illuminationmode.Random:
                    combobox_style.SelectedIndex = 4;
                    break;
                // Marquee has no entry among the five styles, so the style selection is left
                // unchanged.
                case illuminationmode.Marquee:
                    break;
            }

            // Together with CheckBox_SLI being set to checked above, this leaves SLI as the only
            // checked device.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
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
            CheckBox_KingStonDRAM.IsChecked = false;
        }


        private void Check_MB_Click(object sender, RoutedEventArgs e)
        {
            // The box is forced back on, so a click never leaves the motherboard unchecked.
            CheckBox_MB.IsChecked = true;
            // When CheckBoxCount() returns 1, the handler stops here and MB_Click is not called.
            if (CheckBoxCount() == 1)
            {
                return;
            }
            MB_Click();

        }
    }
}
