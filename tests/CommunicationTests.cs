/*
 * Tests for the Ethernet frame blocks ETH_SEND and ETH_RECV, the Modbus/TCP client block
 * MB_ASYNC_RW, GET_UTC_TIMESTAMP and IEC61850_GOOSE_SUB_INFO. The Modbus tests run MB_ASYNC_RW
 * against ModbusServer, which listens on loopback in the background and answers each request from
 * its Registers array. The test reads and writes that same array to set and check values. Each
 * test creates the server inside a using block, so the listener is stopped when the block ends;
 * the connection-failure check relies on that.
 */
using System;
using System.Buffers.Binary;
using System.Iec61131Lib;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using EthSendNameSpace;
using func_utc;
using RenbeTo;
using Xunit;

/// <summary>A Modbus/TCP server on 127.0.0.1:502 with 100 holding registers (FC 3, 16, 23).</summary>
internal sealed class ModbusServer : IDisposable
{
    /// <summary>
    /// Holds the server's registers; the test sets and checks them directly, between requests.
    /// Register addresses in requests index this array directly.
    /// </summary>
    public readonly ushort[] Registers = new ushort[100];
    /// <summary>
    /// Start throws a SocketException if another listener already holds port 502.
    /// </summary>
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 502);

    public ModbusServer()
    {
        listener.Start();
        // Accept is not awaited: the constructor returns once the first AcceptTcpClientAsync is
        // pending, and clients are taken in the background.
        _ = Accept();
    }

    public void Dispose() => listener.Stop();

    private async Task Accept()
    {
        // Dispose stops the listener, which makes the pending AcceptTcpClientAsync throw; the
        // empty catch turns that into the end of the loop.
        try
        {
            while (true)
            {
                // Serve is not awaited, so each client is handled on its own while the next one is
                // accepted.
                _ = Serve(await listener.AcceptTcpClientAsync());
            }
        }
        catch (Exception) { }
    }

    private async Task Serve(TcpClient client)
    {
        using (client)
        {
            NetworkStream stream = client.GetStream();
            // This is the 7-byte MBAP header (transaction id, protocol id, length, unit id). It is
            // reused for the reply, so the transaction id and unit id are echoed unchanged.
            byte[] head = new byte[7];
            try
            {
                // When the client closes, ReadExactlyAsync throws an end-of-stream exception. The
                // catch then ends the loop and the using disposes the client.
                while (true)
                {
                    await stream.ReadExactlyAsync(head);
                    // The length field counts the unit id byte as well as the PDU, hence the -1.
                    // For example, an FC 3 request has length 6, which gives a 5-byte PDU:
                    // function code, start address and count.
                    byte[] pdu = new byte[BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(4)) - 1];
                    await stream.ReadExactlyAsync(pdu);
                    byte[] reply = Answer(pdu);
                    BinaryPrimitives.WriteUInt16BigEndian(head.AsSpan(4), (ushort)(reply.Length + 1));
                    byte[] answer = [.. head, .. reply];
                    await stream.WriteAsync(answer);
                }
            }
            catch (Exception) { }
        }
    }

    private byte[] Answer(byte[] p)
    {
        // Reads a big-endian 16-bit field of the PDU. For FC 3 and FC 23 the read start and read
        // count are at offsets 1 and 3. The write start and write count are at offsets 1 and 3 for
        // FC 16 and at 5 and 7 for FC 23, which w selects.
        int Word(int at) => p[at] << 8 | p[at + 1];
        byte fc = p[0];
        bool reads = fc == 3 || fc == 23, writes = fc == 16 || fc == 23;
        int w = fc == 23 ? 5 : 1;
        // A range past the 100 registers gives the exception reply with function code | 0x80 and
        // exception code 2. For example, a read at 200 for 4 registers gives 204 > 100, so the
        // reply is 0x83, 2.
        if (reads && Word(1) + Word(3) > Registers.Length || writes && Word(w) + Word(w + 2) > Registers.Length)
        {
            return [(byte)(fc | 0x80), 2];
        }
        // The values follow the byte-count byte, at offset 6 for FC 16 and 10 for FC 23. The
        // writes come before the reads, so an FC 23 read returns the values just written.
        for (int i = 0; writes && i < Word(w + 2); i++)
        {
            Registers[Word(w) + i] = (ushort)Word(w + 5 + 2 * i);
        }
        if (!reads)
        {
            // For FC 16 this echoes the function code, start and count. Any other code except 3
            // and 23 is neither checked nor written and gets the same echo. A PDU shorter than
            // five bytes throws here and closes the connection.
            return p[..5];
        }
        // The byte count is two bytes per register: a read of 4 registers gives reply[1] = 8 and a
        // 10-byte reply.
        byte[] reply = new byte[2 + 2 * Word(3)];
        reply[0] = fc;
        reply[1] = (byte)(reply.Length - 2);
        for (int i = 0; i < Word(3); i++)
        {
            BinaryPrimitives.WriteUInt16BigEndian(reply.AsSpan(2 + 2 * i), Registers[Word(1) + i]);
        }
        return reply;
    }
}

