// Stand-in for the firmware's raw Ethernet access behind ETH_SEND and ETH_RECV (the native
// Process of EthSend and EthRecv): an in-memory Ethernet segment shared by the whole process.
// A frame is PduLen bytes with the EtherType in bytes 12-13, most significant byte first.
// EthSend: a rising Req puts the frame on the segment: Done, or Err when PduLen is below 14 or
// above the length of the bound buffer; both hold until Req falls.
// EthRecv: each call with En takes the oldest frame of its EtherType off the segment (one frame a
// call, so each frame reaches one receiver). Ndr is true only in the call that received a new
// frame; Err only in the call that took a frame longer than its buffer (the frame is dropped).
// PduLen is the length of the last frame taken. The segment keeps at most 64 frames, oldest
// dropped first, as a station that never reads misses frames.
using System;
using System.Collections.Generic;

public static class EthSegment
{
    public const int MaxFrames = 64;

    private static readonly LinkedList<byte[]> frames = new LinkedList<byte[]>();

    public static ushort EtherType(byte[] frame)
    {
        return (ushort)(frame[12] << 8 | frame[13]);
    }

    public static void Put(byte[] frame)
    {
        lock (frames)
        {
            if (frames.Count == MaxFrames)
            {
                frames.RemoveFirst();
            }
            frames.AddLast(frame);
        }
    }

    /// <summary>Takes the oldest frame of the EtherType off the segment; null when there is none.</summary>
    public static byte[] Take(ushort etherType)
    {
        lock (frames)
        {
            for (LinkedListNode<byte[]> node = frames.First; node != null; node = node.Next)
            {
                if (EtherType(node.Value) == etherType)
                {
                    frames.Remove(node);
                    return node.Value;
                }
            }
        }
        return null;
    }
}

public partial class EthSend
{
    private bool lastReq;

    public unsafe void Process()
    {
        bool rising = this.Req && !this.lastReq;
        this.lastReq = this.Req;
        if (rising)
        {
            bool fits = this.EthPDU != null && this.PduLen >= 14 && this.PduLen <= this.EthLen;
            if (fits)
            {
                byte[] frame = new byte[this.PduLen];
                new ReadOnlySpan<byte>(this.EthPDU, this.PduLen).CopyTo(frame);
                EthSegment.Put(frame);
            }
            this.Done = fits;
            this.Err = !fits;
        }
        else if (!this.Req)
        {
            this.Done = false;
            this.Err = false;
        }
    }
}

public partial class EthRecv
{
    public unsafe void Process()
    {
        this.Ndr = false;
        this.Err = false;
        if (!this.En)
        {
            return;
        }
        byte[] frame = EthSegment.Take(this.EthType);
        if (frame == null)
        {
            return;
        }
        this.PduLen = (short)frame.Length;
        if (this.EthPDU == null || frame.Length > this.EthLen)
        {
            this.Err = true;
            return;
        }
        frame.CopyTo(new Span<byte>(this.EthPDU, frame.Length));
        this.Ndr = true;
    }
}
