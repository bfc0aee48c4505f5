/*
 * Puts a float and a uint on the same 4 bytes to read its raw bits.
 */
using System.Runtime.InteropServices;

namespace AutoUpdater
{
    [StructLayout(LayoutKind.Explicit)]
    struct UIntFloat
    {
        [FieldOffset(0)]
        public float floatValue;

        [FieldOffset(0)]
        public uint intValue;
    }
}
