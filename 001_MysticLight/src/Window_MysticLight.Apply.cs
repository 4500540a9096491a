/*
 * Pushes the lighting settings held in the Window_Combo_LEDMode and Window_Combo_illuminationmode
 * arrays out to the hardware through App_Content.Fun_VGA and App_Content.Fun_MB. Each device reads
 * its own slot in those arrays: Apply_GTX2 uses slot 2, Apply_MB slot 3, Apply_Audio slot 4 and
 * Apply_MB_Extend slot 6. Apply_GTX2, Apply_MB, Apply_MB_Extend and Apply_Audio share one pattern:
 * abort that device's timer thread, reset its flags, write a starting state for the chosen LED
 * mode and effect, then start a new timer thread when the effect needs one. The methods share
 * window fields, including iSelectedColor, the bRandom* flags, the music counters and the thread
 * fields.
 */
namespace MysticLight
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Management;
    using System.ServiceProcess;
    using System.Threading;
    using System.Windows.Media.Animation;
    using NAudio.CoreAudioApi;
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Rebuilds the lighting for slot 2. It aborts the old timer thread, resets the breathing
        /// and colour counters, and takes vgaMutex. It then writes a starting state chosen by LED
        /// mode, effect and the card's colour-type flags, releases vgaMutex, and starts a new timer
        /// thread for any ON effect except NoAnimation. The single, RGB and seven-colour flag pairs
        /// are tested separately, so if more than one pair is true, each matching block writes in
        /// turn.
        /// </summary>
        public void Apply_GTX2()
        {
            if (Thread_TimerGTX2 != null)
            {
                // The old thread is told to abort before any shared counter is reset. The new
                // thread is only created at the very end, after vgaMutex has been released.
                Thread_TimerGTX2.Abort();
            }

            bRandomGTX2 = false;
            App_Content.Fun_VGA.Init_Control_Illumination_GTX2 = true;
            // Every apply restarts the breathing state at count 0 and value 4, so a new animation
            // does not carry on from where the previous one stopped.
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts = 0;
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value = 4;

            // Colour index 0 means no fixed colour was picked, and it sets bRandomColorGTX2. Any
            // other index is also copied into iColorGTX2 below, and both colour counters restart
            // at 0.
            if (iSelectedColor == 0)
            {
                bRandomColorGTX2 = true;
            }
            else
            {
                bRandomColorGTX2 = false;
            }

            iColorGTX2 = iSelectedColor;
            iColorGTX2Count = 0;
            iRGBColorGTX2Count = 0;
            // Polls vgaMutex every 5 ms for at most 100 rounds, about 500 ms in total. After that
            // the flag is set true whether or not it was cleared in the meantime, and a 20 ms
            // pause comes before the first write. Join with a timeout on the current thread just
            // blocks for that time, because a thread can't end while it waits on itself.
            for (int i = 0; i < 100 && vgaMutex; i++)
                System.Threading.Thread.CurrentThread.Join(5);

            vgaMutex = true;
            System.Threading.Thread.CurrentThread.Join(20);
            // A mode matching neither ON nor OFF writes nothing. vgaMutex is still released after
            // the switch.
            switch (Window_Combo_LEDMode[2])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[2])
                    {
                        // Marquee writes nothing here. It is still not NoAnimation, so it still
                        // starts the timer thread at the end of the method.
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // NoAnimation is the only effect that sends 100 to a single-colour
                            // card. The animated effects and OFF send 0 instead.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(100);
                            }
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                // The first write uses a fixed 32,32,32 and the second applies the
                                // slot 2 colour, each followed by a 50 ms pause.
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                System.Threading.Thread.CurrentThread.Join(50);
                                // The colour comes from LED_ColorR, LED_ColorG and LED_ColorB at
                                // index 2, the same index this method uses in the mode arrays.
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2]);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                // Seven-colour cards get command 24 and then command 19 for each
                                // colour index from 1 to 7, with 5 ms between writes, so the sweep
                                // takes at least 70 ms. After the sweep, a non-zero iSelectedColor
                                // is written with 19 and then 21. For example, with index 3 the
                                // last two writes are 19 for 3 and 21 for 3. With index 0 nothing
                                // follows the sweep.
                                for (int x = 1; x <= 7; x++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                                if (iSelectedColor != 0)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, iSelectedColor, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(21, iSelectedColor, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;
                        // Breathing, Flashing, DoubleFlashing and Random send the same setup.
                        // Single-colour cards get 0, RGB cards get the fixed 32,32,32 write, and
                        // seven-colour cards get the 24/19 sweep with no final colour.
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                            }
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int x = 1; x <= 7; x++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                            }
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int x = 1; x <= 7; x++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                            }
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int x = 1; x <= 7; x++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            // Random differs from the other animated effects only by this flag,
                            // which was cleared at the top of the method.
                            bRandomGTX2 = true;
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                            }
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int x = 1; x <= 7; x++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;
                        // iMusicGTX2_Count is set to 25 here, and Apply_Audio's Music case sets it
                        // too. The card is only written when Init_NVIDIA_Illumination is true.
                        // Because the else branch doesn't test the RGB flags, any card that is not
                        // single-colour, seven-colour included, gets the RGB write.
                        case Class_Fun_VGA.illuminationmode.Music:
                            iMusicGTX2_Count = 25;
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
                            {
                                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                }
                                else
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                            }
                            break;
                    }
                    break;
                // OFF writes the same reset values as the animated effects. The single-colour test
                // comes first, so a card with that flag gets only the 0 write, even if an RGB or
                // seven-colour flag is also set. OFF never starts the timer thread.
                case Class_Fun_VGA.LEDMode.OFF:
                    bRandomGTX2 = false;
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                    }
                    else
                    {
                        if (bVGAColorRGB_1 || bVGAColorRGB_2)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32);
                            System.Threading.Thread.CurrentThread.Join(50);
                        }
                        if (bVGAColorSeven_1 || bVGAColorSeven_2)
                        {
                            for (int x = 1; x <= 7; x++)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(24, x, 0, 0, 0, 4, 0, 0);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX2(19, x, 0, 0, 0, 4, 0, 0);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }
                    }

                    break;
            }
            vgaMutex = false;
            // The random-RGB choice is re-read from the colour control's switch on every apply,
            // after the hardware writes and before the thread starts.
            bRGBRandomColorGTX2 = ColorControl.Color_Switch.IsChecked.Value;
            // The thread starts for ON with any effect except NoAnimation, so Marquee and Music
            // start it too.
            if (Window_Combo_LEDMode[2] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[2] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                Thread_TimerGTX2 = new Thread(ThreadStart_TimerGTX2);
                Thread_TimerGTX2.Start();
            }
        }
        /// <summary>
        /// Sends a fixed 100 through Set_IlluminationSLI. It reads no mode or colour and starts no
        /// thread.
        /// </summary>
        void Apply_VGA_SLI()
        {
            App_Content.Fun_VGA.Set_IlluminationSLI(100);
        }

        /// <summary>
        /// Applies slot 3 to the board LEDs. It aborts the board timer thread, takes the LED mode
        /// from combobox_led except on product 7A40, and writes a setup for the effect. When
        /// combobox_led isn't at index 0, it writes the selected colour and restarts the board
        /// timer, and on 7A40 the extension timer as well. The second part shares
        /// Thread_TimerMBExtend with Apply_MB_Extend.
        /// </summary>
        public void Apply_MB()
        {
            if (Thread_TimerMB != null)
            {
                Thread_TimerMB.Abort();
            }

            // For every product except 7A40, combo index 0 means OFF and any other index means ON.
            // On 7A40, slot 3 keeps the mode already stored in it.
            if (sMB_Product != "7A40")
            {
                if (combobox_led.SelectedIndex == 0)
                {
                    Window_Combo_LEDMode[3] = Class_Fun_VGA.LEDMode.OFF;
                }
                else
                {
                    Window_Combo_LEDMode[3] = Class_Fun_VGA.LEDMode.ON;
                }
            }

            bRandomMB = false;
            // This flag is set true for every mode, and the OFF case sets it false again below.
            App_Content.Fun_VGA.Init_Control_Illumination_MB = true;
            switch (Window_Combo_LEDMode[3])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[3])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // On every product NoAnimation sends LEDControl(21). On 7A40 it also
                            // sends 21 a second time and then the mapped colour.
                            App_Content.Fun_MB.LEDControl(21);
                            if (sMB_Product == "7A40")
                            {
                                // iSelectedColor works as a bit mask: 1 is red, 2 green and 4
                                // blue, and sums mix them. Each lit channel gets 15 and the others
                                // get 0. For example, 6 lights green and blue to 15 with red 0,
                                // and 7 lights all three. Index 0, or any value outside 1 to 7,
                                // gives 0,0,0.
                                int RCOUNT = 0;
                                int GCOUNT = 0;
                                int BCOUNT = 0;
                                if (iSelectedColor == 1)
                                {
                                    RCOUNT = 15;
                                }
                                if (iSelectedColor == 3)
                                {
                                    RCOUNT = 15;
                                    GCOUNT = 15;
                                }
                                if (iSelectedColor == 2)
                                {
                                    GCOUNT = 15;
                                }
                                if (iSelectedColor == 6)
                                {
                                    GCOUNT = 15;
                                    BCOUNT = 15;
                                }
                                if (iSelectedColor == 4)
                                {
                                    BCOUNT = 15;
                                }
                                if (iSelectedColor == 5)
                                {
                                    RCOUNT = 15;
                                    BCOUNT = 15;
                                }
                                if (iSelectedColor == 7)
                                {
                                    RCOUNT = 15;
                                    GCOUNT = 15;
                                    BCOUNT = 15;
                                }
                                App_Content.Fun_MB.LEDControl(21);
                                App_Content.Fun_MB.SetColorMode(RCOUNT, GCOUNT, BCOUNT);
                            }
                            break;
                        // Breathing resets the LED. Flashing and DoubleFlashing both send 19, the
                        // same value OFF sends. Random only sets bRandomMB, and Music and
                        // CPUTemperature have no case here, so they write nothing.
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            App_Content.Fun_MB.ResetLED();
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDControl(19);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDControl(19);
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            bRandomMB = true;
                            break;
                    }
                    break;
                // OFF clears both the random flag and the init flag set above, then sends 19.
                case Class_Fun_VGA.LEDMode.OFF:
                    bRandomMB = false;
                    App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                    App_Content.Fun_MB.LEDControl(19);
                    break;
            }

            // At combo index 0 no colour is written and no thread starts, whatever slot 3 holds.
            if (combobox_led.SelectedIndex != 0)
            {
                // On products other than 7A38, this test needs ON and any effect except
                // NoAnimation. On 7A38 it ignores the LED mode and passes for every effect except
                // Music and CPUTemperature, NoAnimation included. For example, a 7A38 set to OFF
                // with Breathing still gets the colour write and the board timer thread.
                if ((sMB_Product != "7A38" && Window_Combo_LEDMode[3] == Class_Fun_VGA.LEDMode.ON && (Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.NoAnimation)) || (sMB_Product == "7A38" && Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.Music && sMB_Product == "7A38" && Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.CPUTemperature))
                {
                    // Same colour mapping as the NoAnimation case. LEDControl(21) is sent before
                    // SetColorMode, and the board thread starts only after both writes.
                    int RCOUNT = 0;
                    int GCOUNT = 0;
                    int BCOUNT = 0;
                    if (iSelectedColor == 1)
                    {
                        RCOUNT = 15;
                    }
                    if (iSelectedColor == 3)
                    {
                        RCOUNT = 15;
                        GCOUNT = 15;
                    }
                    if (iSelectedColor == 2)
                    {
                        GCOUNT = 15;
                    }
                    if (iSelectedColor == 6)
                    {
                        GCOUNT = 15;
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 4)
                    {
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 5)
                    {
                        RCOUNT = 15;
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 7)
                    {
                        RCOUNT = 15;
                        GCOUNT = 15;
                        BCOUNT = 15;
                    }
                    App_Content.Fun_MB.LEDControl(21);
                    App_Content.Fun_MB.SetColorMode(RCOUNT, GCOUNT, BCOUNT);
                    Thread_TimerMB = new Thread(ThreadStart_TimerMB);
                    Thread_TimerMB.Start();
                }
                // On 7A40 with ON, the colour is written again, even if the block above already
                // wrote it, and the extension thread is aborted and restarted. A 7A40 with an
                // animated effect therefore ends with both Thread_TimerMB and Thread_TimerMBExtend
                // running.
                if (sMB_Product == "7A40" && Window_Combo_LEDMode[3] == Class_Fun_VGA.LEDMode.ON)
                {
                    int RCOUNT = 0;
                    int GCOUNT = 0;
                    int BCOUNT = 0;
                    if (iSelectedColor == 1)
                    {
                        RCOUNT = 15;
                    }
                    if (iSelectedColor == 3)
                    {
                        RCOUNT = 15;
                        GCOUNT = 15;
                    }
                    if (iSelectedColor == 2)
                    {
                        GCOUNT = 15;
                    }
                    if (iSelectedColor == 6)
                    {
                        GCOUNT = 15;
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 4)
                    {
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 5)
                    {
                        RCOUNT = 15;
                        BCOUNT = 15;
                    }
                    if (iSelectedColor == 7)
                    {
                        RCOUNT = 15;
                        GCOUNT = 15;
                        BCOUNT = 15;
                    }
                    App_Content.Fun_MB.LEDControl(21);
                    App_Content.Fun_MB.SetColorMode(RCOUNT, GCOUNT, BCOUNT);
                    if (Thread_TimerMBExtend != null)
                    {
                        Thread_TimerMBExtend.Abort();
                    }
                    Thread_TimerMBExtend = new Thread(ThreadStart_TimerMBExtend);
                    Thread_TimerMBExtend.Start();
                }
            }
        }

        /// <summary>
        /// Applies slot 6 to the extension LEDs, then starts the extension timer thread when
        /// combobox_led isn't at index 0 and the effect calls for it. It also sets bRandomMB and
        /// may reset slot 3 and combobox_style, so it changes state that Apply_MB reads.
        /// </summary>
        public void Apply_MB_Extend()
        {
            if (Thread_TimerMBExtend != null)
            {
                Thread_TimerMBExtend.Abort();
            }

            // Set true for every mode, and cleared again only in the OFF case.
            App_Content.Fun_VGA.Init_Control_Illumination_MBExtend = true;
            // LED mode and effect are read from slot 6, as the check that starts the thread does.
            switch (Window_Combo_LEDMode[6])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    int RCOUNT = 0;
                    int GCOUNT = 0;
                    int BCOUNT = 0;
                    switch (Window_Combo_illuminationmode[6])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        // NoAnimation uses the same red 1, green 2, blue 4 mapping. Unlike
                        // Apply_MB, it sends only SetColorMode, without LEDControl(21) first.
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            if (iSelectedColor == 1)
                            {
                                RCOUNT = 15;
                            }
                            if (iSelectedColor == 3)
                            {
                                RCOUNT = 15;
                                GCOUNT = 15;
                            }
                            if (iSelectedColor == 2)
                            {
                                GCOUNT = 15;
                            }
                            if (iSelectedColor == 6)
                            {
                                GCOUNT = 15;
                                BCOUNT = 15;
                            }
                            if (iSelectedColor == 4)
                            {
                                BCOUNT = 15;
                            }
                            if (iSelectedColor == 5)
                            {
                                RCOUNT = 15;
                                BCOUNT = 15;
                            }
                            if (iSelectedColor == 7)
                            {
                                RCOUNT = 15;
                                GCOUNT = 15;
                                BCOUNT = 15;
                            }
                            App_Content.Fun_MB.SetColorMode(RCOUNT, GCOUNT, BCOUNT);
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            App_Content.Fun_MB.ResetLED();
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDControl(19);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDControl(19);
                            break;
                        // Random sets bRandomMB, the same flag Apply_MB uses. This method never
                        // clears it; Apply_MB does at its start.
                        case Class_Fun_VGA.illuminationmode.Random:
                            bRandomMB = true;
                            break;
                        // Music and CPUTemperature set style_first. On products other than 7A38
                        // they also put slot 3, Apply_MB's slot, back to NoAnimation and move
                        // combobox_style to index 0.
                        case Class_Fun_VGA.illuminationmode.Music:
                            style_first = true;
                            if (sMB_Product != "7A38")
                            {
                                Window_Combo_illuminationmode[3] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                combobox_style.SelectedIndex = 0;
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.CPUTemperature:
                            style_first = true;
                            if (sMB_Product != "7A38")
                            {
                                Window_Combo_illuminationmode[3] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                combobox_style.SelectedIndex = 0;
                            }
                            break;
                    }
                    break;
                // OFF clears the init flag and sends a 0,0,0 colour.
                case Class_Fun_VGA.LEDMode.OFF:
                    App_Content.Fun_VGA.Init_Control_Illumination_MBExtend = false;
                    App_Content.Fun_MB.SetColorMode(0, 0, 0);
                    break;
            }

            if (combobox_led.SelectedIndex != 0)
            {
                // The thread starts when combobox_led isn't at index 0 and one of two things
                // holds. Either the product is 7A38 with Music or CPUTemperature, whatever the LED
                // mode, or the mode is ON with any effect except NoAnimation. For example, a 7A38
                // set to OFF with Music first writes 0,0,0 in the OFF case, then writes the colour
                // here and starts the thread.
                if ((sMB_Product == "7A38" && Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.Music) || (sMB_Product == "7A38" && Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.CPUTemperature) || (Window_Combo_LEDMode[6] == Class_Fun_VGA.LEDMode.ON && (Window_Combo_illuminationmode[6] != Class_Fun_VGA.illuminationmode.NoAnimation)))
                {
                    if (Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.Music)
                    {
                        int RCOUNT = 0;
                        int GCOUNT = 0;
                        int BCOUNT = 0;
                        if (iSelectedColor == 1)
                        {
                            RCOUNT = 15;
                        }
                        if (iSelectedColor == 3)
                        {
                            RCOUNT = 15;
                            GCOUNT = 15;
                        }
                        if (iSelectedColor == 2)
                        {
                            GCOUNT = 15;
                        }
                        if (iSelectedColor == 6)
                        {
                            GCOUNT = 15;
                            BCOUNT = 15;
                        }
                        if (iSelectedColor == 4)
                        {
                            BCOUNT = 15;
                        }
                        if (iSelectedColor == 5)
                        {
                            RCOUNT = 15;
                            BCOUNT = 15;
                        }
                        if (iSelectedColor == 7)
                        {
                            RCOUNT = 15;
                            GCOUNT = 15;
                            BCOUNT = 15;
                        }
                        App_Content.Fun_MB.SetColorMode(RCOUNT, GCOUNT, BCOUNT);
                    }
                    // The thread field is reassigned only inside this test. When the test fails,
                    // the field still holds the thread that was just aborted.
                    Thread_TimerMBExtend = new Thread(ThreadStart_TimerMBExtend);
                    Thread_TimerMBExtend.Start();
                }
            }
        }

        /// <summary>
        /// Applies slot 4 to the audio LEDs. Music takes over the 'all' and extension LED groups
        /// and sets bNoSingleType. Every other effect, and OFF, first undoes that takeover when the
        /// flag is set, then writes its own setup. The timer thread restarts for ON with any effect
        /// except NoAnimation.
        /// </summary>
        void Apply_Audio()
        {
            if (Thread_TimerAudio != null)
            {
                Thread_TimerAudio.Abort();
            }

            // Unlike the other Apply methods, the init flag is set false here, and this method
            // never sets it true.
            App_Content.Fun_VGA.Init_Control_Illumination_Audio = false;
            bRandomAudio = false;
            switch (Window_Combo_LEDMode[4])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[4])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // NoAnimation writes to the board only when Support_MB is true, and
                            // otherwise does nothing. The animated effects don't test Support_MB.
                            if (App_Content.Support_MB == true)
                            {
                                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                                // bNoSingleType is set true in this method only by the Music case.
                                // The undo puts the extension group back to mode 0 with colour
                                // 255,0,0, sends 19 and then 21 to the 'all' group, resets slots 4
                                // and 5 to NoAnimation, and clears the flag. Only after that is
                                // the audio group turned on with 21.
                                if (bNoSingleType == true)
                                {
                                    App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                    for (int x = 4; x < 6; x++)
                                    {
                                        Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                    }
                                    bNoSingleType = false;
                                }
                                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 21);
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int x = 4; x < 6; x++)
                                {
                                    Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                // The loop above also overwrote slot 4, so the chosen effect is
                                // written back. Otherwise the next apply would read NoAnimation.
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Breathing;
                                bNoSingleType = false;
                            }
                            // Audio LEDs are first sent 19 above, then switched to breathing with
                            // the arguments 2 and 13.
                            App_Content.Fun_MB.SetMonoBreathingModeV2(iAudioLED70, iAudioLED71, 2, 13);
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int x = 4; x < 6; x++)
                                {
                                    Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Flashing;
                                bNoSingleType = false;
                            }
                            // Same order as Breathing: 19, undo if needed, restore slot 4, then
                            // flashing with 2, 50 and 100.
                            App_Content.Fun_MB.SetMonoFlashingModeV2(iAudioLED70, iAudioLED71, 2, 50, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int x = 4; x < 6; x++)
                                {
                                    Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                bNoSingleType = false;
                            }
                            // Double flashing takes one more argument than flashing: 2, 50, 25 and
                            // 100.
                            App_Content.Fun_MB.SetMonoDualBlinkingModeV2(iAudioLED70, iAudioLED71, 2, 50, 25, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            // Random undoes the music setup first, then sets bRandomAudio and
                            // sends only 19 to the audio group, with no mode write. It still
                            // starts the timer thread below.
                            if (bNoSingleType == true)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int x = 4; x < 6; x++)
                                {
                                    Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Random;
                                bNoSingleType = false;
                            }
                            bRandomAudio = true;
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            break;
                        case Class_Fun_VGA.illuminationmode.Music:
                            // Music sets both graphics music counters to 25 and sends 19 to the
                            // combined, mono and mystic controls of the 'all' group, the mystic
                            // one in mode 2. It then starts music through SetMusicLEDV2(1) and
                            // colours the extension LEDs from slot 5's colour. Setting
                            // bNoSingleType means the next non-music apply will undo all of this.
                            iMusicGTX1_Count = 25;
                            iMusicGTX2_Count = 25;
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                            App_Content.Fun_MB.SetMusicLEDV2(1);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            bNoSingleType = true;
                            break;
                    }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    // OFF also undoes the music setup, which leaves slots 4 and 5 at NoAnimation,
                    // then sends 19 to the audio group. bRandomAudio was already cleared at the
                    // top.
                    if (bNoSingleType == true)
                    {
                        App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                        App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                        for (int x = 4; x < 6; x++)
                        {
                            Window_Combo_illuminationmode[x] = Class_Fun_VGA.illuminationmode.NoAnimation;
                        }
                        bNoSingleType = false;
                    }
                    App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                    break;
            }

            // Music and Random are not NoAnimation, so they start the timer thread as well. OFF
            // never does.
            if (Window_Combo_LEDMode[4] == Class_Fun_VGA.LEDMode.ON && (Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.NoAnimation))
            {
                Thread_TimerAudio = new Thread(ThreadStart_TimerAudio);
                Thread_TimerAudio.Start();
            }
        }
    }
}
