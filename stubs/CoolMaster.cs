// Stand-in for the CoolMaster keyboard lighting SDK: reports a keyboard as plugged in at every
// device index.
namespace MsiGskFX
{
    // Device indexes the program tries in turn (it only casts the ints 0..3 to this type).
    public enum DEVICE_INDEX
    {
    }
}

namespace MysticLight
{
    using MsiGskFX;

    public static class CoolMaster
    {
        public static void SetControlDevice(DEVICE_INDEX index)
        {
        }

        public static bool IsDevicePlug()
        {
            return true;
        }

        public static void EnableLedControl(bool enable)
        {
        }

        public static void SwitchLedEffect(EFF_INDEX effect)
        {
        }

        public static void RefreshLed(bool refresh)
        {
        }

        public static void SetFullLedColor(int r, int g, int b)
        {
        }
    }
}
