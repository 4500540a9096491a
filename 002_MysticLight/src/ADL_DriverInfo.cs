/*
 * Declares a struct with two string fields that are marshaled as BSTRs when passed to or from
 * unmanaged code.
 */
using System.Runtime.InteropServices;

namespace MysticLight
{
    public struct ADL_DriverInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string CatalystVersion;
        /// <summary>
        /// Also marshaled as a BSTR, the same as the field above.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string DriverVer;
    }
}
