// Stand-in for the CORSAIR keyboard and mouse lighting SDK: keeps, per device (0 keyboard,
// 1 mouse), the effect the program last created and the effect it last played.
namespace MysticLight
{
    public static class CORSAIR
    {
        private static readonly CorsairEffect[] created = new CorsairEffect[2];
        private static readonly CorsairEffect[] played = new CorsairEffect[2];

        public static bool HandshakeDone { get; private set; }
        public static bool LedPositionsRead { get; private set; }
        // The last value passed to MSILFXControlOnly.
        public static bool ControlOnly { get; private set; }

        // The effect last created for the device and not played yet (null if none).
        public static CorsairEffect GetCreatedEffect(int device)
        {
            return created[device];
        }

        // The effect the device last played (null if none).
        public static CorsairEffect GetPlayedEffect(int device)
        {
            return played[device];
        }

        public static void MSIPerformProtocolHandshake()
        {
            HandshakeDone = true;
        }

        public static void MSIGetLedPositions()
        {
            LedPositionsRead = true;
        }

        public static void MSILFXControlOnly(bool controlOnly)
        {
            ControlOnly = controlOnly;
        }

        // Plays what was last created for the device; with nothing new created, the device
        // keeps the effect it played before.
        public static void MSILFXPlayEffect(int device)
        {
            if (created[device] != null)
            {
                played[device] = created[device];
                created[device] = null;
            }
        }

        public static void MSILFXCreateSolidColorEffect(int device, int r, int g, int b)
        {
            Create(device, "SolidColor", r, g, b);
        }

        public static void MSILFXCreateSlowBreatheEffect(int device, int r, int g, int b)
        {
            Create(device, "SlowBreathe", r, g, b);
        }

        public static void MSILFXCreateSpiralRainbowEffect(int device, int value1, int value2)
        {
            Create(device, "SpiralRainbow", value1, value2);
        }

        public static void MSILFXCreateRainbowWaveEffect(int device, int value1, int value2)
        {
            Create(device, "RainbowWave", value1, value2);
        }

        public static void MSILFXCreateVisorEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
            Create(device, "Visor", value1, value2, value3, value4, value5, value6, value7, value8);
        }

        public static void MSILFXCreateRainEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
            Create(device, "Rain", value1, value2, value3, value4, value5, value6, value7, value8);
        }

        public static void MSILFXCreateColorShiftEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
            Create(device, "ColorShift", value1, value2, value3, value4, value5, value6, value7, value8);
        }

        // The bool is kept as 1 (true) or 0 (false) after the ints.
        public static void MSILFXCreateWaveEffect(int device, int r, int g, int b, int value1, int value2, int value3, int value4, bool flag)
        {
            Create(device, "Wave", r, g, b, value1, value2, value3, value4, flag ? 1 : 0);
        }

        private static void Create(int device, string name, params int[] arguments)
        {
            created[device] = new CorsairEffect(name, arguments);
        }
    }

    // One effect as the program created it: the effect name (the part between
    // "MSILFXCreate" and "Effect") and the arguments after the device number.
    public sealed class CorsairEffect
    {
        private readonly int[] arguments;

        internal CorsairEffect(string name, int[] arguments)
        {
            Name = name;
            this.arguments = arguments;
        }

        public string Name { get; private set; }

        public int ArgumentCount
        {
            get { return arguments.Length; }
        }

        public int GetArgument(int index)
        {
            return arguments[index];
        }
    }
}
