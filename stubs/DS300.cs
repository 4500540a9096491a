// Stand-in for the DS300 mouse lighting SDK: reports the mouse as connected.
namespace MysticLight
{
    public static class DS300
    {
        // 0 means connected.
        public static int LinkDS300()
        {
            return 0;
        }

        public static void WriteLED(bool logo, bool dpi, byte intensity, byte lightingEffect, byte r, byte g, byte b)
        {
        }
    }
}
