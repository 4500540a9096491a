// Stand-in for the G.SKILL keyboard (KM780) and mouse (MX780) lighting SDK: reports both
// devices as connected and hands out non-zero handles.
namespace MsiGskFX.GSKILL
{
    using System;

    public static class KM780_Keyboard
    {
        /// <summary>
        /// Fixed at true, so code gated on this check always opens the keyboard, even with no
        /// device attached.
        /// </summary>
        public static bool IsKM780Contact()
        {
            return true;
        }

        public static IntPtr Keyboard_Open()
        {
            return new IntPtr(1);
        }

        public static class LED
        {
            /// <summary>
            /// The LED calls have empty bodies, so handles, regions, colours and speeds are all
            /// ignored here.
            /// </summary>
            public static void Background_Color(IntPtr handle, byte region, byte r, byte g, byte b, byte speed)
            {
            }

            public static void Effect_Breathing(IntPtr handle, byte region, byte r, byte g, byte b, byte speed, int option)
            {
            }

            public static void Effect_Cycle(IntPtr handle, byte region, byte speed, int option)
            {
            }

            public static void Effect_Ripple(IntPtr handle, byte region, byte speed)
            {
            }

            public static void Effect_Wave(IntPtr handle, byte region, byte speed)
            {
            }
        }
    }

    public static class MX780_Mouse
    {
        public static bool IsMX780Connect()
        {
            return true;
        }

        public static IntPtr Mouse_Open()
        {
            return new IntPtr(2);
        }

        public static class LED
        {
            public static void Background_Color_All(IntPtr handle, byte r, byte g, byte b, byte level)
            {
            }

            public static void Breathing_Color_All(IntPtr handle, byte r, byte g, byte b, byte level, byte speed)
            {
            }

            public static void Cycle_Color_All(IntPtr handle, byte r, byte g, byte b, byte level, byte speed, int option)
            {
            }
        }
    }
}
