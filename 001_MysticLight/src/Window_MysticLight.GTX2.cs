/*
 * Rebuilds the shared lighting panel for one selected device from the saved settings in its slot
 * of the Window_Combo_* arrays. GTX2_Click uses slot 2 and reflects the LED on/off state, effect
 * and color in combobox_led, combobox_style, the color radio buttons and the two swatches. It also
 * moves and hides controls by sMB_Product and picks the background by sVGA_Product. SLI_Click does
 * the same for slot 0 with a fixed layout and no Music entry. Check_SLI_Click and Check_MB_Click
 * are the checkbox handlers that trigger a rebuild. Both shown rebuild methods uncheck every other
 * device box, so only one device stays checked.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
  
    public partial class Window_MysticLight : Window
    {
        private void GTX2_Click()
        {//設置顯示模式
            
            // Clearing first keeps repeated clicks from stacking duplicate entries. The loop then
            // adds exactly five effect names, looked up by the resource keys style[0] to style[4],
            // so indexes 0 to 4 follow the order of the style array.
            combobox_style.Items.Clear();//將選中顏色的數據書顯示到combobox顏色中
            for (int i = 0; i < 5; i++)
            {//將選中顏色的數據書顯示到combobox顏色中
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            // A saved Music effect starts on the first entry, which stays selected when the card
            // gets no Music entry below.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.Music)
            {
                combobox_style.SelectedIndex = 0;
            }
            // The layout is chosen only by exact, case-sensitive matches against this fixed list
            // of sMB_Product codes. Any other code, including null or an empty string, takes the
            // else branch.
            if (sMB_Product=="7A74" || sMB_Product == "7A72" || sMB_Product == "7A71" || sMB_Product == "7A70" || sMB_Product == "7A59" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A67" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product=="7A34" || sMB_Product == "7B07" || sMB_Product == "7B38" || sMB_Product == "7B84")
            {
                // The eight color buttons are stacked 22 units apart, from a top margin of 30 for
                // Color1 to 30 + 7 × 22 = 184 for Color8. Color8 is enabled here and is not
                // touched in the other branch.
                TextBlock_color.Visibility = Visibility.Visible;
                CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                Canvas_Color.Margin = new Thickness(0, 0, 0, 0);
                RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                RadioButton_Color2.Margin = new Thickness(59, 52, 0, 0);
                RadioButton_Color3.Margin = new Thickness(59, 74, 0, 0);
                RadioButton_Color4.Margin = new Thickness(59, 96, 0, 0);
                RadioButton_Color5.Margin = new Thickness(59, 118, 0, 0);
                RadioButton_Color6.Margin = new Thickness(59, 140, 0, 0);
                RadioButton_Color7.Margin = new Thickness(59, 162, 0, 0);
                RadioButton_Color8.Margin = new Thickness(59, 184, 0, 0);
                RadioButton_Color8.IsEnabled = true;
                Canvas_SelectColor.Margin = new Thickness(0, 0, 0, 0);
                Canvas_CurrentColor.Margin = new Thickness(0, 0, 0, 0);
                TextBlock_New.Margin = new Thickness(0, 0, 0, 0);
                TextBlock_Current.Margin = new Thickness(0, 0, 0, 0);
                Rect_Center_Gray.Visibility = Visibility.Visible;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }
            else
            {
                // The extended effect and LED pickers and both gray rectangles end up hidden on
                // both branches. Only the margins and the color label differ between them.
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }
            // This branch applies only when there is no motherboard support and exactly one
            // supported VGA index. Three card codes then go through SetUIColorMode, and five
            // others get the carbon background. Any other sVGA_Product leaves Canvas_Main's
            // background as it was in both branches.
            if (!App_Content.Support_MB && App_Content.Fun_VGA.List_Support_Index.Count == 1)  //只支持顯卡
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {
                    SetUIColorMode();
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush()
                    {
                        ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png"))
                    };
                }
            }
            else
            {
                // When a motherboard is also supported, or there are several cards, the same two
                // groups of codes load different background images instead.
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252")
                {

                    Canvas_Main.Background = new ImageBrush()//VGA
                    {
                        ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png"))
                    };
                }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A")
                {
                    Canvas_Main.Background = new ImageBrush()//VGA
                    {
                        ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png"))
                    };
                }
            }

            // CheckBox_GTX2 itself is not cleared, so it stays the only checked device box after
            // this method.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;

            // Slot 2 holds this device's LED state. ON selects entry 1 and OFF selects entry 0,
            // and the effect list is enabled only when the LEDs are on. Any other value leaves
            // both controls as they were.
            switch (Window_Combo_LEDMode[2])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    // For these two card codes, the color control stays disabled even while the
                    // LEDs are on.
                    if (sVGA_Product == "8C94" || sVGA_Product == "8C95")
                        ColorControl.EnableWindow(false);
                    else
                        ColorControl.EnableWindow(true);
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    // Turning the LEDs off both disables and resets ColorControl, so no earlier
                    // pick is still shown for a device whose lights are off.
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    break;
            }
            // Marquee has no entry in the list, so the current selection is left as it is. Music
            // maps to index 5, which exists only once the Music entry has been appended, so it is
            // selected again at the end.
            switch (Window_Combo_illuminationmode[2])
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
            }
            // Each case sets Window_Combo_ColorMode, fills the new-color swatch and checks one
            // radio button. Rotation uses the autocolor image brush instead of a solid color. A
            // value not listed here changes none of these, so the previous swatch and button stay.
            switch (Window_Combo_Color[2])//Color
            {
                case Class_Fun_VGA.ColorMode.Red:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                    // iSelectedColor is not the button position. Yellow is the second button but
                    // gets 3, and Rotation gets 0.
                    iSelectedColor = 1;
                    RadioButton_Color1.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Yellow:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0xff, 0xf0, 0x00));
                    iSelectedColor = 3;
                    RadioButton_Color2.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Green:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0xd4, 0x16));
                    iSelectedColor = 2;
                    RadioButton_Color3.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Indigo:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0x8a, 0xff));
                    iSelectedColor = 6;
                    RadioButton_Color4.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Blue:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x18, 0x06, 0xff));
                    iSelectedColor = 4;
                    RadioButton_Color5.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Purple:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x84, 0x00, 0xff));
                    iSelectedColor = 5;
                    RadioButton_Color6.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.White:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.White;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Colors.White);
                    iSelectedColor = 7;
                    RadioButton_Color7.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Rotation:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
                    Canvas_SelectColor.Fill = new ImageBrush(autocolor);
                    iSelectedColor = 0;
                    RadioButton_Color8.IsChecked = true;
                    break;
                default:
                    break;
            }
            // Both swatches now share the same brush, so the current and new colors match until
            // the user picks another one.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;

            // The move setting follows the effect, true only for NoAnimation. A single-color card
            // overrides it to true just below, so this call must come before that block.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                ColorControl.SetUI_Move(true);
            }
            else
            {
                ColorControl.SetUI_Move(false);
            }
            // On single-color or RGB cards the free color control replaces the fixed palette, and
            // Music is appended as a sixth entry at index 5. Cards with neither flag keep only
            // five entries and the palette canvas.
            if (bVGAColorSingle_2)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                ColorControl.SetUI_Move(true);
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
            }
            else if (bVGAColorRGB_2)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
            }
            else
            {
                ColorControl.Visibility = Visibility.Hidden;
                Canvas_Color.Visibility = Visibility.Visible;
            }
            // Index 5 can only be chosen after the Music entry exists. Without that entry, the
            // earlier choice of index 0 for a saved Music effect remains.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.Music)
            {
                combobox_style.SelectedIndex = 5;
            }
        }
        /// <summary>
        /// Unlike GTX2_Click, this method reads slot 0, never appends a Music entry and changes no
        /// margins or backgrounds. It always shows the palette canvas and hides ColorControl.
        /// </summary>
        private void SLI_Click()
        {
            combobox_style.Items.Clear();
            for (int i = 0; i < 5; i++)
            {//將選中顏色的數據書顯示到combobox顏色中
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            
            combobox_style.Visibility = Visibility.Visible;
            Rect_Center_Gray.Visibility = Visibility.Visible;
            ColorControl.Visibility = Visibility.Hidden;
            Canvas_Color.Visibility = Visibility.Visible;

            // ON selects entry 1 and OFF selects entry 0, and the effect list is enabled only when
            // the LEDs are on. No color control is enabled or reset here, since ColorControl is
            // hidden above.
            switch (Window_Combo_LEDMode[0])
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
            // Only the five listed effects pick an index, and Marquee is left as it is. There is
            // no Music case, because this list never has a sixth entry.
            switch (Window_Combo_illuminationmode[0])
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

            // CheckBox_SLI is left checked, matching Check_SLI_Click, which sets it before calling
            // in.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
        }
        /// <summary>
        /// A WPF click has already toggled the box, so setting it back to true stops a second click
        /// from unchecking it. If no other device box is checked, SLI is already the one shown and
        /// the panel is not rebuilt.
        /// </summary>
        private void Check_SLI_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_SLI.IsChecked = true;
            if (CheckBox_GTX1.IsChecked == false && CheckBox_GTX2.IsChecked == false && CheckBox_MB.IsChecked == false && CheckBox_Audio.IsChecked == false && CheckBox_Extend.IsChecked == false)
            {
                return;
            }
            SLI_Click();
            //更新Combobox
        }
        /// <summary>
        /// Same pattern for the motherboard box. It stays checked, and MB_Click runs only when
        /// another device box was checked before this click.
        /// </summary>
        private void Check_MB_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_MB.IsChecked = true;
            if ((CheckBox_GTX1.IsChecked == false && CheckBox_GTX2.IsChecked == false && CheckBox_SLI.IsChecked == false && CheckBox_Audio.IsChecked == false && CheckBox_Extend.IsChecked == false))
            {
                return;
            }
            MB_Click();
            //更新Combobox
        }
    }
}
