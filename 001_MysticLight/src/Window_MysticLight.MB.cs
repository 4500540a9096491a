/*
 * Sets up the window for the MB target and loads that target's stored settings into the controls.
 * MB_Click rebuilds the effect list, then picks the background, margins and visible controls from
 * the product code in sMB_Product. It reads slots 6 and 3 of the shared arrays
 * Window_Combo_LEDMode, Window_Combo_illuminationmode and Window_Combo_Color. It also writes the
 * window fields Window_Combo_ColorMode and iSelectedColor. App_Content.Support_VGA and the size of
 * App_Content.Fun_VGA.List_Support_Index decide the layout and which graphics card boxes are
 * enabled. Check_Audio_Click marks the audio box and forwards to Audio_Click only when some other
 * target box is checked.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
namespace MysticLight
{
    public partial class Window_MysticLight : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Works in a fixed order: rebuild the effect list, lay out the window for the product
        /// group, restore the extended settings from slot 6, then restore the main LED and effect
        /// from slot 3, then clear the other target boxes. Later steps overwrite values set by
        /// earlier ones, so moving a block changes which value wins.
        /// </summary>
        private void MB_Click()
        {
            // The MB box is checked for every product, but only the 7A59 group and the fallback
            // branch also set IsEnabled. In the other groups its enabled state stays as it was
            // before the call.
            CheckBox_MB.IsChecked = true;

            // Clearing first stops repeated clicks from appending a second copy of the list. It
            // also keeps indexes 0 to 4 matched to the five style entries, which every later
            // SelectedIndex assignment on this box relies on.
            combobox_style.Items.Clear();
            for (int i = 0; i < 5; i++)
            {
                // FindResource throws if a key is missing, and the cast fails if the resource is
                // not a string. style must hold at least five keys, or the loop reads past its
                // end.
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            
            // For 7A38 the list grows to seven entries, with Music at index 5 and CPU temperature
            // at index 6.
            if (sMB_Product == "7A38")
            {
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataCPUTemperature")));
            }

            // Boards in this group hide the per-LED radio buttons and every extended LED control.
            // The layout then depends on whether graphics card support is set.
            if (sMB_Product == "7A74" || sMB_Product == "7A72" || sMB_Product == "B153" ||
                sMB_Product == "7A36" || sMB_Product == "7A71" || sMB_Product == "7A67" ||
                sMB_Product == "7A38" || sMB_Product == "7B07" || sMB_Product == "7B38" ||
                sMB_Product == "7B84")
            {
                RadioButton_Color7.IsChecked = true;
                // The handler is called directly with a null sender and null event args, so it
                // must not use either. Color7 is only a starting choice; a later colour switch can
                // move the check to another button.
                this.RadioButton_Color7_Click(null, null);

                // A count of 1 or 2 enables GTX1, and only a count of 2 enables GTX2. A count of 0
                // or more than 2 enables neither. Boxes are only ever enabled here, never
                // disabled, so a box enabled by an earlier call stays enabled.
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX1.IsEnabled = true;

                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX2.IsEnabled = true;

                RadioButton_AllLED.Visibility = Visibility.Hidden; RadioButton_EachLED.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden; combobox_Extend_LED.Visibility = Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden; combobox_Extend_Style.Visibility = Visibility.Hidden;
                // With graphics support the eight colour buttons are stacked at x 59 with tops 30,
                // 55, 81, 106, 132, 158, 184 and 210, about 25 or 26 units apart. Color8 is
                // disabled in this layout.
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0); RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0); RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0); RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0); RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    // The top margin of -39 lifts the MB box 39 units above its layout slot. Every
                    // 200-series branch uses the same value.
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = Visibility.Hidden; Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Without graphics support the colour canvas moves to (59, 16), and the new
                    // and current swatches and their labels shift 28 units left.
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = Visibility.Hidden;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0); Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0); TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    // This value holds only until the assignment after the product chain, which
                    // sets Rect_Center_Gray again for every product.
                    if (sMB_Product == "7A38")
                        Rect_Center_Gray.Visibility = Visibility.Collapsed;
                    else
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                }
            }
            else if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" ||
                sMB_Product == "7A76" || sMB_Product == "7A34")
            {
                CheckBox_MB.IsEnabled = true;
                CheckBox_MB.IsChecked = true;
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX1.IsEnabled = true;

                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX2.IsEnabled = true;

                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                TextBlock_Extend_LED.Visibility = Visibility.Visible; combobox_Extend_LED.Visibility = Visibility.Visible;
                TextBlock_Extend_Effects.Visibility = Visibility.Visible; combobox_Extend_Style.Visibility = Visibility.Visible;
                TextBlock_color.Visibility = Visibility.Hidden;
                RadioButton_AllLED.Visibility = Visibility.Hidden; RadioButton_EachLED.Visibility = Visibility.Hidden;
                CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0); RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0); RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0); RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0); RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                RadioButton_Color8.IsEnabled = false;
                Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0); Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                TextBlock_New.Margin = new Thickness(-28, 0, 0, 0); TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                // Rect_Center_Gray is set again after the chain, and it can be hidden later when
                // the extended LED box is on index 1.
                Rect_Rainbow_Gray.Visibility = Visibility.Hidden; Rect_Center_Gray.Visibility = Visibility.Visible;
            }
            else if (sMB_Product == "7A38")
            {
                RadioButton_Color7.IsChecked = true;
                this.RadioButton_Color7_Click(null, null);
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX1.IsEnabled = true;

                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX2.IsEnabled = true;

                RadioButton_AllLED.Visibility = Visibility.Hidden; RadioButton_EachLED.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden; combobox_Extend_LED.Visibility = Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden; combobox_Extend_Style.Visibility = Visibility.Hidden;
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0); RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0); RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0); RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0); RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = Visibility.Hidden; Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = Visibility.Hidden;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0); Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0); TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                }
            }
            else if (sMB_Product == "7A40")
            {
                // The list was cleared above, so for 7A40 it ends with six entries, with Music at
                // index 5.
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX1.IsEnabled = true;

                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                    CheckBox_GTX2.IsEnabled = true;

                RadioButton_AllLED.Visibility = Visibility.Hidden; RadioButton_EachLED.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden; combobox_Extend_LED.Visibility = Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden; combobox_Extend_Style.Visibility = Visibility.Hidden;
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));
                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0); RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0); RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0); RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0); RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = Visibility.Hidden; Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = Visibility.Hidden;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0); Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0); TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    Rect_Center_Gray.Visibility = Visibility.Collapsed;

                    // combobox_led is read before the stored LED mode is loaded into it further
                    // down, so this check follows the selection left from earlier use of the
                    // window.
                    if (combobox_led.SelectedIndex == 0)
                        Rect_Down_Gray.Visibility = Visibility.Visible;
                    else
                        Rect_Down_Gray.Visibility = Visibility.Hidden;

                    Rect_Rainbow_Gray.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Product codes that match no group take the White background and keep their
                // current radio button margins. They also skip both colour switches below, so
                // their colour swatch is not restored from the stored arrays.
                CheckBox_MB.IsEnabled = true;
                CheckBox_MB.IsChecked = true;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden; combobox_Extend_LED.Visibility = Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden; combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_color.Visibility = Visibility.Hidden;
                TextBlock_color.Visibility = Visibility.Visible;
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }
            // The effect list is shown for every product, including groups that hid the extended
            // boxes.
            combobox_style.Visibility = Visibility.Visible;
            // This runs for every product and overrides any Rect_Center_Gray value set in the
            // branches above. It is collapsed for 7A38 and 7A40 and visible for all others.
            if (sMB_Product == "7A38" || sMB_Product == "7A40")
                Rect_Center_Gray.Visibility = Visibility.Collapsed;
            else
                Rect_Center_Gray.Visibility = Visibility.Visible;

            // The preset colour canvas replaces the free colour picker while the MB target is
            // shown.
            ColorControl.Visibility = Visibility.Hidden;
            Canvas_Color.Visibility = Visibility.Visible;

            // Only these product codes read the extended settings from slot 6 of the stored
            // arrays.
            if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33"
                || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
            {
                combobox_Extend_LED.IsEnabled = true;
                // combobox_led still holds its old selection here, because the slot 3 switch
                // further down sets it later. Each box is disabled only while it is visible.
                if (combobox_led.SelectedIndex == 0)
                {
                    if (combobox_style.Visibility == Visibility.Visible)
                        combobox_style.IsEnabled = false;

                    if (combobox_Extend_LED.Visibility == Visibility.Visible)
                        combobox_Extend_LED.IsEnabled = false;
                }


                // Index 1 is the entry that the switch below selects for LEDMode.ON. This test
                // also reads the selection from before that switch runs.
                if (combobox_Extend_LED.SelectedIndex == 1)
                {
                    combobox_Extend_Style.IsEnabled = true;
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                }

                // For example, extended style index 2 leaves Rect_Down_Gray visible, while 0 or 1
                // hides it. The value is read before the slot 6 effect switch sets the index.
                if (combobox_Extend_Style.SelectedIndex == 0 || combobox_Extend_Style.SelectedIndex == 1)
                    Rect_Down_Gray.Visibility = Visibility.Hidden;
                else
                    Rect_Down_Gray.Visibility = Visibility.Visible;

                // ON selects index 1 and OFF selects index 0. Any other mode leaves the selection
                // unchanged.
                switch (Window_Combo_LEDMode[6])
                {
                    case Class_Fun_VGA.LEDMode.ON:
                        combobox_Extend_LED.SelectedIndex = 1;
                        break;
                    case Class_Fun_VGA.LEDMode.OFF:
                        combobox_Extend_LED.SelectedIndex = 0;
                        break;
                    default:
                        break;
                }

                // The five standard effects write the main effect list, but the slot 3 switch
                // below overwrites that same list for those same five effects. Music and
                // CPUTemperature instead turn the extended LED box to index 1 and pick extended
                // style 1 or 2. Marquee and unlisted values change nothing.
                switch (Window_Combo_illuminationmode[6])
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
                        combobox_Extend_LED.SelectedIndex = 1;
                        combobox_Extend_Style.SelectedIndex = 1;
                        break;
                    case Class_Fun_VGA.illuminationmode.CPUTemperature:
                        combobox_Extend_LED.SelectedIndex = 1;
                        combobox_Extend_Style.SelectedIndex = 2;
                        break;
                    case Class_Fun_VGA.illuminationmode.Marquee:
                        break;
                }

                // iSelectedColor does not follow the radio button order: Color2 gets 3, Color3
                // gets 2 and Color8 gets 0. Keep each case's mode, brush, count and radio button
                // together when editing. An unlisted colour mode leaves all four unchanged.
                switch (Window_Combo_Color[6])
                {
                    case Class_Fun_VGA.ColorMode.Red:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                        iSelectedColor = 1;
                        RadioButton_Color1.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Yellow:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
                        iSelectedColor = 3;
                        RadioButton_Color2.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Green:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 212, 22));
                        iSelectedColor = 2;
                        RadioButton_Color3.IsChecked = true;
                        break;
                    // A stored Indigo is written to Window_Combo_ColorMode as Blue, with the (0,
                    // 138, 255) swatch and Color4. A stored Blue is written as Indigo, with the
                    // (24, 6, 255) swatch and Color5. Any code that reads Window_Combo_ColorMode
                    // sees these paired values.
                    case Class_Fun_VGA.ColorMode.Indigo:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 138, 255));
                        iSelectedColor = 6;
                        RadioButton_Color4.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Blue:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(24, 6, 255));
                        iSelectedColor = 4;
                        RadioButton_Color5.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Purple:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(132, 0, 255));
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
                        // Rotation has no single colour, so the swatch is painted with the
                        // autocolor image, which must be loaded before this runs.
                        Canvas_SelectColor.Fill = new ImageBrush(this.autocolor);
                        iSelectedColor = 0;
                        RadioButton_Color8.IsChecked = true;
                        break;
                }
            }
            else if (sMB_Product == "7A40")
            {
                // For 7A40 only the colour is restored from slot 6. Its extended LED and effect
                // are not, and the mapping matches the block above.
                switch (Window_Combo_Color[6])
                {
                    case Class_Fun_VGA.ColorMode.Red:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                        iSelectedColor = 1;
                        RadioButton_Color1.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Yellow:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
                        iSelectedColor = 3;
                        RadioButton_Color2.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Green:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 212, 22));
                        iSelectedColor = 2;
                        RadioButton_Color3.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Indigo:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 138, 255));
                        iSelectedColor = 6;
                        RadioButton_Color4.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Blue:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(24, 6, 255));
                        iSelectedColor = 4;
                        RadioButton_Color5.IsChecked = true;
                        break;
                    case Class_Fun_VGA.ColorMode.Purple:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(132, 0, 255));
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
                        Canvas_SelectColor.Fill = new ImageBrush(this.autocolor);
                        iSelectedColor = 0;
                        RadioButton_Color8.IsChecked = true;
                        break;
                }
            }

            // Slot 3 holds the main LED state. ON selects index 1 and enables the effect list, and
            // OFF selects index 0 and disables it. Other values leave both untouched.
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
                default:
                    break;
            }

            if (sMB_Product != "7A38")
            {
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
                    default:
                        break;
                }
            }

            // This switch runs last, so a standard effect in slot 3 wins over the one written from
            // slot 6. Music and CPUTemperature have no case here, so they leave the effect list's
            // selection unchanged.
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
            // The current swatch gets the same brush object as the selected swatch. For products
            // that skip both colour switches, it copies whatever Canvas_SelectColor held before
            // this call.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
            // Clearing the other target boxes leaves MB as the only checked target after this
            // method.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;
        }

        /// <summary>
        /// IsChecked is a nullable bool, and comparing it with false is false for null, so a box in
        /// the indeterminate state counts as checked here. When all five other boxes are false, the
        /// method returns with Audio checked but without calling Audio_Click.
        /// </summary>
        private void Check_Audio_Click(object sender, RoutedEventArgs e)
        {
            // The box is forced on before the test, so clicking it never turns it off.
            CheckBox_Audio.IsChecked = true;
            if (CheckBox_GTX1.IsChecked == false && CheckBox_GTX2.IsChecked == false && CheckBox_SLI.IsChecked == false
                && CheckBox_MB.IsChecked == false && CheckBox_Extend.IsChecked == false)
                return;

            Audio_Click();
        }
    }
}
