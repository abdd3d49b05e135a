/*
 * Holds one read/write exchange as plain fields: request settings, result flags, status and
 * lengths, and raw descriptions of the read and write buffers.
 */
using System;
using Eclr;

namespace RenbeTo {

    [Native]
    public partial class C_Mona_MB_Com {
        public bool Request;
        public uint IP;
        public byte UnitID;
        public byte FC;
        public ushort ReadAddr;
        public ushort WriteAddr;
        public short MaxReadLen;
        public short WriteLen;

        public bool Done;
        public bool Error;
        public uint Status;
        public short ReadLen;
        public short WrittenLen;

        /// <summary>
        /// Each buffer is a triple that mirrors an Any argument: a data pointer, a runtime type
        /// handle and a length.
        /// </summary>
        public unsafe void* ReadBuffer;
        public UIntPtr ReadBufferTypPtr;
        public uint ReadBufferTypLen;
        public unsafe void* WriteBuffer;
        public UIntPtr WriteBufferTypPtr;
        public uint WriteBufferTypLen;

        ~C_Mona_MB_Com() { }
    }
}
