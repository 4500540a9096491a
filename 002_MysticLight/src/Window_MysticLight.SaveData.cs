/*
 * Saves the window's lighting settings into Class_StorageSpace as string values under fixed
 * section and key names, so they can be read back later. SaveData builds one delegate that reads
 * the radio buttons, the device checkboxes, the shared ColorControl picker and the window's
 * per-device fields, then queues it on the window's dispatcher. No value is taken when SaveData is
 * called. The delegate runs the writes in a fixed order: the global choices, the device blocks,
 * and then six 15-entry arrays packed into delimited strings. Each device block has its own key
 * prefix, and the section is "LEDMystic" for everything except the per-LED colour channels.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace MysticLight
{
    public partial class Window_MysticLight
    {


        /// <summary>
        /// This saves the lighting state under fixed section and key names. The global choices are
        /// always written, while device entries depend on each checkbox's visibility and checked
        /// state.
        /// </summary>
        private void SaveData()
        {
            // Only building the delegate and queuing it run inside this try. The SetData calls run
            // later on the dispatcher, so an exception thrown by one of them surfaces there
            // instead of reaching this catch, and that exception ends the remaining writes of that
            // run.
            try
            {
                // All storage writes sit in this delegate so they run on the UI thread, where
                // reading IsChecked, Visibility and Margin on WPF controls is allowed.
                Action action = delegate
                {
                    // The on/off state is an LEDMode value and is stored as its int, not as
                    // "1"/"0" like the checkboxes.
                    Class_StorageSpace.SetData("LEDMystic", "OnOffLED_IsCheck", ((int)this.CheckBox_OnOff_bool).ToString());
                    // IsChecked is a nullable bool, so comparing with true stores "0" for both
                    // false and the indeterminate (null) state.
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_IsCheck", (this.RadioButton_AllLED.IsChecked == true) ? "1" : "0");
                    // AllLED_LEDMode is the int of Window_Combo_AllLEDMode, so it loads back
                    // correctly only while that enum keeps its numbering. For example, a mode
                    // whose underlying value is 2 is stored as "2".
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_LEDMode", ((int)this.Window_Combo_AllLEDMode).ToString());
                    // The all-LED style is stored as the int of the Class_Fun_VGA.illuminationmode
                    // value.
                    Class_StorageSpace.SetData("LEDMystic", "AllLED_StyleMode", ((int)this.Window_Combo_Allilluminationmode).ToString());
                    // The two radio buttons get separate keys. If neither is checked, both
                    // AllLED_IsCheck and EachLED_IsCheck are stored as "0", and nothing here
                    // forces exactly one of them to be "1".
                    Class_StorageSpace.SetData("LEDMystic", "EachLED_IsCheck", (this.RadioButton_EachLED.IsChecked == true) ? "1" : "0");
                    // A hidden device writes nothing, so any value stored earlier for it stays
                    // untouched in storage.
                    if (this.CheckBox_GTX1.Visibility == Visibility.Visible)
                    {
                        // Each device key reuses the checkbox's own name and holds "1" for checked
                        // or "0" otherwise. GTX1 and GTX2 are stored independently of each other.
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_GTX1", (this.CheckBox_GTX1.IsChecked == true) ? "1" : "0");
                    }
                    if (this.CheckBox_GTX2.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_GTX2", (this.CheckBox_GTX2.IsChecked == true) ? "1" : "0");
                    }
                    // The SLI checkbox is stored on its own. Its state does not change whether the
                    // GTX1 or GTX2 keys are written.
                    if (this.CheckBox_SLI.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_SLI", (this.CheckBox_SLI.IsChecked == true) ? "1" : "0");
                    }
                    // The MB, Audio and Extend checkboxes store only their checked state. No
                    // detail values follow them in this method.
                    if (this.CheckBox_MB.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_MB", (this.CheckBox_MB.IsChecked == true) ? "1" : "0");
                    }
                    if (this.CheckBox_Audio.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_Audio", (this.CheckBox_Audio.IsChecked == true) ? "1" : "0");
                    }
                    if (this.CheckBox_Extend.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_Extend", (this.CheckBox_Extend.IsChecked == true) ? "1" : "0");
                    }
                    // DS300 is the first device with detail keys. Later devices repeat the same
                    // shape: a state key, then detail keys only while checked, each under a
                    // device-specific prefix.
                    if (this.CheckBox_DS300.Visibility == Visibility.Visible)
                    {
                        // A visible but unchecked DS300 still stores "0" here. Only its detail
                        // keys are skipped.
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_DS300", (this.CheckBox_DS300.IsChecked == true) ? "1" : "0");
                        // Detail values are written only while the device is checked. Unchecking a
                        // device leaves its last saved details in place.
                        if (this.CheckBox_DS300.IsChecked == true)
                        {
                            // Margins are stored as "Left|Top" using double.ToString() in the
                            // current culture. For example, Left 12.5 and Top 40 give "12.5|40",
                            // but a culture with a comma decimal separator gives "12,5|40".
                            Class_StorageSpace.SetData("LEDMystic", "DS300_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            // Image_SelectBG is the second picker element. Like Image_SelectZone
                            // above, its margin comes from the shared ColorControl as it stands
                            // when the delegate runs.
                            Class_StorageSpace.SetData("LEDMystic", "DS300_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // The DS300 values below are written with plain ToString() and no int
                            // cast. Their stored text is therefore whatever ToString() yields for
                            // each field's own type.
                            Class_StorageSpace.SetData("LEDMystic", "DS300_LOGO", this.DS300_LOGO.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "DS300_DPI", this.DS300_DPI.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "DS300_Intensity", this.DS300_Intensity.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "DS300_Lightingeffects", this.DS300_Lightingeffects.ToString());
                            // The three colour channels go to three separate keys rather than one
                            // packed string. Any reader must fetch DS300_ColorR, DS300_ColorG and
                            // DS300_ColorB individually.
                            Class_StorageSpace.SetData("LEDMystic", "DS300_ColorR", this.DS300_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "DS300_ColorG", this.DS300_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "DS300_ColorB", this.DS300_ColorB.ToString());
                        }
                    }
                    else
                    {
                        // This branch runs when DS300 is not visible, and it still writes the
                        // checkbox state. So CheckBox_DS300 is stored on every save, unlike the
                        // other device keys. Its detail keys are not written in this branch.
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_DS300", (this.CheckBox_DS300.IsChecked == true) ? "1" : "0");
                    }
                    // The CoolMaster_KB_ block has no else branch. When its checkbox is hidden,
                    // none of its keys, including CheckBox_CoolMasterKB, change in storage.
                    if (this.CheckBox_CoolMasterKB.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_CoolMasterKB", (this.CheckBox_CoolMasterKB.IsChecked == true) ? "1" : "0");
                        // Detail keys follow the state key only while the box is checked. A
                        // visible but unchecked device writes just "0" and keeps its earlier
                        // details.
                        if (this.CheckBox_CoolMasterKB.IsChecked == true)
                        {
                            // Every device reads the same ColorControl, so each checked device
                            // stores the picker position it has at save time, not a position kept
                            // per device.
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // CoolMaster_KB_LEDMode is cast to int, like the global mode, so it
                            // loads back correctly only while its enum keeps the same numbering.
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_LEDMode", ((int)this.CoolMaster_KB_LEDMode).ToString());
                            // This is an EFF_INDEX value stored as its int, so its numbering has
                            // to stay the same for saved values to load back correctly.
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_illuminationmode", ((int)this.CoolMaster_KB_illuminationmode).ToString());
                            // Colour channels are written with ToString() and no cast, one key per
                            // channel, in the same form used for DS300.
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_ColorR", this.CoolMaster_KB_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_ColorG", this.CoolMaster_KB_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_ColorB", this.CoolMaster_KB_ColorB.ToString());
                            // The ControlByMSI flags are plain bools, stored as "1" or "0".
                            Class_StorageSpace.SetData("LEDMystic", "CoolMaster_KB_ControlByMSI", this.CoolMaster_KB_ControlByMSI ? "1" : "0");
                        }
                    }
                    // This keyboard block mirrors the CoolMaster_KB_ block key for key, using the
                    // GSKILL_KB_ prefix and its own fields.
                    if (this.CheckBox_GSKILLKB.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_GSKILLKB", (this.CheckBox_GSKILLKB.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_GSKILLKB.IsChecked == true)
                        {
                            // These margins come from the same ColorControl as every other block.
                            // With several devices checked, one save stores identical FocusPoint
                            // and SelectColor strings under each prefix.
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // The LEDMode value is the int of GSKILL_KB_LEDMode. Its illumination
                            // mode below uses a different enum type, so the two numbers are not
                            // interchangeable.
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_LEDMode", ((int)this.GSKILL_KB_LEDMode).ToString());
                            // G.SKILL keyboard and mouse styles are GSKILL_EFF_INDEX values stored
                            // as ints.
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_illuminationmode", ((int)this.GSKILL_KB_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_ColorR", this.GSKILL_KB_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_ColorG", this.GSKILL_KB_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_ColorB", this.GSKILL_KB_ColorB.ToString());
                            // The flag is the last key of this block. A reader can treat the block
                            // as complete only if the checkbox key is "1", because unchecked saves
                            // leave older values here.
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_KB_ControlByMSI", this.GSKILL_KB_ControlByMSI ? "1" : "0");
                        }
                    }
                    // The mouse block repeats the keyboard block with the GSKILL_MS_ prefix. Its
                    // checkbox state is written only while visible.
                    if (this.CheckBox_GSKILLMS.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_GSKILLMS", (this.CheckBox_GSKILLMS.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_GSKILLMS.IsChecked == true)
                        {
                            // The mouse stores the same shared picker margins as any keyboard
                            // checked in the same save.
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_LEDMode", ((int)this.GSKILL_MS_LEDMode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_illuminationmode", ((int)this.GSKILL_MS_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_ColorR", this.GSKILL_MS_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_ColorG", this.GSKILL_MS_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_ColorB", this.GSKILL_MS_ColorB.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "GSKILL_MS_ControlByMSI", this.GSKILL_MS_ControlByMSI ? "1" : "0");
                        }
                    }
                    // The CORSAIR_KB_ block has the same eight detail keys as the other keyboards,
                    // written after its state key.
                    if (this.CheckBox_CORSAIRKB.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_CORSAIRKB", (this.CheckBox_CORSAIRKB.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_CORSAIRKB.IsChecked == true)
                        {
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // As with every device, LEDMode and illuminationmode are separate int
                            // keys, so either can change without rewriting the other's meaning.
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_LEDMode", ((int)this.CORSAIR_KB_LEDMode).ToString());
                            // Corsair keyboard and mouse styles are MSIStyleId values stored as
                            // ints.
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_illuminationmode", ((int)this.CORSAIR_KB_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_ColorR", this.CORSAIR_KB_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_ColorG", this.CORSAIR_KB_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_ColorB", this.CORSAIR_KB_ColorB.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_KB_ControlByMSI", this.CORSAIR_KB_ControlByMSI ? "1" : "0");
                        }
                    }
                    // The CORSAIR_MS_ block stores its own fields but the same shared picker
                    // margins as the other devices.
                    if (this.CheckBox_CORSAIRMS.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_CORSAIRMS", (this.CheckBox_CORSAIRMS.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_CORSAIRMS.IsChecked == true)
                        {
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_LEDMode", ((int)this.CORSAIR_MS_LEDMode).ToString());
                            // The mouse style shares the int storage form used for the keyboard
                            // style above.
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_illuminationmode", ((int)this.CORSAIR_MS_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_ColorR", this.CORSAIR_MS_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_ColorG", this.CORSAIR_MS_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_ColorB", this.CORSAIR_MS_ColorB.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_MS_ControlByMSI", this.CORSAIR_MS_ControlByMSI ? "1" : "0");
                        }
                    }
                    // The DRAM block follows the keyboard pattern under the CORSAIR_DRAM_ prefix,
                    // including a ControlByMSI flag.
                    if (this.CheckBox_CorsairDRAM.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_CorsairDRAM", (this.CheckBox_CorsairDRAM.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_CorsairDRAM.IsChecked == true)
                        {
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // CORSAIR_DRAM_LEDMode is stored as an int, separately from its style
                            // key below.
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_LEDMode", ((int)this.CORSAIR_DRAM_LEDMode).ToString());
                            // The Corsair DRAM style is a CORSAIR_DRAM_Style value stored as its
                            // int.
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_illuminationmode", ((int)this.CORSAIR_DRAM_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_ColorR", this.CORSAIR_DRAM_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_ColorG", this.CORSAIR_DRAM_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_ColorB", this.CORSAIR_DRAM_ColorB.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "CORSAIR_DRAM_ControlByMSI", this.CORSAIR_DRAM_ControlByMSI ? "1" : "0");
                        }
                    }
                    // This is the last device block. The array keys after it are written on every
                    // save, whatever the devices' visibility or checked state.
                    if (this.CheckBox_KingStonDRAM.Visibility == Visibility.Visible)
                    {
                        Class_StorageSpace.SetData("LEDMystic", "CheckBox_KingStonDRAM", (this.CheckBox_KingStonDRAM.IsChecked == true) ? "1" : "0");
                        if (this.CheckBox_KingStonDRAM.IsChecked == true)
                        {
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_FocusPoint_Margin", this.ColorControl.Image_SelectZone.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectZone.Margin.Top.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_SelectColor_Margin", this.ColorControl.Image_SelectBG.Margin.Left.ToString() + "|" + this.ColorControl.Image_SelectBG.Margin.Top.ToString());
                            // KingSton_DRAM_LEDMode is cast to int like every other device's
                            // LEDMode. Its stored number depends on that enum's numbering.
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_LEDMode", ((int)this.KingSton_DRAM_LEDMode).ToString());
                            // The Kingston DRAM style is a KingSton_DRAM_Style value stored as its
                            // int.
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_illuminationmode", ((int)this.KingSton_DRAM_illuminationmode).ToString());
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_ColorR", this.KingSton_DRAM_ColorR.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_ColorG", this.KingSton_DRAM_ColorG.ToString());
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_ColorB", this.KingSton_DRAM_ColorB.ToString());
                            // The flag is written as "1" or "0" from a plain bool, so unlike the
                            // checkboxes it has no indeterminate case.
                            Class_StorageSpace.SetData("LEDMystic", "KingSton_DRAM_ControlByMSI", this.KingSton_DRAM_ControlByMSI ? "1" : "0");
                        }
                    }
                    // Each array is stored as one string of its first 15 entries, with "|" after
                    // each value. All six arrays must hold at least 15 entries.
                    string text = string.Empty;
                    // The loop bound is fixed at 15 rather than taken from the array length.
                    // Entries past index 14 are never saved, and a shorter array throws inside the
                    // delegate.
                    for (int i = 0; i < 15; i++)
                    {
                        // Modes are stored as their underlying int. Renumbering the enum changes
                        // what previously saved strings mean.
                        text += ((int)this.Window_Combo_LEDMode[i]).ToString();
                        // Inside the loop i runs from 0 to 14, so the separator is added after
                        // every entry, including the last. For example, if all 15 entries have
                        // underlying value 1, the text is "1|1|...|1|": fifteen ones each followed
                        // by "|". Splitting it on '|' gives 16 pieces, the last one empty.
                        text += ((i == 15) ? "" : "|");
                    }
                    // LEDMode_Array is written after the loop finishes, so storage receives the
                    // whole 15-entry string in one SetData call.
                    Class_StorageSpace.SetData("LEDMystic", "LEDMode_Array", text);
                    // Resetting text is required between arrays. Without it, Style_Array would
                    // start with the full LEDMode string.
                    text = string.Empty;
                    for (int j = 0; j < 15; j++)
                    {
                        // Style entries are stored as ints of their enum, so saved strings depend
                        // on that numbering just as the mode entries do.
                        text += ((int)this.Window_Combo_illuminationmode[j]).ToString();
                        text += ((j == 15) ? "" : "|");
                    }
                    Class_StorageSpace.SetData("LEDMystic", "Style_Array", text);
                    // Cleared again before the colour loop, for the same reason as the reset
                    // above.
                    text = string.Empty;
                    for (int k = 0; k < 15; k++)
                    {
                        // Window_Combo_Color is stored as its int value. The per-LED red, green
                        // and blue numbers come separately from LED_ColorR, LED_ColorG and
                        // LED_ColorB below.
                        text += ((int)this.Window_Combo_Color[k]).ToString();
                        text += ((k == 15) ? "" : "|");
                    }
                    Class_StorageSpace.SetData("LEDMystic", "Color_Array", text);
                    // Cleared before the first channel array, which goes to a different section
                    // from the strings above.
                    text = string.Empty;
                    for (int l = 0; l < 15; l++)
                    {
                        // The channel values are written with ToString() and no cast, so each
                        // entry's text follows its element type.
                        text += this.LED_ColorR[l].ToString();
                        text += ((l == 15) ? "" : "|");
                    }
                    // The three per-LED colour channels go to the "LEDRenesas" section, not
                    // "LEDMystic". Code that reads them back must look there.
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorR", text);
                    text = string.Empty;
                    // The green channel loop builds its string the same way as the red one, with
                    // 15 entries each followed by "|".
                    for (int m = 0; m < 15; m++)
                    {
                        text += this.LED_ColorG[m].ToString();
                        text += ((m == 15) ? "" : "|");
                    }
                    // The green channel is written to the "LEDRenesas" section under LED_ColorG.
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorG", text);
                    text = string.Empty;
                    // The blue channel is the last array and uses the same 15-entry loop.
                    for (int n = 0; n < 15; n++)
                    {
                        text += this.LED_ColorB[n].ToString();
                        text += ((n == 15) ? "" : "|");
                    }
                    // This is the final write of the delegate. Until the dispatcher reaches this
                    // call, storage can hold a mix of values from this save and earlier ones.
                    Class_StorageSpace.SetData("LEDRenesas", "LED_ColorB", text);
                };
                // The writes are queued on the window's dispatcher at SystemIdle priority, so
                // SaveData returns before anything is stored. Every field and control is read when
                // the delegate finally runs, not when SaveData is called.
                base.Dispatcher.BeginInvoke(action, System.Windows.Threading.DispatcherPriority.SystemIdle, new object[0]);
            }
            catch
            {
            }
        }
    }
}
