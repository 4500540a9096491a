/*
 * Applies the lighting choices held in the window's state to four targets: a first and second
 * graphics card slot (array index 1 and 2), an SLI target (index 0) and the motherboard (index 3).
 * Each method first aborts its own earlier timer thread and resets that target's counters and
 * random flag. It then switches on the LED mode and illumination mode for its index and sends the
 * matching writes through App_Content.Fun_VGA or App_Content.Fun_MB. The two graphics card methods
 * share the vgaMutex flag: each waits up to about half a second for it to clear, claims it,
 * writes, and releases it. When the mode is ON and is not NoAnimation, each method ends by
 * starting a new thread on its ThreadStart_Timer method, and Apply_MB makes that choice through
 * product-specific conditions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using System.ServiceProcess;
namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Writes the first slot from Window_Combo_LEDMode[1], Window_Combo_illuminationmode[1],
        /// iSelectedColor, the bVGAColor flags and LED_ColorR/G/B[1]. When Support_ASUS_MB is set,
        /// it also mirrors the choice to App_Content.Fun_MB through the Aura calls. The order is
        /// fixed: abort the old timer, reset counters, take vgaMutex, write, release vgaMutex, then
        /// possibly start a new timer. This way the old thread is aborted before the counters are
        /// reset and before any replacement is started.
        /// </summary>
        public void Apply_GTX1()
        {
            // A timer thread left from an earlier call is aborted first, so this method never
            // leaves two of its own timer threads started for the slot.
            if (Thread_TimerGTX1 != null)
            {
                Thread_TimerGTX1.Abort();
            }
            // Random mode is cleared here and set again only by the Random case below, so every
            // other mode leaves it false.
            bRandomGTX1 = false;
            // The breathing counters restart at count 0 and value 4 on every apply; Apply_SLI uses
            // 10 for the same value.
            App_Content.Fun_VGA.Init_Control_Illumination_GTX1 = true;
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Counts = 0;
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX1_Value = 4;

            // Color index 0 means random color; any other index turns random color off.
            if (iSelectedColor == 0)
                bRandomColorGTX1 = true;
            else
                bRandomColorGTX1 = false;
            // iColorGTX1 keeps the raw index, including 0 when random color is chosen.
            iColorGTX1 = iSelectedColor;
            // Both color step counters restart at 0 on each apply, whatever mode is chosen.
            iColorGTX1Count = 0;
            iRGBColorGTX1Count = 0;

            // Polls every 5 ms while another apply holds vgaMutex, for at most 100 rounds, about
            // 500 ms; after that the flag is set whether or not it was released.
            for (int i = 0; vgaMutex == true && i < 100; i++)
                Thread.CurrentThread.Join(5);
            vgaMutex = true;
            // A further 20 ms pause follows the claim, before any hardware write.
            System.Threading.Thread.CurrentThread.Join(20);

            // The controller for the named Windows service is created on every call but is used
            // only when Support_ASUS_MB is true.
            ServiceController ctl = new ServiceController("AsRogAuraService");
            // This block mirrors the first slot's setting to the motherboard through the Aura
            // calls; it runs before the graphics card writes and while vgaMutex is held.
            if (App_Content.Support_ASUS_MB)
            {
                // The service is stopped only if it reports Running. Any exception from reading
                // its status or stopping it is swallowed, for example the
                // InvalidOperationException Status throws when no such service exists, so the Aura
                // writes below still run.
                try
                {
                    if (ctl.Status.Equals(ServiceControllerStatus.Running))
                        ctl.Stop();
                }
                catch (Exception)
                { 
                }

                // With the slot OFF, the Aura side gets all three channels at 0, whatever the
                // checkbox or color type.
                if (Window_Combo_LEDMode[1] == Class_Fun_VGA.LEDMode.OFF)
                    App_Content.Fun_MB.AuraNoanimation(0, 0, 0);
                else
                {
                    // IsChecked is a nullable bool, so an indeterminate checkbox counts as
                    // unchecked and no Aura write is sent.
                    if (this.CheckBox_GTX1.IsChecked == true)
                    {
                        // The else-if chain lets only one color type write here. Single-color
                        // sends 255 on every channel, RGB sends the stored color of index 1, and
                        // seven-color derives its channels from iSelectedColor.
                        if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                        {
                            // combobox_style index 0, 1 and 2 pick AuraNoanimation, AuraBreathing
                            // and AuraFlashing; any other index sends nothing.
                            if (this.combobox_style.SelectedIndex == 0)
                                App_Content.Fun_MB.AuraNoanimation(255, 255, 255);
                            else if (this.combobox_style.SelectedIndex == 1)
                                App_Content.Fun_MB.AuraBreathing(255, 255, 255);
                            else if (this.combobox_style.SelectedIndex == 2)
                                App_Content.Fun_MB.AuraFlashing(255, 255, 255);
                        }
                        else if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                        {
                            // Uses the stored color of index 1, the same entry the graphics card
                            // NoAnimation RGB write sends further down.
                            if (this.combobox_style.SelectedIndex == 0)
                                App_Content.Fun_MB.AuraNoanimation((byte)LED_ColorR[1], (byte)LED_ColorG[1], (byte)LED_ColorB[1]);
                            else if (this.combobox_style.SelectedIndex == 1)
                                App_Content.Fun_MB.AuraBreathing((byte)LED_ColorR[1], (byte)LED_ColorG[1], (byte)LED_ColorB[1]);
                            else if (this.combobox_style.SelectedIndex == 2)
                                App_Content.Fun_MB.AuraFlashing((byte)LED_ColorR[1], (byte)LED_ColorG[1], (byte)LED_ColorB[1]);
                        }
                        else if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                        {
                            // Channels start at 0, and each matching index sets some of them to
                            // 255. For example, iSelectedColor 6 gives r 0, g 255, b 255, and 0 is
                            // handled like 3, giving r and g at 255. An index outside 0 to 7
                            // leaves all three at 0.
                            int r = 0;
                            int g = 0;
                            int b = 0;

                            if (iSelectedColor == 1)
                                r = 255;
                            if (iSelectedColor == 3 || iSelectedColor == 0)
                            {
                                r = 255;
                                g = 255;
                            }
                            if (iSelectedColor == 2)
                                g = 255;
                            if (iSelectedColor == 6)
                            {
                                g = 255;
                                b = 255;
                            }
                            if (iSelectedColor == 4)
                                b = 255;
                            if (iSelectedColor == 5)
                            {
                                r = 255;
                                b = 255;
                            }
                            if (iSelectedColor == 7)
                            {
                                r = 255;
                                g = 255;
                                b = 255;
                            }

                            // Same style dispatch as the other two color types, using the derived
                            // channels.
                            if (this.combobox_style.SelectedIndex == 0)
                                App_Content.Fun_MB.AuraNoanimation((byte)r, (byte)g, (byte)b);
                            else if (this.combobox_style.SelectedIndex == 1)
                                App_Content.Fun_MB.AuraBreathing((byte)r, (byte)g, (byte)b);
                            else if (this.combobox_style.SelectedIndex == 2)
                                App_Content.Fun_MB.AuraFlashing((byte)r, (byte)g, (byte)b);
                        }
                    }
                }
            }

            // The graphics card writes for index 1 are chosen first by LED mode, then by
            // illumination mode. In each case the single, RGB and seven-color checks are separate
            // ifs, so if flags of more than one type are set, more than one write sequence is
            // sent.
            switch (Window_Combo_LEDMode[1])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[1])
                    {
                        // Marquee sends nothing here, but because it is ON and not NoAnimation,
                        // the timer thread is still started at the end.
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            {
                                // Single-color cards receive 100 in the static mode, while every
                                // animated mode and OFF below send 0.
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(100);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    // The first call, with 24 and 32, 32, 32, is the same call
                                    // every other RGB branch and OFF send. Only here is it
                                    // followed by a call with 21 carrying the stored color of
                                    // index 1. Each write is followed by a 50 ms pause.
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[1], LED_ColorG[1], LED_ColorB[1], false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    // For seven-color cards, each index from 1 to 7 gets a pair of
                                    // writes, with 24 and then 19 as first argument, each followed
                                    // by 5 ms. That makes 14 writes and about 70 ms in all, and
                                    // the animated modes and OFF repeat the same loop.
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                    // With a fixed color chosen, two more writes, with 19 and then
                                    // 21, target that index alone; with color 0, the loop above is
                                    // the last write.
                                    if (iSelectedColor != 0)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        // Breathing, Flashing, DoubleFlashing and Random send identical writes in
                        // this method; of these, only Random also sets bRandomGTX1.
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    // Animated single-color writes send 0 rather than the 100 of
                                    // the static case.
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    // Animated RGB modes send only the first call of the
                                    // NoAnimation pair, without the stored color.
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            {
                                // The only place bRandomGTX1 becomes true; every other path leaves
                                // the false set at the top.
                                bRandomGTX1 = true;

                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Music:
                            {
                                // iMusicGTX1_Count is set to 25 even when Init_NVIDIA_Illumination
                                // is false; the writes below happen only when it is true.
                                iMusicGTX1_Count = 25;
                                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
                                {
                                    // The choice here is single-color or else the RGB call, so a
                                    // seven-color card gets the RGB call rather than the
                                    // seven-index loop.
                                    if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                                    }
                                    else
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                    }
                                }
                            }
                            break;
                    }
                    break;
                // OFF clears bRandomGTX1 again and sends the same writes as the animated modes;
                // vgaMutex is still held here and is released after the switch.
                case Class_Fun_VGA.LEDMode.OFF:
                    bRandomGTX1 = false;
                    if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1(0);
                    }
                    if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX1Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                        System.Threading.Thread.CurrentThread.Join(50);
                    }
                    if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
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
            // Released after all first-slot writes and before the new timer thread is started,
            // which lets a waiting Apply_GTX2 proceed.
            vgaMutex = false;
            // IsChecked.Value needs the switch to hold true or false; a null state throws
            // InvalidOperationException here, after the hardware writes and before any timer
            // starts.
            bRGBRandomColorGTX1 = ColorControl.Color_Switch.IsChecked.Value;

            // A timer thread starts only for ON with a mode other than NoAnimation, so Marquee and
            // Music also qualify. OFF and NoAnimation leave no new thread after the abort at the
            // top.
            if (Window_Combo_LEDMode[1] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[1] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                Thread_TimerGTX1 = new System.Threading.Thread(ThreadStart_TimerGTX1);
                Thread_TimerGTX1.Start();
            }
        }
        /// <summary>
        /// Follows Apply_GTX1 for the second slot, reading index 2 of the mode and LED_Color arrays
        /// and the GTX2 fields. It has no Aura step, and in OFF the single-color write excludes the
        /// RGB and seven-color writes.
        /// </summary>
        public void Apply_GTX2()
        {
            // Reset
            if (Thread_TimerGTX2 != null)
            {
                // Aborts any earlier second-slot timer thread before its counters are reset.
                Thread_TimerGTX2.Abort();
            }
            bRandomGTX2 = false;
            App_Content.Fun_VGA.Init_Control_Illumination_GTX2 = true;
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Counts = 0;
            // Same restart values as the first slot: count 0, value 4.
            App_Content.Fun_VGA.Breathing_Illumination_Run_GTX2_Value = 4;

            // Color index 0 turns random color on for this slot; any other index turns it off.
            if (iSelectedColor == 0)
                bRandomColorGTX2 = true;
            else
                bRandomColorGTX2 = false;
            iColorGTX2 = iSelectedColor;
            iColorGTX2Count = 0;
            iRGBColorGTX2Count = 0;

            // Shares vgaMutex with Apply_GTX1, with the same limit of 100 polls at 5 ms before the
            // flag is taken anyway.
            for (int i = 0; vgaMutex == true && i < 100; i++)
                Thread.CurrentThread.Join(5);
            vgaMutex = true;
            System.Threading.Thread.CurrentThread.Join(20);
            // Index 2 selects the second slot's modes; the write sequences match Apply_GTX1's,
            // using the GTX2 calls.
            switch (Window_Combo_LEDMode[2])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[2])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    // Single-color static value 100, as for the first slot.
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(100);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    // The shared first call is followed by the stored color, with
                                    // 50 ms pauses, as for the first slot.
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    // Sends the stored color of index 2.
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(21, 7, 0, 0, 0, 4, 0, 0, LED_ColorR[2], LED_ColorG[2], LED_ColorB[2], false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                    // Same two extra writes for a fixed color; skipped for color
                                    // 0.
                                    if (iSelectedColor != 0)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(21, iSelectedColor, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            {
                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            {
                                // The only place bRandomGTX2 becomes true.
                                bRandomGTX2 = true;

                                if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                }
                                if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                                {
                                    App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }
                                if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                                {
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Music:
                            {
                                // Set to 25 even when Init_NVIDIA_Illumination is false and no
                                // write follows.
                                iMusicGTX2_Count = 25;
                                if (App_Content.Fun_VGA.Init_NVIDIA_Illumination == true)
                                {
                                    if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                                    }
                                    else
                                    {
                                        App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                    }
                                }
                            }
                            break;
                    }
                    break;
                // OFF here uses if/else: a single-color card receives only 0, and the RGB and
                // seven-color writes run only when no single-color flag is set.
                case Class_Fun_VGA.LEDMode.OFF:
                    bRandomGTX2 = false;
                    if (bVGAColorSingle_1 == true || bVGAColorSingle_2 == true)
                    {
                        App_Content.Fun_VGA.Set_IlluminationGTX2(0);
                    }
                    else
                    {
                        if (bVGAColorRGB_1 == true || bVGAColorRGB_2 == true)
                        {
                            App_Content.Fun_VGA.Set_IlluminationGTX2Color_RGB(24, 7, 0, 0, 0, 4, 0, 0, 32, 32, 32, false);
                            System.Threading.Thread.CurrentThread.Join(50);
                        }
                        if (bVGAColorSeven_1 == true || bVGAColorSeven_2 == true)
                        {
                            for (int i = 1; i <= 7; i++)
                            {
                                App_Content.Fun_VGA.Set_IlluminationGTX2(24, i, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                                App_Content.Fun_VGA.Set_IlluminationGTX2(19, i, 0, 0, 0, 4, 0, 0, false);
                                System.Threading.Thread.CurrentThread.Join(5);
                            }
                        }
                    }
                    break;
            }
            // Released once all second-slot writes are done, letting a waiting Apply_GTX1 proceed.
            vgaMutex = false;
            // Same nullable rule as in Apply_GTX1: a null switch state throws here.
            bRGBRandomColorGTX2 = ColorControl.Color_Switch.IsChecked.Value;

            // Same start rule as the first slot, so Marquee and Music also start a thread.
            if (Window_Combo_LEDMode[2] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[2] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                Thread_TimerGTX2 = new System.Threading.Thread(ThreadStart_TimerGTX2);
                Thread_TimerGTX2.Start();
            }
        }

        /// <summary>
        /// Applies index 0 to the SLI target with one Set_IlluminationSLI call per mode. Unlike the
        /// two card methods, it does not wait on vgaMutex and has no color-type branches.
        /// </summary>
        private void Apply_SLI()
        {
            // Reset
            if (Thread_TimerSLI != null)
            {
                // Aborts any earlier SLI timer thread before the counters are reset.
                Thread_TimerSLI.Abort();
            }
            bRandomSLI = false;
            App_Content.Fun_VGA.Init_Control_Illumination_SLI = true;
            App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
            // SLI restarts with value 10, not the 4 used for the graphics card slots.
            App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value = 10;

            switch (Window_Combo_LEDMode[0])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[0])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // NoAnimation sends 100 and every animated mode sends 10; Music and
                            // any other mode have no case and send nothing.
                            App_Content.Fun_VGA.Set_IlluminationSLI(100);
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            // bRandomSLI is true only after this case.
                            bRandomSLI = true;
                            App_Content.Fun_VGA.Set_IlluminationSLI(10);
                            break;
                    }
                    break;
                // OFF repeats the counter reset and also sets Init_Control_Illumination_SLI back
                // to false, undoing the true set above; the two card methods leave their flag true
                // even in OFF.
                case Class_Fun_VGA.LEDMode.OFF:
                    bRandomSLI = false;
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Counts = 0;
                    App_Content.Fun_VGA.Breathing_Illumination_Run_SLI_Value = 10;
                    App_Content.Fun_VGA.Init_Control_Illumination_SLI = false;
                    // Sends 0, the same value the card methods send to single-color cards in OFF.
                    App_Content.Fun_VGA.Set_IlluminationSLI(0);
                    break;
            }
            // Same start rule as the card methods, so Music also starts the SLI timer thread
            // although no write was sent for it.
            if (Window_Combo_LEDMode[0] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[0] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                Thread_TimerSLI = new System.Threading.Thread(ThreadStart_TimerSLI);
                Thread_TimerSLI.Start();
            }
        }
        /// <summary>
        /// Applies index 3 to the motherboard through App_Content.Fun_MB, keyed also on
        /// sMB_Product. Five product codes get an extra cli.Execute command per mode, 7A38 is
        /// always treated as ON, and 7A40 gets extra color writes and an extra timer thread.
        /// </summary>
        public void Apply_MB()
        {
            // Reset
            if (Thread_TimerMB != null)
            {
                // Aborts any earlier motherboard timer thread.
                Thread_TimerMB.Abort();
            }

            // For 7A38, the stored LED mode is overwritten with ON in the shared array before the
            // switch. The OFF case therefore never runs for that product, and the window's stored
            // value stays ON afterwards.
            if (sMB_Product == "7A38")
            {
                Window_Combo_LEDMode[3] = Class_Fun_VGA.LEDMode.ON;
            }         
            bRandomMB = false;
            // Set true at the start of every apply; only the OFF case clears it.
            App_Content.Fun_VGA.Init_Control_Illumination_MB = true;
            switch (Window_Combo_LEDMode[3])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[3])
                    {
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            {
                                // LEDControl(21) runs for every product; the five listed products
                                // then also get the Execute call.
                                App_Content.Fun_MB.LEDControl(21);
                                // The same five product codes are checked in every case of this
                                // switch.
                                if (sMB_Product == "7A15" ||
                                    sMB_Product == "7A44" ||
                                    sMB_Product == "7A49" ||
                                    sMB_Product == "79912" ||
                                    sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_ON);
                                }
                                // 7A40 maps iSelectedColor to channels at 15 instead of 255; for
                                // example, index 5 gives r 15, g 0, b 15. Color 0 has no case
                                // here, so it gives all zeros, unlike the Aura mapping that treats
                                // 0 like 3.
                                if (sMB_Product == "7A40")
                                {
                                    int r = 0;
                                    int g = 0;
                                    int b = 0;

                                    if (iSelectedColor == 1)
                                        r = 15;
                                    if (iSelectedColor == 3)
                                    {
                                        r = 15;
                                        g = 15;
                                    }
                                    if (iSelectedColor == 2)
                                        g = 15;
                                    if (iSelectedColor == 6)
                                    {
                                        g = 15;
                                        b = 15;
                                    }
                                    if (iSelectedColor == 4)
                                        b = 15;
                                    if (iSelectedColor == 5)
                                    {
                                        r = 15;
                                        b = 15;
                                    }
                                    if (iSelectedColor == 7)
                                    {
                                        r = 15;
                                        g = 15;
                                        b = 15;
                                    }
                                    // LEDControl(21) has already run at the top of this case, so
                                    // for 7A40 it is sent twice before SetColorMode.
                                    App_Content.Fun_MB.LEDControl(21);
                                    App_Content.Fun_MB.SetColorMode(r, g, b);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            {
                                // Breathing uses ResetLED instead of LEDControl.
                                App_Content.Fun_MB.ResetLED();
                                if (sMB_Product == "7A15" ||
                                    sMB_Product == "7A44" ||
                                    sMB_Product == "7A49" ||
                                    sMB_Product == "79912" ||
                                    sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            {
                                // Flashing and DoubleFlashing send LEDControl(19), as OFF does,
                                // and the same Execute command as Breathing for the five products.
                                App_Content.Fun_MB.LEDControl(19);
                                if (sMB_Product == "7A15" ||
                                    sMB_Product == "7A44" ||
                                    sMB_Product == "7A49" ||
                                    sMB_Product == "79912" ||
                                    sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            {
                                App_Content.Fun_MB.LEDControl(19);
                                if (sMB_Product == "7A15" ||
                                    sMB_Product == "7A44" ||
                                    sMB_Product == "7A49" ||
                                    sMB_Product == "79912" ||
                                    sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            {
                                // Random sets bRandomMB but sends no LEDControl or ResetLED call;
                                // only the five products get a write here.
                                bRandomMB = true;
                                if (sMB_Product == "7A15" ||
                                    sMB_Product == "7A44" ||
                                    sMB_Product == "7A49" ||
                                    sMB_Product == "79912" ||
                                    sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                            }
                            break;
                    }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    // OFF clears bRandomMB and Init_Control_Illumination_MB; for 7A38 this case is
                    // never reached because of the override above.
                    bRandomMB = false;
                    App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                    // OFF sends LEDControl(19), the same call Flashing uses, and for the five
                    // products the OFF Execute command.
                    App_Content.Fun_MB.LEDControl(19);
                    if (sMB_Product == "7A15" ||
                        sMB_Product == "7A44" ||
                        sMB_Product == "7A49" ||
                        sMB_Product == "79912" ||
                        sMB_Product == "B153")
                    {
                        App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_OFF);
                    }
                    break;
            }
            // && binds tighter than ||, so this reads as (not 7A38, ON and not NoAnimation) or
            // (7A38, not Music and not CPUTemperature). For example, 7A38 in NoAnimation starts
            // the timer, while 7A40 in NoAnimation does not. The repeated sMB_Product test in the
            // second half does not change the result.
            if (sMB_Product != "7A38" && (Window_Combo_LEDMode[3] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.NoAnimation) ||
                sMB_Product == "7A38" && (Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.Music && sMB_Product == "7A38" && Window_Combo_illuminationmode[3] != Class_Fun_VGA.illuminationmode.CPUTemperature))
            {
                // Before the timer starts, a color is written with the same 15-level mapping as
                // the 7A40 case: index 3 gives 15, 15, 0, while 0 and indexes with no case give 0,
                // 0, 0.
                int r = 0;
                int g = 0;
                int b = 0;

                if (iSelectedColor == 1)
                    r = 15;
                if (iSelectedColor == 3)
                {
                    r = 15;
                    g = 15;
                }
                if (iSelectedColor == 2)
                    g = 15;
                if (iSelectedColor == 6)
                {
                    g = 15;
                    b = 15;
                }
                if (iSelectedColor == 4)
                    b = 15;
                if (iSelectedColor == 5)
                {
                    r = 15;
                    b = 15;
                }
                if (iSelectedColor == 7)
                {
                    r = 15;
                    g = 15;
                    b = 15;
                }
                // LEDControl(21) precedes SetColorMode on every color write in this method.
                App_Content.Fun_MB.LEDControl(21);
                App_Content.Fun_MB.SetColorMode(r, g, b);

                // Thread_TimerMB is replaced only when the condition above holds; otherwise the
                // field keeps the thread aborted at the top.
                Thread_TimerMB = new System.Threading.Thread(ThreadStart_TimerMB);
                Thread_TimerMB.Start();
            }
            // Runs independently of the block above. For 7A40 with ON, the color is written again
            // and a thread on ThreadStart_TimerMBExtend starts. An animated mode on 7A40 therefore
            // ends with both Thread_TimerMB and Thread_TimerMBExtend started, and NoAnimation ends
            // with only the extend thread.
            if (sMB_Product == "7A40" && Window_Combo_LEDMode[3] == Class_Fun_VGA.LEDMode.ON)
            {
                int r = 0;
                int g = 0;
                int b = 0;

                if (iSelectedColor == 1)
                    r = 15;
                if (iSelectedColor == 3)
                {
                    r = 15;
                    g = 15;
                }
                if (iSelectedColor == 2)
                    g = 15;
                if (iSelectedColor == 6)
                {
                    g = 15;
                    b = 15;
                }
                if (iSelectedColor == 4)
                    b = 15;
                if (iSelectedColor == 5)
                {
                    r = 15;
                    b = 15;
                }
                if (iSelectedColor == 7)
                {
                    r = 15;
                    g = 15;
                    b = 15;
                }
                App_Content.Fun_MB.LEDControl(21);
                App_Content.Fun_MB.SetColorMode(r, g, b);

                // Any earlier extend thread is aborted just before its replacement starts.
                if (Thread_TimerMBExtend != null)
                {
                    Thread_TimerMBExtend.Abort();
                }
                Thread_TimerMBExtend = new System.Threading.Thread(ThreadStart_TimerMBExtend);
                Thread_TimerMBExtend.Start();
            }
        }
    }
}
