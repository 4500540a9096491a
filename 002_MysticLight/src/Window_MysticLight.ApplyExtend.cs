/*
 * Applies the window's lighting choices to hardware. Three methods drive a mainboard's extend
 * headers, audio LEDs and extend LEDs from slots 6, 4 and 5 of Window_Combo_LEDMode and
 * Window_Combo_illuminationmode, and three more push settings to a DS300 device, a CoolMaster
 * keyboard and a G.SKILL keyboard. Each mainboard method aborts its slot's worker thread, writes
 * the chosen effect through App_Content.Fun_MB and, for animated effects, starts a fresh worker
 * that is handed flags such as bRandomMB, bRandomAudio or bRandomExtend set here. Apply_Audio and
 * Apply_Extend share bNoSingleType: Music in either sets it, and their static, breathing,
 * flashing, random and OFF paths undo that setup, reset slots 4 and 5 to NoAnimation and clear it.
 * The keyboard and DS300 methods scale colour components by 255/32, so 32 becomes 255.
 */
using Microsoft.Win32;
using MsiGskFX.GSKILL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Media;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace MysticLight
{
    public partial class Window_MysticLight : Window
    {
        /*-------------------- LED Control module --------------------*/



        public void Apply_MB_Extend()
        {
            // Aborts any worker left from an earlier apply before the headers are reprogrammed; a
            // new worker is created only by the test at the end of this method.
            if (Thread_TimerMBExtend != null)
            {
                Thread_TimerMBExtend.Abort();  
            }

            // Raised before the mode switch; only the OFF branch clears it again, so every ON
            // effect leaves it true.
            App_Content.Fun_VGA.Init_Control_Illumination_MBExtend = true;
            // The on/off choice and the effect come from slot 6, as the worker test below reads
            // them.
            switch (Window_Combo_LEDMode[6])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    // These locals belong to the whole outer switch; the Music block after the
                    // switch declares its own set because these are out of scope there.
                    int Extend_1 = 0,Extend_2=0, Extend_3=0;
                    switch (Window_Combo_illuminationmode[6])
                        {
                            // Marquee writes nothing here, but because it is not NoAnimation the
                            // test after the switch still starts the worker for it.
                            case Class_Fun_VGA.illuminationmode.Marquee:
                                break;
                            case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // iSelectedColor acts as a bit mask over the three extend headers: 1
                            // turns on Extend_1, 2 turns on Extend_2 and 4 turns on Extend_3, each
                            // at 15. For example, 5 = 1 + 4 enables headers 1 and 3 and leaves
                            // header 2 at 0. A value of 0 or above 7 leaves all three at 0.
                            if (iSelectedColor == 1)
                            {
                                Extend_1 = 15;
                            }
                            if (iSelectedColor == 3)
                            {
                                Extend_1 = 15;
                                Extend_2 = 15;
                            }
                            if (iSelectedColor == 2)
                            {
                                Extend_2 = 15;
                            }
                            if (iSelectedColor == 6)
                            {
                                Extend_2 = 15;
                                Extend_3 = 15;
                            }
                            if (iSelectedColor == 4)
                            {
                                Extend_3 = 15;
                            }
                            if (iSelectedColor == 5)
                            {
                                Extend_1 = 15;
                                Extend_3 = 15;
                            }
                            if (iSelectedColor == 7)
                            {
                                Extend_1 = 15;
                                Extend_2 = 15;
                                Extend_3 = 15;
                            }
                                // All three levels go out in one call; for example iSelectedColor
                                // 6 sets Extend_2 and Extend_3, giving SetColorMode(0, 15, 15).
                                App_Content.Fun_MB.SetColorMode(Extend_1, Extend_2, Extend_3);
                                break;
                            // Breathing first calls ResetLED; as in every ON case except Marquee
                            // and NoAnimation, the five listed product codes also get
                            // WM_SET_BIOS_BREATHING through Fun_MB.cli.
                            case Class_Fun_VGA.illuminationmode.Breathing:
                                 App_Content.Fun_MB.ResetLED();
                                if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                                break;
                            case Class_Fun_VGA.illuminationmode.Flashing:
                                // Flashing and DoubleFlashing send identical calls from this
                                // method, LEDControl(19) plus the BIOS command; both also start
                                // the worker below.
                                App_Content.Fun_MB.LEDControl(19);
                                if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);  
                                }
                                break;
                            case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                                App_Content.Fun_MB.LEDControl(19);
                                if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                                break;
                            case Class_Fun_VGA.illuminationmode.Random:
                                // bRandomMB is raised for the worker started below; no colour is
                                // written, and nothing in this method sets the flag back to false.
                                bRandomMB = true;
                                if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }
                                break;
                            // Music and CPUTemperature send the BIOS command but write no header
                            // levels here; for Music they are written after the switch, for
                            // CPUTemperature not at all in this method.
                            case Class_Fun_VGA.illuminationmode.Music:
                                // BIOS Control
                                if(sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product=="7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                {
                                    App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                                }

                                // Music and CPUTemperature share this sequence; style_first is
                                // raised before the style combo is touched.
                                style_first = true;
                                // Select NoAnimation 
                                if (sMB_Product != "7A38")
                                {
                                    // Except on product 7A38, slot 3's effect is forced to
                                    // NoAnimation and the style combo moves to its first entry; on
                                    // 7A38 both stay unchanged and the test after the switch
                                    // starts the worker.
                                    Window_Combo_illuminationmode[3] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                    combobox_style.SelectedIndex = 0;
                                }
                                
                                break;
                        case Class_Fun_VGA.illuminationmode.CPUTemperature:
                            // BIOS Control
                            if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                            {
                                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_BREATHING);
                            }

                            style_first = true;
                            // Select NoAnimation 
                            if (sMB_Product != "7A38")
                            {
                                Window_Combo_illuminationmode[3] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                combobox_style.SelectedIndex = 0;
                            }
                            break;
                    }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    // OFF clears the init flag raised above, sends WM_SET_BIOS_OFF on the listed
                    // products, then darkens all three headers with levels 0, 0, 0.
                    App_Content.Fun_VGA.Init_Control_Illumination_MBExtend = false;
                    // Turn Off LED

                    // BIOS Control

                    if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                    {
                        App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_OFF);
                    }
                    App_Content.Fun_MB.SetColorMode(0, 0, 0);
                    
                    break;
            }

            // The worker starts in three cases: product 7A38 with Music, product 7A38 with
            // CPUTemperature, or slot 6 ON with any effect but NoAnimation. The 7A38 tests ignore
            // the ON/OFF choice, so on that product Music or CPUTemperature starts the worker even
            // after the OFF branch has darkened the headers.
            if ((sMB_Product == "7A38" && Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.Music) ||
                (sMB_Product == "7A38" && Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.CPUTemperature) || 
                ((Window_Combo_LEDMode[6] == Class_Fun_VGA.LEDMode.ON) && (Window_Combo_illuminationmode[6] != Class_Fun_VGA.illuminationmode.NoAnimation)))          
            {
                // Music writes no levels inside the switch, so they are set here with the same
                // iSelectedColor mapping as NoAnimation; for example 3 gives SetColorMode(15, 15,
                // 0). On 7A38 this runs even when slot 6 is OFF.
                if(Window_Combo_illuminationmode[6] == Class_Fun_VGA.illuminationmode.Music)
                {
                    int Extend_1 = 0, Extend_2 = 0, Extend_3 = 0;
                    if (iSelectedColor == 1)
                    {
                        Extend_1 = 15;
                    }
                    if (iSelectedColor == 3)
                    {
                        Extend_1 = 15;
                        Extend_2 = 15;
                    }
                    if (iSelectedColor == 2)
                    {
                        Extend_2 = 15;
                    }
                    if (iSelectedColor == 6)
                    {
                        Extend_2 = 15;
                        Extend_3 = 15;
                    }
                    if (iSelectedColor == 4)
                    {
                        Extend_3 = 15;
                    }
                    if (iSelectedColor == 5)
                    {
                        Extend_1 = 15;
                        Extend_3 = 15;
                    }
                    if (iSelectedColor == 7)
                    {
                        Extend_1 = 15;
                        Extend_2 = 15;
                        Extend_3 = 15;
                    }
                    // Enable Mainboard Extend Header 
                    App_Content.Fun_MB.SetColorMode(Extend_1, Extend_2, Extend_3);
                }
                

                // A new thread object is made on each qualifying apply; the field keeps the latest
                // one so the next call can abort it.
                Thread_TimerMBExtend = new System.Threading.Thread(ThreadStart_TimerMBExtend);
                Thread_TimerMBExtend.Start();
            }
            
        }

        /// <summary>
        /// Programs the audio LED group (iAudioLED70/71) from slot 4. When bNoSingleType is set by
        /// an earlier Music apply, the restore sequence switches the extend pair with 0, 19,
        /// colours it 255, 0, 0, sends 19 then 21 to the all-LED mono pair and resets slots 4 and 5
        /// to NoAnimation before the chosen effect is written.
        /// </summary>
        private void Apply_Audio()
        {
            // Close  Thread
            if (Thread_TimerAudio != null)
            {
                Thread_TimerAudio.Abort();
            }

            // Both are cleared up front; only the Random branch sets bRandomAudio back to true,
            // and no branch here raises the audio init flag.
            App_Content.Fun_VGA.Init_Control_Illumination_Audio = false;
            bRandomAudio = false;
            // Slot 4 picks ON or OFF; the inner effect switch runs only for ON.
            switch (Window_Combo_LEDMode[4])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[4])
                    {
                        // Marquee writes nothing, yet as it is not NoAnimation the worker still
                        // starts at the end.
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // Only the static case checks Support_MB; when it is false nothing is
                            // written and bNoSingleType keeps its value.
                            if (App_Content.Support_MB)
                            {
                                // The audio group is sent 19 here and 21 at the end of the branch,
                                // with the optional restore in between.
                                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);

                                if (bNoSingleType)
                                {
                                    App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                    App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                    App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                    // Both slots are reset because the Music setup reconfigures
                                    // the all-LED groups that slots 4 and 5 share; slot 4 here
                                    // already holds NoAnimation, so nothing needs writing back.
                                    for (int i = 4; i < 6; i++)
                                    {
                                        Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                    }
                                    bNoSingleType = false;
                                }
                                App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 21);
                            }
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                // The loop overwrote slot 4, so the chosen effect is written back;
                                // without this the test at the end would see NoAnimation and skip
                                // starting the worker.
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Breathing;
                                bNoSingleType = false;
                            }
                            // Hardware breathing on the audio group with arguments 2 and 13; the
                            // worker is also started for this effect.
                            App_Content.Fun_MB.SetMonoBreathingModeV2(iAudioLED70, iAudioLED71, 2, 13);
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Flashing;
                                bNoSingleType = false;
                            }
                            // Flashing passes 2, 50, 100 and DoubleFlashing passes 2, 50, 25, 100
                            // to their mode calls; the slot write-back after the loop differs only
                            // in which effect it stores.
                            App_Content.Fun_MB.SetMonoFlashingModeV2(iAudioLED70, iAudioLED71, 2, 50, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMonoDualBlinkingModeV2(iAudioLED70, iAudioLED71, 2, 50, 25, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            // Unlike the other effects, Random runs the restore before it touches
                            // the audio group, then sends 19 to that group and writes no colour.
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.Random;
                                bNoSingleType = false;
                            }
                            bRandomAudio = true;
                            App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                            break;
                        case Class_Fun_VGA.illuminationmode.Music:
                            // Music resets both GTX counters to 25, reconfigures the all-LED
                            // groups, and colours the extend LEDs from slot 5 (LED_ColorR[5] and
                            // so on) even though this is the audio slot.
                            iMusicGTX1_Count = 25;
                            iMusicGTX2_Count = 25;
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            // The all-LED mystic pair gets 2, 19 here, while the restore sequence
                            // sends 0, 19 to the extend pair; that difference is part of what
                            // restoring undoes.
                            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);
                            App_Content.Fun_MB.SetMusicLEDV2(1);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // Marks the music setup as active so the restoring branches in this
                            // method and in Apply_Extend undo it on the next apply.
                            bNoSingleType = true;
                            break;
                    }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    // OFF undoes an active music setup first, then sends 19 to the audio group;
                    // slot 4 stays OFF, so no worker starts.
                    if (bNoSingleType)
                    {
                        App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 0, 19);
                        App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, 255, 0, 0);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                        for (int i = 4; i < 6; i++)
                        {
                            Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                        }
                        bNoSingleType = false;
                    }
                    App_Content.Fun_MB.LEDMonoControlV2(iAudioLED70, iAudioLED71, 19);
                    break;
            }
            // Any ON effect but NoAnimation, Music and Marquee included, gets a new audio worker;
            // Apply_Extend aborts this same Thread_TimerAudio for its Music, Marquee, Meteor,
            // Stack and Rainbow effects.
            if (Window_Combo_LEDMode[4] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[4] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                // Open  Thread
                Thread_TimerAudio = new System.Threading.Thread(ThreadStart_TimerAudio);
                // Started only after all hardware writes above, so the worker begins from the
                // state this method set.
                Thread_TimerAudio.Start();
            }
        }
        /// <summary>
        /// Programs the extend LED group (iExtendLED80/81) from slot 5 in the same pattern as
        /// Apply_Audio. Its restore sequence differs: it calls LEDAllControlV2 and colours the
        /// whole all-LED mystic pair 255, 0, 0 instead of only the extend pair. Music, Marquee,
        /// Meteor, Stack and Rainbow also abort the audio worker, since they write to the all-LED
        /// groups.
        /// </summary>
        private void Apply_Extend()
        {
            // Close  Thread
            if (Thread_TimerExtend != null)
            {
                Thread_TimerExtend.Abort();
            }
            // Cleared up front and not raised again by any branch; only Random sets bRandomExtend
            // back to true.
            App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;
            bRandomExtend = false;
            switch (Window_Combo_LEDMode[5])
            {
                case Class_Fun_VGA.LEDMode.ON:
                    switch (Window_Combo_illuminationmode[5])
                    {
                        // Wave writes nothing but, not being NoAnimation, still starts the extend
                        // worker.
                        case Class_Fun_VGA.illuminationmode.Wave:
                            break;
                        case Class_Fun_VGA.illuminationmode.NoAnimation:
                            // The extend pair is switched with 2, 19 before the optional restore,
                            // and the slot 5 colour is written after it, so the restore's 255, 0,
                            // 0 comes before the chosen colour.
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            break;
                        case Class_Fun_VGA.illuminationmode.Breathing:
                            if (Thread_TimerExtend != null)
                            {
                                Thread_TimerExtend.Abort();
                            }
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                // Writes slot 5 back after the loop, as Apply_Audio does for slot
                                // 4, so the test at the end still starts the worker for Breathing.
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Breathing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // The colour is written first, then breathing with the same 2 and 13
                            // used for the audio group.
                            App_Content.Fun_MB.SetMysticBreathingModeV2(iExtendLED80, iExtendLED81, 2, 13);
                            break;
                        case Class_Fun_VGA.illuminationmode.Flashing:
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Flashing;
                                bNoSingleType = false;

                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            // Same timing arguments as audio Flashing; DoubleFlashing below
                            // mirrors audio's 2, 50, 25, 100.
                            App_Content.Fun_MB.SetMysticFlashingModeV2(iExtendLED80, iExtendLED81, 2, 50, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.DoubleFlashing:
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            App_Content.Fun_MB.SetMysticDualBlinkingModeV2(iExtendLED80, iExtendLED81, 2, 50, 25, 100);
                            break;
                        case Class_Fun_VGA.illuminationmode.Random:
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Random;
                                bNoSingleType = false;
                            }
                            // bRandomExtend is raised and, unlike Apply_Audio's Random, the extend
                            // pair also gets a starting colour from slot 5.
                            bRandomExtend = true;
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            break;
                        case Class_Fun_VGA.illuminationmode.Music:
                            // Music stops the audio worker because the setup below reconfigures
                            // the all-LED groups; that worker is not restarted here.
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            iMusicGTX1_Count = 25;
                            iMusicGTX2_Count = 25;
                            // Enable Mainboard Extend Header 
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            // Unlike the static path, mystic control 2, 19 goes to the all-LED
                            // pair (iAllLED80/81), not only the extend pair; bNoSingleType below
                            // marks this for the restore.
                            App_Content.Fun_MB.LEDMysticControlV2(iAllLED80, iAllLED81, 2, 19);

                            App_Content.Fun_MB.SetMusicLEDV2(1);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iExtendLED80, iExtendLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            bNoSingleType = true;
                            break;
                        // Marquee, Meteor and Stack send 19 to the all-LED groups and then call a
                        // mode method that takes no pair or colour; Marquee and Stack write slot
                        // 5's colour first and leave the colour control enabled.
                        case Class_Fun_VGA.illuminationmode.Marquee:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            App_Content.Fun_MB.SetMysticMarqueeModeV2();
                           
                            break;
                        case Class_Fun_VGA.illuminationmode.Meteor:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            // Meteor writes no colour and disables the colour control.
                            App_Content.Fun_MB.SetMysticMeteorModeV2();
                            ColorControl.EnableWindow(false); 
                            break;
                        case Class_Fun_VGA.illuminationmode.Stack:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, LED_ColorR[5], LED_ColorG[5], LED_ColorB[5]);
                            App_Content.Fun_MB.SetMysticStackV2();
                            break;
                            
                        case Class_Fun_VGA.illuminationmode.Rainbow:
                            if (Thread_TimerAudio != null)
                            {
                                Thread_TimerAudio.Abort();
                            }
                            // Rainbow passes 0, 0 instead of the iAllLED70/71 pair, sets the
                            // rainbow mode, disables the colour control, sends 19 then 21 to the
                            // mono group and sets slot 4 to NoAnimation; bNoSingleType is left as
                            // it was.
                            App_Content.Fun_MB.LEDAllControlV2(0, 0, iAllLED80, iAllLED81, 19);
                            App_Content.Fun_MB.SetMysticRainbowModeV2();
                            ColorControl.EnableWindow(false);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                            App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                            Window_Combo_illuminationmode[4] = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case Class_Fun_VGA.illuminationmode.Lightning:
                            // Enable Mainboard Extend Header 
                            if (bNoSingleType)
                            {
                                App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                                App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                                for (int i = 4; i < 6; i++)
                                {
                                    Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                                }
                                Window_Combo_illuminationmode[5] = Class_Fun_VGA.illuminationmode.Lightning;
                                bNoSingleType = false;
                            }
                            App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                            App_Content.Fun_MB.SetMysticLightningModeV2(iExtendLED80, iExtendLED81, 2);
                            ColorControl.EnableWindow(false);

                            break;

                    }
                    break;
                case Class_Fun_VGA.LEDMode.OFF:
                    // OFF undoes any music setup, sends 2, 19 to the extend pair without writing a
                    // colour, then resets and disables the colour control.
                    if (bNoSingleType)
                    {
                        App_Content.Fun_MB.LEDAllControlV2(iAllLED70, iAllLED71, iAllLED80, iAllLED81, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.SetMysticLEDColorV2(iAllLED80, iAllLED81, 255, 0, 0);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 19);
                        App_Content.Fun_MB.LEDMonoControlV2(iAllLED70, iAllLED71, 21);
                        for (int i = 4; i < 6; i++)
                        {
                            Window_Combo_illuminationmode[i] = Class_Fun_VGA.illuminationmode.NoAnimation;
                        }
                        bNoSingleType = false;
                    }
                    App_Content.Fun_VGA.Init_Control_Illumination_Extend = false;
                    App_Content.Fun_MB.LEDMysticControlV2(iExtendLED80, iExtendLED81, 2, 19);
                    ColorControl.ResetUI();
                    ColorControl.EnableWindow(false);
                    break;
            }
            // Same start rule as Apply_Audio, checked on slot 5; slot 5 was written back after
            // every restore loop, so this sees the chosen effect.
            if (Window_Combo_LEDMode[5] == Class_Fun_VGA.LEDMode.ON && Window_Combo_illuminationmode[5] != Class_Fun_VGA.illuminationmode.NoAnimation)
            {
                // Open  Thread
                Thread_TimerExtend = new System.Threading.Thread(ThreadStart_TimerExtend);
                // Started after the hardware writes, with the field kept for the next call's
                // abort.
                Thread_TimerExtend.Start();
            }
        }

        /*-------------------- LED Control module --------------------*/


        /*-------------------- DS300 LED Control --------------------*/
        public void Apply_DS300()
        {
            // Logo LED

            bool On_Logo = combobox_logo.SelectedIndex == 1;

            // DPI
            bool On_DPI = combobox_dpi.SelectedIndex == 1;


            // Intensity
            byte Intensity = (byte)(combobox_intensity.SelectedIndex + 1);

            // Lighting effects
            byte Lighting = (byte)(combobox_lightingeffects.SelectedIndex);
            // Mapping Color Scale
            DS300.WriteLED(On_Logo, On_DPI, Intensity,  Lighting, (byte)(DS300_ColorR * 255 / 32), (byte)(DS300_ColorG * 255 / 32), (byte)(DS300_ColorB * 255 / 32));
        }

        /*-------------------- DS300 LED Control --------------------*/


        /*-------------------- CoolMaster Keyboard Control --------------------*/
        private void Apply_CoolMasterKB()
        {
            // ON picks the effect with direct LED control disabled; only effect 0 turns direct
            // control back on and paints the whole keyboard one colour.
            switch (CoolMaster_KB_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:
                    // Enable Led
                    CoolMaster.EnableLedControl(false);
                    // Set illuminationmode
                    CoolMaster.SwitchLedEffect(CoolMaster_KB_illuminationmode);
                    // NoAnimation
                    if (CoolMaster_KB_illuminationmode == 0)
                    {
                        // Direct control is re-enabled and refreshed before the colour is set;
                        // components are scaled by 255/32 as ints, so 32 gives 255 and 16 gives 16
                        // * 255 / 32 = 127 with integer division.
                        CoolMaster.EnableLedControl(true);
                        // Refresh LED
                        CoolMaster.RefreshLed(true);
                        // Back Color Setting
                        // Setting Background Color
                        // Mapping Color scale
                        CoolMaster.SetFullLedColor(CoolMaster_KB_ColorR * 255 / 32, CoolMaster_KB_ColorG * 255 / 32, CoolMaster_KB_ColorB * 255 / 32);
                    }
                    break;
                // OFF leaves the effect as it was; it takes direct control, refreshes and sets the
                // full-keyboard colour to 0, 0, 0.
                case Class_Fun_VGA.LEDMode.OFF:
                    // Enable Led
                    CoolMaster.EnableLedControl(true);
                    // Refresh LED
                    CoolMaster.RefreshLed(true);
                    // Back Color Setting
                    CoolMaster.SetFullLedColor(0, 0, 0);
                    break;
            }


        }
        /*-------------------- CoolMaster Keyboard Control --------------------*/

        /*-------------------- GSKILL Keyboard Control --------------------*/
        private void Apply_GSKILLKB()
        {
            // Region 1 and speed 4 are fixed for every effect call below; the OFF call passes 0 in
            // the speed position instead.
            byte Region = 1;
            byte Speed = 4;
            // A mode other than ON and OFF, or an ON effect outside the five cases, writes
            // nothing.
            switch (GSKILL_KB_LEDMode)
            {
                case Class_Fun_VGA.LEDMode.ON:

                    // Mapping Color scale

                    // Set illuminationmode
                    switch (GSKILL_KB_illuminationmode)
                    {

                        // Colour components are scaled to bytes by 255/32: 32 maps to 255, and 8
                        // gives 8 * 255 / 32 = 63.
                        case GSKILL_EFF_INDEX.NoAnimation:
                            // Fixed Color

                            KM780_Keyboard.LED.Background_Color(deviceGSKB, Region, (byte)(GSKILL_KB_ColorR * 255 / 32), (byte)(GSKILL_KB_ColorG * 255 / 32), (byte)(GSKILL_KB_ColorB * 255 / 32), Speed);
                            break;

                        // Breathing takes the same scaled colour, then the speed and a trailing 0.
                        case GSKILL_EFF_INDEX.Breathing:
                            // Breathing
                            
                            KM780_Keyboard.LED.Effect_Breathing(deviceGSKB, Region, (byte)(GSKILL_KB_ColorR * 255 / 32), (byte)(GSKILL_KB_ColorG * 255 / 32), (byte)(GSKILL_KB_ColorB * 255 / 32), Speed, 0);
                            break;


                        // Color Cycle, Ripple and Wave take no colour arguments, so
                        // GSKILL_KB_ColorR/G/B have no effect on them; Color Cycle also passes 3.
                        case GSKILL_EFF_INDEX.ColorCycle:
                            // Color Cycle
                            KM780_Keyboard.LED.Effect_Cycle(deviceGSKB, Region, Speed, 3);
                            break;

                        case GSKILL_EFF_INDEX.Ripple:
                            // Ripple
                            KM780_Keyboard.LED.Effect_Ripple(deviceGSKB, Region, Speed);
                            break;

                        case GSKILL_EFF_INDEX.Wave:
                            // Wave
                            KM780_Keyboard.LED.Effect_Wave(deviceGSKB, Region, Speed);
                            break;

                    }
                    break;
                // OFF writes a 0, 0, 0 background to region 1 with speed 0, whatever effect was
                // chosen.
                case Class_Fun_VGA.LEDMode.OFF:
                    // Background OFF
                    KM780_Keyboard.LED.Background_Color(deviceGSKB, Region, 0, 0, 0, 0);
                    break;

            }
        }




        /*-------------------- GSKILL Keyboard Control --------------------*/



    }
}
