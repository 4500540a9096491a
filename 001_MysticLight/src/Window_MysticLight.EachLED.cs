/*
 * Rebuilds the lighting panel when the user switches LED targets: the all-LED view (only while
 * bClickAllLED is set) and the first graphics card. Both paths clear combobox_style and refill it
 * with five effect entries from application resources. They then read the saved per-slot arrays
 * Window_Combo_LEDMode, Window_Combo_illuminationmode and Window_Combo_Color to set the LED and
 * effect combo boxes, the color radio buttons, iSelectedColor and the two preview brushes. Whether
 * ColorControl or Canvas_Color is shown, and whether a sixth Music entry is appended, depends on
 * sMB_Product, App_Content.Support_MB and the bVGAColor flags. The check box handlers force their
 * own box on and rebuild the panel only when another target box was checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Applies the saved settings for the all-LED view and does nothing unless bClickAllLED is
        /// true. On the motherboard path, product "7A54" reads slot 4 and every other product reads
        /// slot 3. The card-only path reads slot 1. The slot index used in each switch below must
        /// stay paired with its branch.
        /// </summary>
        private void EachLED_Click()
        {
            if (true == bClickAllLED)
            {
                /*Effects*/
                combobox_style.Items.Clear();
                // Lists the five base effects from the style array. When a branch offers Music,
                // that entry is appended afterwards as the sixth item, at index 5.
                for (int i = 0; i < 5; i++)
                {
                    combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
                }
                // This reads slot 5, not the slot the branches below use. The later effect
                // switches overwrite this choice whenever their own slot holds one of the effects
                // they map.
                if (Class_Fun_VGA.illuminationmode.Marquee == Window_Combo_illuminationmode[5] || Class_Fun_VGA.illuminationmode.Meteor == Window_Combo_illuminationmode[5]
                    || Class_Fun_VGA.illuminationmode.Stack == Window_Combo_illuminationmode[5] || Class_Fun_VGA.illuminationmode.Rainbow == Window_Combo_illuminationmode[5])
                    combobox_style.SelectedIndex = 0;
                /*Effects end*/

                if (true == App_Content.Support_MB)
                {
                    // Only this product shows ColorControl and gets the Music entry on the
                    // motherboard path. Every other product falls into the else branch, with the
                    // fixed-color canvas and five effects.
                    if ("7A54" == sMB_Product)
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        ColorControl.Visibility = Visibility.Visible;
                        Canvas_Color.Visibility = Visibility.Hidden;
                        // The entry is appended before the effect switch, so the Music case below
                        // finds an item at index 5 to select.
                        combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
                        // LED mode values other than ON and OFF match no case and leave
                        // combobox_led and the effect box's enabled state as they were.
                        switch (Window_Combo_LEDMode[4])
                        {
                            case Class_Fun_VGA.LEDMode.ON:
                                // combobox_led lists OFF at index 0 and ON at index 1. The effect
                                // box can be used only while the LED is on.
                                combobox_led.SelectedIndex = 1;
                                combobox_style.IsEnabled = true;
                                break;
                            case Class_Fun_VGA.LEDMode.OFF:
                                combobox_led.SelectedIndex = 0;
                                combobox_style.IsEnabled = false;
                                break;
                        }
                        // Effects map onto combo indexes 0 to 5. Marquee, and any mode without a
                        // case, keep the selection already in place, such as the index 0 chosen
                        // above.
                        switch (Window_Combo_illuminationmode[4])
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
                        // ColorControl is disabled and reset here whatever the LED mode is, then
                        // put into its movable state.
                        ColorControl.EnableWindow(false);
                        ColorControl.ResetUI();
                        ColorControl.SetUI_Move(true);/*No Animatin*/
                        CheckBox_MB.IsChecked = false;
                        CheckBox_Audio.IsChecked = true;
                    }
                    else
                    {
                        // The gray center rectangle and Canvas_Color replace ColorControl and no
                        // Music entry is added. That is why the effect switch below has no Music
                        // case and only five items to choose from.
                        Rect_Center_Gray.Visibility = Visibility.Visible;
                        ColorControl.Visibility = Visibility.Hidden;
                        Canvas_Color.Visibility = Visibility.Visible;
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
                        // This branch does not read Window_Combo_Color, so the current-color
                        // preview takes whatever brush Canvas_SelectColor already holds from an
                        // earlier call.
                        Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                        CheckBox_MB.IsChecked = true;
                        CheckBox_Audio.IsChecked = false;
                    }
                    // Both motherboard branches clear CheckBox_GTX1. The card-only branch ticks it
                    // instead.
                    CheckBox_GTX1.IsChecked = false;
                }//support_mb
                else
                {
                    // On the card-only path, every setting comes from slot 1.
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    //Check VGA Product LEDMode, then Show/Hide ColorControl Component
                    if (true == bVGAColorRGB_1 || true == bVGAColorRGB_2)
                    {
                        // Either RGB flag shows ColorControl and appends Music as the sixth entry.
                        // Without them only the five base effects exist.
                        ColorControl.Visibility = Visibility.Visible;
                        Canvas_Color.Visibility = Visibility.Hidden;
                        combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
                    }
                    else
                    {
                        ColorControl.Visibility = Visibility.Hidden;
                        Canvas_Color.Visibility = Visibility.Visible;
                    }
                    // Unlike the motherboard path, this enables ColorControl while the LED is on
                    // and disables and resets it while it is off. Other modes change nothing.
                    switch (Window_Combo_LEDMode[1])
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
                        default:
                            break;
                    }

                    //Check VGA Product LEDMode, then Show/Hide ColorControl Component
                    switch (Window_Combo_illuminationmode[1])
                    {
                        // The Music case selects index 5, which exists only when an RGB flag
                        // appended the Music entry above.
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

                    // A color mode with no case here leaves Canvas_SelectColor, iSelectedColor
                    // and the radio buttons unchanged.
                    switch (Window_Combo_Color[1])
                    {
                        case Class_Fun_VGA.ColorMode.Red:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                            // iSelectedColor does not follow the radio order. Red=1, Green=2,
                            // Yellow=3, stored Blue=4, Purple=5, stored Indigo=6, White=7,
                            // Rotation=0.
                            iSelectedColor = 1;
                            RadioButton_Color1.IsChecked = true;
                            break;
                        // Radio buttons follow display order rather than iSelectedColor. Yellow
                        // takes RadioButton_Color2 although its iSelectedColor is 3, and Green
                        // takes RadioButton_Color3 with value 2.
                        case Class_Fun_VGA.ColorMode.Yellow:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xF0, 0x00));
                            iSelectedColor = 3;
                            RadioButton_Color2.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Green:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0xD4, 0x16));
                            iSelectedColor = 2;
                            RadioButton_Color3.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Indigo:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0x8a, 0xFF));
                            iSelectedColor = 6;
                            RadioButton_Color4.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Blue:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x18, 0x06, 0xFF));
                            iSelectedColor = 4;
                            RadioButton_Color5.IsChecked = true;
                            break;
                        case Class_Fun_VGA.ColorMode.Purple:
                            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x84, 0x00, 0xFF));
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
                            // Rotation uses the autocolor image instead of a solid color, and
                            // iSelectedColor 0 marks it.
                            Canvas_SelectColor.Fill = new ImageBrush(autocolor);
                            iSelectedColor = 0;
                            RadioButton_Color8.IsChecked = true;
                            break;
                    }

                    // The current-color preview gets the same brush object as the new-color
                    // preview, so both show the loaded color right after the switch.
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;

                    // Only a static effect lets ColorControl be moved. Every animated effect,
                    // Music included, fixes it in place.
                    if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.NoAnimation)
                    {
                        ColorControl.SetUI_Move(true);
                    }
                    else
                    {
                        ColorControl.SetUI_Move(false);
                    }

                    CheckBox_GTX1.IsChecked = true;
                    CheckBox_MB.IsChecked = false;
                } //else support_mb

                // Each target box and the calibration button are re-enabled after either path, and
                // GTX2, SLI and Extend are cleared. Only the boxes set by the branch above stay
                // ticked; on the card-only path CheckBox_Audio also keeps its previous state.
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
            } //if (true == bClickAllLED)
        }

        /// <summary>
        /// Handles a click on the first card's box. The box is forced back to checked, so clicking
        /// an already checked box cannot clear it. When none of the other five target boxes is
        /// checked, the first card is already the only target and the panel is not rebuilt.
        /// Otherwise GTX1_Click reloads it.
        /// </summary>
        private void Check_GTX1_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_GTX1.IsChecked = true;
            if (false == CheckBox_GTX2.IsChecked && false == CheckBox_SLI.IsChecked
                && false == CheckBox_MB.IsChecked && false == CheckBox_Audio.IsChecked && false == CheckBox_Extend.IsChecked)
                return;
            GTX1_Click();            
        }

        /// <summary>
        /// Loads slot 1's settings into the panel for the first card. It rebuilds the effect list,
        /// picks the background and layout, clears the other target boxes, then sets the LED mode,
        /// effect, color and ColorControl state. CheckBox_GTX1 itself is not set here; the caller
        /// ticks it.
        /// </summary>
        private void GTX1_Click()
        {
            /*Effects*/
            combobox_style.Items.Clear();
            // Adds the five base entries. Music, where the card allows it, is appended near the
            // end of the method.
            for (int i = 0; i < 5; i++)
            {
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            // A saved Music effect starts on the first entry, which stays selected when the card
            // gets no Music entry at the end of the method.
            if (Class_Fun_VGA.illuminationmode.Music == Window_Combo_illuminationmode[1])
                combobox_style.SelectedIndex = 0;
            /*Effects end*/

            //change background pictures
            if ("7A74" == sMB_Product || "7A72" == sMB_Product || "7A71" == sMB_Product || "7A70" == sMB_Product || "7A59" == sMB_Product || "B153" == sMB_Product || "7A36" == sMB_Product || "7A67" == sMB_Product || "7A33" == sMB_Product || "7A38" == sMB_Product || "7A76" == sMB_Product || "7A34" == sMB_Product || "7B38" == sMB_Product || "7B07" == sMB_Product || "7B84" == sMB_Product)
            {
                // For the motherboard products listed above, the large white background is used
                // and the color controls get fixed positions. A background chosen by the graphics
                // card product further down replaces this one.
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
                TextBlock_color.Visibility = Visibility.Visible;
                // A left margin of 80 − 3 = 77 and a negative top of −39 pull CheckBox_MB up from
                // its layout slot.
                CheckBox_MB.Margin = new Thickness(80 - 3, -39, 0, 0);
                Canvas_Color.Margin = new Thickness(0, 0, 0, 0);
                // Radio buttons are stacked 22 units apart starting at 30, so the eighth sits at
                // 30 + 7 × 22 = 184. Moving one means shifting the rest to keep the spacing.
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
                Rect_Center_Gray.Visibility = Visibility.Visible; //Center 
                // Extend selectors and gray overlays are hidden in both branches, so the first
                // card never shows the extend effect or LED combo boxes.
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
                Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
            }
            else
            {
                // Hides the same controls as the other branch, except that Rect_Rainbow_Gray keeps
                // its current visibility.
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }

            // Card backgrounds take priority over the motherboard one. The yellow and carbon
            // images apply only without motherboard support and with exactly one entry in
            // List_Support_Index. Otherwise the same product groups get the white and LED images,
            // and products outside both groups keep the background set above.
            if (false == App_Content.Support_MB && 1 == App_Content.Fun_VGA.List_Support_Index.Count
                && ("3250" == sVGA_Product || "3251" == sVGA_Product || "3252" == sVGA_Product))
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Yellow/bg_LED_big.png")));
            else if (false == App_Content.Support_MB && 1 == App_Content.Fun_VGA.List_Support_Index.Count
                && ("3369" == sVGA_Product || "3309" == sVGA_Product || "8C94" == sVGA_Product || "8C95" == sVGA_Product || "360A" == sVGA_Product))
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Carbon/bg.png")));
            else if ("3250" == sVGA_Product || "3251" == sVGA_Product || "3252" == sVGA_Product)
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
            else if ("3369" == sVGA_Product || "3309" == sVGA_Product || "8C94" == sVGA_Product || "8C95" == sVGA_Product || "360A" == sVGA_Product)
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));

            //Check Select Item, Clear True (ex: Change from GTX1 to MB)
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
            CheckBox_MB.IsChecked = false;
            CheckBox_Audio.IsChecked = false;
            CheckBox_Extend.IsChecked = false;

            /*checkbox_led*/
            switch (Window_Combo_LEDMode[1])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    // Products "8C94" and "8C95" keep ColorControl disabled even with the LED on.
                    // Every other card enables it.
                    if ("8C94" == sVGA_Product || "8C95" == sVGA_Product)
                        ColorControl.EnableWindow(false);
                    else ColorControl.EnableWindow(true);
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    break;
                default:
                    break;
            }

            // The Music entry is appended only after this switch, in the block at the end of the
            // method, where Music is selected again.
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
                case Class_Fun_VGA.illuminationmode.Music:
                    combobox_style.SelectedIndex = 5;
                    break;
                case Class_Fun_VGA.illuminationmode.Marquee:
                    break;
            }

            // Uses the same color mapping as EachLED_Click, including the iSelectedColor values
            // and radio order. A color mode without a case leaves the selection unchanged.
            switch (Window_Combo_Color[1])
            {
                case Class_Fun_VGA.ColorMode.Red:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                    iSelectedColor = 1;
                    RadioButton_Color1.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Yellow:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xF0, 0x00));
                    iSelectedColor = 3;
                    RadioButton_Color2.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Green:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0xD4, 0x16));
                    iSelectedColor = 2;
                    RadioButton_Color3.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Indigo:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0x8a, 0xFF));
                    iSelectedColor = 6;
                    RadioButton_Color4.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Blue:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x18, 0x06, 0xFF));
                    iSelectedColor = 4;
                    RadioButton_Color5.IsChecked = true;
                    break;
                case Class_Fun_VGA.ColorMode.Purple:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x84, 0x00, 0xFF));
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
            }
            // As in EachLED_Click, both previews share one brush object.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;


            // The movable state is decided from slot 1's effect. The Single_1 block below can
            // override it.
            if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                ColorControl.SetUI_Move(true);
            }
            else
            {
                ColorControl.SetUI_Move(false);
            }

            /* Display For No MB Only Single_1/RGB_1/2 */
            if (true == bVGAColorSingle_1)
            {
                // Single_1 takes precedence over RGB_1 and always makes ColorControl movable,
                // whatever effect slot 1 holds. RGB_2 is not checked here, unlike in
                // EachLED_Click.
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                ColorControl.SetUI_Move(true);
                // The Music entry lands at index 5 because the list held exactly five items at
                // this point.
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));

            }
            else if (true == bVGAColorRGB_1)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));

            }
            else
            {
                // Without Single_1 or RGB_1, only the five base effects remain and the fixed-color
                // canvas is shown.
                ColorControl.Visibility = Visibility.Hidden;
                Canvas_Color.Visibility = Visibility.Visible;
            }
            // Selects Music again once its entry has been appended.
            if (Class_Fun_VGA.illuminationmode.Music == Window_Combo_illuminationmode[1])
                combobox_style.SelectedIndex = 5;
        }

        /// <summary>
        /// Follows the same pattern as Check_GTX1_Click for the second card. The box is forced
        /// checked, and GTX2_Click rebuilds the panel only when another target box was checked.
        /// </summary>
        private void Check_GTX2_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_GTX2.IsChecked = true;
            if (false == CheckBox_GTX1.IsChecked && false == CheckBox_SLI.IsChecked
                && false == CheckBox_MB.IsChecked && false == CheckBox_Audio.IsChecked && false == CheckBox_Extend.IsChecked)
                return;
            GTX2_Click();
        }
    }
}
