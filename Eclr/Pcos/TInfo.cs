/*
 * Declares the task kinds, the entity-kind codes used in error log extra information, and TInfo, a
 * 128-byte task record whose fields sit at fixed byte offsets so its layout can match another
 * structure byte for byte.
 */
namespace Eclr.Pcos {
    using System;
    using System.Iec61131Lib;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members take the implicit values 0 to 3, so inserting one renumbers those after it; the
    /// scheduler in ResourceSchedule skips period counting only for TaskEvent tasks.
    /// </summary>
    public enum TaskType {
        Cyclic,
        DefaultTask,
        TaskEvent,
        ServiceTask
    }

    /// <summary>
    /// Kinds of entities named in the extra information of an error log entry
    /// </summary>
    public static class EntityType {
        public const UInt16 POU = 1;
        public const UInt16 COMP = 256;
    }

    /// <summary>
    /// Task management structure; same layout as Task_Info_eCLR
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 128)]
    public struct TInfo {
        /// <summary>
        /// Timing values come in pairs: a UInt32 in microseconds at offsets 4 to 36 and a UInt16 in
        /// milliseconds at offsets 12 to 50.
        /// </summary>
        [FieldOffset(0)]
        public UInt16 maxStack;
        [FieldOffset(2)]
        public UInt16 Prio;
        [FieldOffset(4)]
        public UInt32 usPeriod;
        [FieldOffset(8)]
        public UInt32 usWd;
        [FieldOffset(12)]
        public UInt16 msPeriod;
        [FieldOffset(14)]
        public UInt16 msWd;
        [FieldOffset(16)]
        public UInt32 usMinDur;
        [FieldOffset(20)]
        public UInt32 usMaxDur;
        [FieldOffset(24)]
        public UInt32 usCurDur;
        [FieldOffset(28)]
        public UInt32 usMinDel;
        [FieldOffset(32)]
        public UInt32 usMaxDel;
        [FieldOffset(36)]
        public UInt32 usCurDel;
        [FieldOffset(40)]
        public UInt16 msMinDur;
        [FieldOffset(42)]
        public UInt16 msMaxDur;
        [FieldOffset(44)]
        public UInt16 msCurDur;
        [FieldOffset(46)]
        public UInt16 msMinDel;
        [FieldOffset(48)]
        public UInt16 msMaxDel;
        [FieldOffset(50)]
        public UInt16 msCurDel;
        /// <summary>
        /// Offsets 52 through 87 have no declared field, and NameStr begins at 88 within the 128
        /// bytes that StructLayout sets.
        /// </summary>
        [FieldOffset(88)]
        public IecStringEx NameStr;
    }
}
