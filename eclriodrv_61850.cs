/*
 * Defines an IO driver class, registered through the IODriver attribute and derived from
 * Eclr.DcgNonGeneric, that exposes typed reads and writes by offset, raw byte-buffer transfers,
 * bulk read and write bracketing calls, and Prolog, Change and Epilog overrides. Every body is
 * empty: reads return zero, while writes, buffer transfers, lifecycle and bulk calls change
 * nothing. Prolog always reports true.
 */
using System;
using Eclr.Pcos;


[System.Iec61131Lib.IODriver("eclriodrv_iec61850")]
public class eclriodrv_61850 : Eclr.DcgNonGeneric
{
    public eclriodrv_61850()
    {
    }

    ~eclriodrv_61850()
    {
    }

    /// <summary>
    /// Neither group array is stored, so later group indices are never checked against them.
    /// </summary>
    public void Init(IOGroup[] input_groups, IOGroup[] output_groups)
    {
    }

    public void Open()
    {
    }

    public void Close()
    {
    }

    /// <summary>
    /// Each typed read returns zero for any zOffset, so ReadInt32(8) yields 0, as does
    /// ReadInt32(-1).
    /// </summary>
    public sbyte ReadSByte(int zOffset)
    {
        return 0;
    }

    public short ReadInt16(int zOffset)
    {
        return 0;
    }

    public int ReadInt32(int zOffset)
    {
        return 0;
    }

    public long ReadInt64(int zOffset)
    {
        return 0;
    }

    public byte ReadByte(int zOffset)
    {
        return 0;
    }

    public ushort ReadUInt16(int zOffset)
    {
        return 0;
    }

    public uint ReadUInt32(int zOffset)
    {
        return 0;
    }

    public ulong ReadUInt64(int zOffset)
    {
        return 0;
    }

    public float ReadSingle(int zOffset)
    {
        return 0;
    }

    public double ReadDouble(int zOffset)
    {
        return 0;
    }

    /// <summary>
    /// No bytes are written into pBuffer, so the caller's zBufferSize bytes keep whatever they held
    /// before the call.
    /// </summary>
    unsafe public void ReadByteBuffer(int zOffset, byte* pBuffer, int zBufferSize)
    {
    }


    /// <summary>
    /// Each typed write discards both the offset and the value, so a following read at that offset
    /// still returns zero.
    /// </summary>
    public void WriteSByte(int zOffset, sbyte zValueToWrite)
    {
    }

    public void WriteInt16(int zOffset, short zValue)
    {
    }

    public void WriteInt32(int zOffset, int zValue)
    {
    }

    public void WriteInt64(int zOffset, Int64 zValue)
    {
    }

    public void WriteByte(int zOffset, byte zValue)
    {
    }

    public void WriteUInt16(int zOffset, UInt16 zValue)
    {
    }

    public void WriteUInt32(int zOffset, UInt32 zValue)
    {
    }

    public void WriteUInt64(int zOffset, UInt64 zValue)
    {
    }

    public void WriteSingle(int zOffset, float zValue)
    {
    }

    public void WriteDouble(int zOffset, double zValue)
    {
    }

    unsafe public void WriteByteBuffer(int zOffset, byte* pBuffer, int zCount)
    {
    }

    #region Bulk read


    /// <summary>
    /// The bulk begin and end calls keep no state, so unmatched, repeated or nested calls have no
    /// effect.
    /// </summary>
    public void BeginReadAll()
    {
    }
    public void BeginReadGroup(int zIndex)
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

    public void EndWriteGroup()
    {
    }

    public void EndWriteAll()
    {
    }

    #endregion

    public override void Change(object o)
    {
    }

    public override void Epilog(object o)
    {
    }

    /// <summary>
    /// Returns true for any o, including null, and Change and Epilog likewise ignore their
    /// argument.
    /// </summary>
    public override bool Prolog(object o)
    {
        return true;
    }
}
