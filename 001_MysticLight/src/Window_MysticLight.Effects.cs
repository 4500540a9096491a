/*
 * Runs the lighting effects for the board, extension and audio LEDs and for up to two graphics
 * cards, and handles the window's close, session-end and power messages. Each effect method first
 * checks its zone's mode field in App_Content.Fun_VGA, so calling one whose mode is not active
 * does nothing. Most effect methods then block the calling thread with Thread.CurrentThread.Join
 * to pace one cycle. Card writes that take the vgaMutex flag share it with the Music methods,
 * which turn iMusicVolume into a brightness level on each call. The colour radio buttons store a
 * red/green/blue bit mask in iSelectedColor, and the close paths read it to leave the board in
 * that colour, while bClosed stops the session-end and suspend handlers once an exit has begun.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Runtime.InteropServices; //DllImport

namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// One flashing cycle for the "all" zone. The board, mono and extension LEDs are switched
        /// into a hardware flashing mode, then each graphics-card colour type that is present gets
        /// its own pulse. Both blocks test the same mode field, so they run together or not at all.
        /// Total blocking time is 950 ms plus whichever card paths are taken.
        /// </summary>
        public void Flashing_All()
        {
            // The board commands go out once per call. After SetAllFlashingModeV2 the blinking is
            // left to the hardware, and the 950 ms wait spaces this step from the card steps
            // below.
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Flashing)
            {
                //First Flahing
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                // Extension LEDs use colour slot 5 of the LED_Color arrays. The colour is written
                // after the control call, which is the same order used in Flashing_Extend.
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 0x13);
                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetAllFlashingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }


            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Flashing)
            {
                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                {
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        // Brightness is stepped from 100 down to 10, which is 91 calls with no
                        // delay between them. The fade speed therefore depends only on how fast
                        // Set_IlluminationAll returns.
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(i);
                        }
                    }
                    // This hold runs even when the fade was skipped because the all-card control
                    // is not initialised.
                    System.Threading.Thread.CurrentThread.Join(1110);
                }
                // Either card's RGB flag leads to the single GTX1 RGB call below, using colour
                // slot 1.
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    // Waits for vgaMutex to clear by polling every 5 ms for at most 100 rounds,
                    // about 500 ms in all. After that the flag is taken whether or not it cleared.
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    // The flag is held across the 20 ms settle and the write, then released before
                    // the long hold. A Music method waiting on it can send between cycles but not
                    // in the middle of this write.
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1100);
                }
                if ((bVGAColorSeven_1) || (bVGAColorSeven_2))
                {
                    // Seven-colour cards get two calls, the first with 28 and the second with 24
                    // as the first argument, 50 ms apart, followed by a 1000 ms hold. Neither call
                    // takes vgaMutex.
                    App_Content.Fun_VGA.Set_IlluminationGTX1(28, iColorGTX1, 0, 42, 42, 100, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1000);
                }
            }


        }
        /// <summary>
        /// First-card version of the card half of Flashing_All. It is gated by
        /// illuminationmode_gtx1 and the *_1 flags, fades through Set_IlluminationGTX1, and holds
        /// 1300 ms after the RGB write instead of 1100 ms. It sends no board commands.
        /// </summary>
        public void Flashing_GTX1()
        {
            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Flashing)
            {
                if (bVGAColorSingle_1)
                {
                    // Only the fade depends on Init_Control_Illumination_GTX1. The 1110 ms hold
                    // below runs either way.
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                    {
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(i);
                        }
                    }
                    System.Threading.Thread.CurrentThread.Join(1110);
                }
                if (bVGAColorRGB_1)
                {
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    // Same argument list as the RGB write in Flashing_All, with colour slot 1.
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1300);
                }
                if (bVGAColorSeven_1)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX1(28, iColorGTX1, 0, 42, 42, 100, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1000);
                }
            }
        }
        /// <summary>
        /// Second-card mirror of Flashing_GTX1. It uses the *_2 flags,
        /// Init_Control_Illumination_GTX2, the GTX2 calls, colour slot 2 and iColorGTX2, with the
        /// same waits.
        /// </summary>
        public void Flashing_GTX2()
        {
            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Flashing)
            {
                if (bVGAColorSingle_2)
                {
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                    {
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(i);
                        }
                    }
                    System.Threading.Thread.CurrentThread.Join(1110);
                }
                if (bVGAColorRGB_2)
                {
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(28, 7, 0, 5, 5, 0, 0, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1300);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(28, iColorGTX2, 0, 42, 42, 100, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(50);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1000);
                }
            }
        }
        /// <summary>
        /// One 91-step fade from 100 to 10 on the SLI call, then a 910 ms hold. No colour-type flag
        /// or initialisation check is read, and vgaMutex is not taken.
        /// </summary>
        public void Flashing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.Flashing)
            {
                for (int i = 100; i >= 10; i--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(i);
                }
                System.Threading.Thread.CurrentThread.Join(910);
            }
        }

        /// <summary>
        /// Sends SetFlashingMode once and then blocks for 1000 ms; the flashing itself comes from
        /// the board.
        /// </summary>
        public void Flashing_MB()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.SetFlashingMode();
                System.Threading.Thread.CurrentThread.Join(1000);
            }
        }
        /// <summary>
        /// Same command and wait as Flashing_MB, but gated on the extension's mode field.
        /// </summary>
        public void Flashing_MB_Extend()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.SetFlashingMode();
                System.Threading.Thread.CurrentThread.Join(1000);
            }
        }
        /// <summary>
        /// Audio LEDs are driven through the mono V2 calls with the iAudioLED pair. The control
        /// call comes before the mode call, and the mode arguments 2, 50 and 100 are the same as in
        /// the other flashing V2 calls.
        /// </summary>
        public void Flashing_Audio()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_audio == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 0x13);
                App_Content.Fun_MB.SetMonoFlashingModeV2(iAudioLED70, iAudioLED71, 2, 50, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }
        /// <summary>
        /// Control call, then colour from slot 5, then flashing mode, followed by a 950 ms hold.
        /// </summary>
        public void Flashing_Extend()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_extend == Class_Fun_VGA.illuminationmode.Flashing)
            {
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 0x13);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetMysticFlashingModeV2(iExtendLED80, iExtendLED81, 2, 50, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }
        /// <summary>
        /// Dual-blink counterpart of Flashing_All. Compared with it, the board uses
        /// SetAllDualBlinkingModeV2 with an extra argument of 25, single-colour cards fade twice,
        /// and the RGB and seven-colour writes use 30 instead of 28 as their first argument, with
        /// longer holds.
        /// </summary>
        public void DoubleFlashing_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                //First Flahing 
                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 0x13);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 0x13);
                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 0x13);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetAllDualBlinkingModeV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 2, 50, 25, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }
            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                {
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_All)
                    {
                        // Two 91-step fades separated by 100 ms make the double pulse, and a 1170
                        // ms hold follows.
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(i);
                        }
                        System.Threading.Thread.CurrentThread.Join(100);
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationAll(i);
                        }
                    }
                    System.Threading.Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                {
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    // Differs from the flashing write only in the first argument, which is 30, and
                    // the seventh, which is 100. The colour is still slot 1.
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1300);
                }
                if ((bVGAColorSeven_1) || (bVGAColorSeven_2))
                {
                    // The first call here has different arguments from the flashing version. A 300
                    // ms gap comes before the call with 24, and the hold is 1200 ms.
                    App_Content.Fun_VGA.Set_IlluminationGTX1(30, iColorGTX1, 0, 5, 5, 0, 100, 0);
                    System.Threading.Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1200);
                }
            }


        }
        /// <summary>
        /// First-card version of the card half of DoubleFlashing_All. Its RGB hold is 1800 ms
        /// instead of 1300 ms.
        /// </summary>
        public void DoubleFlashing_GTX1()
        {
            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_1)
                {
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_GTX1)
                    {
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(i);
                        }
                        System.Threading.Thread.CurrentThread.Join(100);
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX1(i);
                        }
                    }
                    System.Threading.Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_1)
                {
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1800);
                }
                if (bVGAColorSeven_1)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX1(30, iColorGTX1, 0, 5, 5, 0, 100, 0);
                    System.Threading.Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX1(24, iColorGTX1, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1200);
                }
            }
        }
        /// <summary>
        /// Second-card mirror of DoubleFlashing_GTX1, using the *_2 flags, the GTX2 calls, colour
        /// slot 2 and iColorGTX2.
        /// </summary>
        public void DoubleFlashing_GTX2()
        {
            //Light off gradually
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                if (bVGAColorSingle_2)
                {
                    if ((App_Content.Fun_VGA != null) && App_Content.Fun_VGA.Init_Control_Illumination_GTX2)
                    {
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(i);
                        }
                        System.Threading.Thread.CurrentThread.Join(100);
                        for (int i = 100; i >= 10; i--)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2(i);
                        }
                    }
                    System.Threading.Thread.CurrentThread.Join(1170);
                }
                if (bVGAColorRGB_2)
                {
                    for (int i = 0; (vgaMutex) && (i < 100); i++)
                    {
                        System.Threading.Thread.CurrentThread.Join(5);
                    }
                    vgaMutex = true;
                    System.Threading.Thread.CurrentThread.Join(20);
                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(30, 7, 0, 5, 5, 0, 100, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2]);
                    vgaMutex = false;
                    System.Threading.Thread.CurrentThread.Join(1800);
                }
                if (bVGAColorSeven_2)
                {
                    App_Content.Fun_VGA.Set_IlluminationGTX2(30, iColorGTX2, 0, 5, 5, 0, 100, 0);
                    System.Threading.Thread.CurrentThread.Join(300);
                    App_Content.Fun_VGA.Set_IlluminationGTX2(24, iColorGTX2, 0, 0, 0, 4, 0, 0);
                    System.Threading.Thread.CurrentThread.Join(1200);
                }
            }
        }
        /// <summary>
        /// Two SLI fades only 10 ms apart, then a 1144 ms hold. Like Flashing_SLI, it reads no
        /// colour-type flag.
        /// </summary>
        public void DoubleFlashing_SLI()
        {
            if (App_Content.Fun_VGA.illuminationmode_sli == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                for (int i = 100; i >= 10; i--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(i);
                }
                System.Threading.Thread.CurrentThread.Join(10);
                for (int i = 100; i >= 10; i--)
                {
                    App_Content.Fun_VGA.Set_IlluminationSLI(i);
                }
                System.Threading.Thread.CurrentThread.Join(1144);
            }
        }

        /// <summary>
        /// Sends SetDualBlinkingMode once and then blocks for 950 ms.
        /// </summary>
        public void DoubleFlashing_MB()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.SetDualBlinkingMode();
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }
        /// <summary>
        /// Same command and wait as DoubleFlashing_MB, gated on the extension's mode field.
        /// </summary>
        public void DoubleFlashing_MB_Extend()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.SetDualBlinkingMode();
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }
        /// <summary>
        /// Mono dual-blink with the same 2, 50, 25, 100 arguments that DoubleFlashing_All passes to
        /// the board.
        /// </summary>
        public void DoubleFlashing_Audio()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_audio == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 0x13);
                App_Content.Fun_MB.SetMonoDualBlinkingModeV2(iAudioLED70, iAudioLED71, 2, 50, 25, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }
        /// <summary>
        /// Unlike Flashing_Extend, this adds a 20 ms wait before the control call and a 50 ms wait
        /// after it, before the colour and mode are written.
        /// </summary>
        public void DoubleFlashing_Extend()
        {
            //First  Flashing
            if (App_Content.Fun_VGA.illuminationmode_extend == Class_Fun_VGA.illuminationmode.DoubleFlashing)
            {
                System.Threading.Thread.CurrentThread.Join(20);
                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 0x13);
                System.Threading.Thread.CurrentThread.Join(50);
                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                App_Content.Fun_MB.SetMysticDualBlinkingModeV2(iExtendLED80, iExtendLED81, 2, 50, 25, 100);
                System.Threading.Thread.CurrentThread.Join(950);
            }
        }

        /// <summary>
        /// The LEDControl(0x15) call is made only when sMB_Product is "7A38". It is sent on every
        /// call, with no first-load flag, and SetCPUTempColor also runs on every call.
        /// </summary>
        public void CPUTemperature_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.CPUTemperature)
            {
                //First Load
                if (sMB_Product == "7A38")
                {
                    App_Content.Fun_MB.LEDControl(0x15);
                }
                App_Content.Fun_MB.SetCPUTempColor();
            }
        }
        /// <summary>
        /// style_first is shared with Music_MB. Whichever of the two runs first sends
        /// LEDControl(0x15) and clears the flag, so the other one does not send it until
        /// style_first is set true again.
        /// </summary>
        public void Music_MB_Extend()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb_extend == Class_Fun_VGA.illuminationmode.Music)
            {
                //First Load
                if (style_first)
                {
                    App_Content.Fun_MB.LEDControl(0x15);
                    style_first = false;
                }
                // The volume is not clamped here, unlike in the card Music methods. A negative
                // value such as -20 gives -8/7-1 = -2, because integer division truncates toward
                // zero.
                int iVolumeDB = iMusicVolume;
                int iRed = 0;
                int iGreen = 0;
                int iBlue = 0;
                // Maps a volume of 0..100 onto 0..15 using integer division. 0 gives 12/7-1 = 0,
                // 50 gives 62/7-1 = 7, and 100 gives 112/7-1 = 15. Changing the 12 or the 7 moves
                // the top step, and Window_Closing writes that top step as 15.
                iVolumeDB = (iVolumeDB + 12) / 7 - 1;
                // Extend_Music_iSelectedColor is read as a bit mask: 1 is red, 2 is green and 4
                // is blue, and 3, 5, 6 and 7 combine them. Any other value, including 0, leaves
                // every channel at 0.
                if (Extend_Music_iSelectedColor == 1)
                    iRed = iVolumeDB;
                if (Extend_Music_iSelectedColor == 3)
                {
                    iRed = iVolumeDB;
                    iGreen = iVolumeDB;
                }
                if (Extend_Music_iSelectedColor == 2)
                    iGreen = iVolumeDB;
                if (Extend_Music_iSelectedColor == 6)
                {
                    iGreen = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                if (Extend_Music_iSelectedColor == 4)
                    iBlue = iVolumeDB;
                if (Extend_Music_iSelectedColor == 5)
                {
                    iRed = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                if (Extend_Music_iSelectedColor == 7)
                {
                    iRed = iVolumeDB;
                    iGreen = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                // One SetColorMode call per tick carries all three levels. Channels that are not
                // selected are sent as 0, which switches them off.
                App_Content.Fun_MB.SetColorMode(iRed, iGreen, iBlue);

            }
        }

        /// <summary>
        /// Same steps as Music_MB_Extend, gated on illuminationmode_mb. It shares the style_first
        /// flag with that method.
        /// </summary>
        public void Music_MB()
        {
            if (App_Content.Fun_VGA.illuminationmode_mb == Class_Fun_VGA.illuminationmode.Music)
            {
                //First Load
                if (style_first)
                {
                    App_Content.Fun_MB.LEDControl(0x15);
                    style_first = false;
                }
                int iVolumeDB = iMusicVolume;
                int iRed = 0;
                int iGreen = 0;
                int iBlue = 0;
                // Same 0..15 mapping as Music_MB_Extend.
                iVolumeDB = (iVolumeDB + 12) / 7 - 1;
                // Same mask rule as Music_MB_Extend, read from Music_iSelectedColor.
                if (Music_iSelectedColor == 1)
                    iRed = iVolumeDB;
                if (Music_iSelectedColor == 3)
                {
                    iRed = iVolumeDB;
                    iGreen = iVolumeDB;
                }
                if (Music_iSelectedColor == 2)
                    iGreen = iVolumeDB;
                if (Music_iSelectedColor == 6)
                {
                    iGreen = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                if (Music_iSelectedColor == 4)
                    iBlue = iVolumeDB;
                if (Music_iSelectedColor == 5)
                {
                    iRed = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                if (Music_iSelectedColor == 7)
                {
                    iRed = iVolumeDB;
                    iGreen = iVolumeDB;
                    iBlue = iVolumeDB;
                }
                App_Content.Fun_MB.SetColorMode(iRed, iGreen, iBlue);

            }
        }
        /// <summary>
        /// Sets the first card's brightness from iMusicVolume once per call, with no hold
        /// afterwards, so the caller's call rate sets the update rate.
        /// </summary>
        public void Music_GTX1()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx1 == Class_Fun_VGA.illuminationmode.Music)
            {
                int iVolumeDB = iMusicVolume;
                // Clamps the volume to 5..100, so 0 is treated as 5 and 150 as 100.
                if (iVolumeDB < 5)
                {
                    iVolumeDB = 5;
                }
                if (iVolumeDB > 100)
                {
                    iVolumeDB = 100;
                }
                // A higher volume gives a lower value here. For the two listed products the range
                // is 0..95; for others it is (100-v)/3, giving 0..31. For example, a volume of 40
                // gives 60 or 20, and a volume of 100 gives 0 in both cases.
                if ((sVGA_Product == "8C94") || (sVGA_Product == "8C95"))
                {
                    iVolumeDB = 100 - iVolumeDB;
                }
                else
                {
                    iVolumeDB = (100 - iVolumeDB) / 3;
                }
                // The same bounded wait on vgaMutex as in the flashing methods, with a 30 ms
                // settle after the flag is taken.
                for (int i = 0; (vgaMutex) && (i < 100); i++)
                {
                    System.Threading.Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                System.Threading.Thread.CurrentThread.Join(30);
                // When Init_NVIDIA_Illumination is false no write is made. The flag is still taken
                // and released, and the counter still steps.
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1(iVolumeDB);
                    }
                    if (bVGAColorRGB_1)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_Music(7, iVolumeDB, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                    }
                }
                vgaMutex = false;
                // Counts from 25 down to 0 and then wraps back to 25, which is 26 calls per cycle.
                // This method does not read the counter.
                iMusicGTX1_Count--;
                if (iMusicGTX1_Count < 0)
                {
                    iMusicGTX1_Count = 25;
                }
            }
        }
        /// <summary>
        /// Second-card mirror of Music_GTX1, using the *_2 flags, the GTX2 calls, colour slot 2 and
        /// iMusicGTX2_Count.
        /// </summary>
        public void Music_GTX2()
        {
            if (App_Content.Fun_VGA.illuminationmode_gtx2 == Class_Fun_VGA.illuminationmode.Music)
            {
                int iVolumeDB = iMusicVolume;
                if (iVolumeDB < 5)
                {
                    iVolumeDB = 5;
                }
                if (iVolumeDB > 100)
                {
                    iVolumeDB = 100;
                }
                if ((sVGA_Product == "8C94") || (sVGA_Product == "8C95"))
                {
                    iVolumeDB = 100 - iVolumeDB;
                }
                else
                {
                    iVolumeDB = (100 - iVolumeDB) / 3;
                }
                for (int i = 0; (vgaMutex) && (i < 100); i++)
                {
                    System.Threading.Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                System.Threading.Thread.CurrentThread.Join(30);
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2(iVolumeDB);
                    }
                    if (bVGAColorRGB_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2Color_Music(7, iVolumeDB, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2]);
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
        /// Same volume conversion as Music_GTX1. Single-colour cards are driven together through
        /// Set_IlluminationAll, and the step uses its own counter, iMusicAll_Count.
        /// </summary>
        public void Music_All()
        {
            if (App_Content.Fun_VGA.illuminationmode_all == Class_Fun_VGA.illuminationmode.Music)
            {
                int iVolumeDB = iMusicVolume;
                if (iVolumeDB < 5)
                {
                    iVolumeDB = 5;
                }
                if (iVolumeDB > 100)
                {
                    iVolumeDB = 100;
                }
                if ((sVGA_Product == "8C94") || (sVGA_Product == "8C95"))
                {
                    iVolumeDB = 100 - iVolumeDB;
                }
                else
                {
                    iVolumeDB = (100 - iVolumeDB) / 3;
                }
                for (int i = 0; (vgaMutex) && (i < 100); i++)
                {
                    System.Threading.Thread.CurrentThread.Join(5);
                }
                vgaMutex = true;
                System.Threading.Thread.CurrentThread.Join(30);
                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                {
                    if (bVGAColorSingle_1 || bVGAColorSingle_2)
                    {
                        App_Content.Fun_VGA.Set_IlluminationAll(iVolumeDB);
                    }
                    if (bVGAColorRGB_1 || bVGAColorRGB_2)
                    {
                        // Both RGB writes use colour slot 1, so both cards show the same colour in
                        // this mode.
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_Music(7, iVolumeDB, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
                        App_Content.Fun_VGA.Set_IlluminationGTX2Color_Music(7, iVolumeDB, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1]);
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

        private void RadioButton_Color1_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Red;
            Canvas_SelectColor.Fill = new SolidColorBrush(Colors.Red);
            // Mask 1, red only, is read by both close paths.
            iSelectedColor = 1;
        }

        private void RadioButton_Color2_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Yellow;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(255, 0xf0, 0));
            // Yellow is stored as 3, which is red plus green.
            iSelectedColor = 3;
        }

        private void RadioButton_Color3_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Green;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 0xd4, 0x16));
            // Green is stored as mask 2.
            iSelectedColor = 2;
        }

        private void RadioButton_Color4_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Blue;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0, 0x8a, 255));
            // This button is labelled Blue but stored as mask 6, which the close paths turn into
            // green plus blue.
            iSelectedColor = 6;
        }

        private void RadioButton_Color5_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Indigo;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x18, 6, 0xff));
            // Indigo is stored as 4, which is blue only.
            iSelectedColor = 4;
        }

        private void RadioButton_Color6_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Purple;
            Canvas_SelectColor.Fill = new SolidColorBrush(Color.FromRgb(0x84, 0, 0xff));
            // Purple is stored as 5, which is red plus blue.
            iSelectedColor = 5;
        }

        private void RadioButton_Color7_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.White;
            Canvas_SelectColor.Fill = new SolidColorBrush(Colors.White);
            iSelectedColor = 7;
        }
        private void RadioButton_Color8_Click(object sender, RoutedEventArgs e)
        {
            Window_Combo_ColorMode = Class_Fun_VGA.ColorMode.Rotation;
            // Rotation has no single colour, so its swatch is the autocolor image.
            Canvas_SelectColor.Fill = new ImageBrush(autocolor);
            // 0 matches no mask branch, so on close all three levels stay at 0.
            iSelectedColor = 0;
        }

        /// <summary>
        /// Mouse.OverrideCursor applies across the whole application, so the hand cursor shows over
        /// the enabled colour buttons until MouseLeave sets it back to null.
        /// </summary>
        private void RadioButton_Color_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (((RadioButton)sender).IsEnabled)
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Hand;
            }
        }

        private void RadioButton_Color_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (((RadioButton)sender).IsEnabled)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// listen to the close event
        /// </summary>
        public void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // bClosed is set first so the session-end branch of WndProc and the suspend case of
            // PowerBroadcast skip their work once this exit has begun.
            bClosed = true;
            int iRed = 0;
            int iGreen = 0;
            int iBlue = 0;
            // iSelectedColor holds the mask set by the colour radio buttons (1 red, 2 green, 4
            // blue). 15 is the level Music_MB reaches at full volume, so the board is left at full
            // brightness in the chosen colour.
            if (iSelectedColor == 1)
                iRed = 15;
            if (iSelectedColor == 3)
            {
                iRed = 15;
                iGreen = 15;
            }
            if (iSelectedColor == 2)
                iGreen = 15;
            if (iSelectedColor == 6)
            {
                iGreen = 15;
                iBlue = 15;
            }
            if (iSelectedColor == 4)
                iBlue = 15;
            if (iSelectedColor == 5)
            {
                iRed = 15;
                iBlue = 15;
            }
            if (iSelectedColor == 7)
            {
                iRed = 15;
                iGreen = 15;
                iBlue = 15;
            }
            // LEDControl(0x15) is sent before SetColorMode, which is the same order as the
            // first-load step in the board Music methods.
            App_Content.Fun_MB.LEDControl(0x15);
            App_Content.Fun_MB.SetColorMode(iRed, iGreen, iBlue);
            // SetKeepV2 runs only for sMB_Product "7A54", and only after the colour has been
            // written.
            if (sMB_Product == "7A54")
            {
                App_Content.Fun_MB.SetKeepV2();
            }
     
            // CloseFunction runs before CloseAPP, which is the last step of this handler.
            CloseFunction();

            App_Content.CloseAPP(null, null);
        }

        #region mian_system_event
        private void Window_SourceInitialized(object sender, System.EventArgs e)
        {
            // The HwndSource only exists after the window's source is initialised, so the hook is
            // added here. The source is stored in hwndSource.
            this.hwndSource = PresentationSource.FromVisual(sender as Visual) as HwndSource;
            this.hwndSource.AddHook(WndProc);
        }
        /// <summary>
        /// The hook never sets handled and always returns IntPtr.Zero, so every message still goes
        /// on to normal window processing after the branches here.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_POWERBROADCAST)
            {
                // All power notices go to PowerBroadcast, which acts only on the two codes it
                // checks.
                PowerBroadcast(wParam, lParam);
            }
            else if (msg == WM_QUERYENDSESSION)
            {
                // Runs only once, while bClosed is still false. Unlike the close paths, it resets
                // the LEDs and closes LED control instead of writing the selected colour.
                if (!bClosed)
                {
                    bClosed = true;
                    App_Content.Fun_MB.ResetLED();
                    App_Content.Fun_MB.CloseLEDControl();
                    if (sMB_Product == "7A54")
                    {
                        App_Content.Fun_MB.SetKeepV2();
                    }
                    CloseFunction();
                    App_Content.CloseAPP(null, null);
                }
            }
            else if(msg == WM_ENDSESSION)
            {

            }
            else if(msg == WM_CLOSE)
            {
                // Same restore as Window_Closing. Keep the two copies in step when changing what
                // is written on exit.
                bClosed = true;
                int iRed = 0;
                int iGreen = 0;
                int iBlue = 0;
                if (iSelectedColor == 1)
                    iRed = 15;
                if (iSelectedColor == 3)
                {
                    iRed = 15;
                    iGreen = 15;
                }
                if (iSelectedColor == 2)
                    iGreen = 15;
                if (iSelectedColor == 6)
                {
                    iGreen = 15;
                    iBlue = 15;
                }
                if (iSelectedColor == 4)
                    iBlue = 15;
                if (iSelectedColor == 5)
                {
                    iRed = 15;
                    iBlue = 15;
                }
                if (iSelectedColor == 7)
                {
                    iRed = 15;
                    iGreen = 15;
                    iBlue = 15;
                }
                // Same order as in Window_Closing: control, colour, then the product-specific keep
                // call.
                App_Content.Fun_MB.LEDControl(0x15);
                App_Content.Fun_MB.SetColorMode(iRed, iGreen, iBlue);
                if (sMB_Product == "7A54")
                {
                    App_Content.Fun_MB.SetKeepV2();
                }

                // Teardown comes last, after the hardware writes.
                CloseFunction();
                App_Content.CloseAPP(null, null);
            }
            else if (msg == WM_SHOWAPP)
            {

            }
            // Zero is returned for every message, including those handled above.
            return IntPtr.Zero;
        }
        /// <summary>
        /// Reacts to two Windows power-broadcast codes: 0x04, the suspend notice, and 0x07, the
        /// resume-from-suspend notice. Any other code falls through the switch without effect.
        /// </summary>
        public void PowerBroadcast(IntPtr wParam, IntPtr lParam)
        {
            // Both values are narrowed to Int32; only WParam is read below.
            Int32 WParam = (Int32)wParam;
            Int32 LParam = (Int32)lParam;
            switch (WParam)
            {
                // On suspend, nothing is done once bClosed is set. Otherwise the board LEDs are
                // reset, LED control is closed and reopened through Init_MB, and LEDControl(0x15)
                // is sent.
                case 0x04:
                    if (bClosed)
                    {
                        return;
                    }
                    App_Content.Fun_MB.ResetLED();
                    App_Content.Fun_MB.CloseLEDControl();
                    App_Content.Fun_MB.Init_MB();
                    App_Content.Fun_MB.LEDControl(0x15);


                    break;
                case 0x07:
                    //這裡的數值代表允許從睡眠當中恢復工作
                    System.Threading.Thread.CurrentThread.Join(10000);
                    // After the 10-second block, the board is re-initialised only when
                    // App_Content.Support_MB is true.
                    if (App_Content.Support_MB)
                    {
                        App_Content.Fun_MB.Init_MB();
                    }
                    // Clearing bClosed lets the exit paths run again. First_Load is set before
                    // LoadData so it treats the reload as a first load.
                    bClosed = false;
                    First_Load = true;
                    LoadData();
                    break;
            }
        }

        #endregion

    }
}
