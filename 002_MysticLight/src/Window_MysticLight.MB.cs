/*
 * Switches the Mystic Light window to motherboard control. It shows or hides the rows of labels
 * and combo boxes, rebuilds the style list, and picks a background and layout from the product
 * code in sMB_Product. It then enables CheckBox_GTX1 and CheckBox_GTX2 according to how many
 * entries Fun_VGA.List_Support_Index holds. Next it restores the LED, style and colour selections
 * from the Window_Combo_LEDMode, Window_Combo_illuminationmode and Window_Combo_Color arrays, at
 * index 6 and at the logo index 3, and copies the chosen colour to the current-colour swatch.
 * Several blocks read a combo box's SelectedIndex before a later block loads it from the arrays,
 * so the order of the blocks decides which value they see.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Forms.VisualStyles;

using System.ServiceProcess;

using NAudio.CoreAudioApi;
using System.Management;
using Microsoft.Win32;

namespace MysticLight
{
    public partial class Window_MysticLight
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads fields shared across the partial class
        /// (sMB_Product, the Window_Combo_* arrays and App_Content). It writes to controls and to
        /// Window_Combo_ColorMode and iSelectedColor. The product branches set visibility and
        /// enable states first, and the restore blocks after them may change those states again, so
        /// moving a block changes the result.
        /// </summary>
        private void MB_Click()
        {

            // Base layout for the motherboard view: the effect, style and extended-LED rows are
            // shown, and the MSI-control, logo, DPI, intensity, audio and lighting-effect rows are
            // collapsed. Most product branches below then hide the extended rows again.
            TextBlock_ControlByMSI.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Effects2.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Style.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Visible;
            TextBlock_LOGO.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_DPI.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Intensity.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_Audio.Visibility = System.Windows.Visibility.Collapsed;
            TextBlock_LightingEffects.Visibility = System.Windows.Visibility.Collapsed;

            TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Visible;

            combobox_controlbymsi.Visibility = System.Windows.Visibility.Collapsed;
            combobox_led.Visibility = System.Windows.Visibility.Visible;
            combobox_style.Visibility = System.Windows.Visibility.Visible;
            combobox_Extend_LED.Visibility = System.Windows.Visibility.Visible;
            combobox_logo.Visibility = System.Windows.Visibility.Collapsed;
            combobox_dpi.Visibility = System.Windows.Visibility.Collapsed;
            combobox_intensity.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio.Visibility = System.Windows.Visibility.Collapsed;
            combobox_audio_light.Visibility = System.Windows.Visibility.Collapsed;
            combobox_lightingeffects.Visibility = System.Windows.Visibility.Collapsed;

            TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Visible;

            // Fixed positions for the effect and style rows in this view. Each label gets a
            // slightly larger top margin than its combo box: 42 against 38, and 12 against 6.
            TextBlock_Effects2.Margin = new Thickness(45, 42, 0, 0);
            combobox_led.Margin = new Thickness(0, 38, 0, 0);
            TextBlock_Style.Margin = new Thickness(45, 12, 0, 0);
            combobox_style.Margin = new Thickness(0, 6, 0, 0);

            // Both combo boxes start enabled. The LED-off checks further down may disable
            // combobox_style again. CheckBox_MB is checked here for every product, before any
            // branch runs.
            combobox_led.IsEnabled = true;
            combobox_style.IsEnabled = true;
            CheckBox_MB.IsChecked = true;

            // The style list is rebuilt on every call, so items added for one product never carry
            // over to the next. The first five entries come from the style array of resource keys,
            // and FindResource throws if a key is not in the application resources. The restore
            // switches below treat indices 0 to 4 as NoAnimation, Breathing, Flashing,
            // DoubleFlashing and Random.
            combobox_style.Items.Clear();
            for (int i = 0; i < 5; i++)
            {
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            // 7A38 gets two extra items, giving seven entries: Music at index 5 and CPU
            // temperature at index 6. These are the indices the logo restore at the end selects
            // for those two modes.
            if (sMB_Product == "7A38")
            {
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataCPUTemperature")));
            }
            // First product group, which includes 7A38. It checks RadioButton_Color7 and runs that
            // button's click handler directly with null sender and arguments, so the seventh
            // colour is preselected before the colour restore below may replace it. The per-LED
            // radio buttons and both extended rows are hidden for these products.
            if (sMB_Product == "7A74" || sMB_Product == "7A72" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A71" || sMB_Product == "7A67" || sMB_Product == "7A38" || sMB_Product == "7B07" || sMB_Product == "7B38")
            {
                RadioButton_Color7.IsChecked = true;
                RadioButton_Color7_Click(null, null);
                // The VGA check boxes follow the entry count: a count of 1 enables CheckBox_GTX1,
                // and a count of 2 enables both. With 0 or more than 2 entries neither is enabled,
                // and this method never disables a box that was enabled before.
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX1.IsEnabled = true;
                }
                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX2.IsEnabled = true;
                }
                RadioButton_AllLED.Visibility = System.Windows.Visibility.Hidden;
                RadioButton_EachLED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_Style.Visibility = System.Windows.Visibility.Hidden;
                // Support_VGA chooses between two layouts. With it, the forvga background is
                // loaded from the application's pack resources, and the eight colour buttons are
                // stacked at top margins 30 to 210, 25 or 26 pixels apart. The eighth button is
                // disabled in this layout.
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));

                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);                   
                    RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);                   
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);                    
                    RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);                    
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);                    
                    RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);                   
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);                    
                    RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
                    Rect_Rainbow_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    // Without Support_VGA, the plain background is used and the colour label is
                    // hidden. The colour canvas is placed at (59, 16), and both swatches and their
                    // captions get a -28 left margin.
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = System.Windows.Visibility.Hidden;

                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                    Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    // Only 7A38 collapses the centre grey rectangle here. The product check after
                    // the branches sets Rect_Center_Gray again, so that later value is what
                    // remains.
                    if (sMB_Product == "7A38")
                    {
                        Rect_Center_Gray.Visibility = System.Windows.Visibility.Collapsed;  
                    }
                    else
                    {
                        Rect_Center_Gray.Visibility = System.Windows.Visibility.Visible;                        
                    }

                }
            }
            else if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A76" || sMB_Product == "7A34")
            {
                CheckBox_MB.IsEnabled = true;
                CheckBox_MB.IsChecked = true;
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX1.IsEnabled = true;
                }
                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX2.IsEnabled = true;
                }
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Visible;
                combobox_Extend_LED.Visibility = System.Windows.Visibility.Visible;
                TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Visible;
                combobox_Extend_Style.Visibility = System.Windows.Visibility.Visible;
                TextBlock_color.Visibility = System.Windows.Visibility.Hidden;
                RadioButton_AllLED.Visibility = System.Windows.Visibility.Hidden;
                RadioButton_EachLED.Visibility = System.Windows.Visibility.Hidden;
                CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                Canvas_Color.Margin = new Thickness(59, 16, 0, 0);

                RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                RadioButton_Color8.IsEnabled = false;
                Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                Rect_Rainbow_Gray.Visibility = System.Windows.Visibility.Hidden;
                Rect_Center_Gray.Visibility = System.Windows.Visibility.Visible;                
            }
            else if (sMB_Product == "7A38")
            {
                RadioButton_Color7.IsChecked = true;
                RadioButton_Color7_Click(null, null);
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX1.IsEnabled = true;
                }
                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX2.IsEnabled = true;
                }
                RadioButton_AllLED.Visibility = System.Windows.Visibility.Hidden;
                RadioButton_EachLED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_Style.Visibility = System.Windows.Visibility.Hidden;
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));

                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                    RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                    RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                    RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                    RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
                    Rect_Rainbow_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = System.Windows.Visibility.Hidden;

                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                    Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    Rect_Center_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else if(sMB_Product == "7A40")
            {
                // 7A40 adds only the Music item, giving six entries with Music at index 5, which
                // is the index the logo restore at the end selects for Music.
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource("StringDataMusic")));
                if (App_Content.Fun_VGA.List_Support_Index.Count == 1 || App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX1.IsEnabled = true;
                }
                if (App_Content.Fun_VGA.List_Support_Index.Count == 2)
                {
                    CheckBox_GTX2.IsEnabled = true;
                }
                RadioButton_AllLED.Visibility = System.Windows.Visibility.Hidden;
                RadioButton_EachLED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_Style.Visibility = System.Windows.Visibility.Hidden;
                if (App_Content.Support_VGA == true)
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non carbon_forvga.png")));

                    RadioButton_Color1.Margin = new Thickness(59, 30, 0, 0);
                    RadioButton_Color2.Margin = new Thickness(59, 55, 0, 0);
                    RadioButton_Color3.Margin = new Thickness(59, 81, 0, 0);
                    RadioButton_Color4.Margin = new Thickness(59, 106, 0, 0);
                    RadioButton_Color5.Margin = new Thickness(59, 132, 0, 0);
                    RadioButton_Color6.Margin = new Thickness(59, 158, 0, 0);
                    RadioButton_Color7.Margin = new Thickness(59, 184, 0, 0);
                    RadioButton_Color8.Margin = new Thickness(59, 210, 0, 0);
                    RadioButton_Color8.IsEnabled = false;
                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
                    Rect_Rainbow_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/200_Series/bg-non_carbon.png")));
                    TextBlock_color.Visibility = System.Windows.Visibility.Hidden;

                    CheckBox_MB.Margin = new Thickness(77, -39, 0, 0);
                    Canvas_Color.Margin = new Thickness(59, 16, 0, 0);
                    Canvas_SelectColor.Margin = new Thickness(-28, 0, 0, 0);
                    Canvas_CurrentColor.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_New.Margin = new Thickness(-28, 0, 0, 0);
                    TextBlock_Current.Margin = new Thickness(-28, 0, 0, 0);
                    Rect_Center_Gray.Visibility = System.Windows.Visibility.Collapsed;
                    // Reads combobox_led as it stood before this call, because the logo restore
                    // that loads combobox_led from Window_Combo_LEDMode[3] runs later. Index 0
                    // shows the lower grey rectangle; any other index hides it.
                    if(combobox_led.SelectedIndex ==0)
                    {
                        Rect_Down_Gray.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
                    }
                    Rect_Rainbow_Gray.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                // Any product not named above. CheckBox_MB is enabled and checked, the extended
                // rows are hidden and the large white LED background is used. This branch enables
                // no VGA check box and preselects no colour, and none of the colour restores below
                // run for these products.
                CheckBox_MB.IsEnabled = true;
                CheckBox_MB.IsChecked = true;
                TextBlock_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_LED.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_Extend_Effects.Visibility = System.Windows.Visibility.Hidden;
                combobox_Extend_Style.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_color.Visibility = System.Windows.Visibility.Hidden;
                TextBlock_color.Visibility = System.Windows.Visibility.Visible;
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/White/bg_LED_big.png")));
                Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
            }

            combobox_style.Visibility = System.Windows.Visibility.Visible;
           
            // Runs after every branch, so it sets Rect_Center_Gray for all products: collapsed for
            // 7A38 and 7A40, visible for the rest. Only the extended-LED check in the next block
            // can hide it again.
            if (sMB_Product == "7A38" || sMB_Product == "7A40")
            {
                Rect_Center_Gray.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                Rect_Center_Gray.Visibility = System.Windows.Visibility.Visible;
            }
            
            // For every product the ColorControl element is hidden and Canvas_Color is shown,
            // whatever the branches above set.
            ColorControl.Visibility = System.Windows.Visibility.Hidden;
            Canvas_Color.Visibility = System.Windows.Visibility.Visible;
            // Products with an extended LED row restore from index 6 of the state arrays.
            // combobox_Extend_LED is enabled first. It is then disabled again, together with
            // combobox_style, when combobox_led shows index 0. That index is the one left from
            // before this call, and each control is disabled only if it is visible at this moment.
            if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
            {
                
                combobox_Extend_LED.IsEnabled = true;
                if (combobox_led.SelectedIndex == 0)
                {
                    if (combobox_style.Visibility == System.Windows.Visibility.Visible)
                    {
                        combobox_style.IsEnabled = false;
                    }
                    if (combobox_Extend_LED.Visibility == System.Windows.Visibility.Visible)
                    {
                        combobox_Extend_LED.IsEnabled = false;

                    }
                }
                // Also reads combobox_Extend_LED and combobox_Extend_Style before the switches
                // below load them from the arrays, so the grey rectangles follow the earlier
                // selection. For example, an Extend_Style index of 2 makes Rect_Down_Gray visible
                // even if the Music restore then sets that index to 1.
                if (combobox_Extend_LED.SelectedIndex == 1) //all LED on
                {
                    combobox_Extend_Style.IsEnabled = true;
                    Rect_Center_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
                if (combobox_Extend_Style.SelectedIndex == 0 || combobox_Extend_Style.SelectedIndex == 1)
                {
                    Rect_Down_Gray.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    Rect_Down_Gray.Visibility = System.Windows.Visibility.Visible;
                }
                // ON maps to index 1 and OFF to index 0. Any other stored mode leaves
                // combobox_Extend_LED as it is.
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
                // The first five modes set combobox_style, and the logo restore at the end may
                // overwrite that choice. Music and CPUTemperature leave combobox_style alone; they
                // turn the extended LED on (index 1) and select extended style 1 or 2.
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
                        combobox_Extend_LED.SelectedIndex=1;
                        combobox_Extend_Style.SelectedIndex = 1;
                        break;                       
                    case Class_Fun_VGA.illuminationmode.CPUTemperature:
                        combobox_Extend_LED.SelectedIndex = 1;
                        combobox_Extend_Style.SelectedIndex = 2;
                        break;
                    default:
                        break;
                }

                // Each case keeps four things in step: the colour mode, the preview brush,
                // iSelectedColor and the checked button. Change them together. iSelectedColor
                // does not follow button order; for example, Yellow on button 2 gives 3 and Green
                // on button 3 gives 2.
                switch (Window_Combo_Color[6])
                {
                    case Class_Fun_VGA.ColorMode.Red:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 0, 0));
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
                        // Stored Indigo sets Window_Combo_ColorMode to Blue and checks the fourth
                        // button. Stored Blue sets Indigo and checks the fifth. In these two cases
                        // the stored array value and Window_Combo_ColorMode hold different
                        // members.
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
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
                        iSelectedColor = 7;
                        RadioButton_Color7.IsChecked = true;
                        break;
                    // Rotation has no single colour, so the swatch shows the autocolor image and
                    // iSelectedColor becomes 0. The eighth button is checked even in layouts where
                    // that button was disabled above.
                    case Class_Fun_VGA.ColorMode.Rotation:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
                        Canvas_SelectColor.Fill = new ImageBrush(autocolor);
                        iSelectedColor = 0;
                        RadioButton_Color8.IsChecked = true;
                        break;
                    // An unrecognised stored colour changes nothing. The swatch, iSelectedColor
                    // and buttons keep their earlier state, such as the seventh button preselected
                    // for the first product group.
                    default:
                        break;
                }
            }
            else if (sMB_Product == "7A40")
            {
                // 7A40 restores only the colour from index 6, using the same mapping as the block
                // above. Its LED state and style come from the logo restore that follows.
                switch (Window_Combo_Color[6])
                {
                    case Class_Fun_VGA.ColorMode.Red:
                        Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 0, 0));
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
                        Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 255, 255));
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
            }

            // The logo LED state is restored for every product except 7A38. For 7A38, combobox_led
            // keeps its previous selection, and combobox_style keeps whatever enable state the
            // earlier steps left.
            if (sMB_Product != "7A38")
            {
                switch (Window_Combo_LEDMode[3])  //Logo
                {
                    case Class_Fun_VGA.LEDMode.ON:
                        combobox_led.SelectedIndex = 1;
                        combobox_style.IsEnabled = true;
                        break;
                    case Class_Fun_VGA.LEDMode.OFF:
                        combobox_led.SelectedIndex = 0;
                        combobox_style.IsEnabled = false; //灰色不能選擇
                        break;
                    default:
                        break;
                }
            }

            // Runs for every product and comes last, so for modes it knows it replaces any
            // combobox_style selection made from index 6 above. Indices 5 and 6 are the Music and
            // CPU temperature entries added for 7A38; 7A40 also has Music at 5. A mode not listed
            // leaves the selection unchanged.
            switch (Window_Combo_illuminationmode[3])  //Logo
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
                case Class_Fun_VGA.illuminationmode.CPUTemperature:
                    combobox_style.SelectedIndex = 6;
                    break;
                default:
                    break;
            }


            // The current swatch takes the same brush object just chosen for Canvas_SelectColor,
            // so both show one colour after the switch. For products with no colour restore, both
            // show whatever Canvas_SelectColor already held.
            Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
            // Clears the VGA, SLI, audio, extend and peripheral check boxes, so among these only
            // CheckBox_MB, checked earlier, stays selected. CheckBox_GTX1 and CheckBox_GTX2 keep
            // any enabled state from the count checks above; only their checked state is reset.
            CheckBox_GTX1.IsChecked = false;
            CheckBox_GTX2.IsChecked = false;
            CheckBox_SLI.IsChecked = false;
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


    }
}
