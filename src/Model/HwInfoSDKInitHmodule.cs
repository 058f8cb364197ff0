/*
 * Holds one process-wide module handle in a settable static property.
 */
using System;

namespace TestCEF.Model
{
    public static class HwInfoSDKInitHmodule
    {
        public static IntPtr Hmodule { get; set; } 
    }
}
