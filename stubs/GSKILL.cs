// Stand-in for the G.SKILL keyboard (KM780) and mouse (MX780) lighting SDK: reports both
// devices as connected, hands out non-zero handles and keeps what the program last wrote to
// each device.
namespace MsiGskFX.GSKILL
{
    using System;

    public static class KM780_Keyboard
    {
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
            public enum Effect
            {
                None,
                Background,
                Breathing,
                Cycle,
                Ripple,
                Wave
            }

            public static IntPtr Handle { get; private set; }
            public static Effect LastEffect { get; private set; }
            public static byte Region { get; private set; }
            // The colour last sent (Cycle, Ripple and Wave send none and leave it as it was).
            public static byte Red { get; private set; }
            public static byte Green { get; private set; }
            public static byte Blue { get; private set; }
            public static byte Speed { get; private set; }
            // The last argument of Effect_Breathing or Effect_Cycle.
            public static int Option { get; private set; }

            public static void Background_Color(IntPtr handle, byte region, byte r, byte g, byte b, byte speed)
            {
                Write(handle, Effect.Background, region, speed);
                SetColor(r, g, b);
            }

            public static void Effect_Breathing(IntPtr handle, byte region, byte r, byte g, byte b, byte speed, int option)
            {
                Write(handle, Effect.Breathing, region, speed);
                SetColor(r, g, b);
                Option = option;
            }

            public static void Effect_Cycle(IntPtr handle, byte region, byte speed, int option)
            {
                Write(handle, Effect.Cycle, region, speed);
                Option = option;
            }

            public static void Effect_Ripple(IntPtr handle, byte region, byte speed)
            {
                Write(handle, Effect.Ripple, region, speed);
            }

            public static void Effect_Wave(IntPtr handle, byte region, byte speed)
            {
                Write(handle, Effect.Wave, region, speed);
            }

            private static void Write(IntPtr handle, Effect effect, byte region, byte speed)
            {
                Handle = handle;
                LastEffect = effect;
                Region = region;
                Speed = speed;
            }

            private static void SetColor(byte r, byte g, byte b)
            {
                Red = r;
                Green = g;
                Blue = b;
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
            public enum Effect
            {
                None,
                Background,
                Breathing,
                Cycle
            }

            public static IntPtr Handle { get; private set; }
            public static Effect LastEffect { get; private set; }
            public static byte Red { get; private set; }
            public static byte Green { get; private set; }
            public static byte Blue { get; private set; }
            // The byte after the colour (the program sends 255 when on and 0 for off).
            public static byte Level { get; private set; }
            // The byte after Level in Breathing_Color_All and Cycle_Color_All.
            public static byte Speed { get; private set; }
            // The last argument of Cycle_Color_All.
            public static int Option { get; private set; }

            public static void Background_Color_All(IntPtr handle, byte r, byte g, byte b, byte level)
            {
                Write(handle, Effect.Background, r, g, b, level);
            }

            public static void Breathing_Color_All(IntPtr handle, byte r, byte g, byte b, byte level, byte speed)
            {
                Write(handle, Effect.Breathing, r, g, b, level);
                Speed = speed;
            }

            public static void Cycle_Color_All(IntPtr handle, byte r, byte g, byte b, byte level, byte speed, int option)
            {
                Write(handle, Effect.Cycle, r, g, b, level);
                Speed = speed;
                Option = option;
            }

            private static void Write(IntPtr handle, Effect effect, byte r, byte g, byte b, byte level)
            {
                Handle = handle;
                LastEffect = effect;
                Red = r;
                Green = g;
                Blue = b;
                Level = level;
            }
        }
    }
}
