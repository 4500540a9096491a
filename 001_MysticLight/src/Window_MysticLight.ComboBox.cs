/*
 * Switches the window's style list and controls when the audio or extend lighting slot is picked,
 * resets all lighting in SetCalibration, and reacts to changes in the LED, style and extend combo
 * boxes. Audio_Click and Extend_Click fill combobox_style from the style resource keys. They
 * restore ON/OFF and style from Window_Combo_LEDMode and Window_Combo_illuminationmode at slot 4
 * or 5, clear the other device check boxes, and call Apply_Audio and Apply_Extend. SetCalibration
 * aborts the timer threads, sends fixed commands to graphics cards and board, and sets every slot
 * back to ON with no animation. combobox_SelectionChanged dispatches on the sender's Name, writing
 * LED modes into App_Content.Fun_VGA and toggling gray overlay rectangles and the color control by
 * the checked device, the card color-type flags and the sMB_Product string.
 */
using CoreAudioApi;
using Microsoft.Win32;
using System;
using System.Management;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Forms = System.Windows.Forms;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {

        #region -- Audio --
        /// <summary>
        /// Shows slot 4 (audio): a six-item style list, the stored ON/OFF and style for slot 4, and
        /// a color control that is always disabled and reset whatever the LED mode. The fallback to
        /// index 0 runs before the style switch, so styles with no item still end with the first
        /// item selected.
        /// </summary>
        private void Audio_Click()
        {
            // Clearing first keeps the list from growing each time the slot is picked. Clearing
            // also drops the current selection, which the code below sets again.
            combobox_style.Items.Clear();
            for (int i = 0; i < 6; i++)
            {
                // Items are taken by position, so the first six entries of style must be resource
                // keys that FindResource resolves to strings. A missing key makes FindResource
                // throw, and a non-string value fails the cast.
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }
            // Marquee, Meteor, Stack and Rainbow in the audio slot have no item in this six-item
            // list, so the first item is chosen instead.
            if (Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.Marquee && Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.Meteor && Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.Stack && Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.Rainbow)
            {

            }
            else
            {
                combobox_style.SelectedIndex = 0;
            }

            // Audio uses the style box and the color control, not the color canvas, and starts
            // with the center overlay hidden.
            combobox_style.Visibility = Visibility.Visible;
            Rect_Center_Gray.Visibility = Visibility.Hidden;
            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Hidden;



            #region Set MB Background Image

            // Only the board with product string "7A54" gets this background here; on any other
            // board the background is left as it was.
            if (sMB_Product == "7A54")
            {
                this.Canvas_Main.Background = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
            }

            #endregion

            #region ON  / OFF / Audio

            // ON selects index 1 and enables the style box, and OFF selects index 0 and disables
            // it. Any other mode leaves both controls as they were.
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
                default:
                    break;
            }

            #endregion

            #region style
            // Maps the slot-4 style onto the six items, for example Music to index 5, the last
            // one. Marquee and every unlisted style leave the selection that the fallback above
            // already set to 0.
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
                default:
                    break;
            }
            #endregion
            // Locks and resets the color control for audio after the style is chosen, so a style
            // change above cannot leave it enabled.
            ColorControl.SetUI_Move(true);
            ColorControl.EnableWindow(false);
            ColorControl.ResetUI();
            // Clears every device box except CheckBox_Audio, which is left as it was.
            this.CheckBox_GTX1.IsChecked = false;
            this.CheckBox_GTX2.IsChecked = false;
            this.CheckBox_SLI.IsChecked = false;
            this.CheckBox_MB.IsChecked = false;
            this.CheckBox_Extend.IsChecked = false;

            // Audio is applied before extend here; Extend_Click uses the opposite order.
            Apply_Audio();
            Apply_Extend();
        }
        #endregion
        #region -- Check Extend_Click_(For Extend LED ) --
        /// <summary>
        /// Forces the extend box checked, even when the click would have unchecked it, so the box
        /// acts as a selector rather than a toggle. When none of the other five device boxes is
        /// checked it stops there without switching the view. For example, a first click on Extend
        /// with nothing else checked leaves it checked, and Extend_Click does not run.
        /// </summary>
        private void Check_Extend_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_Extend.IsChecked = true;
            if(!(bool)CheckBox_GTX1.IsChecked&& (bool)!CheckBox_GTX2.IsChecked&& (bool)!CheckBox_SLI.IsChecked&&(bool)!CheckBox_MB.IsChecked&&(bool)!CheckBox_Audio.IsChecked)
            {
                return;
            }
            Extend_Click();
        }
        #endregion
        #region -- Extend_Click --
        /// <summary>
        /// Shows slot 5 (extend) with the full eleven-item style list and the stored ON/OFF and
        /// style for slot 5. Unlike Audio_Click, here the LED mode also decides whether the color
        /// control is enabled.
        /// </summary>
        private void Extend_Click()
        {

            combobox_style.Items.Clear();
            // Items at indexes 6 to 10 exist only in this list. The style handler's checks for
            // indexes 7, 9 and 10 rely on this eleven-item order.
            for (int i = 0; i < 11; i++)
            {
                combobox_style.Items.Add(CreateComboBox((string)Application.Current.FindResource(style[i])));
            }

            combobox_style.Visibility = Visibility.Visible;

            ColorControl.Visibility = Visibility.Visible;
            Canvas_Color.Visibility = Visibility.Hidden;

            #region ON / OFF  / style
            // ON enables the style box and the color control. OFF disables both and resets the
            // color control. Any other mode changes nothing.
            switch (Window_Combo_LEDMode[5])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    combobox_led.SelectedIndex = 1;
                    combobox_style.IsEnabled = true;
                    ColorControl.EnableWindow(true);
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    combobox_led.SelectedIndex = 0;
                    combobox_style.IsEnabled =  false ;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    break;
                default:
                    break;
            }

            // Maps each slot-5 style onto the eleven items, for example Lightning to 10. Wave and
            // any unlisted style select nothing, so the list keeps the empty selection left by the
            // clear above.
            switch (Window_Combo_illuminationmode[5])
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
                    combobox_style.SelectedIndex = 6;
                    break;
                case Class_Fun_VGA.illuminationmode.Meteor:
                    combobox_style.SelectedIndex = 7;
                    break;

                case Class_Fun_VGA.illuminationmode.Stack:
                    combobox_style.SelectedIndex = 8;
                    break;

                case Class_Fun_VGA.illuminationmode.Rainbow:
                    combobox_style.SelectedIndex = 9;
                    break;

                case Class_Fun_VGA.illuminationmode.Lightning:
                    combobox_style.SelectedIndex = 10;
                    break;
                
                case Class_Fun_VGA.illuminationmode.Wave:

                    break;

                default:
                    break;
            }

            #endregion

            #region UI

            // Runs for both ON and OFF, after the style has been chosen.
            ColorControl.SetUI_Move(true);

            #endregion

            #region Set MB Background Image

            // On board "7A54" the center overlay follows the LED box as set by the switch above.
            // Index 0 (OFF) shows the overlay and locks the color control again, and any other
            // index hides the overlay. For example, slot 5 stored as OFF gives index 0, so the
            // overlay is visible and the color control is disabled.
            if (sMB_Product == "7A54")
            {
                this.Canvas_Main.Background = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));

                if (combobox_led.SelectedIndex == 0)
                {
                    Rect_Center_Gray.Visibility = Visibility.Visible ;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                }
            }
            #endregion

            // Clears every device box except CheckBox_Extend, which Check_Extend_Click has just
            // forced on.
            this.CheckBox_GTX1.IsChecked = false;
            this.CheckBox_GTX2.IsChecked = false;
            this.CheckBox_SLI.IsChecked = false;
            this.CheckBox_MB.IsChecked = false;
            this.CheckBox_Audio.IsChecked = false;

            // Extend is applied before audio here; Audio_Click uses the opposite order.
            Apply_Extend();
            Apply_Audio();

        }
        #endregion
        #region -- Button_Calibration_Click --
        /// <summary>
        /// The button always runs the full calibration together with its dialog.
        /// </summary>
        private void Button_Calibration_Click(object sender, RoutedEventArgs e)
        {


            SetCalibration(true);



        }

        /// <summary>
        /// Resets all lighting in a fixed order: it aborts the timer threads, sends the reset
        /// commands to the cards and the board, and then sets the UI and stored slot values to ON
        /// with no animation. When showDlg is true it shows a modal dialog. With false it performs
        /// the same reset without the dialog. The center overlay is shown while the dialog is open
        /// and hidden once the method ends.
        /// </summary>
        public void SetCalibration(bool showDlg=true)
        {

            #region Stop thread

            // Each timer thread field that is not null is aborted before any command is sent. Null
            // fields are skipped.
            if (Thread_TimerAll != null)
            {
                Thread_TimerAll.Abort();

            }
            if (Thread_TimerSLI != null)
            {

                Thread_TimerSLI.Abort();

            }
            if (Thread_TimerGTX1 != null)
            {

                Thread_TimerGTX1.Abort();
            }
            if (Thread_TimerGTX2 != null)
            {
                Thread_TimerGTX2.Abort();

            }
            if (Thread_TimerAudio != null)
            {

                Thread_TimerAudio.Abort();
            }
            if (Thread_TimerExtend != null)
            {

                Thread_TimerExtend.Abort();
            }

            #endregion

            #region Set Calibration 

            // When either card has the RGB color type, two RGB commands with fixed arguments are
            // sent. Join(50) on the current thread only blocks it for 50 ms after each command.
            if (bVGAColorRGB_1 || bVGAColorRGB_2)
            {
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                System.Threading.Thread.CurrentThread.Join(50);
                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, 255, 255, 255, false);
                System.Threading.Thread.CurrentThread.Join(50);
            }

            // The NVIDIA and AMD checks are independent, so both calls run when both flags are
            // set.
            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
            {
                App_Content.Fun_VGA.Set_IlluminationAll( 100);

            }

            if (App_Content.Fun_VGA.Init_AMD_Illumination)
            {
                App_Content.Fun_VGA.Set_IlluminationAll( 21, 1, 0, 0, 0, 4, 0, 0, false); 
            }

            // Board commands take their LED counts from the iAllLED fields converted with
            // Convert.ToInt32.
            App_Content.Fun_MB.LEDMysticControlV2( Convert.ToInt32(iAllLED80)  ,  Convert.ToInt32(iAllLED81), 0, 19); 
            App_Content.Fun_MB.LEDMonoControlV2( Convert.ToInt32(iAllLED70), Convert.ToInt32(iAllLED71), 19);
            App_Content.Fun_MB.SetExtendSequence(0);
            // The first two arguments are the all-LED counts minus the extend-LED counts. For
            // example, with iAllLED80 at 10 and iExtendLED80 at 2 the first argument is 8.
            App_Content.Fun_MB.SetMysticLEDColorV2(Convert.ToInt32(iAllLED80) - Convert.ToInt32(iExtendLED80), Convert.ToInt32(iAllLED81) - Convert.ToInt32(iExtendLED81), 255, 0, 0);
            // Same call as two lines above except for the last argument, and it is sent after the
            // extend sequence and color.
            App_Content.Fun_MB.LEDMonoControlV2( Convert.ToInt32(iAllLED70), Convert.ToInt32(iAllLED71), 21);

            #endregion
            #region Reset UI And Values
            // After the hardware commands, the color control is reset and its new color is taken
            // as current.
            ColorControl.ResetUI();
            ColorControl.SetNewToCurrentColor();

            // Every one of the six slots becomes ON with no animation, matching the LED index 1
            // and style index 0 set below. Both arrays must hold at least six entries.
            for (int i = 0; i < 6; i++)
                Window_Combo_LEDMode[i] = Class_Fun_VGA.LEDMode.ON;

            for (int i = 0; i < 6; i++)
                Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;

            combobox_led.SelectedIndex = 1;
            combobox_style.SelectedIndex = 0;
            // The center overlay stays visible while the dialog is open. ShowDialog blocks until
            // the dialog closes, and only then is the overlay hidden at the end.
            Rect_Center_Gray.Visibility = Visibility.Visible ;
            #endregion

            #region Show Calibration UI
            if(showDlg)
            {
                // Places the dialog at a fixed offset from this window's top-left corner before
                // initialising and showing it.
                App_Content.window_LED_JLED.Left = this.Left + 190;
                App_Content .window_LED_JLED.Top = this.Top + 137;
                App_Content.window_LED_JLED.InitialUI();
                App_Content.window_LED_JLED.ShowDialog();
            }

            #endregion


            Rect_Center_Gray.Visibility = Visibility.Hidden ;
        }
        #endregion
        #region -- CreateComboBox --
        /// <summary>
        /// Wraps a text in a new ComboBoxItem so the lists can be rebuilt from resource strings.
        /// </summary>
        private ComboBoxItem CreateComboBox(string content)
        {
            return new ComboBoxItem()
            {
                Content = content
            };

        }
        #endregion
        #region -- combobox_SelectionChanged --
        /// <summary>
        /// Handles changes in all combo boxes by testing the sender's Name section by section, so
        /// the sender must be a ComboBox or the cast throws. The extend section at the end runs for
        /// any sender on its listed boards and checks names inside. The code below also assigns
        /// combobox_style and combobox_Extend_Style indexes. If this handler is attached to those
        /// boxes, such an assignment enters it again for that box.
        /// </summary>
        private void combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
              
            #region combobox_led
            if(((ComboBox)sender).Name=="combobox_led")
            {
                // Index 1 gives ON and any other index gives OFF.
                App_Content.Fun_VGA.ledmode = (combobox_led.SelectedIndex == 1) ? Class_Fun_VGA.LEDMode.ON : Class_Fun_VGA.LEDMode.OFF;

                // OFF disables whichever of the style and extend-LED boxes is visible, shows the
                // center overlay, and locks and resets the color control.
                if (App_Content.Fun_VGA.ledmode == Class_Fun_VGA.LEDMode.OFF)
                {
                    if (combobox_style.Visibility == Visibility.Visible)
                    {
                        combobox_style.IsEnabled = false;
                    }
                    if(combobox_Extend_LED.Visibility == Visibility.Visible)
                    { 
                        combobox_Extend_LED.IsEnabled = false;
                    }

                        Rect_Center_Gray.Visibility = Visibility.Visible;
                    ColorControl.EnableWindow(false);
                    ColorControl.ResetUI();
               
                }
                else
                {
                    if (combobox_style.Visibility == Visibility.Visible)
                    {
                        combobox_style.IsEnabled = true;
                    }

                    if (combobox_Extend_LED.Visibility == Visibility.Visible)
                    {
                        combobox_Extend_LED.IsEnabled = true;
                    }

                    // All-LED mode: with board support, board "7A54" hides the overlay but still
                    // locks the color control, and every other board shows the overlay. Without
                    // board support the overlay is hidden and the card color types decide.
                    if (bClickAllLED)
                    {

                        if (App_Content.Support_MB)
                        {
                            if (sMB_Product == "7A54")
                            {
                                Rect_Center_Gray.Visibility = Visibility.Hidden;

                                ColorControl.EnableWindow(false);
                                ColorControl.ResetUI();
                            }
                            else
                            {
                                Rect_Center_Gray.Visibility = Visibility.Visible;
                            }


                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;

                            // True only when the two cards have different color types among RGB,
                            // Seven and Single. For example, RGB_1 with Single_2 gives a white
                            // current color and a locked control, while RGB_1 with RGB_2 fails
                            // this test and reaches the next branch.
                            if ((bVGAColorRGB_1 && bVGAColorSeven_2) || (bVGAColorRGB_1 && bVGAColorSingle_2) ||
                               (bVGAColorSeven_1 && bVGAColorRGB_2) || ((bVGAColorSeven_1 && bVGAColorSingle_2) || ((bVGAColorSingle_1 && bVGAColorRGB_2) || (bVGAColorSingle_1 && bVGAColorSeven_2))))
                            {
                                Canvas_CurrentColor.Fill = new SolidColorBrush(Colors.White);
                                SetUIColorMode();

                                this.Canvas_Main.Background = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/LED/bg.png")));
                                Canvas_Color.Visibility = Visibility.Hidden;

                                ColorControl.EnableWindow(false);

                            }
                            else if ((bVGAColorRGB_1 || bVGAColorRGB_2))
                            {

                                // At least one card is RGB and the pair is not mixed, so colors
                                // can be picked.
                                ColorControl.EnableWindow(true);
                            }
                            else
                            {
                                // Neither card is RGB, so the color control is locked and reset.
                                ColorControl.EnableWindow(false);
                                ColorControl.ResetUI();


                            }

                        }
                    }
                    else
                    {
                        // Not in all-LED mode: the checked device box picks the rule, with audio
                        // tested first, then extend, then the board list.
                        if ((bool)CheckBox_Audio.IsChecked)
                        {
                            ColorControl.EnableWindow(false);
                            ColorControl.ResetUI();
                        }
                        else if ((bool)CheckBox_Extend.IsChecked)
                        {
                            #region Check

                            // With the eleven-item extend list, indexes 7, 9 and 10 are Meteor,
                            // Rainbow and Lightning. These lock and reset the color control, and
                            // every other index enables it.
                            if(combobox_style .SelectedIndex ==7|| combobox_style.SelectedIndex == 9 || combobox_style.SelectedIndex == 10)
                            {
                                ColorControl.ResetUI();
                                ColorControl.EnableWindow(false);
                            }
                            else
                            {
                                ColorControl.EnableWindow(true);
                            }
                            #endregion
                        }
                        else
                        {
                            // These six boards have an extend LED box. Extend LED index 1 or 2
                            // hides both overlays and, except on "7A38", resets the style to 0.
                            // Any other index shows the center overlay only when the MB box is
                            // checked.
                            if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
                            {
                                if (combobox_Extend_LED.SelectedIndex == 1 || combobox_Extend_LED.SelectedIndex == 2)
                                {

                                    Rect_Center_Gray.Visibility = Visibility.Hidden;

                                    Rect_Down_Gray.Visibility = Visibility.Hidden;
                                    // On "7A38" the style keeps its index, so the following check
                                    // can see index 6 and show the center overlay. On other boards
                                    // the style is already 0 by then, so that check cannot match.
                                    if (sMB_Product != "7A38")
                                    {
                                        combobox_style.SelectedIndex = 0;
                                    }
                                  
                                    if (sMB_Product == "7A38" && combobox_style.SelectedIndex == 6)
                                    {

                                        Rect_Center_Gray.Visibility = Visibility.Visible;
                                    }
                                }
                                else
                                {
                                    if ((bool)CheckBox_MB.IsChecked)
                                    {
                                        Rect_Center_Gray.Visibility = Visibility.Visible;
                                    }
                                    else
                                    {
                                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                                    }
                                }

                                if (combobox_Extend_LED.SelectedIndex == 1 || combobox_Extend_LED.SelectedIndex == 2)
                                {
                                    if (sMB_Product != "7A38")
                                    {
                                        combobox_style.SelectedIndex = 0;
                                    }
                                }

                                // Extend style index 2 shows the lower overlay on every listed
                                // board except "7A38", and any other index hides it.
                                if (combobox_Extend_Style.SelectedIndex == 2)
                                {
                                    if (sMB_Product != "7A38")
                                    {
                                        Rect_Down_Gray.Visibility = Visibility.Visible;
                                    }
                                }
                                else
                                {
                                    Rect_Down_Gray.Visibility = Visibility.Hidden;
                                }

                            }
                            else if ((bool)CheckBox_SLI.IsChecked || (bool)CheckBox_MB.IsChecked)
                            {
                                // With SLI or MB checked the center overlay is shown except on
                                // "7A38". On "7A40" it is then collapsed and the lower overlay
                                // hidden, which overrides this line.
                                if (sMB_Product != "7A38")
                                {
                                    Rect_Center_Gray.Visibility = Visibility.Visible;
                                }

                                if (sMB_Product == "7A40")
                                {
                                    Rect_Down_Gray.Visibility = Visibility.Hidden;
                                    Rect_Center_Gray.Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                // Remaining case: cards "8C94" and "8C95" lock the color control.
                                // Any other card hides the center overlay and enables the control.
                                if (sVGA_Product == "8C94" || sVGA_Product == "8C95")
                                {
                                    ColorControl.EnableWindow(false);
                                }
                                else
                                {
                                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                                    ColorControl.EnableWindow(true);
                                }
                            }
                        }
                    }

                }
            }
            #endregion


            #region combobox_style

            // Style changes mainly decide whether the color control's movable UI is on
            // (SetUI_Move) and whether the rainbow overlay is shown.
            if(((ComboBox)sender).Name=="combobox_style")
            {
                // All-LED mode: with board support the movable UI is always on. Without it, the UI
                // is on for index 0 or when either card is single-color, and off otherwise.
                if (bClickAllLED)
                {
                    if (App_Content.Support_MB)
                    {
                        ColorControl.SetUI_Move(true);
                    }
                    else
                    {
                        if (combobox_style.SelectedIndex == 0)
                        {
                            ColorControl.SetUI_Move(true);
                        }
                        else
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                ColorControl.SetUI_Move(true);
                            }
                            else
                            {
                                ColorControl.SetUI_Move(false);
                            }
                        }
                    }
                }
                else
                {
                    // A checked card with the RGB color type keeps the movable UI only at index 0.
                    if (((bool)CheckBox_GTX1.IsChecked && bVGAColorRGB_1) || ((bool)CheckBox_GTX2.IsChecked && bVGAColorRGB_2))
                    {
                        if (combobox_style.SelectedIndex == 0)
                        {

                            ColorControl.SetUI_Move(true);
                        }
                        else
                        {
                            ColorControl.SetUI_Move(false);
                        }
                    }
                    else
                    {
                        // Extend uses the same index 7, 9 and 10 rule as the LED section.
                        if ((bool)CheckBox_Extend.IsChecked)
                        {
                            if (combobox_style.SelectedIndex == 7|| combobox_style.SelectedIndex == 9 || combobox_style.SelectedIndex == 10)
                            {
                                ColorControl.ResetUI();
                                ColorControl.EnableWindow(false);

                            }
                            else
                            {
                                ColorControl.EnableWindow(true);
                            }
                        }
                        else
                        {
                            // For other devices the movable UI is on, and the rainbow overlay is
                            // visible only at index 0.
                            ColorControl.SetUI_Move(true);
                            if (combobox_style.SelectedIndex == 0)
                            {
                                Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                            }

                        }
                    }

                    // Reached after the branch above, so on the listed boards its Rect_Rainbow_Gray
                    // setting is overridden with Hidden.
                    if ((bool)CheckBox_MB.IsChecked)
                    {
                        if (combobox_style.SelectedIndex == 0)
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }


                        if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A71" || sMB_Product == "7A72" ||
                            sMB_Product == "7A74" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A67" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34" || sMB_Product == "7B07" ||
                            sMB_Product == "7B38" || sMB_Product == "7A40" || sMB_Product == "7B84")
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                }

            }
            #endregion

            #region Extend LED

            // Runs only for the six boards with an extend LED box, whatever the sender. Each block
            // inside checks which box raised the event.
            if(sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
            {
                if(((ComboBox)sender).Name=="combobox_style")
                {
                    // Styles 1 to 4 with the extend LED not at 0 force extend style 0, show the
                    // rainbow overlay, and set Extend_Style. The flag makes the next extend-style
                    // change reset the main style to 0 once.
                    if ((combobox_style.SelectedIndex == 1 || combobox_style.SelectedIndex == 2 || combobox_style.SelectedIndex == 3 || combobox_style.SelectedIndex == 4))
                    {
                        if (combobox_Extend_LED.SelectedIndex != 0)
                        {
                            combobox_Extend_Style.SelectedIndex = 0;
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                            Extend_Style = true;
                        }
                       
                    }


                    // Every board that reaches this point is also in the inner list, so with MB
                    // checked the rainbow overlay always ends Hidden. This overrides the Visible
                    // set at the top of this block and the one set a few lines above.
                    if ((bool)CheckBox_MB.IsChecked)
                    {
       
                        Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A71" || sMB_Product == "7A72" ||
                            sMB_Product == "7A74" || sMB_Product == "B153" || sMB_Product == "7A36" || sMB_Product == "7A67" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34" || sMB_Product == "7B07" ||
                            sMB_Product == "7B38" || sMB_Product == "7B84")
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }

                        // On "7A38" the center overlay follows style index 6: it is visible at 6
                        // and hidden otherwise.
                        if (sMB_Product == "7A38")
                        {
                            if (combobox_style.SelectedIndex == 6)
                            {
                                Rect_Center_Gray.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                Rect_Center_Gray.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                    else
                    {
                        // Without MB checked, the rainbow overlay is visible only at index 0.
                        if (combobox_style.SelectedIndex == 0)
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Rainbow_Gray.Visibility = Visibility.Hidden;
                        }
                    }

                }

                if (((ComboBox)sender).Name == "combobox_Extend_LED")
                {
                    // Same mapping as the main LED box: index 1 gives ON and any other index gives
                    // OFF.
                    App_Content.Fun_VGA.extendledmode = (combobox_Extend_LED.SelectedIndex == 1) ? Class_Fun_VGA.LEDMode.ON : Class_Fun_VGA.LEDMode.OFF;
                    // Index 1 hides both overlays. Any other index resets the extend style to 0
                    // and shows both overlays. In the LED-mode section and the extend-style block,
                    // index 2 is treated like 1, but here it counts as OFF.
                    if(combobox_Extend_LED.SelectedIndex ==1)
                    {
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                        Rect_Down_Gray.Visibility = Visibility.Hidden ;
                    }
                    else
                    {
                        combobox_Extend_Style.SelectedIndex = 0;
                        Rect_Center_Gray.Visibility = Visibility.Visible ;
                        Rect_Down_Gray.Visibility = Visibility.Visible ;
                    }

                }

                if (((ComboBox)sender).Name == "combobox_Extend_Style")
                {
                    // Consumes the flag set by the style block, so the reset of the main style to
                    // 0 happens at most once per setting of the flag.
                    if(Extend_Style)
                    {
                      if( combobox_Extend_LED.SelectedIndex == 1 || combobox_Extend_LED.SelectedIndex == 2)
                        {
                            if (combobox_style.SelectedIndex != 0)
                            {
                                combobox_style.SelectedIndex = 0;
                            }
                        }
                        Extend_Style = false;
                    }

                    // On every listed board except "7A38", extend style index 2 shows the lower
                    // overlay and any other index hides it.
                    if (sMB_Product != "7A38")
                    {
                        if (combobox_Extend_Style.SelectedIndex == 2)
                        {
                            Rect_Down_Gray.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Down_Gray.Visibility = Visibility.Hidden;
                        }
                    }
                }

            }
            #endregion

        }
        #endregion

    }
}
