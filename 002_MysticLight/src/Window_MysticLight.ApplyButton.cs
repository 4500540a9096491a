/*
 * Handles the apply click of the lighting window. It turns the style combo box and the colour
 * picker's current colour into per-slot lighting state, then calls one Apply_* routine. With the
 * all-LED radio button checked, one style goes to every illumination field of App_Content.Fun_VGA
 * and to all 15 slots of the window's combo arrays before Apply_All runs. Otherwise the first
 * checked device checkbox, in a fixed order, picks a single slot, and only that slot's mode and
 * colour change before its own Apply_* call. In every path, two new threads then save the window's
 * data and the colour control's data.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MysticLight
{
    /// <summary>
    /// Window_MysticLight.xaml 的交互逻辑
    /// </summary>
    public partial class Window_MysticLight : Window
    {
        /// <summary>
        /// Runs when the left mouse button is released over the apply TextBlock, and sender must be
        /// a TextBlock because of the cast below. Each branch writes a fixed slot of the arrays: 0
        /// SLI, 1 GTX1, 2 GTX2, 3 mainboard, 4 audio, 5 extend, 6 mainboard extension, 7 DS300.
        /// Slots 8 to 14 hold the CoolMaster keyboard, the two GSKILL devices, the two CORSAIR
        /// devices, then the CORSAIR and KingSton DRAM, in branch order.
        /// </summary>
        private void TextBlock_Apply_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The swatch takes the picker's selected fill before any branch runs, so it changes
            // even when no checkbox below matches and nothing is applied.
            this.Canvas_CurrentColor.Fill = this.Canvas_SelectColor.Fill;

            // vgaMutex is cleared on every apply, ahead of both the all-LED branch and the
            // single-device chain.
            this.vgaMutex = false;

            // Resets the button image; the path is the current colour mode folder followed by
            // apply_default.png.
            this.SetUIBtnStatus((TextBlock)sender, $"{this.Window_Current_ColorMode}/apply_default.png");

            // IsChecked is a nullable bool, so == true treats both false and null as unchecked and
            // sends the click to the single-device chain.
            if (this.RadioButton_AllLED.IsChecked == true)
            {
                // bNoSingleType is reset here and set again only by the Music case below. After an
                // all-LED apply it is true only when index 5 was chosen.
                this.bNoSingleType = false;

                // Combo index to style: 0 NoAnimation, 1 Breathing, 2 Flashing, 3 DoubleFlashing,
                // 4 Random, 5 Music. Any other index, including -1 when nothing is selected,
                // matches no case and leaves all seven fields as the last apply set them.
                switch (this.combobox_style.SelectedIndex)
                {
                    case 0:
                        // Seven fields are set alike in each case; illuminationmode_mb_extend is
                        // not among them, so the mainboard extension keeps its own earlier mode
                        // after an all-LED apply.
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.NoAnimation;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                        break;
                    case 1:
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                        break;
                    case 2:
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                        break;
                    case 3:
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                        break;
                    case 4:
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Random;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Random;
                        break;
                    case 5:
                        App_Content.Fun_VGA.illuminationmode_all = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Music;
                        App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Music;
                        // Only Music marks bNoSingleType; the other five cases leave the false set
                        // above.
                        this.bNoSingleType = true;
                        break;
                }
                // ledmode and illuminationmode_all become the all-LED selections. The illumination
                // value is whatever the switch left, so an unmatched index stores the previous
                // mode.
                this.Window_Combo_AllLEDMode = App_Content.Fun_VGA.ledmode;
                this.Window_Combo_Allilluminationmode = App_Content.Fun_VGA.illuminationmode_all;

                // All 15 slots get the same LED mode, style and colour mode. That includes the
                // device slots 7 to 14, which the single-device branches write one at a time, so
                // the combo arrays must hold at least 15 entries.
                for (int j = 0; j < 15; j++)
                {
                    this.Window_Combo_LEDMode[j] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_all;
                    // The color mode is a numeric cast of iSelectedColor, so its values
                    // must line up with Class_Fun_VGA.ColorMode.
                    this.Window_Combo_Color[j] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;
                }

                // The picker's new colour is made current first; every branch in this handler
                // calls SetNewToCurrentColor before its GetCurrentColor reads.
                this.ColorControl.SetNewToCurrentColor();

                // Slots 0 to 2 store each component scaled. With integer division, 255 becomes 255
                // / 8 + 1 = 32, 128 becomes 17 and 0 becomes 1, so components from 0 to 255 end
                // between 1 and 32.
                for (int i = 0; i < 3; i++)
                {
                    this.LED_ColorR[i] = (this.ColorControl.GetCurrentColor("r") / 8) + 1;
                    this.LED_ColorG[i] = (this.ColorControl.GetCurrentColor("g") / 8) + 1;
                    this.LED_ColorB[i] = (this.ColorControl.GetCurrentColor("b") / 8) + 1;
                }
                // Slots 3 to 5 take the unscaled components here, although the mainboard branch
                // below stores slot 3 scaled. LED colours for slots 6 to 14 are not written in
                // this branch and keep their earlier values.
                for (int i = 3; i < 6; i++)
                {
                    this.LED_ColorR[i] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[i] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[i] = this.ColorControl.GetCurrentColor("b");
                }

                // Apply_All is called only after the mode fields and all slot arrays are filled.
                Apply_All();
            }
            else
            {
                // Leaving the all-LED path clears the all-illumination init flag first. In this
                // chain bNoSingleType is only ever set to true; only the all-LED branch resets it
                // to false, so a true left by an earlier apply stays.
                App_Content.Fun_VGA.Init_Control_Illumination_All = false;

                // The all-LED timer thread is aborted whenever the field is non-null. The field is
                // not set to null, so each later single-device apply calls Abort on the same
                // Thread object again.
                if (this.Thread_TimerAll != null)
                {
                    this.Thread_TimerAll.Abort();
                }

                // Only the first checked box in this chain is applied, in the order GTX1, GTX2,
                // SLI, mainboard, audio, extend, DS300, then the third-party devices. The
                // third-party boxes also need their ControlByMSI flag. If nothing matches, no
                // Apply_* runs, but both saves at the end still start.
                if (this.CheckBox_GTX1.IsChecked == true)
                {
                    // Same index-to-style table as the all-LED branch, written only to the GTX1
                    // field; an unmatched index keeps the previous mode.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            App_Content.Fun_VGA.illuminationmode_gtx1 = Class_Fun_VGA.illuminationmode.Music;
                            break;
                    }
                    // Slot 1 takes the shared ledmode, the GTX1 style and the colour mode cast
                    // from iSelectedColor.
                    this.Window_Combo_LEDMode[1] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[1] = App_Content.Fun_VGA.illuminationmode_gtx1;
                    this.Window_Combo_Color[1] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;

                    this.ColorControl.SetNewToCurrentColor();

                    // GTX1 stores the scaled form; for example, a red of 200 is stored as 200 / 8
                    // + 1 = 26.
                    this.LED_ColorR[1] = this.ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[1] = this.ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[1] = this.ColorControl.GetCurrentColor("b") / 8 + 1;

                    // Apply_GTX1 runs after slot 1 and illuminationmode_gtx1 are both updated.
                    Apply_GTX1();
                }
                else if (this.CheckBox_GTX2.IsChecked == true)
                {
                    // Same table as GTX1, written to the GTX2 field; an unmatched index keeps the
                    // previous mode.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            App_Content.Fun_VGA.illuminationmode_gtx2 = Class_Fun_VGA.illuminationmode.Music;
                            break;
                    }
                    // Slot 2 is filled exactly like slot 1, including the scaled colour.
                    this.Window_Combo_LEDMode[2] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[2] = App_Content.Fun_VGA.illuminationmode_gtx2;
                    this.Window_Combo_Color[2] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;

                    this.ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[2] = this.ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[2] = this.ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[2] = this.ColorControl.GetCurrentColor("b") / 8 + 1;

                    Apply_GTX2();
                }
                else if (this.CheckBox_SLI.IsChecked == true)
                {
                    // The SLI table stops at index 4, so choosing index 5 or higher leaves
                    // illuminationmode_sli unchanged.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_sli = Class_Fun_VGA.illuminationmode.Random;
                            break;
                    }
                    // Only the LED mode and style go into slot 0. Neither Window_Combo_Color[0]
                    // nor the slot 0 LED colour is written, and the picker is not consulted before
                    // Apply_SLI.
                    this.Window_Combo_LEDMode[0] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[0] = App_Content.Fun_VGA.illuminationmode_sli;

                    Apply_SLI();
                }
                else if (this.CheckBox_MB.IsChecked == true)
                {
                    // Indices 0 to 4 set the board field and its extension field to the same
                    // style. The product checks below can then replace them, and their order
                    // decides which write wins.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Breathing;
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Flashing;
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Random;
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Random;
                            break;
                    }
                    // For product 7A38 the style combo has two more entries: index 5 sets both
                    // fields to Music and index 6 sets both to CPUTemperature.
                    if (this.sMB_Product == "7A38")
                    {
                        switch (this.combobox_style.SelectedIndex)
                        {
                            case 5:
                                App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;
                                App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Music;
                                break;
                            case 6:
                                App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.CPUTemperature;
                                App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.CPUTemperature;
                                break;
                        }
                    }
                    // For these five products the extension combo runs after the style switch and
                    // overrides it. Index 1 gives NoAnimation on the board and Music on the
                    // extension, and index 2 the same with CPUTemperature. Index 0 or any other
                    // keeps the style switch's result. Example: style 1 with extension 2 ends as
                    // mb NoAnimation and mb_extend CPUTemperature.
                    if (this.sMB_Product == "7A59" || this.sMB_Product == "7A70" || this.sMB_Product == "7A33" || this.sMB_Product == "7A76" || this.sMB_Product == "7A34")
                    {
                        switch (this.combobox_Extend_Style.SelectedIndex)
                        {
                            case 1:
                                App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
                                App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.Music;
                                break;
                            case 2:
                                App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.NoAnimation;
                                App_Content.Fun_VGA.illuminationmode_mb_extend = Class_Fun_VGA.illuminationmode.CPUTemperature;
                                break;
                        }
                    }
                    // For 7A40, index 5 sets only the board field to Music, and
                    // illuminationmode_mb_extend keeps whatever it held before this click.
                    if (this.sMB_Product == "7A40")
                    {
                        switch (this.combobox_style.SelectedIndex)
                        {
                            case 5:
                                App_Content.Fun_VGA.illuminationmode_mb = Class_Fun_VGA.illuminationmode.Music;
                                break;
                        }
                    }
                    // Slot 3 takes the shared ledmode, the board style and the scaled picker
                    // colour.
                    this.Window_Combo_LEDMode[3] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[3] = App_Content.Fun_VGA.illuminationmode_mb;
                    this.Window_Combo_Color[3] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;

                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[3] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[3] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[3] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    // Slot 6 uses extendledmode rather than ledmode and the extension style, with
                    // the same colour mode cast.
                    this.Window_Combo_LEDMode[6] = App_Content.Fun_VGA.extendledmode;
                    this.Window_Combo_illuminationmode[6] = App_Content.Fun_VGA.illuminationmode_mb_extend;
                    this.Window_Combo_Color[6] = (Class_Fun_VGA.ColorMode)this.iSelectedColor;

                    // A second SetNewToCurrentColor comes before the slot 6 reads, which use the
                    // same / 8 + 1 scaling as slot 3.
                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[6] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[6] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[6] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    // Both music colours are set from the same iSelectedColor on every mainboard
                    // apply.
                    this.Extend_Music_iSelectedColor = this.iSelectedColor;

                    this.Music_iSelectedColor = this.iSelectedColor;

                    // This list is the one above plus "7A38". That product gets Apply_MB_Extend
                    // but not the extension combo override. Window_Combo_ExtendLEDMode takes
                    // extendledmode, as slot 6 did.
                    if (this.sMB_Product == "7A59" || this.sMB_Product == "7A70" || this.sMB_Product == "7A33" || this.sMB_Product == "7A38" || this.sMB_Product == "7A76" || this.sMB_Product == "7A34")
                    {
                        // Window_Combo_ExtendLEDMode and its illumination field are written only
                        // for these products, just before the two apply calls.
                        this.Window_Combo_ExtendLEDMode = App_Content.Fun_VGA.extendledmode;
                        this.Window_Combo_Extendilluminationmode = App_Content.Fun_VGA.illuminationmode_mb_extend;
                        Apply_MB();
                        // Apply_MB_Extend runs after Apply_MB, once both slot 3 and slot 6 are
                        // filled.
                        Apply_MB_Extend();
                    }
                    else
                    {
                        // For every other product only Apply_MB runs, and the ExtendLEDMode combo
                        // fields keep their earlier values, though slot 6 was still written above.
                        Apply_MB();
                    }
                }
                else if (this.CheckBox_Audio.IsChecked == true)
                {
                    // Audio indices 0 to 5 follow the shared table. Index 5 also marks
                    // bNoSingleType and gives slots 4 and 5 Music with colour 255, 0, 0.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            App_Content.Fun_VGA.illuminationmode_audio = Class_Fun_VGA.illuminationmode.Music;
                            this.bNoSingleType = true;
                            // The loop writes slot 4 too, but the lines after the switch overwrite
                            // slot 4's mode and colour, so only slot 5 keeps Music with 255, 0, 0.
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_audio;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            break;
                    }
                    // Slot 4 takes the audio style and the unscaled picker components, so a
                    // component of 200 stays 200.
                    this.Window_Combo_LEDMode[4] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[4] = App_Content.Fun_VGA.illuminationmode_audio;
                    this.ColorControl.SetNewToCurrentColor();
                    this.LED_ColorR[4] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[4] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[4] = this.ColorControl.GetCurrentColor("b");

                    // Apply_Audio runs once slot 4 and illuminationmode_audio are set.
                    Apply_Audio();
                }
                else if (this.CheckBox_Extend.IsChecked == true)
                {
                    // The extend table adds Marquee (6), Meteor (7), Stack (8), Rainbow (9) and
                    // Lightning (10) after the shared 0 to 5; higher indices keep the previous
                    // mode.
                    switch (this.combobox_style.SelectedIndex)
                    {
                        case 0:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.NoAnimation;
                            break;
                        case 1:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Breathing;
                            break;
                        case 2:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Flashing;
                            break;
                        case 3:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.DoubleFlashing;
                            break;
                        case 4:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Random;
                            break;
                        case 5:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Music;
                            this.bNoSingleType = true;
                            // Cases 5 to 9 give slots 4 and 5 the new mode with colour 255, 0, 0.
                            // Slot 5 is rewritten with the picker's colour after the switch, so
                            // only slot 4 keeps 255, 0, 0.
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            // Cases 5 to 8 also copy the extend mode into illuminationmode_audio,
                            // so the audio field follows the extension for these styles.
                            App_Content.Fun_VGA.illuminationmode_audio = App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 6:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Marquee;
                            this.bNoSingleType = true;
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            App_Content.Fun_VGA.illuminationmode_audio = App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 7:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Meteor;
                            this.bNoSingleType = true;
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            App_Content.Fun_VGA.illuminationmode_audio = App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 8:
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Stack;
                            this.bNoSingleType = true;
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            App_Content.Fun_VGA.illuminationmode_audio = App_Content.Fun_VGA.illuminationmode_extend;
                            break;
                        case 9:
                            // Rainbow marks bNoSingleType and fills slots 4 and 5 like the cases
                            // above, but leaves illuminationmode_audio unchanged.
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Rainbow;
                            this.bNoSingleType = true;
                            for (int j = 4; j < 6; j++)
                            {
                                this.Window_Combo_illuminationmode[j] = App_Content.Fun_VGA.illuminationmode_extend;
                                this.LED_ColorR[j] = 255;
                                this.LED_ColorG[j] = 0;
                                this.LED_ColorB[j] = 0;
                            }
                            break;
                        case 10:
                            // Lightning sets only the extend field; bNoSingleType, slot 4 and the
                            // audio field are not touched.
                            App_Content.Fun_VGA.illuminationmode_extend = Class_Fun_VGA.illuminationmode.Lightning;
                            break;
                    }
                    // Slot 5 takes the extend style and, below, the unscaled picker colour before
                    // Apply_Extend.
                    this.Window_Combo_LEDMode[5] = App_Content.Fun_VGA.ledmode;
                    this.Window_Combo_illuminationmode[5] = App_Content.Fun_VGA.illuminationmode_extend;

                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[5] = this.ColorControl.GetCurrentColor("r");
                    this.LED_ColorG[5] = this.ColorControl.GetCurrentColor("g");
                    this.LED_ColorB[5] = this.ColorControl.GetCurrentColor("b");

                    Apply_Extend();
                }
                else if (this.CheckBox_DS300.IsChecked == true)
                {
                    // The DS300 branch has no style table and writes no combo slot. Its colour is
                    // read first and scaled into slot 7.
                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[7] = this.ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[7] = this.ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[7] = this.ColorControl.GetCurrentColor("b") / 8 + 1;

                    // The four settings are raw SelectedIndex values from their own combo boxes,
                    // so -1 is stored when a box has no selection.
                    this.DS300_LOGO = this.combobox_logo.SelectedIndex;
                    this.DS300_DPI = this.combobox_dpi.SelectedIndex;
                    this.DS300_Intensity = this.combobox_intensity.SelectedIndex;
                    this.DS300_Lightingeffects = this.combobox_lightingeffects.SelectedIndex;
                    // The scaled slot 7 components are copied into the DS300 colour fields, so
                    // both hold the same values when Apply_DS300 is called.
                    this.DS300_ColorR = this.LED_ColorR[7];
                    this.DS300_ColorG = this.LED_ColorG[7];
                    this.DS300_ColorB = this.LED_ColorB[7];
                    Apply_DS300();
                }

                else if (CheckBox_CoolMasterKB.IsChecked == true && CoolMaster_KB_ControlByMSI == true)
                {
                    // Reached only when the ControlByMSI flag is also true. With the box
                    // checked but the flag false, the chain falls through, nothing is applied, and
                    // both saves below still run.
                    this.CoolMaster_KB_LEDMode = App_Content.Fun_VGA.ledmode;
                    // The style index is cast straight to EFF_INDEX, so the combo box's item order
                    // must match that enum's values; no table checks the range.
                    this.CoolMaster_KB_illuminationmode = (EFF_INDEX)combobox_style.SelectedIndex;

                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[8] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[8] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[8] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    // The scaled slot 8 colour is copied into the CoolMaster fields before
                    // Apply_CoolMasterKB.
                    this.CoolMaster_KB_ColorR = LED_ColorR[8];
                    this.CoolMaster_KB_ColorG = LED_ColorG[8];
                    this.CoolMaster_KB_ColorB = LED_ColorB[8];


                    Apply_CoolMasterKB();
                }

                else if (CheckBox_GSKILLKB.IsChecked == true && GSKILL_KB_ControlByMSI == true)
                {
                    this.GSKILL_KB_LEDMode = App_Content.Fun_VGA.ledmode;
                    // Same direct cast as the CoolMaster branch, here to GSKILL_EFF_INDEX; slot 9
                    // holds the scaled colour.
                    this.GSKILL_KB_illuminationmode = (GSKILL_EFF_INDEX)combobox_style.SelectedIndex;

                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[9] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[9] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[9] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.GSKILL_KB_ColorR = LED_ColorR[9];
                    this.GSKILL_KB_ColorG = LED_ColorG[9];
                    this.GSKILL_KB_ColorB = LED_ColorB[9];


                    Apply_GSKILLKB();
                }

                else if (CheckBox_GSKILLMS.IsChecked == true && GSKILL_MS_ControlByMSI == true)
                {
                    this.GSKILL_MS_LEDMode = App_Content.Fun_VGA.ledmode;
                    // The mouse reuses GSKILL_EFF_INDEX with the same direct cast and stores its
                    // scaled colour in slot 10, mirrored into the GSKILL_MS fields.
                    this.GSKILL_MS_illuminationmode = (GSKILL_EFF_INDEX)combobox_style.SelectedIndex;

                    ColorControl.SetNewToCurrentColor();

                    this.LED_ColorR[10] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[10] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[10] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.GSKILL_MS_ColorR = LED_ColorR[10];
                    this.GSKILL_MS_ColorG = LED_ColorG[10];
                    this.GSKILL_MS_ColorB = LED_ColorB[10];


                    Apply_GSKILLMS();
                }

                else if (CheckBox_CORSAIRKB.IsChecked == true && CORSAIR_KB_ControlByMSI == true)
                {
                    // Keyboard indices 0 to 7 map to MSIStyleId values; an unmatched index keeps
                    // the previous CORSAIR_KB_illuminationmode.
                    switch (combobox_style.SelectedIndex)
                    {
                        case 0:
                            CORSAIR_KB_illuminationmode = MSIStyleId.SolidColor;
                            break;
                        case 1:
                            CORSAIR_KB_illuminationmode = MSIStyleId.SlowBreathe;
                            break;
                        case 2:
                            CORSAIR_KB_illuminationmode = MSIStyleId.SpiralRainbow;
                            break;
                        case 3:
                            CORSAIR_KB_illuminationmode = MSIStyleId.RainbowWave;
                            break;
                        case 4:
                            CORSAIR_KB_illuminationmode = MSIStyleId.Visor;
                            break;
                        case 5:
                            CORSAIR_KB_illuminationmode = MSIStyleId.Rain;
                            break;
                        case 6:
                            CORSAIR_KB_illuminationmode = MSIStyleId.ColorShift;
                            break;
                        case 7:
                            CORSAIR_KB_illuminationmode = MSIStyleId.Wave;
                            break;
                    }

                    // The LED mode comes from Fun_VGA.ledmode, like every other slot except the
                    // mainboard extension.
                    this.CORSAIR_KB_LEDMode = App_Content.Fun_VGA.ledmode;

                    ColorControl.SetNewToCurrentColor();

                    // Slot 11 holds the scaled colour, for example 255 / 8 + 1 = 32, and the same
                    // values go to the CORSAIR_KB fields.
                    this.LED_ColorR[11] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[11] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[11] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.CORSAIR_KB_ColorR = LED_ColorR[11];
                    this.CORSAIR_KB_ColorG = LED_ColorG[11];
                    this.CORSAIR_KB_ColorB = LED_ColorB[11];


                    Apply_CORSAIRKB();
                }
                else if (CheckBox_CORSAIRMS.IsChecked == true && CORSAIR_MS_ControlByMSI == true)
                {
                    // The mouse table differs from the keyboard one: index 2 is Visor here but
                    // SpiralRainbow there, so each device's combo list needs its own item order.
                    // Indices above 4 keep the previous mode.
                    switch (combobox_style.SelectedIndex)
                    {
                        case 0:
                            CORSAIR_MS_illuminationmode = MSIStyleId.SolidColor;
                            break;
                        case 1:
                            CORSAIR_MS_illuminationmode = MSIStyleId.SlowBreathe;
                            break;
                        case 2:
                            CORSAIR_MS_illuminationmode = MSIStyleId.Visor;
                            break;
                        case 3:
                            CORSAIR_MS_illuminationmode = MSIStyleId.ColorShift;
                            break;
                        case 4:
                            CORSAIR_MS_illuminationmode = MSIStyleId.Wave;
                            break;
                    }

                    this.CORSAIR_MS_LEDMode = App_Content.Fun_VGA.ledmode;

                    ColorControl.SetNewToCurrentColor();

                    // Slot 12 holds the scaled mouse colour, mirrored into the CORSAIR_MS fields
                    // before Apply_CORSAIRMS.
                    this.LED_ColorR[12] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[12] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[12] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.CORSAIR_MS_ColorR = LED_ColorR[12];
                    this.CORSAIR_MS_ColorG = LED_ColorG[12];
                    this.CORSAIR_MS_ColorB = LED_ColorB[12];


                    Apply_CORSAIRMS();
                }

                else if (CheckBox_CorsairDRAM.IsChecked == true && CORSAIR_DRAM_ControlByMSI == true)
                {
                    // DRAM indices 0 to 3 map to CORSAIR_DRAM_Style, with index 3 as ColorShift;
                    // higher indices keep the previous style.
                    switch (combobox_style.SelectedIndex)
                    {
                        case 0:
                            CORSAIR_DRAM_illuminationmode = CORSAIR_DRAM_Style.NoAnimation;
                            break;
                        case 1:
                            CORSAIR_DRAM_illuminationmode = CORSAIR_DRAM_Style.Breathing;
                            break;
                        case 2:
                            CORSAIR_DRAM_illuminationmode = CORSAIR_DRAM_Style.Flashing;
                            break;
                        case 3:
                            CORSAIR_DRAM_illuminationmode = CORSAIR_DRAM_Style.ColorShift;
                            break;
                    }

                    this.CORSAIR_DRAM_LEDMode = App_Content.Fun_VGA.ledmode;

                    ColorControl.SetNewToCurrentColor();

                    // Slot 13 uses the same / 8 + 1 scaling and is mirrored into the CORSAIR_DRAM
                    // colour fields.
                    this.LED_ColorR[13] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[13] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[13] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.CORSAIR_DRAM_ColorR = LED_ColorR[13];
                    this.CORSAIR_DRAM_ColorG = LED_ColorG[13];
                    this.CORSAIR_DRAM_ColorB = LED_ColorB[13];


                    Apply_Corsair_DRAM();
                }

                else if (CheckBox_KingStonDRAM.IsChecked == true && KingSton_DRAM_ControlByMSI == true)
                {
                    // KingSton DRAM also takes indices 0 to 3, but index 3 is Marquee here, where
                    // the CORSAIR DRAM table has ColorShift.
                    switch (combobox_style.SelectedIndex)
                    {
                        case 0:
                            KingSton_DRAM_illuminationmode = KingSton_DRAM_Style.NoAnimation;
                            break;
                        case 1:
                            KingSton_DRAM_illuminationmode = KingSton_DRAM_Style.Breathing;
                            break;
                        case 2:
                            KingSton_DRAM_illuminationmode = KingSton_DRAM_Style.Flashing;
                            break;
                        case 3:
                            KingSton_DRAM_illuminationmode = KingSton_DRAM_Style.Marquee;
                            break;
                    }

                    this.KingSton_DRAM_LEDMode = App_Content.Fun_VGA.ledmode;

                    ColorControl.SetNewToCurrentColor();

                    // Slot 14 is the last slot, within the 15 the all-LED loop fills, and holds
                    // the scaled colour mirrored into the KingSton fields.
                    this.LED_ColorR[14] = ColorControl.GetCurrentColor("r") / 8 + 1;
                    this.LED_ColorG[14] = ColorControl.GetCurrentColor("g") / 8 + 1;
                    this.LED_ColorB[14] = ColorControl.GetCurrentColor("b") / 8 + 1;

                    this.KingSton_DRAM_ColorR = LED_ColorR[14];
                    this.KingSton_DRAM_ColorG = LED_ColorG[14];
                    this.KingSton_DRAM_ColorB = LED_ColorB[14];


                    Apply_KingSton_DRAM();
                }

            }

            // Both saves start on new threads that are never joined, so the handler returns at
            // once while they run alongside each other and the UI. They start after the chosen
            // Apply_* call returns, and in every path, even when no branch matched.
            Thread sdt = new Thread(SaveData);
            sdt.Start();

            // ColorControl.SaveData runs on its own thread, and nothing orders it against the
            // window's SaveData above.
            Thread dt = new Thread(ColorControl.SaveData);
            dt.Start();
        }
    }
}
