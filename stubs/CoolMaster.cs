// Stand-in for the CoolMaster keyboard lighting SDK: reports a keyboard as plugged in at every
// device index and keeps, per device index, what the program last wrote to it.
namespace MsiGskFX
{
    // Device indexes the program tries in turn (it only casts the ints 0..3 to this type).
    public enum DEVICE_INDEX
    {
        DEVICE_0 = 0,
        DEVICE_1 = 1,
        DEVICE_2 = 2,
        DEVICE_3 = 3
    }
}

namespace MysticLight
{
    using MsiGskFX;

    public static class CoolMaster
    {
        private static readonly CoolMasterDevice[] devices =
        {
            new CoolMasterDevice(), new CoolMasterDevice(), new CoolMasterDevice(), new CoolMasterDevice()
        };

        // The device the following calls go to (the last one passed to SetControlDevice).
        public static DEVICE_INDEX ControlDevice { get; private set; }

        // What the program last wrote to the given device.
        public static CoolMasterDevice GetDevice(DEVICE_INDEX index)
        {
            return devices[(int)index];
        }

        public static void SetControlDevice(DEVICE_INDEX index)
        {
            ControlDevice = index;
        }

        public static bool IsDevicePlug()
        {
            return true;
        }

        public static void EnableLedControl(bool enable)
        {
            GetDevice(ControlDevice).LedControlEnabled = enable;
        }

        public static void SwitchLedEffect(EFF_INDEX effect)
        {
            GetDevice(ControlDevice).Effect = effect;
        }

        public static void RefreshLed(bool refresh)
        {
            GetDevice(ControlDevice).Refresh = refresh;
        }

        public static void SetFullLedColor(int r, int g, int b)
        {
            CoolMasterDevice device = GetDevice(ControlDevice);
            device.Red = r;
            device.Green = g;
            device.Blue = b;
        }
    }

    // The state of one CoolMaster device as last written by the program.
    public sealed class CoolMasterDevice
    {
        public bool LedControlEnabled { get; internal set; }
        public EFF_INDEX Effect { get; internal set; }
        // The last value passed to RefreshLed.
        public bool Refresh { get; internal set; }
        public int Red { get; internal set; }
        public int Green { get; internal set; }
        public int Blue { get; internal set; }
    }
}
