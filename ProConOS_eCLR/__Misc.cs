/*
 * Holds one shared static unsafe byte pointer, StringConstStart, and nothing else.
 */
using global::ProConOS_eCLR;
using global::System;
using global::System.Runtime.InteropServices;

namespace ProConOS_eCLR
{
    public struct __Misc
    {
        public static unsafe byte* StringConstStart;
    }
}
