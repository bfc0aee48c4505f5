/*
 * Explicit-layout overlay that reads or writes one 16-byte decimal as two ulong halves.
 */
using System.Runtime.InteropServices;

namespace AutoUpdater
{
    [StructLayout(LayoutKind.Explicit)]
    struct UIntDecimal
    {
        [FieldOffset(0)]
        public ulong longValue1;

        [FieldOffset(8)]
        public ulong longValue2;

        [FieldOffset(0)]
        public decimal decimalValue;
    }
}
