/*
 * Lists the commands that the window passes to App_Content.Fun_MB.cli.Execute. That call takes
 * only the enum value and no other argument. A command that needs a setting, such as a DRAM
 * lighting style, gets it from the INI file. In Check_OnOff_Click the Class_INI write always comes
 * before the Execute call.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Management;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace MysticLight
{
    /// <summary>
    /// Every member has an explicit number, so reordering does not change any value. The range 142
    /// to 190 is contiguous with no duplicates, and a new member needs an unused number.
    /// </summary>
    public enum ServiceCommand
    {
        WM_INITIAL_MB       = 142,
        WM_SET_LED_ON       = 143,
        WM_SET_LED_OFF      = 144,
        WM_SET_BREATHING    = 145,
        WM_SET_FLASH        = 146,
        WM_SET_DUALFLASH    = 147,
        WM_RESET_LED        = 148,
        WM_CLOSE_LED_CONTROL = 149,
        WM_RELEASE_DLL      = 150,
        /// <summary>
        /// Check_OnOff_Click sends this when lights are switched off, only for the product strings
        /// 7A15, 7A44, 7A49, 79912 and B153, and only after LEDControl(0x13).
        /// </summary>
        WM_SET_BIOS_ON      = 151,
        WM_SET_BIOS_OFF     = 152,
        WM_SET_BIOS_BREATHING = 153,
        WM_LED_MYSTIC_CONTROL_V2 = 154,
        WM_LED_MONO_CONTROL_V2 = 155,
        WM_LED_ALL_CONTROL_V2 = 156,
        WM_SET_MYSTIC_BREATHING_V2 = 157,
        WM_SET_MONO_BREATHING_V2 = 158,
        WM_SET_ALL_BREATHING_V2 = 159,
        WM_SET_MYSTIC_FLASH_V2 = 160,
        WM_SET_MONO_FLASH_V2 = 161,
        WM_SET_ALL_FLASH_V2 = 162,
        WM_SET_MYSTIC_DUALFLASH_V2 = 163,
        WM_SET_MONO_DUALFLASH_V2 = 164,
        WM_SET_ALL_DUALFLASH_V2 = 165,
        WM_SET_MYSTIC_LED_COLOR_V2 = 166,
        WM_SET_MUSIC_V2 = 167,
        WM_SET_MYSTIC_MARQUEE_V2 = 168,
        WM_SET_MYSTIC_RAINBOW_V2 = 169,
        WM_SET_MYSTIC_METEOR_V2 = 170,
        WM_SET_MYSTIC_LIGHTNING_V2 = 171,
        WM_SET_MYSTIC_STACK_V2 = 172,
        WM_SET_LED_MODEL_NAME = 173,
        WM_SET_EXTENDSEQUENCE = 174,
        WM_SET_KEEP_V2 = 175,
        WM_SET_COLOR_MODE = 176,
        WM_SET_CPU_TEMP_COLOR = 177,
        WM_SET_FLASH_CLOSED = 178,
        WM_SET_DUALFLASH_CLOSED = 179,
        WM_SET_RANDOM_CLOSED = 180,
        WM_SET_MUSIC_CLOSED = 181,
        WM_SET_CPUTEMPERATURE_CLOSED = 182,
        WM_AURA_NOANIMATION = 183,
        WM_AURA_BREATHING = 184,
        WM_AURA_FLASHING = 185,
        /// <summary>
        /// Check_OnOff_Click writes CORSAIR_DRAM_Style as OFF, then executes this and
        /// WM_SET_CORSAIR_DRAMLED in that order.
        /// </summary>
        WM_CONTROL_CORSAIR_DRAMLED = 186,
        WM_SET_CORSAIR_DRAMLED = 187,
        /// <summary>
        /// Check_OnOff_Click sends this alone, after writing KingSton_DRAM_Style as OFF.
        /// </summary>
        WM_CONTROL_KINGSTON_DRAMLED = 188,
        WM_GET_DRAM_INFO = 189,
        WM_INITIAL_DDRTIMING = 190,
    }
}
