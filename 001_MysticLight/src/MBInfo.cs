/*
 * Groups a motherboard's product, version, chipset type and market strings.
 */
namespace MysticLight
{
    public struct MBInfo
    {
        public string Product;
        public string Version;
        public string Chipset_Type;
        public string Market;
    }
}