public unsafe class CommunicationTests
{
    /// <summary>
    /// Each byte gets seed + i, wrapping at 256, so frames sent with different seeds differ. The
    /// EtherType then overwrites bytes 12 and 13, big-endian, after the two 6-byte MAC addresses.
    /// </summary>
    private static void Frame(byte* frame, int length, ushort etherType, byte seed)
    {
        for (int i = 0; i < length; i++)
        {
            frame[i] = (byte)(seed + i);
        }
        BinaryPrimitives.WriteUInt16BigEndian(new Span<byte>(frame + 12, 2), etherType);
    }

    /// <summary>
    /// The buffer length and the PDU length are passed separately so that a PDU longer than its
    /// buffer can be sent.
    /// </summary>
    private static ETH_SEND Send(byte* frame, uint bufferLength, short pduLength)
    {
        ETH_SEND send = new ETH_SEND { REQ = true, ETH_PDU_LEN = pduLength, ETH_PDU_DATA = new Any(frame, bufferLength, UIntPtr.Zero) };
        send.__Process();
        return send;
    }

    private static ETH_RECV Receive(ushort etherType, byte* buffer, uint length)
    {
        ETH_RECV recv = new ETH_RECV { EN_R = true, ETH_TYPE = etherType, ETH_PDU_DATA = new Any(buffer, length, UIntPtr.Zero) };
        recv.__Process();
        return recv;
    }

    [Fact]
    public void EthRecvReceivesTheFramesOfItsEtherType()
    {
        byte* a = stackalloc byte[60], b = stackalloc byte[60], rx = stackalloc byte[64];
        Frame(a, 60, 0x88B5, 1);
        Frame(b, 40, 0x88B6, 7);
        Assert.True(Send(a, 60, 60).DONE);
        Assert.True(Send(b, 60, 40).DONE);

        // Frame b was sent after a, but asking for 0x88B6 returns b first, so receiving is
        // expected to select frames by EtherType.
        ETH_RECV recv = Receive(0x88B6, rx, 64);
        Assert.True(recv.NDR);
        Assert.Equal(40, recv.ETH_PDU_LEN);
        Assert.True(new Span<byte>(rx, 40).SequenceEqual(new Span<byte>(b, 40)));
        recv = Receive(0x88B5, rx, 64);
        Assert.True(recv.NDR);
        Assert.Equal(60, recv.ETH_PDU_LEN);
        Assert.True(new Span<byte>(rx, 60).SequenceEqual(new Span<byte>(a, 60)));
        // Both frames have been taken, so no 0x88B5 frame is left.
        Assert.False(Receive(0x88B5, rx, 64).NDR);
    }

    [Fact]
    public void EthPduLongerThanItsBufferOrShorterThanAHeaderSetsError()
    {
        byte* frame = stackalloc byte[64], rx = stackalloc byte[16];
        Frame(frame, 64, 0x88B7, 0);
        // A PDU of 65 exceeds the 64-byte buffer, and 13 is shorter than the 14-byte header of two
        // MAC addresses and an EtherType. Only the 64-byte send succeeds, and its frame is the one
        // received below.
        Assert.True(Send(frame, 64, 65).ERROR);
        Assert.True(Send(frame, 64, 13).ERROR);
        Assert.False(Send(frame, 64, 64).ERROR);

        ETH_RECV recv = new ETH_RECV { ETH_TYPE = 0x88B7, ETH_PDU_DATA = new Any(rx, 16, UIntPtr.Zero) };
        recv.__Process();
        Assert.False(recv.NDR || recv.ERROR);
        // The 64-byte frame does not fit the 16-byte buffer. ETH_PDU_LEN still reports 64, and the
        // next call is expected to report no error.
        recv.EN_R = true;
        recv.__Process();
        Assert.True(recv.ERROR);
        Assert.False(recv.NDR);
        Assert.Equal(64, recv.ETH_PDU_LEN);
        recv.__Process();
        Assert.False(recv.ERROR);
    }

