/*
 * Reserves an explicit-layout block of 66 bytes with Anchor at offset 0 and index bounds LB 1 to
 * UB 11, which is eleven positions. Both ctor and rctor are empty.
 */
using global::ProConOS_eCLR;
using global::System;
using global::System.Runtime.InteropServices;

namespace ProConOS_eCLR
{
    [StructLayout(LayoutKind.Explicit, Size = 66)]
    public struct AXL_SGI_ARR_PARADIAG
    {
        [FieldOffset(0)]
        public AXL_SGI_UDT_PARADIAG Anchor;

        public const int LB = 1;

        public const int UB = 11;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
}
