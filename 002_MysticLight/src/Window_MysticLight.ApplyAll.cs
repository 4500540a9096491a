/*
 * Applies the chosen LED mode to every lighting zone at once. It aborts the animation worker
 * threads, resets the shared random, color and counter fields, and marks the All zone as the
 * controlling one through the Init_Control_Illumination flags. It then waits for vgaMutex to clear
 * and holds it while it writes to the graphics card lighting, the SLI bridge and the motherboard
 * LEDs. What it writes depends on Window_Combo_AllLEDMode, Window_Combo_Allilluminationmode, the
 * card color-kind flags and the board code in sMB_Product. For animated modes it then starts new
 * worker threads, so the order abort, reset, write, start has to be kept.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace MysticLight
{
    /// <summary>
    /// Interaction logic for Window_MysticLight.xaml
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        //Variable Define Zone: Start


        //Variable Define Zone: End

        //Function Zone: Start

        private void Apply_All()
        {
            // Every worker field that is not null is aborted before any shared state changes, so
            // no earlier animation keeps writing LEDs or reading counters while they are reset.
            // The fields are not set back to null here, so if a field is not given a new thread
            // below, a later call aborts the same Thread object again.
            if (Thread_TimerAll != null)
            {
                Thread_TimerAll.Abort();
            }
            if (Thread_TimerGTX1 != null)
            {
                Thread_TimerGTX1.Abort();
            }
            if (Thread_TimerGTX2 != null)
            {
                Thread_TimerGTX2.Abort();
            }
            if (Thread_TimerSLI != null)
            {
                Thread_TimerSLI.Abort();
            }
            if (Thread_TimerMB != null)
            {
                Thread_TimerMB.Abort();
            }
            if (Thread_TimerMBExtend != null)
            {
                Thread_TimerMBExtend.Abort();
            }
            if (Thread_TimerAudio != null)
            {
                Thread_TimerAudio.Abort();
            }
            if (Thread_TimerExtend != null)
            {
                Thread_TimerExtend.Abort();
            }

            // Only the All flag ends up true and the six per-zone flags end up false, which marks
            // the All zone as the one in control for this run.
            App_Content.Fun_VGA.Init_Control_Illumination_GTX1 = false;
            App_Content.Fun_VGA.Init_Control_Illumination_GTX2 = false;
            App_Content.Fun_VGA.Init_Control_Illumination_SLI = false;
            App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
            App_Content.Fun_VGA.Init_Control_Illumination_Audio = false;
            App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;

            App_Content.Fun_VGA.Init_Control_Illumination_All = true;

            // The All breathing pair restarts at count 0 and value 10. The OFF branch below uses
            // the same starting pair when it resets the SLI breathing state.
            App_Content.Fun_VGA.Breathing_Illumination_Run_All_Counts = 0;
            App_Content.Fun_VGA.Breathing_Illumination_Run_All_Value = 10;

            // The combo value is read as an integer. A mode of 0 is raised to 1 below, so 0
            // becomes 1 while a mode such as 3 stays 3.
            int iColorMode = ((int)this.Window_Combo_ColorMode);

            // Every random flag starts false. Only the Random case below sets some of them back to
            // true, so every other mode ends with all of them false.
            bRandomAll = false;
            bRandomGTX1 = false;
            bRandomGTX2 = false;
            bRandomSLI = false;
            bRandomMB = false;
            bRandomAudio = false;
            bRandomExtend = false;

            if (iColorMode == 0)
            {
                iColorMode = 1;
            }

            // A selected color of 0 turns on random color for the All, GTX1 and GTX2 zones. Any
            // other value, for example 4, turns it off for all three.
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

            // The three zones copy the same selection. With 0 they hold 0 and rely on the
            // random-color flags set just above.
            iColorAll = iSelectedColor;
            iColorGTX1 = iSelectedColor;
            iColorGTX2 = iSelectedColor;

            // The color counters go back to 0 so no step count carries over from the threads that
            // were just aborted.
            iColorAllCount = 0;
            iColorGTX1Count = 0;
            iColorGTX2Count = 0;

            iRGBColorGTX1Count = 0;
            iRGBColorGTX2Count = 0;

            // The music counters start at 0 here. Only the Music case raises them, to 25.
            iMusicGTX1_Count = 0;
            iMusicGTX2_Count = 0;

            // This waits for another holder to clear vgaMutex, checking up to 100 times with a 5
            // ms block between checks, which is about 500 ms at most. Joining the current thread
            // with a timeout simply blocks for that time. After the 100th check the method goes
            // ahead and takes the flag even if it is still set.
            for (int i = 0; ((vgaMutex && (i < 100))); i++)
            {
                Thread.CurrentThread.Join(5);
            }

            // The flag stays set through every branch below, none of which returns early, until it
            // is cleared after the hardware writes.
            vgaMutex = true;

            // The method pauses 20 ms after taking the flag and before its first hardware write.
            Thread.CurrentThread.Join(20);
            //All LED
            if (this.Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON)
            {
                // Each case prepares the GPU, SLI and motherboard writes for one illumination
                // mode. If LED mode is neither ON nor OFF, nothing is written.
                switch (Window_Combo_Allilluminationmode)
                {
                    //all led on  / marquee
                    case Class_Fun_VGA.illuminationmode.Marquee:
                        // Marquee writes nothing here. It is not NoAnimation, so its worker
                        // threads are still started at the end.
                        break;
                    //all led on / no animation
                    case Class_Fun_VGA.illuminationmode.NoAnimation:
                        // In NoAnimation, single-color cards get level 100, whereas the other ON
                        // modes and OFF give them 0.
                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(100);
                            }
                            //RGB
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                // RGB cards get two writes with a 50 ms pause after each: first
                                // the fixed 32, 32, 32 triple, then the user color at index 1 of
                                // the LED_Color arrays. Index 4 of the same arrays feeds the
                                // motherboard below.
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], false);
                                Thread.CurrentThread.Join(50);
                            }

                            //7COLOR
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                // For each i from 1 to 7 there are two writes, with first argument
                                // 24 and then 19, each followed by 5 ms. That makes 14 writes and
                                // about 70 ms of pauses.
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                                // For a chosen color such as 3, two more writes with first
                                // arguments 19 and 21 follow the loop. When the color is random
                                // (0), the loop is the last GPU write.
                                if (iSelectedColor != 0)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                            }
                        }
                        // SLI level is 100 in NoAnimation, 10 in the other animated ON modes, and
                        // 0 in OFF.
                        if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                        {
                            App_Content.Fun_VGA.Set_IlluminationSLI(100);
                        }
                        // Motherboard writes take one of two paths: board code 7A54 uses the V2
                        // calls on the iAllLED70/71/80/81 values, and any other board uses the
                        // older single-value calls.
                        if (App_Content.Support_MB)
                        {
                            if (this.sMB_Product == "7A54")
                            {
                                // The V2 order is all-LED control, mono control, mystic control,
                                // mystic color from index 4, and then a second mono call with
                                // 0x15. That final step is what sets NoAnimation apart from the
                                // other ON modes on this board.
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x15);
                            }
                            else
                            {
                                // Other boards get one LEDControl write. The five listed codes
                                // then also receive the BIOS "on" command through the service
                                // client.
                                App_Content.Fun_MB.LEDControl(0x15);
                                if (
                                    this.sMB_Product == "7A15"
                                    ||
                                    this.sMB_Product == "7A44"
                                    ||
                                    this.sMB_Product == "7A49"
                                    ||
                                    this.sMB_Product == "79912"
                                    ||
                                    this.sMB_Product == "B153"
                                )
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_ON);
                                }
                            }
                        }
                        break;
                    //all led on / breathing
                    case Class_Fun_VGA.illuminationmode.Breathing:
                        // Breathing prepares the GPU like NoAnimation, but RGB cards get only the
                        // fixed-triple write and seven-color cards skip the selected-color step.
                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                            //RGB
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                            }

                            //7COLOR
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                            }
                            // Whatever the card's color kind, the GPU ends this case at level 0.
                            App_Content.Fun_VGA.Set_IlluminationAll(0);
                        }
                        if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                        {
                            // SLI is set to 10 rather than 0 in the animated modes.
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                        }
                        if (App_Content.Support_MB)
                        {
                            if (sMB_Product == "7A54")
                            {
		                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                                // The V2 breathing call follows the same four setup calls used by
                                // the other ON modes, with 2 and 0xd as its final arguments.
                                App_Content.Fun_MB.SetAllBreathingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 0xd);
                            }
                            else
                            {
                                // Other boards are reset first. The five listed codes then get the
                                // BIOS breathing command.
                                App_Content.Fun_MB.ResetLED();
                                if (
                                    this.sMB_Product == "7A15"
                                    ||
                                    this.sMB_Product == "7A44"
                                    ||
                                    this.sMB_Product == "7A49"
                                    ||
                                    this.sMB_Product == "79912"
                                    ||
                                    this.sMB_Product == "B153"
                                )
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                        }
                        break;
                    //all led on / flashing
                    case Class_Fun_VGA.illuminationmode.Flashing:
                        // Flashing repeats the Breathing GPU and SLI preparation step for step.
                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                            //RGB
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                            }

                            //7COLOR
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                            }
                            App_Content.Fun_VGA.Set_IlluminationAll(0);
                        }
                        if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                        {
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                        }
                        if (App_Content.Support_MB)
                        {
                            if (sMB_Product == "7A54")
                            {
		                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                                // On board 7A54 the flashing call takes 2, 50 and 100 after the
                                // four LED values.
                                App_Content.Fun_MB.SetAllFlashingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 100);
                            }
                            else
                            {
                                // Other boards get LEDControl(0x13) and a 50 ms pause. The five
                                // listed codes then get the same BIOS breathing command as in the
                                // Breathing case.
                                App_Content.Fun_MB.LEDControl(0x13);
                                Thread.CurrentThread.Join(50);
                                if (
                                    this.sMB_Product == "7A15"
                                    ||
                                    this.sMB_Product == "7A44"
                                    ||
                                    this.sMB_Product == "7A49"
                                    ||
                                    this.sMB_Product == "79912"
                                    ||
                                    this.sMB_Product == "B153"
                                )
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                        }
                        break;
                    //all led on / double flashing
                    case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                        // Double flashing also repeats the Breathing GPU and SLI preparation.
                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                            //RGB
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                            }

                            //7COLOR
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                            }
                            App_Content.Fun_VGA.Set_IlluminationAll(0);
                        }
                        if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                        {
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);

                        }
                        if (App_Content.Support_MB)
                        {
                            if (sMB_Product == "7A54")
                            {
		                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                                // The dual-blink call takes 2, 50, 25 and 100 after the four LED
                                // values.
                                App_Content.Fun_MB.SetAllDualBlinkingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 25, 100);
                            }
                            else
                            {
                                // Other boards follow the same LEDControl, pause and BIOS
                                // breathing sequence as Flashing.
                                App_Content.Fun_MB.LEDControl(0x13);
                                Thread.CurrentThread.Join(50);
                                if (
                                        this.sMB_Product == "7A15"
                                        ||
                                        this.sMB_Product == "7A44"
                                        ||
                                        this.sMB_Product == "7A49"
                                        ||
                                        this.sMB_Product == "79912"
                                        ||
                                        this.sMB_Product == "B153"
                                    )
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                        }
                        break;
                    //all led on / random
                    case Class_Fun_VGA.illuminationmode.Random:
                        // Random uses the same GPU and SLI preparation as Breathing and also sets
                        // random flags for each part that was actually present.
                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                            //RGB
                            if (bVGAColorRGB_1 || bVGAColorRGB_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                            }

                            //7COLOR
                            if (bVGAColorSeven_1 || bVGAColorSeven_2)
                            {
                                for (int i = 1; i <= 7; i++)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                    App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                                    Thread.CurrentThread.Join(5);
                                }
                            }
                            App_Content.Fun_VGA.Set_IlluminationAll(0);
                            // The GTX1, GTX2, Audio and Extend random flags are set only when GPU
                            // illumination was initialised, so without it they stay false even on
                            // a supported board.
                            bRandomGTX1 = true;
                            bRandomGTX2 = true;
                            bRandomAudio = true;
                            bRandomExtend = true;
                        }
                        if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                        {
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            // bRandomSLI becomes true only when SLI illumination was initialised.
                            bRandomSLI = true;
                        }
                        if (App_Content.Support_MB)
                        {
                            if (sMB_Product == "7A54")
                            {
                                // On board 7A54 the All random flag is set, and after the setup
                                // and color calls no mode call follows.
                                bRandomAll = true;
		                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                            }
                            else
                            {
                                // On other boards only the motherboard random flag is set, and the
                                // five listed codes also receive the BIOS breathing command.
                                bRandomMB = true;
                                if (
                                        this.sMB_Product == "7A15"
                                        ||
                                        this.sMB_Product == "7A44"
                                        ||
                                        this.sMB_Product == "7A49"
                                        ||
                                        this.sMB_Product == "79912"
                                        ||
                                        this.sMB_Product == "B153"
                                )
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                        }
                        break;
                    //Music
                    case Class_Fun_VGA.illuminationmode.Music:
                        // Music starts both GPU music counters at 25 instead of the 0 set earlier.
                        iMusicGTX1_Count = 25;
                        iMusicGTX2_Count = 25;

                        if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                        {
                            // Single-color cards go to 0. Any other card, RGB or seven-color, gets
                            // the RGB fixed-triple write, and the seven-color loop is not used
                            // here.
                            if (bVGAColorSingle_1 || bVGAColorSingle_2)
                            {
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }
                            else
                            {
                                App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                Thread.CurrentThread.Join(50);
                            }
                        }

                        // Music writes nothing to SLI and nothing to boards other than 7A54.
                        if (App_Content.Support_MB && sMB_Product == "7A54")
		                {
			                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
			                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
			                App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
			                // The music step comes after the three V2 control calls and before the
			                // color write.
			                App_Content.Fun_MB.SetMusicLEDV2(1);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[4], LED_ColorG[4], LED_ColorB[4]);
                        }
                        break;
                }
            }
            //all led off
            else if (this.Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.OFF)
            {
                // OFF runs the same GPU preparation as the animated modes and always ends with the
                // GPU at level 0.
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationAll(0);
                    }
                    //RGB
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                        Thread.CurrentThread.Join(50);
                    }

                    //7COLOR
                    if (bVGAColorSeven_1 || bVGAColorSeven_2)
                    {
                        for (int i = 1; i <= 7; i++)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(24, i, 0, 0, 0, 4, 0, 0, false);
                            Thread.CurrentThread.Join(5);
                            App_Content.Fun_VGA.Set_IlluminationAll(19, i, 0, 0, 0, 4, 0, 0, false);
                            Thread.CurrentThread.Join(5);
                        }
                    }

                    App_Content.Fun_VGA.Set_IlluminationAll(0);
                }
                if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                {
                    // Before SLI is set to 0, its breathing pair goes back to count 0 and value 10
                    // and its control flag is cleared.
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value = 10;
                    App_Content.Fun_VGA.Init_Control_Illumination_SLI = false;
                    App_Content.Fun_VGA.Set_IlluminationSLI(0);
                }
                if (App_Content.Support_MB)
                {
                    // On board 7A54, OFF issues only the three V2 control calls and sets no color.
                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                        App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 0x13);
                    }
                    else
                    {
                        // Other boards get LEDControl(0x13) and a 50 ms pause, and the five listed
                        // codes then get the BIOS "off" command.
                        App_Content.Fun_MB.LEDControl(0x13);
                        Thread.CurrentThread.Join(50);
                        if (
                            this.sMB_Product == "7A15"
                            ||
                            this.sMB_Product == "7A44"
                            ||
                            this.sMB_Product == "7A49"
                            ||
                            this.sMB_Product == "79912"
                            ||
                            this.sMB_Product == "B153"
                        )
                        {
                            App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_OFF);
                        }
                    }
                }
            }
            // The flag is released before any worker starts, so the workers never find it held by
            // this method.
            vgaMutex = false;
            // Both GPU random-RGB flags follow the color switch. IsChecked is a nullable bool, so
            // reading Value throws InvalidOperationException when it is null.
            bRGBRandomColorGTX1 = ColorControl.Color_Switch.IsChecked.Value;
            bRGBRandomColorGTX2 = ColorControl.Color_Switch.IsChecked.Value;

            // Workers start only in ON mode with an illumination mode other than NoAnimation.
            // OFF and NoAnimation leave every LED as set above, with nothing animating it.
            if ((Window_Combo_AllLEDMode == Class_Fun_VGA.LEDMode.ON) && (Window_Combo_Allilluminationmode != Class_Fun_VGA.illuminationmode.NoAnimation))
            {
                // The GTX1 worker always starts in this case. The GTX2 worker starts only when
                // more than one card index is listed, so a count of 1 gives a single GPU worker.
                this.Thread_TimerGTX1 = new Thread(this.ThreadStart_TimerGTX1);
                this.Thread_TimerGTX1.Start();
                if (App_Content.Fun_VGA.List_Support_Index.Count > 1)
                {
                    this.Thread_TimerGTX2 = new Thread(this.ThreadStart_TimerGTX2);
                    this.Thread_TimerGTX2.Start();
                }
                // The SLI worker starts only when SLI illumination was initialised.
                if (App_Content.Fun_VGA.Init_NVIDIA_SLI_Illumination)
                {
                    this.Thread_TimerSLI = new Thread(this.ThreadStart_TimerSLI);
                    this.Thread_TimerSLI.Start();
                }
                if (App_Content.Support_MB)
                {
                    // Board 7A54 gets the Audio and Extend workers, and other boards get the
                    // single motherboard worker. The All and MBExtend workers, although aborted at
                    // the start, are not started by this method.
                    if (sMB_Product == "7A54")
                    {
                        this.Thread_TimerAudio = new Thread(this.ThreadStart_TimerAudio);
                        this.Thread_TimerAudio.Start();
                        this.Thread_TimerExtend = new Thread(this.ThreadStart_TimerExtend);
                        this.Thread_TimerExtend.Start();
                    }
                    else
                    {
                        this.Thread_TimerMB = new Thread(this.ThreadStart_TimerMB);
                        this.Thread_TimerMB.Start();
                    }
                }
            }
        }
        //Function Zone: End
    }
}