    /// <summary>A rising Request, then a call every 10 ms until Done or Error (at most 5 s).</summary>
    private static void Run(MB_ASYNC_RW mb)
    {
        // Request is first set false and processed once, so that setting it true is a rising edge
        // even when the block is reused.
        mb.Request = false;
        mb.__Process();
        mb.Request = true;
        for (int i = 0; i < 500 && !mb.Done && !mb.Error; i++)
        {
            mb.__Process();
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void MbAsyncRwReadsAndWritesHoldingRegisters()
    {
        using ModbusServer server = new ModbusServer();
        server.Registers[9] = 0x1234;
        // The buffers are sized in bytes: 4 registers are 8 bytes and 3 registers are 6. The IP
        // 0x7F000001 is 127.0.0.1.
        ushort* rd = stackalloc ushort[4], wr = stackalloc ushort[] { 0xA1B2, 2, 3 };
        MB_ASYNC_RW mb = new MB_ASYNC_RW
        {
            IP = 0x7F000001, UnitID = 1, FC = 16, WriteStartAddr = 10, WriteCount = 3, ReadStartAddr = 9, MaxReadCount = 4,
            ReadBuffer = new Any(rd, 8, UIntPtr.Zero), WriteBuffer = new Any(wr, 6, UIntPtr.Zero),
        };
        Run(mb);
        Assert.True(mb.Done);
        Assert.Equal(6, mb.WrittenByteCount);
        Assert.Equal(new ushort[] { 0xA1B2, 2, 3 }, server.Registers[10..13]);

        mb.FC = 3;
        Run(mb);
        Assert.True(mb.Done);
        Assert.Equal(8, mb.ReadByteCount);
        // The read covers 9 to 12: the preset 0x1234 and then the three values written by FC 16.
        Assert.Equal(new ushort[] { 0x1234, 0xA1B2, 2, 3 }, new Span<ushort>(rd, 4).ToArray());

        // This writes 0xBEEF to register 10 and reads 9 to 12 in one request; the server writes
        // first, so rd[1] shows the new value.
        mb.FC = 23;
        wr[0] = 0xBEEF;
        Run(mb);
        Assert.True(mb.Done);
        Assert.Equal((6, 8), (mb.WrittenByteCount, mb.ReadByteCount));
        Assert.Equal(0xBEEF, rd[1]);
    }

    [Fact]
    public void MbAsyncRwReportsExceptionsAndConnectionFailures()
    {
        ushort* rd = stackalloc ushort[4];
        MB_ASYNC_RW mb = new MB_ASYNC_RW { IP = 0x7F000001, FC = 3, ReadStartAddr = 200, MaxReadCount = 4, ReadBuffer = new Any(rd, 8, UIntPtr.Zero) };
        using (new ModbusServer())
        {
            Run(mb);
            Assert.True(mb.Error && !mb.Done);
            // Status 2 is the exception code that the server returns for start 200.
            Assert.Equal(2u, mb.Status);
        }
        // The server has been disposed, so the connection is refused.
        Run(mb);
        Assert.True(mb.Error);
        Assert.Equal(C_Mona_MB_Com.ConnectionFailed, mb.Status);

        // No server is running here, yet the test expects IllegalFunction rather than
        // ConnectionFailed.
        mb.FC = 5;
        Run(mb);
        Assert.True(mb.Error);
        Assert.Equal(C_Mona_MB_Com.IllegalFunction, mb.Status);
    }

    [Fact]
    public void GetUtcTimestampGivesTheUtcTime()
    {
        GET_UTC_TIMESTAMP utc = new GET_UTC_TIMESTAMP { ENABLE = true };
        utc.__Process();
        // The allowed range is plus or minus one second around the test's own clock reading.
        Assert.InRange((long)utc.SECONDS, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 1);
        Assert.InRange(utc.FRACTIONS, 0u, (1u << 24) - 1);
        Assert.False(utc.ERROR);
    }

    [Fact]
    public void GetUtcTimestampGivesNothingNewWhileDisabled()
    {
        GET_UTC_TIMESTAMP utc = new GET_UTC_TIMESTAMP();
        utc.__Process();
        Assert.Equal((0u, 0u), (utc.SECONDS, utc.FRACTIONS));
        utc.ENABLE = true;
        utc.__Process();
        (uint, uint) last = (utc.SECONDS, utc.FRACTIONS);
        utc.ENABLE = false;
        // The 20 ms wait lets the clock move on, so values left unchanged show that the outputs
        // are held while ENABLE is false.
        Thread.Sleep(20);
        utc.__Process();
        Assert.Equal(last, (utc.SECONDS, utc.FRACTIONS));
    }

    [Fact]
    public void GooseSubInfoReportsAnErrorForAControlBlockOnlyWhenEnabled()
    {
        IEC61850_GOOSE_SUB_INFO info = new IEC61850_GOOSE_SUB_INFO { GCB_NAME = new IecString80("IED1LD0/LLN0$GO$gcb01") };
        info.__Process();
        Assert.False(info.ERROR);
        info.ENABLE = true;
        // ERROR appears only once ENABLE is set, with STATUS 1 and all four counters still zero.
        info.__Process();
        Assert.True(info.ERROR);
        Assert.Equal(1, info.STATUS);
        Assert.Equal(0u, info.SEQ_FAIL_COUNT + info.STNUM_FAIL_COUNT + info.TAL_EXPIRED_COUNT + info.GCREF_MISMATCH_COUNT);
    }
}
