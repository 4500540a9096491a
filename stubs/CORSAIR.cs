// Stand-in for the CORSAIR keyboard and mouse lighting SDK (device 0 keyboard, 1 mouse).
namespace MysticLight
{
    /// <summary>
    /// Every method here has an empty body, so no handshake, LED query or effect ever reaches a
    /// device, unlike the SDK, which drives the hardware.
    /// </summary>
    public static class CORSAIR
    {
        public static void MSIPerformProtocolHandshake()
        {
        }

        public static void MSIGetLedPositions()
        {
        }

        public static void MSILFXControlOnly(bool controlOnly)
        {
        }

        public static void MSILFXPlayEffect(int device)
        {
        }

        public static void MSILFXCreateSolidColorEffect(int device, int r, int g, int b)
        {
        }

        public static void MSILFXCreateSlowBreatheEffect(int device, int r, int g, int b)
        {
        }

        public static void MSILFXCreateSpiralRainbowEffect(int device, int value1, int value2)
        {
        }

        public static void MSILFXCreateRainbowWaveEffect(int device, int value1, int value2)
        {
        }

        public static void MSILFXCreateVisorEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
        }

        public static void MSILFXCreateRainEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
        }

        public static void MSILFXCreateColorShiftEffect(int device, int value1, int value2, int value3, int value4, int value5, int value6, int value7, int value8)
        {
        }

        public static void MSILFXCreateWaveEffect(int device, int r, int g, int b, int value1, int value2, int value3, int value4, bool flag)
        {
        }
    }
}
