/*
 * Reserves an explicit-layout block of 104 bytes with Anchor at offset 0 and index bounds LB 1 to
 * UB 2. The ctor and rctor methods do nothing.
 */
using global::ProConOS_eCLR;
using global::System;
using global::System.Runtime.InteropServices;

namespace ProConOS_eCLR
{
    [StructLayout(LayoutKind.Explicit, Size = 104)]
    public struct AXL_SGI_ARR_CHANNEL
    {
        [FieldOffset(0)]
        public AXL_SGI_UDT_CHANNEL Anchor;

        public const int LB = 1;

        public const int UB = 2;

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
