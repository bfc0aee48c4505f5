/*
 * Puts a double and a ulong on the same 8 bytes to read its raw bits.
 */
using System.Runtime.InteropServices;

namespace AutoUpdater
{
    [StructLayout(LayoutKind.Explicit)]
    struct UIntDouble
    {
        [FieldOffset(0)]
        public double doubleValue;

        [FieldOffset(0)]
        public ulong longValue;
    }
}
