/*
 * Drives the lighting effects and the colour theme of the main window. SetUIColorMode reads the
 * colour shown in Canvas_CurrentColor, turns it into a ColorMode and restyles the controls to
 * match. The IlluminationMonitor methods are endless polling loops, one per lighting target, plus
 * one that samples the audio level into iMusicVolume. Each pass may pick a random mode and then
 * calls the Breathing, Flashing and DoubleFlashing writers in turn. The writers share state: the
 * illuminationmode_* values on App_Content.Fun_VGA, the LED_Color arrays, the colour indexes and
 * the vgaMutex flag. A breathing writer holds its thread for seconds, so that pass lasts as long
 * as the effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Interop;
using System.Windows.Forms;
using CoreAudioApi;
using uint8 = System.Byte;
using uint16 = System.UInt16;
using uint32 = System.UInt32;
using int32 = System.Int32;


namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        #region SetUIColorMode
        /// <summary>
        /// Must run on the UI thread, because it reads and restyles WPF controls. The mode chosen
        /// here names the image folder and the suffix of every style key below, so each ColorMode
        /// name needs matching resources.
        /// </summary>
        private void SetUIColorMode()
        {
            // Fill.ToString() of a SolidColorBrush gives the same #AARRGGBB text as
            // Color.ToString(), which is why the branches compare strings. For example, pure red
            // gives #FFFF0000 on both sides. A fill must match exactly, alpha included.
            string colors = Canvas_CurrentColor.Fill.ToString();

            if (colors == Colors.Red.ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Red;
                // The text colour is chosen per branch and need not equal the swatch colour. Red
                // uses 255,71,71 for the text.
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(255, 71, 71));
            }
            else if (colors == Color.FromRgb(255, 240, 0).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(255, 241, 0));
            }
            else if (colors == Color.FromRgb(0, 212, 22).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Green;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(0, 212, 22));
            }
            else if (colors == Color.FromRgb(0, 138, 255).ToString())
            {
                // Indigo and Blue use the same text colour, 51,176,255, though their swatch
                // colours differ.
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(51, 176, 255));
            }
            else if (colors == Color.FromRgb(24, 6, 255).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Blue;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(51, 176, 255));
            }
            else if (colors == Color.FromRgb(132, 0, 255).ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Purple;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(189, 118, 255));
            }
            else if (colors == Colors.White.ToString())
            {
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.White;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }
            else
            {
                // Reached by any fill that matches none of the seven colours above, including a
                // brush that is not a SolidColorBrush.
                Window_Current_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
                TextBlock_New.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            // Only these motherboard product strings get the large LED background from the current
            // mode's image folder. For any other board the background is left as it was.
            if (sMB_Product == "99999999" || sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product=="7A54")
            {
                Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/" + Window_Current_ColorMode.ToString() + "/bg_LED_big.png")));
            }
            // Runs after the motherboard check, so it wins. With no supported motherboard, exactly
            // one supported graphics card and product 3250, 3251 or 3252, the Yellow background is
            // used whatever the colour mode.
            if (App_Content.Support_MB == false && App_Content.Fun_VGA.List_Support_Index.Count == 1)
            {
                if (sVGA_Product == "3250" || sVGA_Product == "3251" || sVGA_Product == "3252" )
                {
                    Canvas_Main.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Images/Yellow/bg_LED_big.png")));
                }
            }
            

            // Style keys are built from the mode name; Green gives Style_RadioButton_AllLED_Green.
            // A key missing from this.Resources makes the lookup return null, and the as cast
            // keeps it null, which clears the control's style.
            RadioButton_AllLED.Style = this.Resources["Style_RadioButton_AllLED_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_EachLED.Style = this.Resources["Style_RadioButton_EachLED_" + Window_Current_ColorMode.ToString()] as Style;


            // Both GPU check boxes share one style key. SLI has its own key.
            CheckBox_GTX1.Style = this.Resources["Style_CheckBox_GTX_" + Window_Current_ColorMode.ToString()] as Style;
            CheckBox_GTX2.Style = this.Resources["Style_CheckBox_GTX_" + Window_Current_ColorMode.ToString()] as Style;
            CheckBox_SLI.Style = this.Resources["Style_CheckBox_SLI_" + Window_Current_ColorMode.ToString()] as Style;


            // All eight colour radio buttons take the same style for the current mode.
            RadioButton_Color1.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color2.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color3.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color4.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color5.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color6.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color7.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;
            RadioButton_Color8.Style = this.Resources["Style_RadioButton_Color_" + Window_Current_ColorMode.ToString()] as Style;

            // Rotation uses the White combo box styles. Every other mode builds its keys from its
            // name, so Purple gives ComboBoxPurple and ComboBoxItemPurple.
            if (Window_Current_ColorMode.ToString() == "Rotation")
            {
                combobox_led.Style = this.Resources["ComboBoxWhite"] as Style; ;
                combobox_led.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style; ;

                combobox_style.Style = this.Resources["ComboBoxWhite"] as Style; ;
                combobox_style.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style; ;

                combobox_Extend_LED.Style = this.Resources["ComboBoxWhite"] as Style; ;
                combobox_Extend_LED.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style; ;

                combobox_Extend_Style.Style = this.Resources["ComboBoxWhite"] as Style;
                combobox_Extend_Style.ItemContainerStyle = this.Resources["ComboBoxItemWhite"] as Style;
            }
            else
            {
                combobox_led.Style = this.Resources["ComboBox" + Window_Current_ColorMode.ToString()] as Style; ;
                combobox_led.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode.ToString()] as Style; ;

                combobox_style.Style = this.Resources["ComboBox" + Window_Current_ColorMode.ToString()] as Style; ;
                combobox_style.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode.ToString()] as Style; ;

                combobox_Extend_LED.Style = this.Resources["ComboBox" + Window_Current_ColorMode.ToString()] as Style; ;
                combobox_Extend_LED.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode.ToString()] as Style; ;

                combobox_Extend_Style.Style = this.Resources["ComboBox" + Window_Current_ColorMode.ToString()] as Style;
                combobox_Extend_Style.ItemContainerStyle = this.Resources["ComboBoxItem" + Window_Current_ColorMode.ToString()] as Style;
            }
        }

        #endregion



        #region Thread_IlluminationMonitorAll
        /// <summary>
        /// Lighting loop for all targets together. It never returns, so it needs its own thread.
        /// The Fun_VGA and Init_Control_Illumination_All checks are made on every pass, so work
        /// starts as soon as both are ready.
        /// </summary>
        public void IlluminationMonitorAll()
        {
            while (true)
            {
                // A null Fun_VGA skips this pass, and the loop checks again 10 ms later.
                if (App_Content.Fun_VGA != null)
                {
                    if (App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        if (bRandomAll)
                        {
                            // Random.Next(1, 4) returns 1, 2 or 3, so every case below can be
                            // reached and no default is needed. A new mode is drawn on every pass.
                            int rand = crandom.Next(1, 4);
                            switch (rand)
                            {
                                case 1:
                                    App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Breathing;
                                    break;
                                case 2:
                                    App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Flashing;
                                    break;
                                case 3:
                                    App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                    break;
                            }
                        }
                        // Called in a fixed order. Breathing_All acts only when
                        // illuminationmode_all is Breathing. When it does, it blocks this thread
                        // for seconds before the next two writers run.
                        Breathing_All();
                        Flashing_All();
                        DoubleFlashing_All();

                        // Music_All is reached only while at least one card uses single-colour
                        // control.
                        if (bVGAColorSingle_1 || bVGAColorSingle_2)
                        {
                            Music_All();
                        }
                    }
                }
                // Joining the current thread cannot finish, so this always waits the full 10 ms
                // between passes.
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorMusic
        /// <summary>
        /// Keeps iMusicVolume at the default playback device's peak level, on a scale of 0 to 100.
        /// Until a device is found, and after a read fails, the lookup is retried every pass.
        /// </summary>
        public void IlluminationMonitorMusic()
        {
            try
            {
                CoreAudioApi.MMDeviceEnumerator deviceEnum = new CoreAudioApi.MMDeviceEnumerator();
                // First attempt to get the default render endpoint for the multimedia role. A
                // failure leaves SelectedDevice null, and the loop below then takes over the
                // lookup.
                SelectedDevice = deviceEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
            }
            catch
            {

                SelectedDevice = null;
            }

            while (true)
            {
                if (SelectedDevice == null)
                {
                    try
                    {
                        CoreAudioApi.MMDeviceEnumerator deviceEnum = new CoreAudioApi.MMDeviceEnumerator();
                        SelectedDevice = deviceEnum.GetDefaultAudioEndpoint(EDataFlow.eRender, ERole.eMultimedia);
                    }
                    catch
                    {
                        SelectedDevice = null;
                    }
                }
                else
                {
                    try
                    {
                        // While the device is muted, iMusicVolume keeps its last value instead of
                        // dropping to 0.
                        if (SelectedDevice.AudioEndpointVolume.Mute != true)
                        {
                            // MasterPeakValue is a fraction from 0 to 1. For example, 0.437 × 100
                            // = 43.7, which Convert.ToInt32 rounds to 44; exact halves round to
                            // the even neighbour.
                            iMusicVolume = Convert.ToInt32(SelectedDevice.AudioMeterInformation.MasterPeakValue * 100f);
                        }
                    }
                    catch
                    {
                        // The device is gone or has changed; the next pass looks up the default
                        // device again.
                        SelectedDevice = null;
                    }
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorGTX1
        /// <summary>
        /// Lighting loop for the first graphics card. Unlike the all-targets loop, it reads
        /// App_Content.Fun_VGA without a null check, so Fun_VGA must be set before this thread
        /// starts.
        /// </summary>
        public void IlluminationMonitorGTX1()
        {

            while (true)
            {
                if (bRandomGTX1)
                {
                    int rand = crandom.Next(1, 4);
                    switch (rand)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                }
                if (bRandomColorGTX1)
                {
                    // Steps through m_colorList indexes 0 to 6, one per pass, and wraps to 0 after
                    // 6. So m_colorList needs at least seven entries, and the colour is taken
                    // before the counter moves.
                    iColorGTX1 = m_colorList[iColorGTX1Count];
                    iColorGTX1Count++;
                    if (iColorGTX1Count > 6)
                    {
                        iColorGTX1Count = 0;
                    }
                }
                if (bRGBRandomColorGTX1)
                {
                    // Slot 1 of the LED_Color arrays belongs to card 1. Its RGB colour changes
                    // only while iMusicGTX1_Count is 0, so the current colour stays in place while
                    // that counter is non-zero.
                    if (iMusicGTX1_Count == 0)
                    {
                        LED_ColorR[1] = colorListR[iRGBColorGTX1Count];
                        LED_ColorG[1] = colorListG[iRGBColorGTX1Count];
                        LED_ColorB[1] = colorListB[iRGBColorGTX1Count];
                    }
                }
                // Each writer tests illuminationmode_gtx1 itself. Breathing_GTX1 sends the colour
                // chosen above, in iColorGTX1 or in slot 1.
                Breathing_GTX1();
                Flashing_GTX1();
                DoubleFlashing_GTX1();
                if (bVGAColorRGB_1 || bVGAColorSingle_1)
                {
                    Music_GTX1();
                }
                // The RGB index moves on only after the writers have used it, and under the same
                // iMusicGTX1_Count == 0 condition as the copy above, so the copy and the index
                // stay in step. For example, entry 3 is shown, then entry 4 is copied on the next
                // pass, and the index wraps after 6.
                if (bRGBRandomColorGTX1)
                {
                    if (iMusicGTX1_Count == 0)
                    {
                        iRGBColorGTX1Count++;
                        if (iRGBColorGTX1Count > 6)
                        {
                            iRGBColorGTX1Count = 0;
                        }
                    }
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorGTX2
        /// <summary>
        /// Same pass as the first card's loop, but for card 2. It uses illuminationmode_gtx2,
        /// iColorGTX2, iRGBColorGTX2Count and slot 2 of the LED_Color arrays, so the two cards keep
        /// separate colour positions. Like the first card's loop, it needs Fun_VGA set before it
        /// starts.
        /// </summary>
        public void IlluminationMonitorGTX2()
        {
            while (true)
            {
                if (bRandomGTX2)
                {
                    int rand = crandom.Next(1, 4);
                    switch (rand)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                }

                if (bRandomColorGTX2)
                {
                    iColorGTX2 = m_colorList[iColorGTX2Count];
                    iColorGTX2Count++;
                    if (iColorGTX2Count > 6)
                    {
                        iColorGTX2Count = 0;
                    }
                }

                if (bRGBRandomColorGTX2)
                {
                    if (iMusicGTX2_Count == 0)
                    {
                        // Slot 2 of LED_ColorR, LED_ColorG and LED_ColorB is the one
                        // Breathing_GTX2 sends for the second card.
                        LED_ColorR[2] = colorListR[iRGBColorGTX2Count];
                        LED_ColorG[2] = colorListG[iRGBColorGTX2Count];
                        LED_ColorB[2] = colorListB[iRGBColorGTX2Count];
                    }
                }
                Breathing_GTX2();
                Flashing_GTX2();
                DoubleFlashing_GTX2();
                if (bVGAColorRGB_2 || bVGAColorSingle_2)
                {
                    Music_GTX2();
                }
                if (bRGBRandomColorGTX2)
                {
                    if (iMusicGTX2_Count == 0)
                    {
                        // Wraps after index 6, so colorListR, colorListG and colorListB each need
                        // at least seven entries.
                        iRGBColorGTX2Count++;
                        if (iRGBColorGTX2Count > 6)
                        {
                            iRGBColorGTX2Count = 0;
                        }
                    }
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorSLI
        /// <summary>
        /// SLI loop: a random mode choice, then the three writers. It does no colour handling and
        /// does not check Fun_VGA for null.
        /// </summary>
        public void IlluminationMonitorSLI()
        {
            while (true)
            {
                if (bRandomSLI)
                {
                    int rand = crandom.Next(1, 4);
                    switch (rand)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                }
                Breathing_SLI();
                Flashing_SLI();
                DoubleFlashing_SLI();
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorMB
        /// <summary>
        /// Motherboard loop. Its 300 ms pause is longer than the 10 ms used by the other loops.
        /// </summary>
        public void IlluminationMonitorMB()
        {
            while (true)
            {
                if (bRandomMB)
                {
                    int rand = crandom.Next(1, 4);
                    switch (rand)
                    {
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                    }
                }
                // On this product iSelectedColor works as a bit mask: 1 selects the Mystic zone,
                // 2 the middle zone and 4 the second zone. For example, 5 lights Mystic and the
                // second zone. A 0 or anything above 7 sends all three as 0.
                if (sMB_Product == "7A38")
                {
                    int iMystic = 0;
                    int iMid = 0;
                    int iTwo = 0;
                    if (iSelectedColor == 1)
                    {
                        iMystic = 15;
                    }
                    if (iSelectedColor == 3)
                    {
                        iMystic = 15;
                        iMid = 15;
                    }
                    if (iSelectedColor == 2)
                    {
                        iMid = 15;
                    }
                    if (iSelectedColor == 6)
                    {
                        iMid = 15;
                        iTwo = 15;
                    }
                    if (iSelectedColor == 4)
                    {
                        iTwo = 15;
                    }
                    if (iSelectedColor == 5)
                    {
                        iMystic = 15;
                        iTwo = 15;
                    }
                    if (iSelectedColor == 7)
                    {
                        iMystic = 15;
                        iMid = 15;
                        iTwo = 15;
                    }
                    // Sent for board 7A38 on every pass, before the effect writers and whatever
                    // the mode. A selected zone gets 15 and an unselected one 0.
                    App_Content.Fun_MB.SetColorMode(iMystic, iMid, iTwo);
                }
                Breathing_MB();
                Flashing_MB();
                DoubleFlashing_MB();
                // 300 ms between motherboard passes, on top of any time a writer held the thread.
                Thread.CurrentThread.Join(300);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorMBExtend
        /// <summary>
        /// Extension loop for motherboards. The six listed products get both the music and the CPU
        /// temperature updates on each pass. 7A40 gets only Music_MB, and any other product only
        /// waits.
        /// </summary>
        public void IlluminationMonitorMBExtend()
        {
            while (true)
            {
                if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product=="7A76" || sMB_Product == "7A34")
                {

                    Music_MB_Extend();
                    CPUTemperature_MB_Extend();
                }
                else if(sMB_Product == "7A40")
                {
                    Music_MB();
                }
                
                // Extra waits by mode: Music adds 90 ms and CPUTemperature adds 990 ms to the base
                // 10 ms, giving passes of about 100 ms and 1000 ms. The mode is read from Fun_VGA
                // for every product.
                if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Music)
                {
                    Thread.CurrentThread.Join(90);
                }
                if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.CPUTemperature)
                {
                    Thread.CurrentThread.Join(990);
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorAudio
        /// <summary>
        /// Audio-zone loop. The writers sit inside the bRandomAudio check, so they run only while
        /// random mode is on; otherwise the loop only waits. It checks Fun_MB for null, but the
        /// mode itself is stored on Fun_VGA.
        /// </summary>
        public void IlluminationMonitorAudio()
        {
            while (true)
            {
                if (App_Content.Fun_MB != null)
                {
                    if (bRandomAudio)
                    {
                        int rand = crandom.Next(1, 4);
                        switch (rand)
                        {
                            case 1:
                                App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                                break;
                            case 2:
                                App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                                break;
                            case 3:
                                App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                break;
                        }

                        Breathing_Audio();
                        Flashing_Audio();
                        DoubleFlashing_Audio();
                    }
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Thread_IlluminationMonitorExtend
        /// <summary>
        /// Extend-zone loop, built like the audio loop. The writers run only while bRandomExtend is
        /// set, and only once Fun_MB exists.
        /// </summary>
        public void IlluminationMonitorExtend()
        {
            while (true)
            {
                if (App_Content.Fun_MB != null)
                {
                    if (bRandomExtend)
                    {
                        int rand = crandom.Next(1, 4);
                        switch (rand)
                        {
                            case 1:
                                App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                                break;
                            case 2:
                                App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                                break;
                            case 3:
                                App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                break;
                        }

                        Breathing_Extend();
                        Flashing_Extend();
                        DoubleFlashing_Extend();
                    }
                }
                Thread.CurrentThread.Join(10);
            }
        }
        #endregion

        #region Breathing_All
        /// <summary>
        /// Breathing for every target at once. The motherboard part runs first, then the graphics
        /// part if NVIDIA illumination is initialised. Both parts test illuminationmode_all, and
        /// each part that runs holds the calling thread for seconds.
        /// </summary>
        public void Breathing_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Breathing)
            {
                // Motherboard writes, in order: control of all LED pairs, Mystic pair control, the
                // Mystic colour from slot 5 of the LED_Color arrays, then breathing mode for all
                // pairs, followed by a 3800 ms hold.
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetAllBreathingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 13);
                Thread.CurrentThread.Join(3800);
            }
            // Chooses graphics paths from the card colour flags. Single, RGB and seven-colour are
            // tested separately, so more than one path can run in one call.
            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
            { 

                if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Breathing)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        if (App_Content.Fun_VGA != null)
                        {
                            if (App_Content.Fun_VGA.Init_Control_Illumination_All)
                            {
                                // Counts grows by 2 per step, so Value rises by 1 for 45 steps
                                // (Counts 2 to 90) and then falls by 1. For example, from Value 55
                                // it peaks at 100 on step 45 and gets back to 10 on step 135. At
                                // 16 ms a step plus the 100 ms pause at the peak, that is about
                                // 2.3 s.
                                App_Content.Fun_VGA.Get_Illumination();
                                // Only Off ends this loop early, and a switch to another mode does
                                // not. Otherwise it runs until Value equals exactly 10, which also
                                // resets Counts to 0 for the next breath.
                                while (App_Content.Fun_VGA.illuminationmode_all != Class_Fun_VGA.illuminationmode.Off)
                                {
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts += 2;
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts <= 90 ? 1 : -1;
                                    App_Content.Fun_VGA.Set_IlluminationAll(
                                        App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value
                                        );
                                    if (App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value == 10)
                                    {
                                        App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts = 0;
                                        break;
                                    }
                                    if (App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value == 100)
                                    {
                                        Thread.CurrentThread.Join(100);
                                    }
                                    Thread.CurrentThread.Join(16);
                                }
                            }
                            // A 900 ms pause between breaths. It happens whether or not the ramp
                            // ran.
                            Thread.CurrentThread.Join(900);
                        }
                    }
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        // vgaMutex is a shared flag that keeps the RGB card writes of the
                        // different loops apart. This waits up to 100 polls of 5 ms, about 0.5 s,
                        // for the flag to clear, then sets it anyway.
                        int counter_Mutex = 0;
                        while (vgaMutex == true)
                        {
                            if (counter_Mutex >= 100)
                            {
                                break;
                            }
                            counter_Mutex++;
                            Thread.CurrentThread.Join(5);
                        }
                        vgaMutex = true;
                        Thread.CurrentThread.Join(20);
                        // Writes the slot 1 colour to all cards, then clears the flag and holds
                        // for 2000 ms.
                        App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                        vgaMutex = false;
                        Thread.CurrentThread.Join(2000);
                    }
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        // Two-step write to every card for seven-colour cards: the first call with
                        // false and 24, then 50 ms later the call with true and 27.
                        App_Content.Fun_VGA.Set_IlluminationAll(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                        Thread.CurrentThread.Join(50);
                        App_Content.Fun_VGA.Set_IlluminationAll(27, iColorGTX1, 0, 0, 0, 4, 0, 0, true);
                        Thread.CurrentThread.Join(3000);
                    }
                }
            }
        }
        #endregion

        #region Breathing_GTX1
        /// <summary>
        /// Breathing for the first card only. It has the same three paths as the graphics part of
        /// Breathing_All, chosen by bVGAColorSingle_1, bVGAColorRGB_1 and bVGAColorSeven_1, and
        /// uses the GTX1 ramp counters.
        /// </summary>
        public void Breathing_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Breathing)
            {
                if (bVGAColorSingle_1)
                {
                    if (App_Content.Fun_VGA != null)
                    {
                          
                        if (App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                        {
                            App_Content.Fun_VGA.Get_Illumination();
                            while (App_Content.Fun_VGA.illuminationmode_gtx1 != Class_Fun_VGA.illuminationmode.Off)
                            {
                                // The same ramp as for all cards: a 2 per step on Counts gives 45
                                // rising steps and then falling steps, until Value equals exactly
                                // 10 or the mode becomes Off.
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts += 2;
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts <= 90 ? 1 : -1;
                                App_Content.Fun_VGA.Set_IlluminationGTX1(
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value
                                    );
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value == 10)
                                {
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts = 0;
                                    break;
                                }
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value == 100)
                                {
                                    Thread.CurrentThread.Join(100);
                                }
                                Thread.CurrentThread.Join(16);
                            }
                        }
                        Thread.CurrentThread.Join(900);
                    }
                }
                if (bVGAColorRGB_1)
                {
                    int counter_Mutex = 0;
                    while (vgaMutex == true)
                    {
                        if (counter_Mutex >= 100)
                        {
                            break;
                        }
                        counter_Mutex++;
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                    vgaMutex = false;
                    // The hold after the RGB write is 4900 ms here, against 2000 ms for all cards.
                    Thread.CurrentThread.Join(4900);
                }
                if (bVGAColorSeven_1)
                {
                    // The same two-step seven-colour write as in Breathing_All, with iColorGTX1,
                    // sent to card 1 only.
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(27, iColorGTX1, 0, 0, 0, 4, 0, 0, true);
                    Thread.CurrentThread.Join(3000);
                }
            }
        }
        #endregion

        #region Breathing_GTX2
        /// <summary>
        /// Same as Breathing_GTX1 for the second card, with slot 2 and iColorGTX2. One difference:
        /// in the single-colour ramp Counts grows by 1, so Value rises for 90 steps instead of 45.
        /// </summary>
        public void Breathing_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Breathing)
            {
                if (bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null)
                    {
                        if (App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                        {
                            App_Content.Fun_VGA.Get_Illumination();
                            while (App_Content.Fun_VGA.illuminationmode_gtx2 != Class_Fun_VGA.illuminationmode.Off)
                            {
                                // From Value 10 with Counts 0, Value peaks at 100 on step 90 and
                                // returns to 10 on step 180. That is about 2.9 s at 16 ms a step,
                                // plus the 100 ms pause at the peak.
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts++;
                                App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts <= 90 ? 1 : -1;
                                App_Content.Fun_VGA.Set_IlluminationGTX2(
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value
                                    );
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value == 10)
                                {
                                    App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts = 0;
                                    break;
                                }
                                if (App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value == 100)
                                {
                                    Thread.CurrentThread.Join(100);
                                }
                                Thread.CurrentThread.Join(16);
                            }
                        }
                        Thread.CurrentThread.Join(900);
                    }
                }
                if (bVGAColorRGB_2)
                {
                    int counter_Mutex = 0;
                    while (vgaMutex == true)
                    {
                        if (counter_Mutex >= 100)
                        {
                            break;
                        }
                        counter_Mutex++;
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    // Sends slot 2 colours while holding vgaMutex. The card 1 and all-card writers
                    // use the same flag, so the card writes take turns when the wait succeeds.
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(27, 7, 0, 0, 0, 7, 0, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(4900);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(27, iColorGTX2, 0, 0, 0, 4, 0, 0, true);
                    Thread.CurrentThread.Join(3000);
                }
            }
        }
        #endregion

        #region Breathing_SLI
        /// <summary>
        /// SLI breathing. It checks neither Fun_VGA, nor an init flag, nor the colour flags. It
        /// waits 50 ms, reads the current illumination, then runs the ramp.
        /// </summary>
        public void Breathing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.Breathing)
            {
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Get_Illumination();
                    while (App_Content.Fun_VGA.illuminationmode_sli != Class_Fun_VGA.illuminationmode.Off)
                    {
                        App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts++;
                        App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts <= 90 ? 1 : -1;
                        App_Content.Fun_VGA.Set_IlluminationSLI(
                            App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value
                            );
                        // Exits at 10 or below, not only at exactly 10. For example, a start Value
                        // of 5 becomes 6 on the first step and ends the ramp. Steps take 5 ms,
                        // with 1 ms extra at 99.
                        if (App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value <= 10)
                        {
                            App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
                            break;
                        }
                        if (App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value == 99)
                        {
                            Thread.CurrentThread.Join(1);
                        }
                        Thread.CurrentThread.Join(5);
                    }
                    // 1300 ms between SLI breaths.
                    Thread.CurrentThread.Join(1300);
            }
        }
        #endregion

        #region Breathing_MB
        /// <summary>
        /// Motherboard breathing through the board's own breathing mode. In random mode the LEDs
        /// are reset before and after, so the next randomly drawn mode starts from a reset. The
        /// 4200 ms hold plus the loop's 300 ms spaces the random draws about 4.5 s apart.
        /// </summary>
        public void Breathing_MB()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.Breathing)
            {
                if (bRandomMB)
                {
                    App_Content.Fun_MB.ResetLED();
                }
                App_Content.Fun_MB.SetBreathingMode();

                Thread.CurrentThread.Join(4200);
                if (bRandomMB)
                {
                    App_Content.Fun_MB.ResetLED();
                    Thread.CurrentThread.Join(50);
                }
            }
        }
        #endregion

        #region Breathing_MB_Extend
        /// <summary>
        /// Same sequence as Breathing_MB, but keyed on illuminationmode_mb_extend. It still uses
        /// bRandomMB to decide the resets.
        /// </summary>
        public void Breathing_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Breathing)
            {
                if (bRandomMB)
                {
                    App_Content.Fun_MB.ResetLED();
                }
                App_Content.Fun_MB.SetBreathingMode();

                Thread.CurrentThread.Join(4200);
                if (bRandomMB)
                {
                    App_Content.Fun_MB.ResetLED();
                    Thread.CurrentThread.Join(50);
                }
            }
        }
        #endregion

        #region Breathing_Audio
        /// <summary>
        /// Audio LED pair: mono control, then mono breathing, then a 3800 ms hold. No colour is set
        /// here, so the pair keeps whatever colour it already has.
        /// </summary>
        public void Breathing_Audio()
        {
            if (App_Content.Fun_VGA.illuminationmode_audio == Class_Fun_VGA.illuminationmode.Breathing)
            {

                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                App_Content.Fun_MB.SetMonoBreathingModeV2(iAudioLED70, iAudioLED71, 2, 13);
                Thread.CurrentThread.Join(3800);
            }
        }
        #endregion

        #region Breathing_Extend
        /// <summary>
        /// Mystic LED pair: control, then the colour from slot 5 of the LED_Color arrays, then
        /// breathing. The colour is written before the mode, in the same order as in Breathing_All,
        /// followed by a 3800 ms hold.
        /// </summary>
        public void Breathing_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_extend == Class_Fun_VGA.illuminationmode.Breathing)
            {

                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetMysticBreathingModeV2(iExtendLED80, iExtendLED81, 2, 13);
                Thread.CurrentThread.Join(3800);
            }
        }
        #endregion

       
    }
}
