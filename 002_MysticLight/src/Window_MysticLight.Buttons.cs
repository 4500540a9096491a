using System;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        #region ---Function declare---

        private void SetForLineTest()
        {
            RadioButton_AllLED.IsEnabled =false;
            RadioButton_EachLED.IsEnabled =false;
            CheckBox_GTX1.IsEnabled =false;
            CheckBox_GTX2.IsEnabled =false;
            CheckBox_SLI.IsEnabled =false;
            combobox_led.IsEnabled =false;
            combobox_style.IsEnabled = false;
            Rect_Center_Gray.Visibility = System.Windows.Visibility.Visible;
            TextBlock_Apply.IsEnabled = false;

            App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;

            Window_Combo_AllLEDMode = App_Content.Fun_VGA.ledmode;
            Window_Combo_Allilluminationmode = App_Content.Fun_VGA.illuminationmode_all;

            for (int i = 0; i < 4; i++)
            {
                Window_Combo_LEDMode[i] =  App_Content.Fun_VGA.ledmode;
                Window_Combo_illuminationmode[i] = App_Content.Fun_VGA.illuminationmode_all;
                // Each color slot takes the current iSelectedColor as a ColorMode, so this must
                // run before the colour is reset below.
                Window_Combo_Color[i] = (Class_Fun_VGA.ColorMode)iSelectedColor;
            }
            iSelectedColor = 0;
            // The combo state above is set first so that Apply_All sends the double-flash pattern
            // to all four slots.
            Apply_All();

        }


        #endregion

    }
}

#region ---UI Controller---

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (IsMin)
            {
                Hide();
            }
        }

        private void ThumbTop_Move(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #region ---[Button]---

        private void Button_Info_Click(object sender, RoutedEventArgs e)
        {
            if (App_Content.window_Information != null)
            {
                // Only an inactive window is moved and shown, so an open one keeps its place.
                if (!App_Content.window_Information.IsActive)
                {
                    App_Content.window_Information.WindowStartupLocation = WindowStartupLocation.Manual;

                    // Centers the information window on this one. For example, Left 100, Width 800
                    // and an info width of 400 give Left 300.
                    App_Content.window_Information.Left = this.Left + (this.Width - App_Content.window_Information.Width) / 2;
                    App_Content.window_Information.Top = this.Top + (this.Height - App_Content.window_Information.Height) / 2;
                    App_Content.window_Information.Show();
                    App_Content.window_Information.Activate();
                    App_Content.bInformationOpen = true;
                }
            }
        }

        private void Button_Min_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
            // The information window is hidden too, so nothing stays on screen while only the tray
            // icon shows.
            App_Content.window_Information.Visibility = Visibility.Hidden;

            App_Content.notifyIcon.Visible = true;
        }

        public void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            // Set before any other step so a second close request returns at once and the exit
            // steps run only once.
            if (bClosed)
            {
                return;
            }
            bClosed = true;

            this.Visibility = Visibility.Hidden;
            App_Content.window_Information.Visibility = Visibility.Hidden;
            App_Content.notifyIcon.Visible = false;
            //Close LED function for reload
            if (this.sMB_Product == "7A54")
            {
                CloseFunction();
                App_Content.Fun_MB.SetKeepV2();
            }

            if (this.sMB_Product != "7A54")
            {
                string strCurrPath = CRegistry.GetKeyValue("", "WorkDir");
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                startInfo.FileName = strCurrPath + @"\LED_Keeper.exe";
                System.Diagnostics.Process.Start(startInfo);
            }
            // Ends the process at once, whatever other windows are still open.
            System.Environment.Exit(0);
        }

        private void SetUIBtnStatus(TextBlock sTextBlock, string sImage)
        {
            ImageSource imgsrc = null;

            imgsrc = new BitmapImage(new Uri("pack://application:,,," + "/Images/" + sImage));
            sTextBlock.Background = new ImageBrush(imgsrc);
        }

        private void TextBlock_Apply_MouseEnter(object sender, MouseEventArgs e)
        {
            // Each color mode has its own image folder, named by its ToString value.
            SetUIBtnStatus((TextBlock)sender, Window_Current_ColorMode.ToString() + "/apply_over.png");
        }

        private void TextBlock_Apply_MouseLeave(object sender, MouseEventArgs e)
        {
            SetUIBtnStatus((TextBlock)sender, Window_Current_ColorMode.ToString() + "/apply_default.png");
        }

        private void TextBlock_Apply_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetUIBtnStatus((TextBlock)sender, Window_Current_ColorMode.ToString() + "/apply_down.png");
        }
        #endregion

    }
}
#endregion
