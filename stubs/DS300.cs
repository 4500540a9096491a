// Stand-in for the DS300 mouse lighting SDK: reports the mouse as connected and keeps what the
// program last wrote to it.
namespace MysticLight
{
    public static class DS300
    {
        public static bool Logo { get; private set; }
        public static bool Dpi { get; private set; }
        public static byte Intensity { get; private set; }
        public static byte LightingEffect { get; private set; }
        public static byte Red { get; private set; }
        public static byte Green { get; private set; }
        public static byte Blue { get; private set; }

        // 0 means connected.
        public static int LinkDS300()
        {
            return 0;
        }

        public static void WriteLED(bool logo, bool dpi, byte intensity, byte lightingEffect, byte r, byte g, byte b)
        {
            Logo = logo;
            Dpi = dpi;
            Intensity = intensity;
            LightingEffect = lightingEffect;
            Red = r;
            Green = g;
            Blue = b;
        }
    }
}
