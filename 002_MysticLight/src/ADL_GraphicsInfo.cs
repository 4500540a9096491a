using System.Runtime.InteropServices;

namespace MysticLight
{
    /// <summary>
    /// Out-parameter of Class_ADL.ADL_GetGraphicsInfo. The strings marshal as BSTR, like the
    /// sibling ADL_DriverInfo; a default instance has every string null.
    /// </summary>
    public struct ADL_GraphicsInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string Card_PNP;

        [MarshalAs(UnmanagedType.BStr)]
        public string Card_BIOS_PartNumber;

        [MarshalAs(UnmanagedType.BStr)]
        public string DisplayName;
    }
}
