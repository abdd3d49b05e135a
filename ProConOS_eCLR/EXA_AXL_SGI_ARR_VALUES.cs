/*
 * Reserves an explicit-layout block of 40 bytes with Anchor at offset 0 and index bounds LB 1 to
 * UB 2. The ctor and rctor methods have empty bodies.
 */
using global::ProConOS_eCLR;
using global::System;
using global::System.Runtime.InteropServices;

namespace ProConOS_eCLR
{
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public struct EXA_AXL_SGI_ARR_VALUES
    {
        [FieldOffset(0)]
        public EXA_AXL_SGI_UDT_VALUES Anchor;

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
