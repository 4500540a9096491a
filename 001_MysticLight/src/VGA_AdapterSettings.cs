/*
 * Plain value structs group per-adapter tuning values, with each clock, memory clock and voltage
 * setting given as three values, one per OC, Gaming and Silent mode. VGA_AdapterSettings combines
 * these with identifying strings and an array of temperature-to-fan-percent points, while the
 * smaller structs hold single groups on their own. None has methods, so callers fill and read the
 * fields directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;

namespace MysticLight
{
    public struct VGA_AdapterSettings
    {
        public string AdapterName;
        public string PNPString;
        public int    Clock_OC;
        public int    Clock_Gaming;
        public int    Clock_Silent;
        public string BIOSNumber;
        public string AdapterType;
        /// <summary>
        /// Null in a default-constructed struct until a caller assigns an array.
        /// </summary>
        public VGA_FanSetting[] VGA_FanSetting;
        public bool   bControlFan;
        public int    iControlLED;
        public int    Voltage_OC;
        public int    Voltage_Gaming;
        public int    Voltage_Silent;
        public int    Memory_OC;
        public int    Memory_Gaming;
        public int    Memory_Silent;
    }

    public struct VGA_FanSetting
    {
        public int Temperature;
        public int RPM_Percent;
    }

    public struct ClockSetting
    {
        public int   Clock_OC;
        public int   Clock_Gaming;
        public int   Clock_Silent;
    }

    public struct FanSetting
    {
        public int RPM_Percent;
    }

    public struct MemoryClockSetting
    {
        public int   MemoryClock_OC;
        public int   MemoryClock_Gaming;
        public int   MemoryClock_Silent;
    }

    public struct VoltageSetting
    {
        public int   Voltage_OC;
        public int   Voltage_Gaming;
        public int   Voltage_Silent;
    }
}
