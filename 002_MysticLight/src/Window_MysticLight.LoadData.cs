/*
 * Restores saved lighting settings and, when the master switch is on, applies them to the devices.
 * With a stored "LEDMystic" record, LoadData fills 15-slot mode, style, colour and RGB arrays. It
 * then walks each visible device, slots 7 to 14 first and then slots 0 to 6, setting shared fields
 * such as iSelectedColor just before each Apply_ call. Only the first call applies the stored
 * on/off state; OFF aborts the timer threads and blanks the devices. It then opens the first
 * ticked device's _Click handler, or EachLED_Click. Without a record it only adjusts overlays by
 * product code.
 */
namespace MysticLight
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Drawing;

    public partial class Window_MysticLight : System.Windows.Window
    {
        // Load data
        public void LoadData()
        {
            try
            {
                // The whole restore path depends on the "LEDMystic" record existing. When it does
                // not, only the product-code overlay logic in the else branch runs, and no array,
                // checkbox or device state is read or written.
                if (Class_StorageSpace.checkFile("LEDMystic"))
                {
                    // Holds the text of each key as it is read. A blank or whitespace result at
                    // any key leaves the matching field at whatever value it had before LoadData
                    // was called.
                    String sData = String.Empty;

                    // 舊紀錄
                    sData = Class_StorageSpace.GetData("LEDMystic", "AllLED_LEDMode");
                    // The stored text is an integer; for example "2" becomes 2 through
                    // Convert.ToInt32 and is cast to the LEDMode member with that value. The enum
                    // cast does not check that such a member exists, so any integer is accepted.
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        Window_Combo_AllLEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        // Also copied into Fun_VGA.ledmode, but every visible device block later
                        // in this method overwrites that shared field with its own slot's mode.
                        // This value survives only when no such block runs.
                        App_Content.Fun_VGA.ledmode = Window_Combo_AllLEDMode;
                    }

                    // Style
                    sData = Class_StorageSpace.GetData("LEDMystic", "AllLED_StyleMode");
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        Window_Combo_Allilluminationmode = (Class_Fun_VGA.illuminationmode)Convert.ToInt32(sData);
                        // Unlike ledmode, illuminationmode_all is not assigned again anywhere in
                        // this method, so the stored whole-set style stays in place. The device
                        // blocks write illuminationmode_mb and the card-specific style fields
                        // instead.
                        App_Content.Fun_VGA.illuminationmode_all = Window_Combo_Allilluminationmode;
                    }

                    // LEDMode
                    sData = Class_StorageSpace.GetData("LEDMystic", "LEDMode_Array");
                    // LEDMode_Array holds one mode per slot, separated by '|', in the same slot
                    // order as the style and colour arrays.
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        // A stored value such as "1|1|0|..." splits into one string per slot; the
                        // position of each part is the slot it fills.
                        String[] sResult = sData.Split('|');
                        // Exactly 15 parts are read. Fewer than 15 throws IndexOutOfRangeException
                        // inside the loop, which the outer catch absorbs after the earlier slots
                        // were already written. Parts beyond the fifteenth are ignored.
                        for (int i = 0; i < 15; i++)
                        {
                            // Slot numbers used throughout the method: 0 SLI, 1 GTX1, 2 GTX2, 3
                            // MB, 4 Audio, 5 Extend, 6 MB extension, and 7 to 14 the
                            // checkbox-guarded device blocks in the order they appear below.
                            Window_Combo_LEDMode[i] = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sResult[i]);
                        }
                    }

                    // Style
                    sData = String.Empty;
                    // Read into the same '|'-separated 15-slot layout as LEDMode_Array; the style
                    // of each slot later feeds illuminationmode_mb or a card-specific style field.
                    sData = Class_StorageSpace.GetData("LEDMystic", "Style_Array");
                    // Flicker
                    Boolean bFlicker = false;
                    // With no Style_Array stored, this block is skipped and bFlicker stays false,
                    // so the assignment at the end of the restore clears bNoSingleType.
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        String[] sResult = sData.Split('|');
                        // Uses the same fixed count of 15 as the mode loop; a short string fails
                        // at the first missing index, after the earlier slots were already cast.
                        for (int i = 0; i < 15; i++)
                        {
                            // If a part is not numeric, this cast throws before the comparison
                            // below is reached. So the repeated Convert.ToInt32 calls in the test
                            // only run on text that has already parsed once.
                            Window_Combo_illuminationmode[i] = (Class_Fun_VGA.illuminationmode)Convert.ToInt32(sResult[i]);
                            // 特殊處理
                            if (Convert.ToInt32(sResult[i]) == (int)Class_Fun_VGA.illuminationmode.Music ||
                                Convert.ToInt32(sResult[i]) == (int)Class_Fun_VGA.illuminationmode.Marquee ||
                                Convert.ToInt32(sResult[i]) == (int)Class_Fun_VGA.illuminationmode.Meteor ||
                                Convert.ToInt32(sResult[i]) == (int)Class_Fun_VGA.illuminationmode.Stack ||
                                Convert.ToInt32(sResult[i]) == (int)Class_Fun_VGA.illuminationmode.Rainbow)
                            {
                                // Set when any of the 15 saved styles is one of the listed
                                // codes. The flag is copied to bNoSingleType only at the very end,
                                // so a failure anywhere in between leaves bNoSingleType unchanged.
                                bFlicker = true;
                            }
                        }
                    }

                    // Color
                    sData = String.Empty;
                    // Colour types per slot. Each device block later turns its slot's entry back
                    // into an integer for iSelectedColor, so a slot's stored number is exactly
                    // what iSelectedColor receives.
                    sData = Class_StorageSpace.GetData("LEDMystic", "Color_Array");
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        String[] sResult = sData.Split('|');
                        // Same 15-part requirement as the mode and style arrays.
                        for (int i = 0; i < 15; i++)
                        {
                            Window_Combo_Color[i] = (Class_Fun_VGA.ColorMode)Convert.ToInt32(sResult[i]);
                        }
                    }

                    // ColorR
                    sData = String.Empty;
                    // The per-channel values come from the "LEDRenesas" section, not "LEDMystic".
                    // The device-specific keys read later from "LEDMystic" can then override
                    // individual slots 7 to 14.
                    sData = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorR");
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        // Example: "32|0|..." puts 32 into LED_ColorR[0]. The integers are stored
                        // raw and are only scaled toward 0 to 255 when a block passes them to
                        // ColorControl.
                        String[] sResult = sData.Split('|');
                        for (int i = 0; i < 15; i++)
                        {
                            LED_ColorR[i] = Convert.ToInt32(sResult[i]);
                        }
                    }

                    // ColorG
                    sData = String.Empty;
                    // Green channel, parsed exactly like the red one and with the same 15-slot
                    // length.
                    sData = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorG");
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        String[] sResult = sData.Split('|');
                        for (int i = 0; i < 15; i++)
                        {
                            LED_ColorG[i] = Convert.ToInt32(sResult[i]);
                        }
                    }

                    // ColorB
                    sData = String.Empty;
                    // Blue channel. All three channel arrays must each hold 15 parts for the load
                    // to continue past this point.
                    sData = Class_StorageSpace.GetData("LEDRenesas", "LED_ColorB");
                    if (!String.IsNullOrWhiteSpace(sData))
                    {
                        String[] sResult = sData.Split('|');
                        for (int i = 0; i < 15; i++)
                        {
                            LED_ColorB[i] = Convert.ToInt32(sResult[i]);
                        }
                    }

                    // DS300
                    if (CheckBox_DS300.Visibility == Visibility.Visible)
                    {
                        // LOGO
                        sData = String.Empty;
                        // This block, and each one like it below, runs only when its device
                        // checkbox is visible. A device whose checkbox stays hidden keeps its
                        // fields untouched and is never applied. The DS300 block uses slot 7.
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_LOGO");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Stored as a plain integer and used both as the field and as the
                            // combo box index, so the stored number and the list position must
                            // agree.
                            DS300_LOGO = Convert.ToInt32(sData);
                            combobox_logo.SelectedIndex = DS300_LOGO;
                        }

                        // DPI
                        sData = String.Empty;
                        // DPI, intensity and lighting effect follow the same integer-to-index
                        // pattern as the logo, each updating its field and its combo box together.
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_DPI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            DS300_DPI = Convert.ToInt32(sData);
                            combobox_dpi.SelectedIndex = DS300_DPI;
                        }

                        // Intensity
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_Intensity");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            DS300_Intensity = Convert.ToInt32(sData);
                            combobox_intensity.SelectedIndex = DS300_Intensity;
                        }

                        // Lightingeffects
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_Lightingeffects");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            DS300_Lightingeffects = Convert.ToInt32(sData);
                            combobox_lightingeffects.SelectedIndex = DS300_Lightingeffects;
                        }

                        // ColorR
                        sData = String.Empty;
                        // Per-device colour keys override slot 7 of the arrays loaded from
                        // "LEDRenesas"; an empty key leaves the array value in place.
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorR[7] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[7] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "DS300_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[7] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        DS300_ColorR = LED_ColorR[7];
                        DS300_ColorG = LED_ColorG[7];
                        DS300_ColorB = LED_ColorB[7];
                        // iSelectedColor, Fun_VGA.ledmode and Fun_VGA.illuminationmode_mb are
                        // shared by every device block. Each visible block overwrites them just
                        // before its own apply call, so after this method they hold the values of
                        // the last block that ran.
                        iSelectedColor = (Int32)Window_Combo_Color[7];

                        // Device Enbale
                        CheckBox_DS300.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_DS300").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[7];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[7];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[7] * 255 / 32),
                            (byte)(LED_ColorG[7] * 255 / 32), (byte)(LED_ColorB[7] * 255 / 32));
                        // CreateColor and SetCurrentColor both receive the slot scaled by 255/32
                        // with integer arithmetic: 32 gives 255, 16 gives 4080/32 = 127, and 0
                        // gives 0. Each visible device block repeats this, so the picker ends
                        // showing the colour of the last visible block in slots 7 to 14.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[7] * 255 / 32),
                            (byte)(LED_ColorG[7] * 255 / 32), (byte)(LED_ColorB[7] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "DS300_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            // Moves the focus marker image inside ColorControl; the right and
                            // bottom margins are always zero.
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "DS300_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            // Same "x|y" parsing, this time for the selection background image.
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        // Receives the raw stored strings, including blank ones, after both
                        // margins were set. It is called whether or not either key was present.
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // The device is written only when the master switch is ticked. On the
                            // first call this reflects the switch's state before the First_Load
                            // section below sets it.
                            Apply_DS300();
                        }
                    }

                    // CoolMaster
                    if (CheckBox_CoolMasterKB.Visibility == Visibility.Visible)
                    {
                        // LEDEffect
                        sData = String.Empty;
                        // Slot 8 block. The stored LEDMode goes to CoolMaster_KB_LEDMode only,
                        // while Fun_VGA.ledmode further down still comes from
                        // Window_Combo_LEDMode[8], so the two are separate sources.
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            CoolMaster_KB_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // The style is cast to EFF_INDEX rather than illuminationmode, so its
                            // integer follows that enum's numbering. illuminationmode_mb below is
                            // still taken from slot 8 of Style_Array.
                            CoolMaster_KB_illuminationmode = (EFF_INDEX)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Overrides slot 8 of the red array only when the key holds a value;
                            // green and blue follow the same rule.
                            LED_ColorR[8] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[8] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[8] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        CoolMaster_KB_ColorR = LED_ColorR[8];
                        CoolMaster_KB_ColorG = LED_ColorG[8];
                        CoolMaster_KB_ColorB = LED_ColorB[8];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Becomes true only for the exact text "1". Any other non-blank text
                            // sets false, and a blank key keeps the prior value. The flag later
                            // decides whether the OFF path blanks this device.
                            CoolMaster_KB_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[8];

                        // Device Enbale
                        CheckBox_CoolMasterKB.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_CoolMasterKB").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[8];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[8];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[8] * 255 / 32),
                            (byte)(LED_ColorG[8] * 255 / 32), (byte)(LED_ColorB[8] * 255 / 32));
                        // Repaints the picker with slot 8 scaled by 255/32. When DS300 is also
                        // visible, this replaces the colour that block set.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[8] * 255 / 32),
                            (byte)(LED_ColorG[8] * 255 / 32), (byte)(LED_ColorB[8] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_FocusPoint_Margin");
                        // Reads this device's own margin keys. When they are blank, the images
                        // keep the margins the previous visible block gave them.
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CoolMaster_KB_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        // Called again with this device's raw strings, blank or not, so the last
                        // visible block's strings are the ones ColorControl received last.
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Apply_CoolMasterKB sees iSelectedColor, ledmode and
                            // illuminationmode_mb as they were just set for slot 8.
                            Apply_CoolMasterKB();
                        }
                    }

                    // GSKILLKB
                    if (CheckBox_GSKILLKB.Visibility == Visibility.Visible)
                    {
                        // LEDEffect
                        sData = String.Empty;
                        // Slot 9 block, with the same order of steps as slot 8 and keys prefixed
                        // GSKILL_KB_.
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            GSKILL_KB_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // The style here is stored as a GSKILL_EFF_INDEX value, a different
                            // enum from the one the slot 8 block uses.
                            GSKILL_KB_illuminationmode = (GSKILL_EFF_INDEX)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Slot 9 colour overrides from the GSKILL_KB_ keys; a blank key leaves
                            // the "LEDRenesas" value.
                            LED_ColorR[9] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[9] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[9] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        GSKILL_KB_ColorR = LED_ColorR[9];
                        GSKILL_KB_ColorG = LED_ColorG[9];
                        GSKILL_KB_ColorB = LED_ColorB[9];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Like the other ControlByMSI flags, this decides whether the OFF path
                            // below writes a zero colour to deviceGSKB.
                            GSKILL_KB_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[9];

                        // Device Enbale
                        CheckBox_GSKILLKB.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_GSKILLKB").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[9];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[9];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[9] * 255 / 32),
                            (byte)(LED_ColorG[9] * 255 / 32), (byte)(LED_ColorB[9] * 255 / 32));
                        // The slot 9 scaled colour replaces whatever the picker held from earlier
                        // blocks.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[9] * 255 / 32),
                            (byte)(LED_ColorG[9] * 255 / 32), (byte)(LED_ColorB[9] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_FocusPoint_Margin");
                        // Margin strings for slot 9, split and parsed the same way as in the DS300
                        // block.
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "GSKILL_KB_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Runs with the shared fields set from slot 9, and only while the
                            // master switch is ticked.
                            Apply_GSKILLKB();
                        }
                    }

                    // GSKILLMS
                    if (CheckBox_GSKILLMS.Visibility == Visibility.Visible)
                    {
                        // LEDEffect
                        sData = String.Empty;
                        // Slot 10 block, keys prefixed GSKILL_MS_; it shares GSKILL_EFF_INDEX with
                        // slot 9 for its style.
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            GSKILL_MS_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            GSKILL_MS_illuminationmode = (GSKILL_EFF_INDEX)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // A blank GSKILL_MS_ColorR keeps the slot 10 value from the red array.
                            LED_ColorR[10] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[10] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[10] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        GSKILL_MS_ColorR = LED_ColorR[10];
                        GSKILL_MS_ColorG = LED_ColorG[10];
                        GSKILL_MS_ColorB = LED_ColorB[10];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // This flag gates the Background_Color_All call in the OFF path.
                            GSKILL_MS_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[10];

                        // Device Enbale
                        CheckBox_GSKILLMS.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_GSKILLMS").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[10];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[10];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[10] * 255 / 32),
                            (byte)(LED_ColorG[10] * 255 / 32), (byte)(LED_ColorB[10] * 255 / 32));
                        // Picker colour now comes from slot 10.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[10] * 255 / 32),
                            (byte)(LED_ColorG[10] * 255 / 32), (byte)(LED_ColorB[10] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "GSKILL_MS_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        // Called with the slot 10 strings.
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Apply_GSKILLMS uses slot 10's colour type, mode and style from the
                            // shared fields.
                            Apply_GSKILLMS();
                        }
                    }

                    // CORSAIRKB
                    if (CheckBox_CORSAIRKB.Visibility == Visibility.Visible)
                    {
                        // LEDEffect
                        sData = String.Empty;
                        // Slot 11 block, keys prefixed CORSAIR_KB_.
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            CORSAIR_KB_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Style is an MSIStyleId value; slot 12 uses the same enum.
                            CORSAIR_KB_illuminationmode = (MSIStyleId)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Overrides slot 11 of the red array when CORSAIR_KB_ColorR is
                            // present.
                            LED_ColorR[11] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[11] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[11] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        CORSAIR_KB_ColorR = LED_ColorR[11];
                        CORSAIR_KB_ColorG = LED_ColorG[11];
                        CORSAIR_KB_ColorB = LED_ColorB[11];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Gates the target-0 effect calls in the OFF path.
                            CORSAIR_KB_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[11];

                        // Device Enbale
                        CheckBox_CORSAIRKB.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_CORSAIRKB").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[11];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[11];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[11] * 255 / 32),
                            (byte)(LED_ColorG[11] * 255 / 32), (byte)(LED_ColorB[11] * 255 / 32));
                        // Picker colour from slot 11, scaled by 255/32.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[11] * 255 / 32),
                            (byte)(LED_ColorG[11] * 255 / 32), (byte)(LED_ColorB[11] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_KB_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        // Called with the slot 11 strings.
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Applied only with the master switch ticked.
                            Apply_CORSAIRKB();
                        }
                    }

                    // CORSAIRMS
                    if (CheckBox_CORSAIRMS.Visibility == Visibility.Visible)
                    {
                        // LEDEffect
                        sData = String.Empty;
                        // Slot 12 block, keys prefixed CORSAIR_MS_.
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            CORSAIR_MS_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // MSIStyleId style, as in slot 11.
                            CORSAIR_MS_illuminationmode = (MSIStyleId)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Slot 12 red override.
                            LED_ColorR[12] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[12] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[12] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        CORSAIR_MS_ColorR = LED_ColorR[12];
                        CORSAIR_MS_ColorG = LED_ColorG[12];
                        CORSAIR_MS_ColorB = LED_ColorB[12];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Gates the target-1 effect calls in the OFF path.
                            CORSAIR_MS_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[12];

                        // Device Enbale
                        CheckBox_CORSAIRMS.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_CORSAIRMS").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[12];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[12];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[12] * 255 / 32),
                            (byte)(LED_ColorG[12] * 255 / 32), (byte)(LED_ColorB[12] * 255 / 32));
                        // Picker colour from slot 12.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[12] * 255 / 32),
                            (byte)(LED_ColorG[12] * 255 / 32), (byte)(LED_ColorB[12] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_MS_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Apply_CORSAIRMS sees the shared fields set from slot 12.
                            Apply_CORSAIRMS();
                        }
                    }

                    // CorsairDRAM
                    if (CheckBox_CorsairDRAM.Visibility == Visibility.Visible)
                    {
                        // Slot 13 block, keys prefixed CORSAIR_DRAM_.
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            CORSAIR_DRAM_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Style is a CORSAIR_DRAM_Style value.
                            CORSAIR_DRAM_illuminationmode = (CORSAIR_DRAM_Style)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Slot 13 red override.
                            LED_ColorR[13] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[13] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[13] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        CORSAIR_DRAM_ColorR = LED_ColorR[13];
                        CORSAIR_DRAM_ColorG = LED_ColorG[13];
                        CORSAIR_DRAM_ColorB = LED_ColorB[13];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Gates the two service commands sent for this device in the OFF path.
                            CORSAIR_DRAM_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[13];

                        // Device Enbale
                        CheckBox_CorsairDRAM.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_CorsairDRAM").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[13];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[13];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[13] * 255 / 32),
                            (byte)(LED_ColorG[13] * 255 / 32), (byte)(LED_ColorB[13] * 255 / 32));
                        // Picker colour from slot 13.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[13] * 255 / 32),
                            (byte)(LED_ColorG[13] * 255 / 32), (byte)(LED_ColorB[13] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "CORSAIR_DRAM_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Runs only with the master switch ticked, using slot 13's shared
                            // fields.
                            Apply_Corsair_DRAM();
                        }
                    }

                    // KingStonDRAM
                    if (CheckBox_KingStonDRAM.Visibility == Visibility.Visible)
                    {
                        // Slot 14 block, keys prefixed KingSton_DRAM_; it is the last of the
                        // device blocks, so its picker colour and margins are the ones left if it
                        // is visible.
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_LEDMode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            KingSton_DRAM_LEDMode = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Style
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_illuminationmode");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Style is a KingSton_DRAM_Style value.
                            KingSton_DRAM_illuminationmode = (KingSton_DRAM_Style)Convert.ToInt32(sData);
                        }

                        // ColorR
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorR");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Slot 14 red override.
                            LED_ColorR[14] = Convert.ToInt32(sData);
                        }

                        // ColorG
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorG");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorG[14] = Convert.ToInt32(sData);
                        }

                        // ColorB
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ColorB");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            LED_ColorB[14] = Convert.ToInt32(sData);
                        }

                        // 取出和GUI不同的部分
                        KingSton_DRAM_ColorR = LED_ColorR[14];
                        KingSton_DRAM_ColorG = LED_ColorG[14];
                        KingSton_DRAM_ColorB = LED_ColorB[14];

                        // ControlByMSI
                        sData = String.Empty;
                        sData = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_ControlByMSI");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // Gates WM_CONTROL_KINGSTON_DRAMLED in the OFF path.
                            KingSton_DRAM_ControlByMSI = sData.Equals("1");
                        }

                        // LED Color Type
                        iSelectedColor = (Int32)Window_Combo_Color[14];

                        // Device Enbale
                        CheckBox_KingStonDRAM.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_KingStonDRAM").Equals("1");

                        // VGA LEDMode
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[14];
                        // VGA illuminationmode
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[14];

                        // ColorUI
                        ColorControl.CreateColor((byte)(LED_ColorR[14] * 255 / 32),
                            (byte)(LED_ColorG[14] * 255 / 32), (byte)(LED_ColorB[14] * 255 / 32));
                        // Picker colour from slot 14.
                        ColorControl.SetCurrentColor((byte)(LED_ColorR[14] * 255 / 32),
                            (byte)(LED_ColorG[14] * 255 / 32), (byte)(LED_ColorB[14] * 255 / 32));

                        // FocusPoint_Margin
                        String sFocusPoint_Margin = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_FocusPoint_Margin");
                        if (!String.IsNullOrWhiteSpace(sFocusPoint_Margin))
                        {
                            String[] sResult = sFocusPoint_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectZone.Margin = new Thickness(x, y, 0, 0);
                        }

                        // SelectColor_Margin
                        String sSelectColor_Margin = Class_StorageSpace.GetData("LEDMystic", "KingSton_DRAM_SelectColor_Margin");
                        if (!String.IsNullOrWhiteSpace(sSelectColor_Margin))
                        {
                            String[] sResult = sSelectColor_Margin.Split('|');
                            Double x, y;
                            x = Convert.ToDouble(sResult[0]);
                            y = Convert.ToDouble(sResult[1]);
                            ColorControl.Image_SelectBG.Margin = new Thickness(x, y, 0, 0);
                        }

                        // Last LoadData_Special call of the method when this block runs.
                        ColorControl.LoadData_Special(sFocusPoint_Margin, sSelectColor_Margin);

                        // Apply
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // Apply_KingSton_DRAM uses the shared fields from slot 14.
                            Apply_KingSton_DRAM();
                        }
                    }


                    // Runs only while First_Load is true. The flag is cleared before anything
                    // else, so a later LoadData call skips this section even if it throws partway.
                    if (First_Load)
                    {
                        First_Load = false;

                        // The stored master-switch value is an LEDMode integer, not a boolean.
                        sData = Class_StorageSpace.GetData("LEDMystic", "OnOffLED_IsCheck");
                        if (!String.IsNullOrWhiteSpace(sData))
                        {
                            // A blank key leaves CheckBox_OnOff_bool as it was, and the branch
                            // below then follows that earlier value.
                            CheckBox_OnOff_bool = (Class_Fun_VGA.LEDMode)Convert.ToInt32(sData);
                        }

                        // Only LEDMode.OFF turns everything off. Every other value takes the else
                        // branch and ticks the master switch.
                        if (CheckBox_OnOff_bool == Class_Fun_VGA.LEDMode.OFF)
                        {
                            // 灰色蒙版
                            ColorControl.EnableWindow(false);
                            // LoadData and ResetUI run while the picker is disabled;
                            // EnableWindow(false) is called again at the end of this branch, after
                            // the device writes.
                            ColorControl.LoadData();
                            ColorControl.ResetUI();

                            // 關閉開關
                            CheckBox_OnOff.IsChecked = false;

                            // 關閉Timer
                            if (Thread_TimerAll != null)
                                Thread_TimerAll.Abort();
                            // Each timer thread is aborted only if its field is non-null, so
                            // threads that were never created are skipped.
                            if (Thread_TimerGTX1 != null)
                                Thread_TimerGTX1.Abort();
                            if (Thread_TimerGTX2 != null)
                                Thread_TimerGTX2.Abort();
                            if (Thread_TimerSLI != null)
                                Thread_TimerSLI.Abort();
                            // The MB and MB extension timers are stopped the same way.
                            if (Thread_TimerMB != null)
                                Thread_TimerMB.Abort();
                            if (Thread_TimerMBExtend != null)
                                Thread_TimerMBExtend.Abort();
                            if (Thread_TimerAudio != null)
                                Thread_TimerAudio.Abort();
                            // Last of the eight timer threads. Thread_TimerAll is aborted again by
                            // the restore region below whenever it is non-null.
                            if (Thread_TimerExtend != null)
                                Thread_TimerExtend.Abort();

                            // 關閉燈效
                            Rect_All_Gray.Visibility = Visibility.Visible;

                            // 改回預設值
                            App_Content.Fun_VGA.Init_Control_Illumination_MB = false;
                            // Runs for every product code after Init_Control_Illumination_MB is
                            // cleared. The five listed codes then also receive WM_SET_BIOS_OFF;
                            // the no-record branch sends WM_SET_BIOS_ON to the same five codes.
                            App_Content.Fun_MB.LEDControl(19);
                            if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_OFF);

                            // 關閉VGA燈效
                            if (App_Content.Fun_VGA.Init_NVIDIA_Illumination)
                            {
                                // Each group's test accepts either its _1 or its _2 flag, and
                                // several groups can run in one pass. All of them sit inside the
                                // Init_NVIDIA_Illumination check.
                                if (bVGAColorSingle_1 || bVGAColorSingle_2)
                                {
                                    // 關閉LED
                                    App_Content.Fun_VGA.Set_IlluminationAll(0);
                                }

                                // The RGB group gets a single call with a fixed argument list
                                // followed by a 50 ms wait.
                                if (bVGAColorRGB_1 || bVGAColorRGB_2)
                                {
                                    // 關閉LED
                                    App_Content.Fun_VGA.Set_IlluminationAllColor_RGB(0x18, 0x07, 0x00, 0x00, 0x00, 0x04, 0x00, 0x00, 0x20, 0x20, 0x20, false);
                                    // Joining the current thread with a timeout cannot finish
                                    // early, so this blocks the calling thread for the full 50 ms,
                                    // acting as a pause after the write.
                                    System.Threading.Thread.CurrentThread.Join(50);
                                }

                                // This group is cleared index by index rather than in one call.
                                if (bVGAColorSeven_1 || bVGAColorSeven_2)
                                {
                                    // 關閉LED
                                    for (int i = 1; i <= 7; i++)
                                    {
                                        // Indexes 1 to 7 each get two writes with different first
                                        // arguments and a 5 ms pause after each, so this loop
                                        // waits at least 7 × 2 × 5 = 70 ms.
                                        App_Content.Fun_VGA.Set_IlluminationAll(0x18, i, 0x00, 0x00, 0x00, 0x04, 0x00, 0x00, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                        App_Content.Fun_VGA.Set_IlluminationAll(0x13, i, 0x00, 0x00, 0x00, 0x04, 0x00, 0x00, false);
                                        System.Threading.Thread.CurrentThread.Join(5);
                                    }
                                }

                                // 只做一次就好
                                App_Content.Fun_VGA.Set_IlluminationAll(0);
                            }


                            // DS300
                            if (CheckBox_DS300.Visibility == Visibility.Visible)
                            {
                                // DS300 is written whenever its checkbox is visible, with no
                                // ControlByMSI test, and it receives the restored slot 7 colour.
                                DS300.WriteLED(false, false, 0x01, 0x00, (byte)LED_ColorR[7], (byte)LED_ColorG[7], (byte)LED_ColorB[7]);
                            }

                            // CoolMaster
                            if (CheckBox_CoolMasterKB.Visibility == Visibility.Visible && CoolMaster_KB_ControlByMSI)
                            {
                                // The other device writes happen only when the device is visible
                                // and its ControlByMSI flag is true. This one enables LED control
                                // and refreshes before calling SetFullLedColor(0, 0, 0).
                                CoolMaster.EnableLedControl(true);
                                CoolMaster.RefreshLed(true);
                                CoolMaster.SetFullLedColor(0, 0, 0);
                            }

                            // GSKILLKB
                            if (CheckBox_GSKILLKB.Visibility == Visibility.Visible && GSKILL_KB_ControlByMSI)
                            {
                                // Writes a zero colour to deviceGSKB.
                                MsiGskFX.GSKILL.KM780_Keyboard.LED.Background_Color(deviceGSKB, 0x01, 0x00, 0x00, 0x00, 0x00);
                            }

                            // GSKILLMS
                            if (CheckBox_GSKILLMS.Visibility == Visibility.Visible && GSKILL_MS_ControlByMSI)
                            {
                                // Writes zero colour values to deviceGSMS through
                                // Background_Color_All.
                                MsiGskFX.GSKILL.MX780_Mouse.LED.Background_Color_All(deviceGSMS, 0x00, 0x00, 0x00, 0x00);
                            }

                            // CORSAIRKB
                            if (CheckBox_CORSAIRKB.Visibility == Visibility.Visible && CORSAIR_KB_ControlByMSI)
                            {
                                // The first argument selects the target, 0 in this block and 1 in
                                // the next; each creates a solid effect with zero colour and then
                                // plays it.
                                CORSAIR.MSILFXCreateSolidColorEffect(0, 0, 0, 0);
                                CORSAIR.MSILFXPlayEffect(0);
                            }

                            // CORSAIRMS
                            if (CheckBox_CORSAIRMS.Visibility == Visibility.Visible && CORSAIR_MS_ControlByMSI)
                            {
                                // Same two calls as above, with target 1.
                                CORSAIR.MSILFXCreateSolidColorEffect(1, 0, 0, 0);
                                CORSAIR.MSILFXPlayEffect(1);
                            }

                            // KingStonDRAM
                            if (CheckBox_KingStonDRAM.Visibility == Visibility.Visible && KingSton_DRAM_ControlByMSI)
                            {
                                // The two memory-module blocks send no colour values here; they
                                // only pass service commands through Fun_MB.cli.
                                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_KINGSTON_DRAMLED);
                            }

                            // CorsairDRAM
                            if( CheckBox_CorsairDRAM.Visibility == Visibility.Visible && CORSAIR_DRAM_ControlByMSI )
                            { 
                                // This device gets two commands in sequence,
                                // WM_CONTROL_CORSAIR_DRAMLED followed by WM_SET_CORSAIR_DRAMLED.
                                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_CONTROL_CORSAIR_DRAMLED);
                                App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_CORSAIR_DRAMLED);
                            }

                            // Disabled again after all device writes, so the picker ends disabled
                            // in the OFF state.
                            ColorControl.EnableWindow(false);
                        }
                        else
                        {
                            // 因為顯卡判斷完成已經在讀取設定檔之後，
                            // 依據Styple改變CheckBox IsChecked之後 會馬上觸發Event
                            // 導致，設定被覆蓋。
                            CheckBox_OnOff.IsChecked = true;
                        }
                    }

                    // 隱藏其他開關
                    RadioButton_AllLED.Visibility = Visibility.Hidden;
                    // Both mode radio buttons are hidden on every restore, whatever the state of
                    // the master switch.
                    RadioButton_EachLED.Visibility = Visibility.Hidden;

                    #region 還原至進入DEMO畫面畫面之前

                    // Runs on every load with a record, not only the first. The all-LED timer is
                    // stopped and Init_Control_Illumination_All cleared before the per-card and
                    // board settings are applied again.
                    App_Content.Fun_VGA.Init_Control_Illumination_All = false;
                    if (Thread_TimerAll != null)
                        Thread_TimerAll.Abort();

                    // GTX1
                    if (CheckBox_GTX1.Visibility == Visibility.Visible)
                    {
                        // Slot 1. Like the device blocks, it sets the shared iSelectedColor and
                        // ledmode, but writes the style into illuminationmode_gtx1.
                        iSelectedColor = (Int32)Window_Combo_Color[1];
                        // Ticked only when the stored text is exactly "1".
                        CheckBox_GTX1.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_GTX1").Equals("1");
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[1];
                        App_Content.Fun_VGA.illuminationmode_gtx1 = Window_Combo_illuminationmode[1];
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            // From here on, the master switch already holds the state set by the
                            // First_Load section, unlike what the device blocks above saw on the
                            // first call.
                            Apply_GTX1();
                        }
                    }

                    // GTX2
                    if (CheckBox_GTX2.Visibility == Visibility.Visible)
                    {
                        // Slot 2, with its style in illuminationmode_gtx2.
                        iSelectedColor = (Int32)Window_Combo_Color[2];
                        CheckBox_GTX2.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_GTX2").Equals("1");
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[2];
                        App_Content.Fun_VGA.illuminationmode_gtx2 = Window_Combo_illuminationmode[2];
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            Apply_GTX2();
                        }
                    }

                    // SLI
                    if (CheckBox_SLI.Visibility == Visibility.Visible)
                    {
                        // SLI uses slot 0 although it is handled after GTX1 and GTX2, so its
                        // colour type and mode are the last the three card blocks leave in the
                        // shared fields.
                        iSelectedColor = (Int32)Window_Combo_Color[0];
                        CheckBox_SLI.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_SLI").Equals("1");
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[0];
                        App_Content.Fun_VGA.illuminationmode_sli = Window_Combo_illuminationmode[0];
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            Apply_SLI();
                        }
                    }

                    // MB
                    if (CheckBox_MB.Visibility == Visibility.Visible)
                    {
                        // For these product codes both colours come from slot 6. The board
                        // takes mode and style from slot 3, and the extension takes them from slot
                        // 6 through extendledmode and illuminationmode_mb_extend. Other boards use
                        // slot 3 only and set Music_iSelectedColor instead of
                        // Extend_Music_iSelectedColor.
                        if (sMB_Product == "7A59" || sMB_Product == "7A70" || sMB_Product == "7A33" || sMB_Product == "7A38" || sMB_Product == "7A76" || sMB_Product == "7A34")
                        {
                            // Both iSelectedColor and Extend_Music_iSelectedColor take slot 6
                            // before Apply_MB runs, so Apply_MB sees the extension's colour type
                            // together with slot 3's mode and style.
                            iSelectedColor = (Int32)Window_Combo_Color[6];
                            Extend_Music_iSelectedColor = (Int32)Window_Combo_Color[6];
                            CheckBox_MB.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_MB").Equals("1");
                            App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[3];
                            App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[3];
                            if (CheckBox_OnOff.IsChecked == true)
                            {
                                // extendledmode and illuminationmode_mb_extend are assigned only
                                // after Apply_MB returns, so Apply_MB still sees their earlier
                                // values.
                                Apply_MB();
                            }

                            // MB Extend
                            App_Content.Fun_VGA.extendledmode = Window_Combo_LEDMode[6];
                            // Apply_MB_Extend runs second, after both extension fields hold slot
                            // 6, and also requires the master switch ticked.
                            App_Content.Fun_VGA.illuminationmode_mb_extend = Window_Combo_illuminationmode[6];
                            if (CheckBox_OnOff.IsChecked == true)
                            {
                                Apply_MB_Extend();
                            }
                        }
                        else
                        {
                            // Music_iSelectedColor gets slot 3 here, while
                            // Extend_Music_iSelectedColor keeps its earlier value.
                            iSelectedColor = (Int32)Window_Combo_Color[3];
                            Music_iSelectedColor = (Int32)Window_Combo_Color[3];
                            CheckBox_MB.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_MB").Equals("1");
                            App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[3];
                            App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[3];
                            if (CheckBox_OnOff.IsChecked == true)
                            {
                                Apply_MB();
                            }
                        }
                    }

                    // Audio
                    if (CheckBox_Audio.Visibility == Visibility.Visible)
                    {
                        // Slot 4. Its style goes into the shared illuminationmode_mb, replacing
                        // the value the MB block just set.
                        iSelectedColor = (Int32)Window_Combo_Color[4];
                        CheckBox_Audio.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_Audio").Equals("1");
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[4];
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[4];
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            Apply_Audio();
                        }
                    }

                    // Extend
                    if (CheckBox_Extend.Visibility == Visibility.Visible)
                    {
                        // Slot 5 again overwrites ledmode and illuminationmode_mb; when Extend is
                        // visible, those fields hold its values after this block.
                        iSelectedColor = (Int32)Window_Combo_Color[5];
                        CheckBox_Extend.IsChecked = Class_StorageSpace.GetData("LEDMystic", "CheckBox_Extend").Equals("1");
                        App_Content.Fun_VGA.ledmode = Window_Combo_LEDMode[5];
                        App_Content.Fun_VGA.illuminationmode_mb = Window_Combo_illuminationmode[5];
                        if (CheckBox_OnOff.IsChecked == true)
                        {
                            Apply_Extend();
                        }
                    }

                    // Opens exactly one device view: the first ticked checkbox in this fixed order
                    // wins. Example: with SLI unticked and both MB and Audio ticked, only MB_Click
                    // runs.
                    if (CheckBox_SLI.IsChecked == true)
                    {
                        SLI_Click();
                    }
                    else if (CheckBox_GTX1.IsChecked == true)
                    {
                        GTX1_Click();
                    }
                    else if (CheckBox_GTX2.IsChecked == true)
                    {
                        GTX2_Click();
                    }
                    else if (CheckBox_MB.IsChecked == true)
                    {
                        MB_Click();
                    }
                    else if (CheckBox_Audio.IsChecked == true)
                    {
                        Audio_Click();
                    }
                    else if (CheckBox_Extend.IsChecked == true)
                    {
                        Extend_Click();
                    }
                    else if (CheckBox_DS300.IsChecked == true)
                    {
                        DS300_Click();
                    }
                    else if (CheckBox_CoolMasterKB.IsChecked == true)
                    {
                        CoolMasterKB_Click();
                    }
                    else if (CheckBox_GSKILLKB.IsChecked == true)
                    {
                        GSKILLKB_Click();
                    }
                    else if (CheckBox_GSKILLMS.IsChecked == true)
                    {
                        GSKILLMS_Click();
                    }
                    else if (CheckBox_CORSAIRKB.IsChecked == true)
                    {
                        CORSAIRKB_Click();
                    }
                    else if (CheckBox_CORSAIRMS.IsChecked == true)
                    {
                        CORSAIRMS_Click();
                    }
                    else if (CheckBox_CorsairDRAM.IsChecked == true)
                    {
                        CorsairDRAM_Click();
                    }
                    else if (CheckBox_KingStonDRAM.IsChecked == true)
                    {
                        KingStonDRAM_Click();
                    }
                    else
                    {
                        // The tests above check IsChecked only, not Visibility. This fallback runs
                        // when none of them is ticked.
                        EachLED_Click();
                    }
                    #endregion

                    // The copy happens after a _Click handler above has run, so that handler still
                    // sees bNoSingleType's previous value.
                    bNoSingleType = bFlicker;
                }
                else
                {
                    // 7A54 沒有燈效
                    if (App_Content.Support_MB && sMB_Product != "7A54")
                    {
                        // 7A38 中間不用控制
                        if (sMB_Product == "7A38" || sMB_Product == "7A40")
                            Rect_Center_Gray.Visibility = Visibility.Collapsed;
                        else
                            Rect_Center_Gray.Visibility = Visibility.Visible;

                        // 7A15 7A44 7A49 79912 B153 BIOS控制權轉換
                        if (sMB_Product == "7A15" || sMB_Product == "7A44" || sMB_Product == "7A49" || sMB_Product == "79912" || sMB_Product == "B153")
                            App_Content.Fun_MB.cli.Execute(ServiceCommand.WM_SET_BIOS_ON);

                        // 7A40 中間改為One Color
                        if (sMB_Product == "7A40")
                        {
                            // Only for 7A40 is the colour forced to 1 and the first colour
                            // button selected.
                            iSelectedColor = 1;
                            // Setting IsChecked from code raises Checked but not Click in WPF, so
                            // the click handler on the next line is invoked directly.
                            RadioButton_Color1.IsChecked = true;
                            // Called with null sender and event arguments. After these branches,
                            // Canvas_CurrentColor is given the same Brush instance as
                            // Canvas_SelectColor, not a copy.
                            RadioButton_Color1_Click(null, null);
                        }
                    }
                    else
                    {
                        // Reached when Support_MB is false or the product code is 7A54. The
                        // centre overlay is then hidden, whereas the branch above shows it for
                        // every code except 7A38 and 7A40.
                        Rect_Center_Gray.Visibility = Visibility.Hidden;
                    }

                    // 再呼叫一次 避免顏色不一致
                    Canvas_CurrentColor.Fill = Canvas_SelectColor.Fill;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
