/*
 * Pairs a format GUID with a numeric property id in sequential layout for interop; the second
 * constructor assembles the GUID from its eleven component values.
 */
using System;
using System.Runtime.InteropServices;
using TestCEF.Log;

namespace TestCEF.Driver
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct DevPropKey
    {
        public Guid fmtid;
        public uint pid;

        public DevPropKey(Guid fmtid, uint pid)
        {
            this.fmtid = fmtid;
            this.pid = pid;
        }

        public DevPropKey(uint a, ushort b, ushort c, byte d, byte e, byte f,
            byte g, byte h, byte i, byte j, byte k, uint pid)
        {
            fmtid = new Guid(a, b, c, d, e, f, g, h, i, j, k);
            this.pid = pid;
        }
    };
}
