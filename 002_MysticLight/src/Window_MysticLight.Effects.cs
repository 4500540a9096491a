/*
 * Runs one timed step of each lighting effect for each lighting zone and handles the colour radio
 * buttons. The effects are breathing, flashing, double flashing, CPU temperature and music. Each
 * effect method first compares one mode field on App_Content.Fun_VGA with its own effect and
 * returns at once if they differ, so a caller can invoke every method in turn and only the
 * matching ones act. Motherboard, audio and extend zones are driven through App_Content.Fun_MB,
 * and graphics-card and SLI zones through Fun_VGA. Most steps end in
 * Thread.CurrentThread.Join(ms), which blocks the calling thread for that long because a thread
 * cannot finish while it waits on itself. The graphics RGB and music paths share the vgaMutex flag
 * around their Fun_VGA calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;
namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的互動邏輯
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Plays one breath on the SLI zone by ramping a brightness value up and then down. Both
        /// the step counter and the value live on Fun_VGA, so they carry over between calls. A call
        /// blocks for at least 50 ms plus 5 ms per step plus 1.3 s.
        /// </summary>
        public void Breathing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.Breathing)
            {
                // A 50 ms pause before Get_Illumination and before the ramp starts.
                Thread.CurrentThread.Join(50);
                App_Content.Fun_VGA.Get_Illumination();
                // The loop tests for None, not for Breathing, so a change to another non-None mode
                // does not end a breath early. Only None, or the value falling to 10 or below,
                // leaves the loop.
                while (App_Content.Fun_VGA.illuminationmode_sli != Class_Fun_VGA.illuminationmode.None)
                {
                    // The counter chooses the direction: steps 1 to 90 add 1 and later steps
                    // subtract 1. If the value is 10 when the counter is 0, it peaks at 100 on
                    // step 90 and falls back to 10 on step 180, where the break fires.
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts++;
                    // The new value is sent on every step, so a breath of 180 steps makes 180
                    // Set_IlluminationSLI calls.
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value += App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts <= 90 ? 1 : -1;
                    App_Content.Fun_VGA.Set_IlluminationSLI(App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value);
                    // The counter reset lets the next call start rising again. If the value is
                    // already 9 when a breath begins, the first step lifts it to 10 and the breath
                    // ends after one step.
                    if (App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value <= 10)
                    {
                        App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
                        break;
                    }
                    else if (App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value == 99)
                    {
                        // At value 99 this step waits 1 ms on top of the usual 5 ms.
                        Thread.CurrentThread.Join(1);
                    }
                    Thread.CurrentThread.Join(5);
                }
                // The 1.3 s wait is the gap between breaths, and it runs whether the loop broke or
                // the mode became None.
                Thread.CurrentThread.Join(1300);
            }
        }

        /// <summary>
        /// Starts the motherboard's built-in breathing mode and then waits 4.2 s while the board
        /// plays it. When bRandomMB is set, the LEDs are reset before the mode is set and again
        /// afterwards, with a 50 ms pause after the second reset.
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

        /// <summary>
        /// Does the same as Breathing_MB, with the same Fun_MB calls and timings, but it is keyed
        /// on illuminationmode_mb_extend.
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

        /// <summary>
        /// Puts the audio LED pair into mono control with argument 19, starts mono breathing with
        /// arguments 2 and 13, and then waits 3.8 s for the cycle.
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

        /// <summary>
        /// Like Breathing_Audio, but for the extend LED pair through the Mystic calls. It sends the
        /// colour from slot 5 of LED_ColorR, LED_ColorG and LED_ColorB before breathing starts. In
        /// this file, slot 5 is used by the extend zone, slot 1 by the first card and slot 2 by the
        /// second card.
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

        /// <summary>
        /// Flashes every zone in two phases that test the same mode field. The first phase sets up
        /// all motherboard-side LEDs and starts their flashing, and the second drives the graphics
        /// cards. The second test reads the field again after the 950 ms wait, so a mode change
        /// during that wait skips the card phase.
        /// </summary>
        public void Flashing_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Flashing)
            {
                // The control calls come before the colour and before the flash command. The
                // extend pair gets its colour from slot 5, and SetAllFlashingModeV2 then gets
                // arguments 2, 50 and 100.
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetAllFlashingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 100);
                Thread.CurrentThread.Join(950);
            }

            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Flashing)
            {
                // Single-colour cards get a software flash: the loop sends brightness 100 down to
                // 10, 91 calls with no delay between them. How long the flash lasts therefore
                // depends on how long each call takes. The brightness sweep needs
                // Init_Control_Illumination_All, but the 1110 ms wait runs either way.
                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1110);
                }
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    // Waits while another effect holds vgaMutex, for at most 100 checks of 5 ms,
                    // which is about 500 ms. After that it sets the flag whether or not it
                    // cleared.
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    // Both the single-card and the All paths use the GTX1 setter with colour slot
                    // 1. The first argument here is 28, and the double-flash version uses 30 with
                    // a 100 in the seventh position.
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1100);
                }
                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                {
                    // Seven-colour cards get two GTX1 commands 50 ms apart: first 28 with the
                    // flash arguments, then 24 with 4 in the sixth position. The same 24 command
                    // also follows the double-flash pattern.
                    App_Content.Fun_VGA.Set_IlluminationGTX1(28, iColorGTX1, 0, 42, 42, 100, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1000);
                }
            }
        }

        /// <summary>
        /// Flashes only the first card, choosing the path from its single, RGB or seven-colour
        /// flag. The steps match the card phase of Flashing_All, except that the RGB path waits
        /// 1300 ms rather than 1100 ms and the brightness sweep depends on
        /// Init_Control_Illumination_GTX1.
        /// </summary>
        public void Flashing_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Flashing)
            {
                if (bVGAColorSingle_1)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                    {
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1110);
                }

                if (bVGAColorRGB_1)
                {
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1300);
                }
                if (bVGAColorSeven_1)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX1(28, iColorGTX1, 0, 42, 42, 100, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1000);
                }
            }
        }

        /// <summary>
        /// The same as Flashing_GTX1 for the second card: it uses the GTX2 setters, the _2 flags,
        /// colour slot 2, iColorGTX2 and Init_Control_Illumination_GTX2.
        /// </summary>
        public void Flashing_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Flashing)
            {
                if (bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                    {
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1110);
                }

                if (bVGAColorRGB_2)
                {
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1300);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(28, iColorGTX2, 0, 42, 42, 100, 0, 0, false);
                    Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1000);
                }
            }
        }

        /// <summary>
        /// Flashes the SLI zone with one unpaced brightness sweep from 100 down to 10, then a 910
        /// ms pause. This method does not test any init flag or vgaMutex.
        /// </summary>
        public void Flashing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.Flashing)
            {
                for (int Option = 100; Option >= 10; Option--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(Option);
                }
                Thread.CurrentThread.Join(910);
            }
        }

        /// <summary>
        /// Starts the motherboard's built-in flashing mode and waits 1 s.
        /// </summary>
        public void Flashing_MB()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.SetFlashingMode();
                Thread.CurrentThread.Join(1000);
            }
        }

        /// <summary>
        /// The same as Flashing_MB, keyed on illuminationmode_mb_extend.
        /// </summary>
        public void Flashing_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.SetFlashingMode();
                Thread.CurrentThread.Join(1000);
            }
        }

        /// <summary>
        /// Puts the audio pair into mono control and starts mono flashing with arguments 2, 50 and
        /// 100, the same values that SetAllFlashingModeV2 receives, then waits 950 ms.
        /// </summary>
        public void Flashing_Audio()
        {
            if (App_Content.Fun_VGA.illuminationmode_audio == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                App_Content.Fun_MB.SetMonoFlashingModeV2(iAudioLED70, iAudioLED71, 2, 50, 100);
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// Flashes the extend pair through the Mystic calls in a fixed order: control, colour from
        /// slot 5, then flashing with 2, 50 and 100. It then waits 950 ms.
        /// </summary>
        public void Flashing_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_extend == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetMysticFlashingModeV2(iExtendLED80, iExtendLED81, 2, 50, 100);
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// Follows the two-phase layout of Flashing_All, with dual-blink commands in place of flash
        /// commands. SetAllDualBlinkingModeV2 takes an extra 25 between the 50 and the 100 that the
        /// flash commands receive.
        /// </summary>
        public void DoubleFlashing_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetAllDualBlinkingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 25, 100);
                Thread.CurrentThread.Join(950);
            }

            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        // A double flash is two unpaced sweeps from 100 down to 10 with a 100 ms
                        // gap between them. After that comes a 1170 ms pause, which is longer than
                        // the single-flash pause.
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(Option);
                        }
                        Thread.CurrentThread.Join(100);
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    // The RGB double-flash command differs from the flash command in its first
                    // argument, 30 rather than 28, and in a 100 in the seventh position. The wait
                    // after it is 1300 ms.
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1300);
                }
                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                {
                    // Seven-colour cards get the 30 pattern and then, after 300 ms, the same 24
                    // command used in the flash path.
                    App_Content.Fun_VGA.Set_IlluminationGTX1(30, iColorGTX1, 0, 5, 5, 0, 100, 0, false);
                    Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1200);
                }
            }
        }

        /// <summary>
        /// The double-flash version of Flashing_GTX1 for the first card only. Its RGB path waits
        /// 1800 ms instead of the 1300 ms that the All version uses.
        /// </summary>
        public void DoubleFlashing_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_1)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                    {
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(Option);
                        }
                        Thread.CurrentThread.Join(100);
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_1)
                {
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1800);
                }
                if (bVGAColorSeven_1)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX1(30, iColorGTX1, 0, 5, 5, 0, 100, 0, false);
                    Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1200);
                }
            }
        }

        /// <summary>
        /// The same as DoubleFlashing_GTX1 for the second card, using the GTX2 setters, the _2
        /// flags, colour slot 2 and iColorGTX2.
        /// </summary>
        public void DoubleFlashing_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_2)
                {
                    if (App_Content.Fun_VGA != null && App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                    {
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(Option);
                        }
                        Thread.CurrentThread.Join(100);
                        for (int Option = 100; Option >= 10; Option--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(Option);
                        }
                    }
                    Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_2)
                {
                    for (int t = 0; vgaMutex && t < 100; t++)
                    {
                        Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2], true);
                    vgaMutex = false;
                    Thread.CurrentThread.Join(1800);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(30, iColorGTX2, 0, 5, 5, 0, 100, 0, false);
                    Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0, false);
                    Thread.CurrentThread.Join(1200);
                }
            }
        }

        /// <summary>
        /// Double-flashes the SLI zone with two unpaced sweeps from 100 down to 10. The gap between
        /// them is only 10 ms, against 100 ms for the cards, and the pause after them is 1144 ms.
        /// </summary>
        public void DoubleFlashing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                for (int Option = 100; Option >= 10; Option--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(Option);
                }
                Thread.CurrentThread.Join(10);
                for (int Option = 100; Option >= 10; Option--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(Option);
                }
                Thread.CurrentThread.Join(1144);
            }
        }

        /// <summary>
        /// Starts the motherboard's built-in dual-blink mode and waits 950 ms.
        /// </summary>
        public void DoubleFlashing_MB()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.SetDualBlinkingMode();
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// The same as DoubleFlashing_MB, keyed on illuminationmode_mb_extend.
        /// </summary>
        public void DoubleFlashing_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.SetDualBlinkingMode();
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// Puts the audio pair into mono control and starts mono dual-blink with arguments 2, 50,
        /// 25 and 100, then waits 950 ms.
        /// </summary>
        public void DoubleFlashing_Audio()
        {
            if (App_Content.Fun_VGA.illuminationmode_audio == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                App_Content.Fun_MB.SetMonoDualBlinkingModeV2(iAudioLED70, iAudioLED71, 2, 50, 25, 100);
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// Unlike the other extend effects, this one pauses 20 ms before the control call and 50 ms
        /// after it, and only then sends colour slot 5 and the dual-blink command.
        /// </summary>
        public void DoubleFlashing_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_extend == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                Thread.CurrentThread.Join(20);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                Thread.CurrentThread.Join(50);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetMysticDualBlinkingModeV2(iExtendLED80, iExtendLED81, 2, 50, 25, 100);
                Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// Sends one CPU-temperature colour command and returns with no wait, so its pace is set
        /// entirely by how often it is called.
        /// </summary>
        public void CPUTemperature_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.CPUTemperature)
            {
                App_Content.Fun_MB.SetCPUTempColor();
            }
        }

        /// <summary>
        /// Sends the current music volume as levels to the motherboard's extend zone. The
        /// style_first flag makes LEDControl(21) go out only on the first call. Music_MB clears the
        /// same flag, so whichever music method runs first sends that call for both of them.
        /// </summary>
        public void Music_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Music)
            {
                if (style_first)
                {
                    App_Content.Fun_MB.LEDControl(21);
                    style_first = false;
                }
                int value = iMusicVolume;
                int Mic = 0, LINE_IN = 0, SPDIF = 0;
                // Maps the volume onto a small level with integer division. For example, 0 gives
                // 12/7-1 = 0, 50 gives 62/7-1 = 7 and 100 gives 112/7-1 = 15, so a volume from 0
                // to 100 yields a level from 0 to 15.
                value = (value + 12) / 7 - 1;
                // Extend_Music_iSelectedColor works as a bit set: 1 is Mic, 2 is LINE_IN and 4 is
                // SPDIF. The values 3, 5, 6 and 7 are their combinations. Any other value,
                // including 0, leaves all three channels at 0.
                if (Extend_Music_iSelectedColor == 1) Mic = value;
                if (Extend_Music_iSelectedColor == 3)
                {
                    Mic = value;
                    LINE_IN = value;
                }
                if (Extend_Music_iSelectedColor == 2) LINE_IN = value;
                if (Extend_Music_iSelectedColor == 6)
                {
                    LINE_IN = value;
                    SPDIF = value;
                }
                if (Extend_Music_iSelectedColor == 4) SPDIF = value;
                if (Extend_Music_iSelectedColor == 5)
                {
                    Mic = value;
                    SPDIF = value;
                }
                if (Extend_Music_iSelectedColor == 7)
                {
                    Mic = value;
                    LINE_IN = value;
                    SPDIF = value;
                }
                // SetColorMode gets all three channels on every call, and a channel that was not
                // selected gets 0.
                App_Content.Fun_MB.SetColorMode(Mic, LINE_IN, SPDIF);
            }
        }

        /// <summary>
        /// The same as Music_MB_Extend, but keyed on illuminationmode_mb and reading
        /// Music_iSelectedColor. It shares style_first and the same volume mapping.
        /// </summary>
        public void Music_MB()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.Music)
            {
                if (style_first)
                {
                    App_Content.Fun_MB.LEDControl(21);
                    style_first = false;
                }
                int value = iMusicVolume;
                int Mic = 0, LINE_IN = 0, SPDIF = 0;
                value = (value + 12) / 7 - 1;
                // Music_iSelectedColor uses the same bit set as the extend version: 1 is Mic, 2
                // is LINE_IN, 4 is SPDIF, and 3, 5, 6 and 7 are combinations. Any other value
                // sends zeros.
                if (Music_iSelectedColor == 1) Mic = value;
                if (Music_iSelectedColor == 3)
                {
                    Mic = value;
                    LINE_IN = value;
                }
                if (Music_iSelectedColor == 2) LINE_IN = value;
                if (Music_iSelectedColor == 6)
                {
                    LINE_IN = value;
                    SPDIF = value;
                }
                if (Music_iSelectedColor == 4) SPDIF = value;
                if (Music_iSelectedColor == 5)
                {
                    Mic = value;
                    SPDIF = value;
                }
                if (Music_iSelectedColor == 7)
                {
                    Mic = value;
                    LINE_IN = value;
                    SPDIF = value;
                }
                App_Content.Fun_MB.SetColorMode(Mic, LINE_IN, SPDIF);
            }
        }

        /// <summary>
        /// Sets the first card's brightness from the music volume once per call, with no trailing
        /// wait. The volume is clamped to between 5 and 100 and then inverted, so louder sound
        /// gives a smaller Option.
        /// </summary>
        public void Music_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Music)
            {
                int Option = iMusicVolume;
                if (Option < 5) Option = 5;
                if (Option > 100) Option = 100;
                // For the two listed product codes, the range is 100 - volume, which runs from 0
                // to 95. For any other product it is divided by 3, giving 0 to 31. With volume 40,
                // the result is 60 for those codes and 20 for the rest.
                if (sVGA_Product == "8C94" || sVGA_Product == "8C95")
                {
                    Option = 100 - Option;
                }
                else
                {
                    Option = (100 - Option) / 3;
                }
                // Waits for vgaMutex for at most about 500 ms, sets it, and then pauses 30 ms
                // before sending anything.
                for (int t = 0; vgaMutex && t < 100; t++)
                {
                    Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                Thread.CurrentThread.Join(30);
                // Nothing is sent unless Init_NVIDIA_Illumination is set. The flag is cleared
                // again either way.
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1(Option);
                    }
                    if (bVGAColorRGB_1)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_Music(7, Option, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    }
                }
                vgaMutex = false;
                // The counter counts down and wraps from -1 back to 25, so it repeats every 26
                // music calls.
                iMusicGTX1_Count--;
                if (iMusicGTX1_Count < 0)
                {
                    iMusicGTX1_Count = 25;
                }
            }
        }

        /// <summary>
        /// The same as Music_GTX1 for the second card, using Set_IlluminationGTX2, the _2 flags,
        /// colour slot 2 and iMusicGTX2_Count.
        /// </summary>
        public void Music_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Music)
            {
                int Option = iMusicVolume;
                if (Option < 5) Option = 5;
                if (Option > 100) Option = 100;
                if (sVGA_Product == "8C94" || sVGA_Product == "8C95")
                {
                    Option = 100 - Option;
                }
                else
                {
                    Option = (100 - Option) / 3;
                }
                for (int t = 0; vgaMutex && t < 100; t++)
                {
                    Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                Thread.CurrentThread.Join(30);
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2(Option);
                    }
                    if (bVGAColorRGB_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2Color_Music(7, Option, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2]);
                    }
                }
                vgaMutex = false;
                iMusicGTX2_Count--;
                if (iMusicGTX2_Count < 0)
                {
                    iMusicGTX2_Count = 25;
                }
            }
        }

        /// <summary>
        /// Applies the music level to both cards under one hold of vgaMutex. Single-colour cards
        /// get Set_IlluminationAll, and RGB cards get one Music command for each card. Both of
        /// those commands use colour slot 1.
        /// </summary>
        public void Music_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Music)
            {
                int Option = iMusicVolume;
                if (Option < 5) Option = 5;
                if (Option > 100) Option = 100;
                if (sVGA_Product == "8C94" || sVGA_Product == "8C95")
                {
                    Option = 100 - Option;
                }
                else
                {
                    Option = (100 - Option) / 3;
                }
                for (int t = 0; vgaMutex && t < 100; t++)
                {
                    Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                Thread.CurrentThread.Join(30);
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationAll(Option);
                    }
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_Music(7, Option, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                        App_Content.Fun_VGA.Set_IlluminationGTX2Color_Music(7, Option, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    }
                }
                vgaMutex = false;
                iMusicAll_Count--;
                if (iMusicAll_Count < 0)
                {
                    iMusicAll_Count = 25;
                }
            }
        }

        #region RadioButton Event
        /// <summary>
        /// The handler's comment gives the colour codes. Each handler only sets fields and the
        /// preview, and sends nothing to the hardware itself.
        /// </summary>
        private void RadioButton_Color1_Click(object sender, RoutedEventArgs e)
        {
            // Each colour button sets the colour mode, the preview fill and a code in
            // iSelectedColor. Red is 1, Yellow 3, Green 2, Blue 6, Indigo 4, Purple 5, White 7
            // and Rotation 0. These are the same codes the music effects read as channel bits.
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
            Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
            iSelectedColor = 1;
        }

        private void RadioButton_Color2_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 240, 0));
            iSelectedColor = 3;
        }

        private void RadioButton_Color3_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 212, 22));
            iSelectedColor = 2;
        }


        private void RadioButton_Color4_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 138, 255));
            iSelectedColor = 6;
        }

        private void RadioButton_Color5_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(24, 6, 255));
            iSelectedColor = 4;
        }

        private void RadioButton_Color6_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(132, 0, 255));
            iSelectedColor = 5;
        }

        private void RadioButton_Color7_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.White;
            Canvas_SelectColor.Fill = new SolidColorBrush(Colors.White);
            iSelectedColor = 7;
        }

        /// <summary>
        /// Rotation has no single colour, so the preview shows the autocolor image instead of a
        /// solid brush.
        /// </summary>
        private void RadioButton_Color8_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
            Canvas_SelectColor.Fill = new ImageBrush(autocolor);
            iSelectedColor = 0;
        }

        /// <summary>
        /// OverrideCursor applies to the whole application, so the hand cursor stays until
        /// MouseLeave clears it. Disabled buttons leave the cursor unchanged.
        /// </summary>
        private void RadioButton_Color_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (((RadioButton)sender).IsEnabled)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            }
        }

        /// <summary>
        /// This uses the same IsEnabled check as MouseEnter, so leaving a button clears the
        /// override only if that button is enabled at the moment of leaving.
        /// </summary>
        private void RadioButton_Color_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (((RadioButton)sender).IsEnabled)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }
        #endregion
    }
}
