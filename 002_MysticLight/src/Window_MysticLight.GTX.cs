/*
 * Loads the saved lighting settings of one graphics card at a time into the shared panel of the
 * main window. GTX1_Click reads slot 1 of the Window_Combo_LEDMode, Window_Combo_illuminationmode
 * and Window_Combo_Color arrays, and GTX2_Click reads slot 2. Each one collapses the controls of
 * other device types, rebuilds the style list, lays out the colour area and picks a background
 * from sMB_Product and sVGA_Product. It then unchecks the other device checkboxes and selects the
 * LED entry, style entry, colour button and colour-control state that match the saved values. The
 * order matters: the style list is cleared and refilled before any index is chosen, and the Music
 * entry is appended after the switches, so the Music index is set last. The click handlers keep
 * their checkbox checked and call the matching method only when CheckBoxCount() does not return 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.ServiceProcess;
using System.Windows.Threading;
using System.Management;
using System.Media;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Loads the first card's saved settings from slot 1 of each Window_Combo_ array. The steps
        /// run in a fixed order: show the card controls, refill the style list, lay out the colour
        /// area and background, and clear the other device checkboxes. It then selects the LED
        /// mode, style and colour from the saved values. Last, it chooses between the colour
        /// control and the fixed palette, and that choice also decides whether a Music entry
        /// exists.
        /// </summary>
        private void GTX1_Click()
        {
            // Collapsed removes a control from layout, while Hidden keeps its space. The controls
            // of other device types are collapsed so the card combos can sit at the margins set
            // below.
            TextBlock_ControlByMSI.Visibility = Visibility.Collapsed;
            TextBlock_Effects2.Visibility = Visibility.Visible;
            TextBlock_Style.Visibility = Visibility.Visible;
            TextBlock_Extend_LED.Visibility = Visibility.Visible;
            TextBlock_LOGO.Visibility = Visibility.Collapsed;
            TextBlock_DPI.Visibility = Visibility.Collapsed;
            TextBlock_Intensity.Visibility = Visibility.Collapsed;
            TextBlock_Audio.Visibility = Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = Visibility.Collapsed;
            // The extended-effect label and combo are made visible here, but both branches of the
            // board test below hide them again, so they always end hidden after this method.
            TextBlock_Extend_Effects.Visibility = Visibility.Visible;
            combobox_controlbymsi.Visibility = Visibility.Collapsed;
            combobox_led.Visibility = Visibility.Visible;
            combobox_style.Visibility = Visibility.Visible;
            combobox_Extend_LED.Visibility = Visibility.Visible;
            combobox_logo.Visibility = Visibility.Collapsed;
            combobox_dpi.Visibility = Visibility.Collapsed;
            combobox_intensity.Visibility = Visibility.Collapsed;
            combobox_audio.Visibility = Visibility.Collapsed;
            combobox_audio_light.Visibility = Visibility.Collapsed;
            combobox_lightingeffects.Visibility = Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = Visibility.Visible;
            // Fixed offsets stack the LED label and combo, then the style label and combo. The
            // left value 45 indents the labels, and the top values (42 and 38, then 12 and 6) set
            // the gap below the control above each one.
            TextBlock_Effects2.Margin = new Thickness(45, 42, 0, 0);
            combobox_led.Margin = new Thickness(0, 38, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);
            // Both combos start enabled; the LED switch further down disables the style combo
            // again when the saved LED mode is OFF.
            combobox_led.IsEnabled = true;
            combobox_style.IsEnabled = true;
            // Marks the first card as the active device. The block after the background choice
            // clears the other device checkboxes, so of the boxes this method touches only
            // CheckBox_GTX1 stays checked.
            CheckBox_GTX1.IsChecked = true;
            // Clearing the items also drops the current selection, so every SelectedIndex set
            // below refers to the rebuilt list and not to entries built for the other card or
            // another device.
            combobox_style.Items.Clear();
            // Adds five base styles in order; the style switch below maps NoAnimation, Breathing,
            // Flashing, DoubleFlashing and Random to indexes 0 to 4 of this list. Each entry of
            // style is used as a resource key: FindResource throws if the key is absent, and the
            // cast throws if the resource is not a string.
            for (int ComboCount = 0; ComboCount < 5; ComboCount = ComboCount + 1)
            {
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource(style[ComboCount])));
            }

            // A saved Music style starts on the first entry: index 5 set by the switch below does
            // not exist until the Music entry is appended at the end, where it is selected again,
            // so the first entry stays for a card that gets no Music entry.
            if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.Music) { combobox_style.SelectedIndex = 0; }

            // For the listed board product codes, the colour area is laid out in full: a large
            // background, the colour heading, and the eight radio buttons in one column. Any other
            // code keeps the current background and button positions and only hides the extended
            // controls and grey rectangles.
            if (sMB_Product == "7A74" || sMB_Product == "7A72" || sMB_Product == "7A71" || sMB_Product == "7A70" ||
                sMB_Product == "7A59" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A67" ||
                sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34" ||
                sMB_Product == "7B07" || sMB_Product == "7B38")
            {
                // A new BitmapImage is built from the application's packed resources on each call.
                // The sVGA_Product checks below may replace this background, because the later
                // assignment wins.
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/White/bg_LED_big.png", UriKind.RelativeOrAbsolute)));

                TextBlock_color.Visibility = Visibility.Visible;
                // The negative top margin of -39 lifts the motherboard checkbox 39 units above
                // where its layout would otherwise place it.
                CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                Canvas_Color.Margin = new Thickness(0, 0, 0, 0);
                // The buttons are spaced 22 units apart from a top of 30, so button n sits at 30 +
                // 22 × (n − 1). For example, button 8 lands at 30 + 154 = 184.
                RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                RadioButton_Color2.Margin = new Thickness(59, 52, 0, 0);
                RadioButton_Color3.Margin = new Thickness(59, 74, 0, 0);
                RadioButton_Color4.Margin = new Thickness(59, 96, 0, 0);
                RadioButton_Color5.Margin = new Thickness(59, 118, 0, 0);
                RadioButton_Color6.Margin = new Thickness(59, 140, 0, 0);
                RadioButton_Color7.Margin = new Thickness(59, 162, 0, 0);
                RadioButton_Color8.Margin = new Thickness(59, 184, 0, 0);
                // The eighth button is the Rotation choice in the colour switch below. It is
                // enabled only on this branch; on other boards it keeps whatever state it had.
                RadioButton_Color8.IsEnabled = true;
                Canvas_SelectColor.Margin = new Thickness(0, 0, 0, 0);
                Canvas_CurrentColor.Margin = new Thickness(0, 0, 0, 0);
                TextBlock_New.Margin = new Thickness(0, 0, 0, 0);
                TextBlock_Current.Margin = new Thickness(0, 0, 0, 0);
                Rect_Center_Gray.Visibility = Visibility.Visible;
                // These lines undo, for this board group, the visibility set at the top of the
                // method for the extended controls.
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
                // Rect_Rainbow_Gray is changed only on this branch; for other boards it keeps its
                // previous visibility.
                Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
            }
            else
            {
                // Other boards skip the layout changes and only hide the extended controls and the
                // centre and lower grey rectangles.
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }

            // The background depends on whether this card is the only supported device. With no
            // motherboard support and exactly one entry in List_Support_Index, the first pair of
            // images is used; otherwise the second pair is used. For example, product "3309" gets
            // the Carbon image when Count is 1 and the LED image when Count is 2. A product in
            // neither list keeps the background set earlier.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Yellow/bg_LED_big.png", UriKind.RelativeOrAbsolute))); }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png", UriKind.RelativeOrAbsolute))); }
            }
            else
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/White/bg_LED_big.png", UriKind.RelativeOrAbsolute))); }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.RelativeOrAbsolute))); }
            }

            // Clears the other device checkboxes so the panel stands for one device at a time. The
            // LED, style and colour steps below then read only slot 1.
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
            CheckBox_KingStonDRAM.IsChecked = false;

            // ON selects index 1 of combobox_led and OFF selects index 0. A mode other than these
            // two leaves the LED selection, the style combo and the colour control as they were.
            switch (Window_Combo_LEDMode[1])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    // Products "8C94" and "8C95" keep the colour control disabled even when the
                    // LEDs are on.
                    if (sVGA_Product == "8C94" || sVGA_Product == "8C95") { ColorControl.EnableWindow(false); }
                    else { ColorControl.EnableWindow(true); }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    ColorControl.EnableWindow(false);
                    // When the LEDs are off, the control is both disabled and reset, whereas the
                    // ON case only enables or disables it and never resets it.
                    ColorControl.ResetUI();
                    break;
            }

            // Maps the saved style to the list built above. For example, Flashing selects index 2
            // and Random selects index 4.
            switch (Window_Combo_illuminationmode[1])
            {
                case Class_Fun_VGA.illuminationmode.NoAnimation: combobox_style.SelectedIndex = 0; break;
                case Class_Fun_VGA.illuminationmode.Breathing: combobox_style.SelectedIndex = 1; break;
                case Class_Fun_VGA.illuminationmode.Flashing: combobox_style.SelectedIndex = 2; break;
                case Class_Fun_VGA.illuminationmode.DoubleFlashing: combobox_style.SelectedIndex = 3; break;
                case Class_Fun_VGA.illuminationmode.Random: combobox_style.SelectedIndex = 4; break;
                case Class_Fun_VGA.illuminationmode.Music: combobox_style.SelectedIndex = 5; break;
                // Marquee has no entry here, so the style list keeps whatever selection it has
                // after the refill.
                case Class_Fun_VGA.illuminationmode.Marquee: break;
            }

            // Each case sets Window_Combo_ColorMode, the preview brush and one radio button. The
            // buttons are checked in this order from 1 to 8: Red, Yellow, Green, the Indigo case,
            // the Blue case, Purple, White and Rotation. A colour value not listed in the switch
            // changes none of these.
            switch (Window_Combo_Color[1])
            {
                case Class_Fun_VGA.ColorMode.Red:
                    Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                    Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
                    // iSelectedColor does not follow radio-button order. The values are Red 1,
                    // Green 2, Yellow 3, the Blue case 4, Purple 5, the Indigo case 6, White 7 and
                    // Rotation 0.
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
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0x8A, 0xFF));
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
                    // Rotation has no single colour, so the preview paints the autocolor image as
                    // a brush.
                    Canvas_SelectColor.Fill = new ImageBrush(autocolor);
                    iSelectedColor = 0;
                    RadioButton_Color8.IsChecked = true;
                    break;
            }

            // The current-colour swatch receives the same brush object as the new-colour swatch,
            // so both show the saved colour on load. If no colour case matched, it copies whatever
            // fill the new-colour canvas already held.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
            // Only NoAnimation enables movement. The colour-control flags below can still override
            // this.
            if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.NoAnimation) { ColorControl.SetUI_Move(true); }
            else { ColorControl.SetUI_Move(false); }

            // The two card flags choose the colour UI, and bVGAColorSingle_1 is tested first, so
            // it wins if both flags are set. A single-colour card shows the colour control with
            // movement on, whatever the style. An RGB card shows it with the movement set just
            // above. Either kind gets a sixth style entry, Music, at index 5. A card with neither
            // flag shows the fixed palette and keeps five styles.
            if (bVGAColorSingle_1 == true)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                ColorControl.SetUI_Move(true);
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
            }
            else if (bVGAColorRGB_1 == true)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
            }
            else
            {
                ColorControl.Visibility = Visibility.Hidden;
                Canvas_Color.Visibility = Visibility.Visible;
            }
            if (Window_Combo_illuminationmode[1] == Class_Fun_VGA.illuminationmode.Music) { combobox_style.SelectedIndex = 5; }
        }

        /// <summary>
        /// Click handler for the second card's checkbox; it ends by calling GTX2_Click unless
        /// CheckBoxCount() returns 1.
        /// </summary>
        private void Check_GTX2_Click(object sender, RoutedEventArgs e)
        {
            // A click toggles the checkbox, which would uncheck a card that is already chosen.
            // Setting it back to true keeps the box checked after every click.
            CheckBox_GTX2.IsChecked = true;
            // When CheckBoxCount() returns 1, the handler stops here and the panel keeps its
            // current contents; any other count leads to the rebuild.
            if (CheckBoxCount() == 1) { return; }
            GTX2_Click();
        }

        /// <summary>
        /// Runs the same steps as GTX1_Click, but for the second card: it reads slot 2 of the
        /// Window_Combo_ arrays and the bVGAColorSingle_2 and bVGAColorRGB_2 flags, and leaves
        /// CheckBox_GTX2 checked. It differs in two places. The board branch sets no background and
        /// leaves Rect_Rainbow_Gray alone. For a lone supported card with product "3250", "3251" or
        /// "3252", it calls SetUIColorMode() instead of loading an image.
        /// </summary>
        private void GTX2_Click()
        {
            TextBlock_ControlByMSI.Visibility = Visibility.Collapsed;
            TextBlock_Effects2.Visibility = Visibility.Visible;
            TextBlock_Style.Visibility = Visibility.Visible;
            TextBlock_Extend_LED.Visibility = Visibility.Visible;
            TextBlock_LOGO.Visibility = Visibility.Collapsed;
            TextBlock_DPI.Visibility = Visibility.Collapsed;
            TextBlock_Intensity.Visibility = Visibility.Collapsed;
            TextBlock_Audio.Visibility = Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = Visibility.Visible;
            combobox_controlbymsi.Visibility = Visibility.Collapsed;
            combobox_led.Visibility = Visibility.Visible;
            combobox_style.Visibility = Visibility.Visible;
            combobox_Extend_LED.Visibility = Visibility.Visible;
            combobox_logo.Visibility = Visibility.Collapsed;
            combobox_dpi.Visibility = Visibility.Collapsed;
            combobox_intensity.Visibility = Visibility.Collapsed;
            combobox_audio.Visibility = Visibility.Collapsed;
            combobox_audio_light.Visibility = Visibility.Collapsed;
            combobox_lightingeffects.Visibility = Visibility.Collapsed;
            TextBlock_Extend_Effects.Visibility = Visibility.Visible;
            TextBlock_Effects2.Margin = new Thickness(45, 42, 0, 0);
            combobox_led.Margin = new Thickness(0, 38, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);
            combobox_led.IsEnabled = true;
            combobox_style.IsEnabled = true;
            CheckBox_GTX2.IsChecked = true;
            // The list is refilled from scratch as in GTX1_Click, so a Music entry added for the
            // first card does not carry over.
            combobox_style.Items.Clear();
            for (int ComboCount = 0; ComboCount < 5; ComboCount = ComboCount + 1)
            {
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource(style[ComboCount])));
            }

            // A saved Music style for this card starts on the first entry for the same reason as
            // in GTX1_Click; the index is set again at the end.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.Music) { combobox_style.SelectedIndex = 0; }

            // Uses the same board list as GTX1_Click, but here only the layout changes. The
            // background comes from the card test below or stays as it was.
            if (sMB_Product == "7A74" || sMB_Product == "7A72" || sMB_Product == "7A71" || sMB_Product == "7A70" ||
                sMB_Product == "7A59" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A67" ||
                sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34" ||
                sMB_Product == "7B07" || sMB_Product == "7B38")
            {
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
                TextBlock_Extend_Effects.Visibility = Visibility.Hidden;
                combobox_Extend_Style.Visibility = Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = Visibility.Hidden;
                combobox_Extend_LED.Visibility = Visibility.Hidden;
                Rect_Center_Gray.Visibility = Visibility.Hidden;
                Rect_Down_Gray.Visibility = Visibility.Hidden;
            }

            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                // In this case SetUIColorMode() is called in place of the Yellow image that
                // GTX1_Click loads.
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252") { SetUIColorMode(); }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/Carbon/bg.png", UriKind.RelativeOrAbsolute))); }
            }
            else
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/White/bg_LED_big.png", UriKind.RelativeOrAbsolute))); }
                else if (sVGA_Product == "3369" || sVGA_Product == "3309" || sVGA_Product == "8C94" || sVGA_Product == "8C95" || sVGA_Product == "360A") { Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/Images/LED/bg.png", UriKind.RelativeOrAbsolute))); }
            }

            // With the second card active, the first card's checkbox and the other device
            // checkboxes are cleared.
            CheckBox_GTX1.IsChecked = false;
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
            CheckBox_KingStonDRAM.IsChecked = false;

            // As for the first card, ON selects LED index 1, and OFF selects index 0 and disables
            // the style combo and the colour control. Products "8C94" and "8C95" keep the control
            // disabled even when ON.
            switch (Window_Combo_LEDMode[2])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    if (sVGA_Product == "8C94" || sVGA_Product == "8C95") { ColorControl.EnableWindow(false); }
                    else { ColorControl.EnableWindow(true); }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled = false;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    break;
            }

            // Style indexes 0 to 4 follow the refilled list; for example, DoubleFlashing selects
            // index 3. Marquee selects nothing.
            switch (Window_Combo_illuminationmode[2])
            {
                case Class_Fun_VGA.illuminationmode.NoAnimation: combobox_style.SelectedIndex = 0; break;
                case Class_Fun_VGA.illuminationmode.Breathing: combobox_style.SelectedIndex = 1; break;
                case Class_Fun_VGA.illuminationmode.Flashing: combobox_style.SelectedIndex = 2; break;
                case Class_Fun_VGA.illuminationmode.DoubleFlashing: combobox_style.SelectedIndex = 3; break;
                case Class_Fun_VGA.illuminationmode.Random: combobox_style.SelectedIndex = 4; break;
                case Class_Fun_VGA.illuminationmode.Music: combobox_style.SelectedIndex = 5; break;
                case Class_Fun_VGA.illuminationmode.Marquee: break;
            }

            // Uses the same colour table as for the first card, so iSelectedColor and the radio
            // buttons take the same values. For example, a saved Purple gives iSelectedColor 5 and
            // checks RadioButton_Color6.
            switch (Window_Combo_Color[2])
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
                    Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x00, 0x8A, 0xFF));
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

            // Both swatches share one brush, so the current colour matches the saved one.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
            // Only NoAnimation turns movement on here; the single-colour branch below turns it on
            // for every style.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.NoAnimation) { ColorControl.SetUI_Move(true); }
            else { ColorControl.SetUI_Move(false); }

            // Single-colour cards force movement on. Both single-colour and RGB cards get the
            // Music entry at index 5. Otherwise the palette is shown and only five styles exist.
            if (bVGAColorSingle_2 == true)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                ColorControl.SetUI_Move(true);
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
            }
            else if (bVGAColorRGB_2 == true)
            {
                ColorControl.Visibility = Visibility.Visible;
                Canvas_Color.Visibility = Visibility.Hidden;
                combobox_style.Items.Add(CreateComboBox((String)Application.Current.FindResource("StringDataMusic")));
            }
            else
            {
                ColorControl.Visibility = Visibility.Hidden;
                Canvas_Color.Visibility = Visibility.Visible;
            }
            // Index 5 is the Music entry only when one of the two flags above has appended it.
            if (Window_Combo_illuminationmode[2] == Class_Fun_VGA.illuminationmode.Music) { combobox_style.SelectedIndex = 5; }
        }

        /// <summary>
        /// Click handler for the SLI checkbox, built like Check_GTX2_Click: it keeps the box
        /// checked and calls SLI_Click unless CheckBoxCount() returns 1.
        /// </summary>
        private void Check_SLI_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_SLI.IsChecked = true;
            if (CheckBoxCount() == 1) { return; }
            SLI_Click();
        }

    }
}
