/*
 * Wraps a C_Mona_MB_Com instance as an IEC 61131 function block. Each __Process call copies the
 * inputs into that instance, along with the pointer, type handle and length of both ANY buffers.
 * It then calls Process and copies Done, Error, Status and both lengths back to the outputs.
 * __Init does nothing.
 */
using System.Iec61131Lib;

namespace RenbeTo {
    [FUNCTION_BLOCK]
    public class MB_ASYNC_RW {
        [VAR_INPUT("BOOL")]
        public bool Request;
        [VAR_INPUT("DWORD")]
        public uint IP;
        [VAR_INPUT("BYTE")]
        public byte UnitID;
        [VAR_INPUT("BYTE")]
        public byte FC;
        [VAR_INPUT("WORD")]
        public ushort ReadStartAddr;
        [VAR_INPUT("WORD")]
        public ushort WriteStartAddr;
        [VAR_INPUT("INT")]
        public short MaxReadCount;
        [VAR_INPUT("INT")]
        public short WriteCount;

        [VAR_OUTPUT("BOOL")]
        public bool Done;
        [VAR_OUTPUT("BOOL")]
        public bool Error;
        [VAR_OUTPUT("DWORD")]
        public uint Status;
        [VAR_OUTPUT("INT")]
        public short ReadByteCount;
        [VAR_OUTPUT("INT")]
        public short WrittenByteCount;

        [VAR_IN_OUT("ANY")]
        public Any ReadBuffer;
        [VAR_IN_OUT("ANY")]
        public Any WriteBuffer;

        /// <summary>
        /// Created once with the block and kept across calls, so whatever it holds carries over
        /// from one cycle to the next.
        /// </summary>
        C_Mona_MB_Com Mona_MB_Com = new C_Mona_MB_Com();

        public void __Init() {
            
        }

        public unsafe void __Process() {
            this.Mona_MB_Com.Request = this.Request;
            this.Mona_MB_Com.IP = this.IP;
            this.Mona_MB_Com.UnitID = this.UnitID;
            this.Mona_MB_Com.FC = this.FC;
            this.Mona_MB_Com.ReadAddr = this.ReadStartAddr;
            this.Mona_MB_Com.WriteAddr = this.WriteStartAddr;
            this.Mona_MB_Com.MaxReadLen = this.MaxReadCount;
            this.Mona_MB_Com.WriteLen = this.WriteCount;

            // Buffer pointers are read again every cycle, so a buffer that is rebound between
            // calls is picked up.
            this.Mona_MB_Com.ReadBuffer = this.ReadBuffer.pValue;
            this.Mona_MB_Com.ReadBufferTypPtr = this.ReadBuffer.pRuntimeTypeHandle;
            this.Mona_MB_Com.ReadBufferTypLen = this.ReadBuffer.nLength;
            this.Mona_MB_Com.WriteBuffer = this.WriteBuffer.pValue;
            this.Mona_MB_Com.WriteBufferTypPtr = this.WriteBuffer.pRuntimeTypeHandle;
            this.Mona_MB_Com.WriteBufferTypLen = this.WriteBuffer.nLength;

            this.Mona_MB_Com.Process();

            this.Done = this.Mona_MB_Com.Done;
            this.Error = this.Mona_MB_Com.Error;
            this.Status = this.Mona_MB_Com.Status;
            this.ReadByteCount = this.Mona_MB_Com.ReadLen;
            this.WrittenByteCount = this.Mona_MB_Com.WrittenLen;
            // Only the read buffer's pointer is copied back. Its type handle, its length and the
            // write buffer stay as the caller set them.
            this.ReadBuffer.pValue = this.Mona_MB_Com.ReadBuffer;
        }
    }
}
