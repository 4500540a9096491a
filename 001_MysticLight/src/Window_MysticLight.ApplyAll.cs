/*
 * Pushes the window's current lighting choices to the graphics cards and the motherboard, and
 * restarts the animation threads that keep the lights changing. Apply_All and Apply_GTX1 follow
 * the same order of steps. They abort the threads they replace, then reset the shared flags,
 * colour indexes and counters that those threads read. Next they take the vgaMutex flag lock, send
 * device commands chosen by LED mode and illumination mode, and release the lock. Last, they start
 * new threads, but only for ON with an animated mode. Apply_VGA sends one GTX1 colour setting
 * without the lock and without touching any thread.
 */
using CoreAudioApi;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Management;
using System.Windows.Threading;

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Reads Window_Combo_AllLEDMode, Window_Combo_Allilluminationmode, iSelectedColor, the
        /// bVGAColor* card-type flags and sMB_Product. It then drives every device the same way.
        /// The calling thread blocks for every pause in here. For example, the lock wait can take
        /// up to 100 × 5 = 500 ms plus 20 ms. Each seven-colour loop adds 7 × 2 × 5 = 70 ms, and
        /// each RGB call adds 50 ms.
        /// </summary>
        private void Apply_All()
        {
            //預防GTX1, GTX2 Thread 尚未Stop的機率
            if (Thread_TimerAll != null) Thread_TimerAll.Abort();
            // Each thread is aborted only when its field is non-null. The field still refers to
            // the aborted thread afterwards. New Thread objects are created at the end only for ON
            // with a mode other than NoAnimation.
            if (Thread_TimerGTX1 != null) Thread_TimerGTX1.Abort();
            if (Thread_TimerGTX2 != null) Thread_TimerGTX2.Abort();
            if (Thread_TimerSLI != null) Thread_TimerSLI.Abort();
            if (Thread_TimerMB != null) Thread_TimerMB.Abort();
            if (Thread_TimerMBExtend != null) Thread_TimerMBExtend.Abort();
            if (Thread_TimerAudio != null) Thread_TimerAudio.Abort();
            if (Thread_TimerExtend != null) Thread_TimerExtend.Abort();

            //停止GTX1 & GTX2 & SLI & MB & Audio & Extend運作
            App_Content.Fun_VGA.Init_Control_Illumination_GTX1 = false;
            // All per-device control flags are cleared before the All flag is set, so only All is
            // left true. Apply_GTX1 later sets the GTX1 flag back to true without clearing All.
            App_Content.Fun_VGA.Init_Control_Illumination_GTX2 = false;
            App_Content.Fun_VGA.Init_Control_Illumination_SLI = false;
            App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
            App_Content.Fun_VGA.Init_Control_Illumination_Audio = false;
            App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;

            //啟動All發光控制
            App_Content.Fun_VGA.Init_Control_Illumination_All = true;

            //初始化GTX動畫
            App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts = 0;
            // Restarts the All animation from count 0 with value 10. Apply_GTX1 uses 4 as its
            // starting value for GTX1.
            App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value = 10;

            //發光模式
            int Illumination_Mode = (int)Window_Combo_ColorMode;

            //不是亂數模式
            bRandomAll = false;
            // Every random flag starts false. Only the Random mode branch sets some back to true,
            // depending on which hardware is present. For example, with Init_NVIDIA_Illumination
            // true, no SLI and a board other than 7A54, GTX1, GTX2, Audio, Extend and MB end up
            // true, while All and SLI stay false.
            bRandomGTX1 = false;
            bRandomGTX2 = false;
            bRandomSLI = false;
            bRandomMB = false;
            bRandomAudio = false;
            bRandomExtend = false;

            //如果發光模式為None 則轉換為Static
            if (Illumination_Mode == 0) Illumination_Mode = 1;

            // An iSelectedColor of 0 means random colours. Any other value is copied below as the
            // fixed colour index for All, GTX1 and GTX2.
            if (iSelectedColor == 0)
            {
                bRandomColorAll = true; 
                bRandomColorGTX1 = true;
                bRandomColorGTX2 = true;
            }
            else
            {
                bRandomColorAll = false; 
                bRandomColorGTX1 = false;
                bRandomColorGTX2 = false;
            }
            // The index is copied even when it is 0. In that case the random-colour flags above
            // are what the threads act on.
            iColorAll = iSelectedColor;
            iColorGTX1 = iSelectedColor;
            iColorGTX2 = iSelectedColor;
            // Colour and RGB counters go back to 0, so any colour cycling restarts from its first
            // step.
            iColorAllCount = 0;
            iColorGTX1Count = 0;
            iColorGTX2Count = 0;
            iRGBColorGTX1Count = 0;
            iRGBColorGTX2Count = 0;

            //音樂
            iMusicGTX1_Count = 0;
            // Music counters are reset to 0 here. Only the Music branch below raises them, to 25.
            iMusicGTX2_Count = 0;

            //VGA設定鎖
            for (int i = 0; vgaMutex == true && i < 100; i++)
            {
                // Waits while another caller holds vgaMutex, in 5 ms steps for at most 100 tries,
                // which is about 500 ms. Joining the current thread with a timeout cannot succeed,
                // so each call only blocks for that time.
                System.Threading.Thread.CurrentThread.Join(5);
            }
            // The flag is set whether the loop ended because the flag was released or because it
            // ran out of its 100 tries.
            vgaMutex = true;
            // A fixed 20 ms pause after taking the lock, before the first device command.
            System.Threading.Thread.CurrentThread.Join(20);

            //ON or OFF
            switch (Window_Combo_AllLEDMode)
            {
                // Each ON sub-case sends its commands once. Marquee sends nothing, yet it still
                // gets its threads started below.
                case Class_Fun_VGA.LEDMode.ON:

                    //發光模式
                    switch (Window_Combo_Allilluminationmode)
                    {
                        //發光無變化
                        case Class_Fun_VGA.illuminationmode.Marquee: break;

                        //發光不動
                        case Class_Fun_VGA.illuminationmode.NoAnimation:

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // NoAnimation is the only branch that passes 100 to single-colour
                                // cards. The animated modes and OFF pass 0.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(100);

                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    // The 24 call with 32,32,32 always goes first and the 21 call
                                    // with the GTX1 colour second, each followed by a 50 ms
                                    // pause. The same first call opens every other RGB branch in
                                    // this file.
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);

                                    //隨機或是單一
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1], false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }

                                // Seven-colour cards get the 24 call and then the 19 call for each
                                // index from 1 to 7, with 5 ms after each one.
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                    // With iSelectedColor at 0 no fixed index is written here.
                                    // This matches the random-colour flags set above, so the
                                    // thread chooses the colours instead.
                                    if (iSelectedColor != 0)
                                    {
                                        // The chosen index is sent with 19 and then 21. This order
                                        // matches the per-index loop above.
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }

                            // SLI gets 100 in NoAnimation, 10 in the animated modes and 0 in OFF.
                            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                            {
                                App_Content.Fun_VGA.Set_IlluminationSLI(100);
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    // On the 7A54 board the All, Mono and Mystic groups are set
                                    // with 19, then the Mystic colour is written from the MB slot,
                                    // then Mono is set again with 21. Other boards get a single
                                    // LEDControl(21).
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                }
                                else App_Content.Fun_MB.LEDControl(21);
                                // Runs after either board path, so both kinds of board end with
                                // the same call.
                                App_Content.Fun_MB.SetKeepV2();
                            }

                            break;

                        //發光明暗
                        case Class_Fun_VGA.illuminationmode.Breathing:

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // Single-colour cards get 0 here. RGB cards get only the 24 call,
                                // with no colour call, because the thread drives the animation.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                                // Runs whenever Init_NVIDIA_Illumination is true, even when no
                                // card-type flag is set. This is the last VGA command in the
                                // branch.
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }

                            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                            {
                                // A starting SLI value of 10 is shared by all the animated modes.
                                App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                    // The 7A54 board gets the same group setup and colour as
                                    // NoAnimation, then its breathing mode with arguments 2 and
                                    // 13. Other boards get ResetLED instead.
                                    App_Content.Fun_MB.SetAllBreathingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 13);
                                }
                                else App_Content.Fun_MB.ResetLED();
                                // Runs for both board kinds in Breathing.
                                App_Content.Fun_MB.SetKeepV2();
                            }
                            break;

                        //發光閃爍
                        case Class_Fun_VGA.illuminationmode.Flashing:

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // The VGA and SLI steps in Flashing are the same as in Breathing.
                                // Only the motherboard commands differ.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }

                            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                            {
                                App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                    // Flashing mode on the 7A54 board takes 2, 50, 100. Other
                                    // boards get LEDControl(19) followed by a 50 ms pause.
                                    App_Content.Fun_MB.SetAllFlashingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 100);
                                }
                                else
                                {
                                    App_Content.Fun_MB.LEDControl(19);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                App_Content.Fun_MB.SetKeepV2();
                            }
                            break;

                        //發光雙閃
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // The VGA and SLI steps in DoubleFlashing are also the same as in
                                // Breathing.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }

                            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
							{
                                App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                    // Dual blinking takes four timing arguments, 2, 50, 25 and
                                    // 100, one more than Flashing.
                                    App_Content.Fun_MB.SetAllDualBlinkingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 25, 100);
                                }
                                else
                                {
                                    App_Content.Fun_MB.LEDControl(19);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                App_Content.Fun_MB.SetKeepV2();
                            }
                            break;

                        //發光隨機
                        case Class_Fun_VGA.illuminationmode.Random:

                            // The random flags are set only for hardware that is present. With
                            // Init_NVIDIA_Illumination false, GTX1, GTX2, Audio and Extend stay
                            // false.
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                                // These are set after the card commands, while vgaMutex is still
                                // held.
                                bRandomGTX1 = true;
                                bRandomGTX2 = true;
                                bRandomAudio = true;
                                bRandomExtend = true;
                            }

                            if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                            {
                                App_Content.Fun_VGA.Set_IlluminationSLI(10);
                                // bRandomSLI is raised only when SLI illumination is present.
                                bRandomSLI = true;
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    // The 7A54 board raises bRandomAll and gets the group setup
                                    // and colour. Other boards raise bRandomMB and receive no
                                    // command here.
                                    bRandomAll = true;
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                }
                                else bRandomMB = true;
                            }
                            // Unlike the other ON modes, this branch makes no SetKeepV2 call.
                            break;

                        //發光音樂
                        case Class_Fun_VGA.illuminationmode.Music:

                            // Both music counters start at 25, where the top of the method had set
                            // them to 0.
                            iMusicGTX1_Count = 25;
                            iMusicGTX2_Count = 25;

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // Anything that is not single-colour, seven-colour cards included,
                                // gets the 24 RGB call. This branch sends no SLI command.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                                else
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                            }

                            //MB LED控制
                            if (App_Content.Support_MB)
                            {
                                //MB
                                if (sMB_Product == "7A54")
                                {
                                    App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                                    // After the group setup, music mode is turned on with 1. The
                                    // colour call then takes the Extend LED pair instead of the
                                    // All pair.
                                    App_Content.Fun_MB.SetMusicLEDV2(1);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.MB], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.MB]);
                                }
                                // Boards other than 7A54 get only this call in Music mode.
                                App_Content.Fun_MB.SetKeepV2();
                            }

                            break;
                    }
                    break;

                // OFF sends the same VGA steps as the animated modes. No thread is started
                // afterwards, so the lights stay as set here.
                case Class_Fun_VGA.LEDMode.OFF:

                    //發光控制
                    if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                    {
                        if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationAll(0);
                        if (bVGAColorRGB_1 || bVGAColorRGB_2)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                            System.Threading.Thread.CurrentThread.Join(50);
                        }
                        if (bVGAColorSeven_1 || bVGAColorSeven_2)
                        {
                            for (int i = 1; i <= 7; i++)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }
                        App_Content.Fun_VGA.Set_IlluminationAll(0);
                    }

                    if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                    {
                        //初始化SLI動畫
                        App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
                        App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value = 10;

                        // This flag was already cleared at the top of the method. It is cleared
                        // again just before SLI is set to 0.
                        App_Content.Fun_VGA.Init_Control_Illumination_SLI = false;
                        App_Content.Fun_VGA.Set_IlluminationSLI(0);
                    }

                    //MB LED控制
                    if (App_Content.Support_MB)
                    {
                        //MB
                        if (sMB_Product == "7A54")
                        {
                            // The 7A54 board gets the group setup with 19 but no colour or mode
                            // call. Other boards get LEDControl(19) and a 50 ms pause.
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                        }
                        else
                        {
                            App_Content.Fun_MB.LEDControl(19);
                            System.Threading.Thread.CurrentThread.Join(50);
                        }
                        // Runs for both board kinds in OFF.
                        App_Content.Fun_MB.SetKeepV2();
                    }

                    break;
            }


            //VGA設定解鎖
            vgaMutex = false;

            // IsChecked is a bool?, so .Value throws InvalidOperationException if the checkbox is
            // in its null state. These flags are written before the threads start, so they are
            // already set when the threads read them.
            bRGBRandomColorGTX1 = ColorControl.Color_Switch.IsChecked.Value;
            bRGBRandomColorGTX2 = ColorControl.Color_Switch.IsChecked.Value;

            // Threads start only for ON with a mode other than NoAnimation. OFF and NoAnimation
            // leave every animation thread stopped after the aborts at the top.
            if (Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON)
            {
                if (Window_Combo_Allilluminationmode != Class_Fun_VGA.illuminationmode.NoAnimation)
                {
                    //VGA線程
                    Thread_TimerGTX1 = new System.Threading.Thread(ThreadStart_TimerGTX1);
                    // GTX1 gets a thread on every animated path, whether or not
                    // Init_NVIDIA_Illumination is true.
                    Thread_TimerGTX1.Start();
                    // The GTX2 thread starts only when more than one supported index is listed.
                    // For example, with Count 1 only GTX1 runs.
                    if (App_Content.Fun_VGA.List_Support_Index.Count > 1)
                    {
                        Thread_TimerGTX2 = new System.Threading.Thread(ThreadStart_TimerGTX2);
                        Thread_TimerGTX2.Start();
                    }
                    // The SLI thread starts only when Init_NVIDIA_SLI_Illumination is true. It is
                    // independent of the GTX threads.
                    if(App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination) { 
						    Thread_TimerSLI = new System.Threading.Thread(ThreadStart_TimerSLI);
						    Thread_TimerSLI.Start(); 
                    }

                    //MB線程
                    if (App_Content.Support_MB)
                    {
                        //MB
                        if (sMB_Product == "7A54")
                        {
                            // The 7A54 board gets both the Audio and Extend threads. Any other
                            // board gets the MB thread instead, so the two sets never run together
                            // from this method.
                            Thread_TimerAudio = new System.Threading.Thread(ThreadStart_TimerAudio);
                            Thread_TimerAudio.Start();

                            Thread_TimerExtend = new System.Threading.Thread(ThreadStart_TimerExtend);
                            Thread_TimerExtend.Start();

                        }
                        else
                        {
                            Thread_TimerMB = new System.Threading.Thread(ThreadStart_TimerMB);
                            Thread_TimerMB.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the current colour choice to GTX1 only, with one command per card type. It does
        /// not take vgaMutex, abort or start threads, or check LED mode or
        /// Init_NVIDIA_Illumination. It can change the shared GTX1 colour slot and iSelectedColor,
        /// depending on CheckBox_OnOff.
        /// </summary>
        public void Apply_VGA()
        {
            // Single-colour cards get 100, as in the NoAnimation branches.
            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(100);
            if (bVGAColorRGB_1 || bVGAColorRGB_2)
            {
                // With CheckBox_OnOff checked, the shared GTX1 colour is overwritten with
                // 255,255,255. That value stays for later Apply_All and Apply_GTX1 calls.
                if (CheckBox_OnOff.IsChecked == true)
                {
                    LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1] = 255;
                    LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1] = 255;
                    LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1] = 255;
                }
                // Only the 21 colour call is sent, without the 24 call that comes first in the
                // other RGB branches.
                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1], false);
                System.Threading.Thread.CurrentThread.Join(50);
            }
            // Skipped for random colour (iSelectedColor 0), since there is no fixed index to
            // send.
            if ((bVGAColorSeven_1 || bVGAColorSeven_2) && iSelectedColor != 0)
            {
                // With CheckBox_OnOff unchecked, iSelectedColor is overwritten with Purple.
                // This also changes the colour index that later calls copy.
                if (CheckBox_OnOff.IsChecked == false) iSelectedColor = (int)Class_Fun_VGA.ColorMode.Purple;
                // The index is sent only with 21. The NoAnimation branches send 19 before it.
                App_Content.Fun_VGA.Set_IlluminationGTX1(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                System.Threading.Thread.CurrentThread.Join(5);
            }
        }

        /// <summary>
        /// Re-applies lighting for GTX1 alone. It aborts only the GTX1 thread and leaves every
        /// other thread and the All flags as they are. It reads the GTX1 entries of the per-device
        /// combo arrays instead of the All combos. It calls the GTX1 setters without checking
        /// Init_NVIDIA_Illumination, except in Music mode.
        /// </summary>
        public void Apply_GTX1()
        {
            // Only GTX1 is stopped. A running GTX2, SLI or MB thread keeps running through this
            // call.
            if (Thread_TimerGTX1 != null) Thread_TimerGTX1.Abort();

            //不是亂數模式
            bRandomGTX1 = false;

            //啟動GTX1發光控制
            App_Content.Fun_VGA.Init_Control_Illumination_GTX1 = true;

            //初始化GTX1動畫
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts = 0;
            // Uses 4 as the starting value, where Apply_All uses 10 for All.
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value = 4;

            //顏色設定
            if (iSelectedColor == 0) bRandomColorGTX1 = true;
            else bRandomColorGTX1 = false;
            // As in Apply_All, 0 turns on random colours, and the index is copied either way.
            iColorGTX1 = iSelectedColor;
            iColorGTX1Count = 0;

            // Colour and RGB counters restart at 0 for GTX1 only.
            iRGBColorGTX1Count = 0;

            //VGA設定鎖
            for (int i = 0; vgaMutex == true && i < 100; i++)
            {
                // The same flag wait as in Apply_All: up to 100 steps of 5 ms, then the flag is
                // taken regardless.
                System.Threading.Thread.CurrentThread.Join(5);
            }
            vgaMutex = true;
            System.Threading.Thread.CurrentThread.Join(20);

            //ON or OFF
            switch (Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX1])
            {
                case Class_Fun_VGA.LEDMode.ON:

                    //發光模式
                    switch (Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.GTX1])
                    {
                        //發光無變化
                        case Class_Fun_VGA.illuminationmode.Marquee: break;

                        //發光不動
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // NoAnimation matches Apply_All, step for step, but uses the GTX1
                            // setters.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(100);
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                System.Threading.Thread.CurrentThread.Join(50);

                                //隨機或是單一
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorG[(int)Class_Fun_VGA.DeviceNumber.GTX1], LED_ColorB[(int)Class_Fun_VGA.DeviceNumber.GTX1], false);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                                if (iSelectedColor != 0)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;

                        //發光明暗
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            // Unlike Apply_All, the animated modes here do not send a final 0
                            // after the colour setup.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;

                        //發光閃爍
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            // Flashing sends the same GTX1 commands as Breathing. The difference
                            // is left to the thread.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;

                        //發光雙閃
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            // DoubleFlashing also sends the same GTX1 commands as Breathing.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;

                        //發光隨機
                        case Class_Fun_VGA.illuminationmode.Random:
                            // Set before the commands, while the lock is held, so the restarted
                            // thread sees it.
                            bRandomGTX1 = true;
                            if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                System.Threading.Thread.CurrentThread.Join(50);
                            }
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                    System.Threading.Thread.CurrentThread.Join(5);
                                }
                            }
                            break;

                        //發光音樂
                        case Class_Fun_VGA.illuminationmode.Music:

                            // Only the GTX1 counter is raised. The GTX2 counter keeps whatever it
                            // had before.
                            iMusicGTX1_Count = 25;

                            //發光控制
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                else
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                            }
                            break;
                    }
                    break;

                case Class_Fun_VGA.LEDMode.OFF:
                    // Already false from the top of the method. OFF sends the same GTX1 commands
                    // as the animated modes.
                    bRandomGTX1 = false;

                    if (bVGAColorSingle_1 || bVGAColorSingle_2) App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                        System.Threading.Thread.CurrentThread.Join(50);
                    }
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        for (int i = 1; i <= 7; i++)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                            System.Threading.Thread.CurrentThread.Join(5);
                        }
                    }
                    break;
            }

            //VGA設定解鎖
            vgaMutex = false;

            // Only the GTX1 flag is refreshed from the checkbox. The same null rule applies as in
            // Apply_All.
            bRGBRandomColorGTX1 = ColorControl.Color_Switch.IsChecked.Value;

            if (Window_Combo_LEDMode[(int)Class_Fun_VGA.DeviceNumber.GTX1] == Class_Fun_VGA.LEDMode.ON)
            {
                // The thread is restarted only for ON with a mode other than NoAnimation. Otherwise
                // GTX1 stays stopped after the abort above.
                if (Window_Combo_illuminationmode[(int)Class_Fun_VGA.DeviceNumber.GTX1] != Class_Fun_VGA.illuminationmode.NoAnimation)
                {
                    //線程
                    Thread_TimerGTX1 = new System.Threading.Thread(ThreadStart_TimerGTX1);
                    // A new Thread object is made on each start, since the aborted one cannot be
                    // restarted.
                    Thread_TimerGTX1.Start();
                }
            }
        }
    }
}
