// Stand-in for the HID helper library the program asks whether a USB device is present:
// reports every device it is asked about as connected. The program writes nothing to it.
namespace MysticLight
{
    public static class HID_Basic
    {
        // 1 means connected. The program passes 0 for the last two arguments.
        public static int IsDeviceConnect(int vendorId, int productId, int value3, int value4)
        {
            return 1;
        }
    }
}
