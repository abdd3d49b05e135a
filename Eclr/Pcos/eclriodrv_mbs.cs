/*
 * Defines an I/O driver derived from DcgNonGeneric in which every operation is empty: Init, Open
 * and Close keep no state, Prolog reports true, each typed read returns zero and each write
 * discards its value. Reads and writes are framed by Begin/End pairs, for all groups or for one
 * group by index, with offset-based accessors in between. No call order is enforced because
 * nothing is tracked.
 */
namespace Eclr
{
    namespace Pcos
    {

        public class eclrIoDrv_MBS : DcgNonGeneric
        {
       

  
    
            public eclrIoDrv_MBS()
            {
             
            }

            /// <summary>
            /// Neither group array is stored, so group indexes passed later are not checked against
            /// them.
            /// </summary>
            public void Init(IOGroup[] zInputGroups, IOGroup[] zOutputGroups)
            {
            }



            public void Open()
            {
            }

            public void Close()
            {
            }

            /// <summary>
            /// Returns true for any argument, including null.
            /// </summary>
            public override bool Prolog(object o)
            {
                return true;
            }

            public override void Change(object o)
            {
            }

            public override void Epilog(object o)
            {
            }

            public void BeginReadAll()
            {
            }

            public void BeginReadGroup(int zIndex)
            {
            }

            /// <summary>
            /// Each typed read ignores its offset and returns zero of its own type, so
            /// ReadUInt32(4) gives 0.
            /// </summary>
            public sbyte ReadSByte(int zOffset)
            {
                return (sbyte)0;
            }
            public short ReadInt16(int zOffset)
            {
                return (short)0;
            }
            public int ReadInt32(int zOffset)
            {
                return (int)0;
            }
            public byte ReadByte(int zOffset)
            {
                return (byte)0;
            }
            public ushort ReadUInt16(int zOffset)
            {
                return (ushort)0;
            }
            public uint ReadUInt32(int zOffset)
            {
                return (uint)0;

            }

            /// <summary>
            /// The pointer is never dereferenced, so the buffer keeps its prior contents for any
            /// count.
            /// </summary>
            public unsafe void ReadByteBuffer(int nOffset, byte* pBuffer, int nCount)
            {

            }



            public void EndReadGroup()
            {
            }

            public void EndReadAll()
            {
            }


            public void BeginWriteAll()
            {
            }

            public void BeginWriteGroup(int zIndex)
            {

            }
            /// <summary>
            /// Each write ignores offset and value, so a later read at that offset still gives
            /// zero.
            /// </summary>
            public void WriteSByte(int zOffset, sbyte zValue)
            {

            }
            public void WriteInt16(int zOffset, short zValue)
            {

            }
            public void WriteInt32(int zOffset, int zValue)
            {

            }
            public void WriteByte(int zOffset, byte zValue)
            {

            }
            public void WriteUInt16(int zOffset, ushort zValue)
            {

            }
            public void WriteUInt32(int zOffset, uint zValue)
            {

            }

            public unsafe void WriteByteBuffer(int nOffset, byte* pBuffer, int nCount)
            {

            }


            public void EndWriteGroup()
            {
            }

            public void EndWriteAll()
            {
            }

        }
    }
}
