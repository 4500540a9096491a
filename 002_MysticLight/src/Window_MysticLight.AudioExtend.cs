/*
 * Handles picking the audio or extend entry in the lighting window, and resets every lighting slot
 * through calibration. Each checkbox handler forces its box on and stops early when
 * CheckBoxCount() returns 1. Otherwise it rebuilds the style combo box from the style resource
 * keys and maps the stored LED mode and illumination mode onto the two combo boxes; the audio
 * entry reads slot 4 of Window_Combo_LEDMode and Window_Combo_illuminationmode, and the extend
 * entry reads slot 5. It then sets up ColorControl and clears the other device checkboxes.
 * SetCalibration stops the timer threads, sends fixed device commands, then writes ON and
 * NoAnimation into all six slots of those shared arrays.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Media;
using CoreAudioApi;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// The box is set checked before counting, so a click that would untick it leaves it
        /// ticked; when CheckBoxCount() returns 1 the panel is not rebuilt.
        /// </summary>
        private void Check_Audio_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_Audio.IsChecked = true;

            if (CheckBoxCount() == 1) return;

            Audio_Click();
        }
        /// <summary>
        /// Only the first six style keys are added, so the audio entry's SelectedIndex stays in the
        /// range 0..5.
        /// </summary>
        private void Audio_Click()
        {
            combobox_style.Items.Clear();

            for (int i = 0; i < 6; i++)
                combobox_style.Items.Add(CreateComboBox((string)System.Windows.Application.Current.FindResource(style[i])));

            // None of these four modes has an item among the six audio styles, so index 0 is
            // chosen here. The switch below does nothing for Marquee and has no case for Meteor,
            // Stack or Rainbow, so this assignment is the one that stays.
            if (Window_Combo_illuminationmode[4] == Class_Fun_VGA.illuminationmode.Marquee ||
                Window_Combo_illuminationmode[4] == Class_Fun_VGA.illuminationmode.Meteor ||
                Window_Combo_illuminationmode[4] == Class_Fun_VGA.illuminationmode.Stack ||
                Window_Combo_illuminationmode[4] == Class_Fun_VGA.illuminationmode.Rainbow)
                combobox_style.SelectedIndex = 0;
            
            combobox_style.Visibility = Visibility.Visible;
            Rect_Center_Gray.Visibility = Visibility.Collapsed;
            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Collapsed;

            // The background image is replaced only when sMB_Product equals "7A54".
            if (sMB_Product == "7A54")
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
            
            // ON selects LED item 1 and enables the style box; OFF selects item 0 and disables it.
            // Any other value leaves both unchanged.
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
            // Each index must match the position of its key in style, because the items were built
            // in that order; for example, Music maps to 5, the sixth item added above.
            switch (Window_Combo_illuminationmode[4])
            {
                case Class_Fun_VGA.illuminationmode.NoAnimation: combobox_style.SelectedIndex = 0; break;
                case Class_Fun_VGA.illuminationmode.Breathing: combobox_style.SelectedIndex = 1; break;
                case Class_Fun_VGA.illuminationmode.Flashing: combobox_style.SelectedIndex = 2; break;
                case Class_Fun_VGA.illuminationmode.DoubleFlashing: combobox_style.SelectedIndex = 3; break;
                case Class_Fun_VGA.illuminationmode.Random: combobox_style.SelectedIndex = 4; break;
                case Class_Fun_VGA.illuminationmode.Music: combobox_style.SelectedIndex = 5; break;
                case Class_Fun_VGA.illuminationmode.Marquee:
                    break;
            }

            // ColorControl is loaded and reset after EnableWindow(false), so for audio the color
            // control is visible but set up disabled whatever the LED mode.
            ColorControl.SetUI_Move(true);
            ColorControl.EnableWindow(false);
            ColorControl.LoadData();            
            ColorControl.ResetUI();

            // Unticks every other listed device checkbox except audio. LoadData runs again once
            // the checkboxes have changed.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            ColorControl.LoadData();
        }

        /// <summary>
        /// Follows the same pattern as the audio handler: force the box on, stop when
        /// CheckBoxCount() returns 1, and otherwise rebuild.
        /// </summary>
        private void Check_Extend_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_Extend.IsChecked = true;

            if (CheckBoxCount() == 1) return;

            Extend_Click();
        }
        /// <summary>
        /// All eleven style keys are added here, so the extend entry accepts indices 0..10,
        /// including the animated modes that audio lacks.
        /// </summary>
        private void Extend_Click()
        {
            combobox_style.Items.Clear();

            for (int i = 0; i < 11; i++)
                combobox_style.Items.Add(CreateComboBox((string)System.Windows.Application.Current.FindResource(style[i])));

            combobox_style.Visibility = Visibility.Visible;
            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Collapsed;

            // Unlike audio, the color control follows the LED mode: ON enables it, while OFF
            // disables it and resets its UI.
            switch (Window_Combo_LEDMode[5])
            {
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

            // Wave has no matching item, so no index is set for it.
            switch (Window_Combo_illuminationmode[5])
            {
                case Class_Fun_VGA.illuminationmode.NoAnimation: combobox_style.SelectedIndex = 0; break;
                case Class_Fun_VGA.illuminationmode.Breathing: combobox_style.SelectedIndex = 1; break;
                case Class_Fun_VGA.illuminationmode.Flashing: combobox_style.SelectedIndex = 2; break;
                case Class_Fun_VGA.illuminationmode.DoubleFlashing: combobox_style.SelectedIndex = 3; break;
                case Class_Fun_VGA.illuminationmode.Random: combobox_style.SelectedIndex = 4; break;
                case Class_Fun_VGA.illuminationmode.Music: combobox_style.SelectedIndex = 5; break;
                case Class_Fun_VGA.illuminationmode.Marquee: combobox_style.SelectedIndex = 6; break;
                case Class_Fun_VGA.illuminationmode.Meteor: combobox_style.SelectedIndex = 7; break;
                case Class_Fun_VGA.illuminationmode.Stack: combobox_style.SelectedIndex = 8; break;
                case Class_Fun_VGA.illuminationmode.Rainbow: combobox_style.SelectedIndex = 9; break;
                case Class_Fun_VGA.illuminationmode.Lightning: combobox_style.SelectedIndex = 10; break;
                case Class_Fun_VGA.illuminationmode.Wave:
                    break;
            }

            // enebler or disable the color bar
            ColorControl.SetUI_Move(true);

            // For "7A54", the gray center rectangle follows the LED selection. Item 0 shows the
            // rectangle and disables and resets the color control again, while any other item
            // hides it.
            if (sMB_Product == "7A54")
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.Absolute)));
            
                if (combobox_led.SelectedIndex == 0)
                {
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Collapsed;
                }
            }

            // Audio is unticked here, so audio and extend are never left ticked together by these
            // handlers.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_DS300.IsChecked = false;
            CheckBox_CoolMasterKB.IsChecked = false;
            CheckBox_GSKILLKB.IsChecked = false;
            CheckBox_GSKILLMS.IsChecked = false;
            CheckBox_CORSAIRKB.IsChecked = false;
            CheckBox_CORSAIRMS.IsChecked = false;
            CheckBox_CorsairDRAM.IsChecked = false;
            CheckBox_KingStonDRAM.IsChecked = false;
            ColorControl.LoadData();
        }

        /// <summary>
        /// Runs with the default showDlg = true, so the dialog appears after the reset.
        /// </summary>
        private void Button_Calibration_Click(object sender, RoutedEventArgs e)
        {
            SetCalibration();
        }
        /// <summary>
        /// Every timer thread that is not null is aborted before any device command is sent.
        /// Passing showDlg = false performs the same reset without opening the dialog.
        /// </summary>
        public void SetCalibration(bool showDlg = true)
        {
            if (Thread_TimerAll != null) Thread_TimerAll.Abort();
            if (Thread_TimerSLI != null) Thread_TimerSLI.Abort();
            if (Thread_TimerGTX1 != null) Thread_TimerGTX1.Abort();
            if (Thread_TimerGTX2 != null) Thread_TimerGTX2.Abort();
            if (Thread_TimerAudio != null) Thread_TimerAudio.Abort();
            if (Thread_TimerExtend != null) Thread_TimerExtend.Abort();

            // NVIDIA OC Light will Change the Color after System Menu
            if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
            {
                // Runs only when either VGA RGB flag is set. Thread.CurrentThread.Join(50) cannot
                // complete against the calling thread itself, so it simply blocks for about 50 ms
                // between and after the two writes.
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                Thread.CurrentThread.Join(50);
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);
                Thread.CurrentThread.Join(50);
            }
			
			// The two vendor checks are independent, so both commands are sent when both init
			// flags are true.
			if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                App_Content.Fun_VGA.Set_IlluminationAll(100);
            if (App_Content.Fun_VGA.Init_AMD_Illumination)
                App_Content.Fun_VGA.Set_IlluminationAll(21, 1, 0, 0, 0, 4, 0, 0, false);

            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 0, 19);
            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
            
            // The red color goes to the totals minus the extend counts; for example, iAllLED80 =
            // 10 and iExtendLED80 = 4 passes 6.
            App_Content.Fun_MB.SetExtendSequence(0);
            App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80 - iExtendLED80, iAllLED81 - iExtendLED81, 0xFF, 0x0, 0x0);
            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);

            // Resets the picker and then commits its new color as the current one, so the UI
            // matches the reset state.
            ColorControl.ResetUI();
            ColorControl.SetNewToCurrentColor();

            // All six slots are overwritten, including 4 (audio) and 5 (extend). This matches LED
            // item 1 (ON) and style item 0 (NoAnimation) selected just below.
            for (int i = 0; i < 6; i++)
                Window_Combo_LEDMode[i] = Class_Fun_VGA.LEDMode.ON;
            for (int i = 0; i < 6; i++)
                Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;

            combobox_led.SelectedIndex = 1;
            combobox_style.SelectedIndex = 0;
            // ShowDialog blocks, so the rectangle stays visible while the dialog is open and is
            // collapsed after it closes. With showDlg false, it is shown and collapsed within the
            // same call.
            Rect_Center_Gray.Visibility = Visibility.Visible;

            if (showDlg == true)
            {
                // The dialog sits at a fixed offset from this window; a window at (100, 50) places
                // it at (290, 187).
                App_Content.window_LED_JLED.Left = this.Left + 190;
                App_Content.window_LED_JLED.Top = this.Top + 137;
                App_Content.window_LED_JLED.InitialUI();
                App_Content.window_LED_JLED.ShowDialog();
            }

            Rect_Center_Gray.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Wraps one localized style name in a ComboBoxItem; callers pass the resource looked up by
        /// key and cast to string.
        /// </summary>
        private ComboBoxItem CreateComboBox(string content)
        {

            return new ComboBoxItem() { Content = content };
        }
    }
}
