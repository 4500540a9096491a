/*
 * Handles the main window's buttons and mouse events: dragging, hiding to the tray, closing,
 * showing the information window centred on this one, swapping the Apply button's images, and
 * applying the chosen lighting style and colour. The Apply handler reads the style combo box and
 * the target radio button or check box. It writes the chosen illumination mode into the shared
 * App_Content.Fun_VGA state and mirrors it into the per-slot arrays Window_Combo_LEDMode,
 * Window_Combo_illuminationmode, Window_Combo_Color and LED_ColorR/G/B. It then calls the matching
 * Apply_ method. Slot indices follow the branches below: 0 SLI, 1 GTX1, 2 GTX2, 3 MB, 4 audio, 5
 * extend, 6 MB extend. After each apply, two background threads save the window's settings and the
 * colour control's settings.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : System.Windows.Window
    {
        /// <summary>
        /// Puts the window into a fixed DoubleFlashing state for all devices and applies it. Only
        /// illuminationmode_all, _gtx1 and _gtx2 are changed; the SLI, MB, audio and extend modes
        /// keep whatever values they already held.
        /// </summary>
        private void SetForLineTest()
        {
            // The target and style controls are disabled, and nothing in this method turns them
            // back on, so the user cannot change the target or the style after this call.
            this.RadioButton_AllLED.IsEnabled = false;
            this.RadioButton_EachLED.IsEnabled = false;
            this.CheckBox_GTX1.IsEnabled = false;
            this.CheckBox_GTX2.IsEnabled = false;
            this.CheckBox_SLI.IsEnabled = false;
            this.combobox_led.IsEnabled = false;
            this.combobox_style.IsEnabled = false;

            // The gray centre overlay is shown and the Apply button is disabled, so
            // TextBlock_Apply_MouseLeftButtonUp cannot overwrite the DoubleFlashing setup from the
            // UI.
            Rect_Center_Gray.Visibility = Visibility.Visible;
            TextBlock_Apply.IsEnabled = false;
            this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
            // The window-level "all" fields are copied from the shared state after the three modes
            // are set, so they hold DoubleFlashing rather than the previous style.
            this.Window_Combo_AllLEDMode = this.App_Content.Fun_VGA.ledmode;
            this.Window_Combo_Allilluminationmode = this.App_Content.Fun_VGA.illuminationmode_all;
            int i;
            // Only slots 0 to 3 (SLI, GTX1, GTX2, MB) are filled. The audio, extend and MB-extend
            // slots (4 to 6) keep their earlier mode and colour.
            for (i = 0; i < 4; i++)
            {
                this.Window_Combo_LEDMode[i] = this.App_Content.Fun_VGA.ledmode;
                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_all;
                this.Window_Combo_Color[i] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
            }
            // iSelectedColor is read by the loop above as the colour for every slot before it is
            // reset here. Moving this reset above the loop would store colour 0 in all four slots
            // instead.
            this.iSelectedColor = 0;
            // Apply_All runs only after the shared modes and slot arrays have been filled.
            this.Apply_All();
        }

        /// <summary>
        /// When IsMin is set, the window hides as soon as it has loaded. Nothing here makes the
        /// tray icon visible.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsMin)
            {
                this.Hide();
            }

        }

        /// <summary>
        /// In WPF, DragMove works only while the left mouse button is down, so this handler must
        /// stay attached to a left-button-down event.
        /// </summary>
        private void ThumbTop_Move(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            this.DragMove();
        }



        /// <summary>
        /// The window opens only when it exists and is not already the active window, so a second
        /// click while it has focus does nothing. It is centred on this window. For example, with
        /// Left 100, Width 800 and an information window 400 wide, its Left becomes 100 + (800 -
        /// 400) / 2 = 300; Top is worked out the same way from the heights.
        /// </summary>
        private void Button_Info_Click(object sender, RoutedEventArgs e)
        {
            if (this.App_Content.window_Information != null && !this.App_Content.window_Information.IsActive)
            {
                // Manual startup location makes WPF use the Left and Top values set below instead
                // of placing the window itself.
                this.App_Content.window_Information.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                this.App_Content.window_Information.Left = this.Left + (this.Width - this.App_Content.window_Information.Width) / 2.0;
                this.App_Content.window_Information.Top = this.Top + (this.Height - this.App_Content.window_Information.Height) / 2.0;
                this.App_Content.window_Information.Show();
                this.App_Content.window_Information.Activate();
                // bInformationOpen records that the information window was opened from here.
                this.App_Content.bInformationOpen = true;
            }
        }

        /// <summary>
        /// Both windows are hidden rather than closed, so they can be shown again later, and the
        /// tray icon becomes the way back. Unlike Button_Info_Click, this reads window_Information
        /// without a null test, so that window must exist.
        /// </summary>
        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = System.Windows.Visibility.Hidden;
            this.App_Content.window_Information.Visibility = System.Windows.Visibility.Hidden;
            this.App_Content.notifyIcon.Visible = true;
        }

        /// <summary>
        /// Public so it can also be called from outside this window. It hides the UI and the tray
        /// icon, runs CloseFunction, and then ends the whole process with exit code 0.
        /// </summary>
        public void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before any other work, so a second call, including one made while
            // CloseFunction is still running, returns at once.
            if (this.bClosed) return;
            this.bClosed = true;

            this.Visibility = System.Windows.Visibility.Hidden;
            this.App_Content.window_Information.Visibility = System.Windows.Visibility.Hidden;
            // The tray icon is hidden before the process exits. A visible NotifyIcon otherwise
            // stays in the notification area until that area is repainted.
            this.App_Content.notifyIcon.Visible = false;

            this.CloseFunction();

            // Environment.Exit ends the process here, so code placed after this call in the method
            // never runs.
            System.Environment.Exit(0);
        }

        private void SetUIBtnStatus(TextBlock sTextBlock, string sImage)
        {
            System.Windows.Media.ImageSource imageSource = null;
            imageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Images/" + sImage));
            sTextBlock.Background = new System.Windows.Media.ImageBrush(imageSource);
        }

        /// <summary>
        /// The image folder is the ToString of Window_Current_ColorMode, so each colour mode needs
        /// its own apply_over, apply_default and apply_down images. Enter, leave, down and up swap
        /// between these three states.
        /// </summary>
        private void TextBlock_Apply_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.SetUIBtnStatus((TextBlock)sender, this.Window_Current_ColorMode.ToString() + "/apply_over.png");
        }

        private void TextBlock_Apply_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.SetUIBtnStatus((TextBlock)sender, this.Window_Current_ColorMode.ToString() + "/apply_default.png");
        }

        private void TextBlock_Apply_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.SetUIBtnStatus((TextBlock)sender, this.Window_Current_ColorMode.ToString() + "/apply_down.png");
        }

        /// <summary>
        /// On release, the previewed colour becomes the current colour and the button returns to
        /// its default image. The selected style is then applied to every device when
        /// RadioButton_AllLED is checked. Otherwise it goes to the first checked box in the order
        /// GTX1, GTX2, SLI, MB, Audio, Extend; the else-if chain means only one device changes per
        /// click. Both paths end by starting the save threads.
        /// </summary>
        private void TextBlock_Apply_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            this.Canvas_CurrentColor.Fill = this.Canvas_SelectColor.Fill;
            this.vgaMutex = false;
            this.SetUIBtnStatus((TextBlock)sender, this.Window_Current_ColorMode.ToString() + "/apply_default.png");
            if (this.RadioButton_AllLED.IsChecked == true)
            {
				// bNoSingleType is reset for every all-devices apply and set again only when the
				// style is Music (index 5).
				this.bNoSingleType = false;
                // Maps the style index to a mode: 0 NoAnimation, 1 Breathing, 2 Flashing, 3
                // DoubleFlashing, 4 Random, 5 Music. Any other index, such as -1 when nothing is
                // selected, leaves all seven modes unchanged. illuminationmode_mb_extend is not
                // written in this path.
                switch (this.combobox_style.SelectedIndex)
                {
                    case 0:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.NoAnimation;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.NoAnimation;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.NoAnimation;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.NoAnimation;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.NoAnimation;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                        break;
                    case 1:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Breathing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                        break;
                    case 2:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Flashing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                        break;
                    case 3:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        break;
                    case 4:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Random;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Random;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Random;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Random;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Random;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Random;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Random;
                        break;
                    case 5:
                        this.App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Music;
                        this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Music;
                        this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Music;
                        this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Music;
                        this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;//MB
                        this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Music;
                        this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Music;
                        this.bNoSingleType = true;
                        break;
                }
                // The shared "all" mode is mirrored into slots 0 to 5. Slot 6 (MB extend) is left
                // untouched by the all-devices path.
                this.Window_Combo_AllLEDMode = this.App_Content.Fun_VGA.ledmode;
                this.Window_Combo_Allilluminationmode = this.App_Content.Fun_VGA.illuminationmode_all;
                int i;
                for (i = 0; i < 6; i++)
                {
                    this.Window_Combo_LEDMode[i] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_all;
                    this.Window_Combo_Color[i] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                }

                // SetNewToCurrentColor is called before the channels are read, so GetCurrentColor
                // returns the newly chosen colour. Slots 0 to 2 store a scaled value, channel / 8
                // + 1. With integer values, 255 gives 31 + 1 = 32, 128 gives 17, and 0 gives 1.
                this.ColorControl.SetNewToCurrentColor();
                for (i = 0; i < 3; i++)
                {
                    this.LED_ColorR[i] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorR[i] = this.LED_ColorR[i] / 8 + 1;
                    this.LED_ColorG[i] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorG[i] = this.LED_ColorG[i] / 8 + 1;
                    this.LED_ColorB[i] = this.ColorControl.GetCurrentColor("b");
                    this.LED_ColorB[i] = this.LED_ColorB[i] / 8 + 1;
                }

                // Slots 3 to 5 store the channel values exactly as GetCurrentColor returns them,
                // without the / 8 + 1 scaling used for slots 0 to 2.
                for (i = 3; i < 6; i++)
                {
                    this.LED_ColorR[i] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[i] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[i] = this.ColorControl.GetCurrentColor("b");
                }
                this.Apply_All();
            }
            else
            {
                // Before a single device is changed, the all-devices initialisation flag is
                // cleared and the all-devices timer thread, if one was started, is stopped.
                int i;
                this.App_Content.Fun_VGA.Init_Control_Illumination_All = false;
                if (this.Thread_TimerAll != null) this.Thread_TimerAll.Abort();






                // GTX1 uses slot 1 and the same index-to-mode mapping as the all-devices path. An
                // unmapped index keeps the previous gtx1 mode. Its colour is scaled with / 8 + 1
                // before Apply_GTX1 runs.
                if (this.CheckBox_GTX1.IsChecked == true)
                {
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            this.App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Music;
                            break;
                    }
                    this.Window_Combo_LEDMode[1] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[1] = this.App_Content.Fun_VGA.illuminationmode_gtx1;
                    this.Window_Combo_Color[1] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[1] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorR[1] = this.LED_ColorR[1] / 8 + 1;
                    this.LED_ColorG[1] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorG[1] = this.LED_ColorG[1] / 8 + 1;
                    this.LED_ColorB[1] = this.ColorControl.GetCurrentColor("b");
                    this.LED_ColorB[1] = this.LED_ColorB[1] / 8 + 1;

                    this.Apply_GTX1();
                }
                else if (this.CheckBox_GTX2.IsChecked == true)
                {
                    // GTX2 mirrors the GTX1 branch but writes to slot 2 and illuminationmode_gtx2,
                    // and finishes with Apply_GTX2.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            this.App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Music;
                            break;
                    }
                    this.Window_Combo_LEDMode[2] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[2] = this.App_Content.Fun_VGA.illuminationmode_gtx2;
                    this.Window_Combo_Color[2] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[2] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorR[2] = this.LED_ColorR[2] / 8 + 1;
                    this.LED_ColorG[2] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorG[2] = this.LED_ColorG[2] / 8 + 1;
                    this.LED_ColorB[2] = this.ColorControl.GetCurrentColor("b");
                    this.LED_ColorB[2] = this.LED_ColorB[2] / 8 + 1;

                    this.Apply_GTX2();
                }
                else if (this.CheckBox_SLI.IsChecked == true)
                {
                    // SLI accepts only indices 0 to 4; index 5 keeps the previous SLI mode. This
                    // branch records only the LED mode and illumination mode in slot 0.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Random;
                            break;
                    }
                    this.Window_Combo_LEDMode[0] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[0] = this.App_Content.Fun_VGA.illuminationmode_sli;
                }
                else if (this.CheckBox_MB.IsChecked == true)
                {
                    // Indices 0 to 4 set the MB mode and the MB-extend mode to the same value. The
                    // board-specific checks below can then override one or both.
                    switch (this.combobox_style.SelectedIndex) //MB
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
                            this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;
                            this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;
                            this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Random;
                            this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Random;
                            break;
					}

					// For this product code only, style indices 5 and 6 set Music and
					// CPUTemperature on both MB modes. For other boards these indices are not
					// handled by the switch above.
					if (this.sMB_Product == "7A38")
                    {
						int extendMode = this.combobox_style.SelectedIndex;
						switch (extendMode)
						{
							case 5:
								this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;
								this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Music;
								break;
							case 6:
								this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.CPUTemperature;
								this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.CPUTemperature;
								break;
						}
                    }



					// For these product codes, the separate extend combo box runs after the style
					// switch and so takes precedence. Index 1 gives MB NoAnimation with MB-extend
					// Music, and index 2 gives MB NoAnimation with CPUTemperature. For example,
					// style Breathing with extend index 1 ends as MB NoAnimation, MB-extend Music.
					// Index 0 keeps the values set from the main combo.
					if (this.sMB_Product == "7A59" || this.sMB_Product == "7A70" || this.sMB_Product == "7A33" || this.sMB_Product == "7A76" ||
						 this.sMB_Product == "7A34" || this.sMB_Product == "7A76")
					{
						int extendMode = this.combobox_Extend_Style.SelectedIndex;
						switch (extendMode)
						{
							case 1:
								this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
								this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Music;
								break;
							case 2:
								this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
								this.App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.CPUTemperature;
								break;
						}
					}
					else if (this.sMB_Product == "7A40")
					{
						// For this product code, style index 5 sets Music on the MB mode only; the
						// MB-extend mode keeps its value from above.
						int extendMode = this.combobox_style.SelectedIndex;
						switch (extendMode)
						{
							case 5:
								this.App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;
								break;
						}
					}


					// The MB result fills two slots: slot 3 from illuminationmode_mb, and slot 6
					// from illuminationmode_mb_extend. Both receive the same selected colour,
					// scaled with / 8 + 1.
					this.Window_Combo_LEDMode[3] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[3] = this.App_Content.Fun_VGA.illuminationmode_mb;
                    this.Window_Combo_Color[3] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[3] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorR[3] = this.LED_ColorR[3] / 8 + 1;
                    this.LED_ColorG[3] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorG[3] = this.LED_ColorG[3] / 8 + 1;
                    this.LED_ColorB[3] = this.ColorControl.GetCurrentColor("b");
                    this.LED_ColorB[3] = this.LED_ColorB[3] / 8 + 1;
                    // Slot 6 takes extendledmode rather than ledmode, unlike every other slot.
                    this.Window_Combo_LEDMode[6] = this.App_Content.Fun_VGA.extendledmode; //MB
                    this.Window_Combo_illuminationmode[6] = this.App_Content.Fun_VGA.illuminationmode_mb_extend;
                    this.Window_Combo_Color[6] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[6] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorR[6] = this.LED_ColorR[6] / 8 + 1;
                    this.LED_ColorG[6] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorG[6] = this.LED_ColorG[6] / 8 + 1;
                    this.LED_ColorB[6] = this.ColorControl.GetCurrentColor("b");
                    this.LED_ColorB[6] = this.LED_ColorB[6] / 8 + 1;
                    // Both music colour selections follow the colour picked for this MB apply.
                    this.Extend_Music_iSelectedColor = this.iSelectedColor;
                    this.Music_iSelectedColor = this.iSelectedColor;

					// This list also includes "7A38", which the extend-combo check above does not.
					// For every listed board, the window-level extend fields are filled and both
					// Apply_MB and Apply_MB_Extend run; any other board runs only Apply_MB.
					if (this.sMB_Product == "7A59" || this.sMB_Product == "7A70" || this.sMB_Product == "7A33" || this.sMB_Product == "7A38" || this.sMB_Product == "7A76" || this.sMB_Product == "7A34" || this.sMB_Product == "7A76")
					{
						this.Window_Combo_ExtendLEDMode = this.App_Content.Fun_VGA.extendledmode;
						this.Window_Combo_Extendilluminationmode = this.App_Content.Fun_VGA.illuminationmode_mb_extend;
						this.Apply_MB();
						this.Apply_MB_Extend();
					}
					else
					{
						this.Apply_MB();
					}

				}
                else if (this.CheckBox_Audio.IsChecked == true)
                {
                    // Audio uses slot 4. For Music, slots 4 and 5 also get the audio mode and pure
                    // red (255, 0, 0). Slot 4's colour is then overwritten by the current colour
                    // after the switch, so only slot 5 keeps the red.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            this.App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Music;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_audio;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            break;
                    }
                    // Audio stores the raw channel values in slot 4 without the / 8 + 1 scaling
                    // used for the GPU and MB slots.
                    this.Window_Combo_LEDMode[4] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[4] = this.App_Content.Fun_VGA.illuminationmode_audio;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[4] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[4] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[4] = this.ColorControl.GetCurrentColor("b");
                    this.Apply_Audio();
                }
                else if (this.CheckBox_Extend.IsChecked == true)
                {
                    // Extend uses slot 5 and has more styles. Indices 5 to 8 (Music, Marquee,
                    // Meteor, Stack) also copy the mode to the audio mode and set slots 4 and 5 to
                    // red. Index 9 (Rainbow) does the same except for the audio copy, and index 10
                    // (Lightning) sets only the extend mode. Slot 5's colour is overwritten by the
                    // current colour after the switch, so only slot 4 keeps (255, 0, 0).
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Music;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            // The audio mode follows the extend mode, so the two devices share one
                            // animation after this apply.
                            this.App_Content.Fun_VGA.illuminationmode_audio = this.App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 6:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Marquee;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            this.App_Content.Fun_VGA.illuminationmode_audio = this.App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 7:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Meteor;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            this.App_Content.Fun_VGA.illuminationmode_audio = this.App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 8:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Stack;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            this.App_Content.Fun_VGA.illuminationmode_audio = this.App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 9:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Rainbow;
                            this.bNoSingleType = true;
                            for (i = 4; i < 6; i++)
                            {
                                this.Window_Combo_illuminationmode[i] = this.App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[i] = 255;
                                this.LED_ColorG[i] = 0;
                                this.LED_ColorB[i] = 0;
                            }
                            break;
                        case 10:
                            this.App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Lightning;
                            break;
                    }
                    // The extend slot stores raw channel values, like the audio slot.
                    this.Window_Combo_LEDMode[5] = this.App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[5] = this.App_Content.Fun_VGA.illuminationmode_extend;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[5] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[5] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[5] = this.ColorControl.GetCurrentColor("b");



                    this.Apply_Extend();
                }
            }

            // Both save threads start on every apply, whichever branch ran. Neither is joined, so
            // the handler returns before saving finishes, and the two saves run at the same time
            // as each other.
            System.Threading.Thread thread;
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(SaveData));
            thread.Start();
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(ColorControl.SaveData));
            thread.Start();
        }
    }
}
