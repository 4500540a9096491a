/*
 * Holds two driver version strings; the BStr attributes make interop marshal each field as a COM
 * BSTR rather than the default string type.
 */
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Security.Principal;
using System.Management;
using Microsoft.Win32;

namespace MysticLight
{
    public struct ADL_DriverInfo
    {
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string CatalystVersion;

        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public string DriverVer;
    }
}
