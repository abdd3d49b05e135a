// Stand-in for the firmware's Modbus/TCP client behind MB_ASYNC_RW (the native Process of
// RenbeTo.C_Mona_MB_Com). A rising Request starts one transaction with the server at IP (the
// address as a DWORD, most significant byte first: 127.0.0.1 = 16#7F000001), port 502, unit
// UnitID: FC 3 reads MaxReadLen holding registers from ReadAddr, 16 writes WriteLen registers at
// WriteAddr, 23 does both. The transaction runs in the background (one connection each); a later
// Process reports it: Done, or Error with Status. Done and Error hold until Request falls (an answer
// that comes after Request fell shows for one call); a rising Request while a transaction runs is
// ignored. ReadLen and WrittenLen are in bytes.
// Register data: each register is one WORD of the buffer in the controller's own byte order (here
// least significant byte first), so element i of an ARRAY OF WORD is register ReadAddr + i (or
// WriteAddr + i); on the wire most significant byte first, as Modbus has it. The read data are
// copied into ReadBuffer by the Process call that reports Done.
// Status: the server's Modbus exception code (1-11); found here before sending: 1 (illegal
// function) for an FC other than 3, 16, 23, 3 (illegal data value) for a count outside the Modbus
// limits or a buffer too small for it; 16#8000 for a connection failure: no connection, no
// answer within 3 s, or an answer that does not fit the request.
namespace RenbeTo {
    using System;
    using System.Buffers.Binary;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class C_Mona_MB_Com {
        public const uint IllegalFunction = 1, IllegalDataValue = 3, ConnectionFailed = 0x8000;
        public const int Port = 502, TimeoutMs = 3000;

        private sealed class Answer {
            public uint Status;
            public byte[] Read;
            public int Written;
        }

        private static int transactionId;
        private bool lastRequest;
        private Task<Answer> pending;

        public void Process() {
            bool rising = Request && !lastRequest;
            lastRequest = Request;
            if (pending != null) {
                if (pending.IsCompleted) {
                    Report(pending.Result);
                    pending = null;
                }
            } else if (rising) {
                Start();
            } else if (!Request) {
                Done = false;
                Error = false;
            }
        }

        private unsafe void Start() {
            Done = false;
            Error = false;
            Status = 0;
            ReadLen = 0;
            WrittenLen = 0;
            bool reads = FC == 3 || FC == 23, writes = FC == 16 || FC == 23;
            if (!reads && !writes) {
                Report(new Answer { Status = IllegalFunction });
                return;
            }
            if (reads && (MaxReadLen < 1 || MaxReadLen > 125 || ReadBuffer == null || MaxReadLen * 2 > ReadBufferTypLen)
                || writes && (WriteLen < 1 || WriteLen > (FC == 23 ? 121 : 123) || WriteBuffer == null || WriteLen * 2 > WriteBufferTypLen)) {
                Report(new Answer { Status = IllegalDataValue });
                return;
            }

            // The PDU: function code, then read address and count, then write address, count, bytes
            // and values, each as far as the function has them.
            int at = 1, writeCount = writes ? WriteLen : 0;
            byte[] pdu = new byte[1 + (reads ? 4 : 0) + (writes ? 5 + 2 * writeCount : 0)];
            pdu[0] = FC;
            if (reads) {
                BinaryPrimitives.WriteUInt16BigEndian(pdu.AsSpan(at), ReadAddr);
                BinaryPrimitives.WriteUInt16BigEndian(pdu.AsSpan(at + 2), (ushort)MaxReadLen);
                at += 4;
            }
            if (writes) {
                BinaryPrimitives.WriteUInt16BigEndian(pdu.AsSpan(at), WriteAddr);
                BinaryPrimitives.WriteUInt16BigEndian(pdu.AsSpan(at + 2), (ushort)writeCount);
                pdu[at + 4] = (byte)(2 * writeCount);
                at += 5;
                for (int i = 0; i < writeCount; i++) {
                    ushort value = Unsafe.ReadUnaligned<ushort>((byte*)WriteBuffer + 2 * i);
                    BinaryPrimitives.WriteUInt16BigEndian(pdu.AsSpan(at + 2 * i), value);
                }
            }

            IPAddress address = new IPAddress(new byte[] { (byte)(IP >> 24), (byte)(IP >> 16), (byte)(IP >> 8), (byte)IP });
            ushort id = (ushort)Interlocked.Increment(ref transactionId);
            byte unit = UnitID;
            int readCount = reads ? MaxReadLen : 0;
            pending = Task.Run(() => Transact(address, unit, id, pdu, readCount, writeCount));
        }

        private unsafe void Report(Answer answer) {
            if (answer.Status != 0) {
                Status = answer.Status;
                Error = true;
                return;
            }
            if (answer.Read != null && ReadBuffer != null) {
                int registers = Math.Min(answer.Read.Length, (int)ReadBufferTypLen) / 2;
                for (int i = 0; i < registers; i++) {
                    ushort value = BinaryPrimitives.ReadUInt16BigEndian(answer.Read.AsSpan(2 * i));
                    Unsafe.WriteUnaligned((byte*)ReadBuffer + 2 * i, value);
                }
                ReadLen = (short)(2 * registers);
            }
            WrittenLen = (short)(2 * answer.Written);
            Done = true;
        }

        private static async Task<Answer> Transact(IPAddress address, byte unit, ushort id, byte[] pdu, int readCount, int writeCount) {
            Answer failed = new Answer { Status = ConnectionFailed };
            try {
                using CancellationTokenSource timeout = new CancellationTokenSource(TimeoutMs);
                using TcpClient client = new TcpClient();
                await client.ConnectAsync(address, Port, timeout.Token);
                NetworkStream stream = client.GetStream();

                // MBAP header: transaction id, protocol 0, length of unit and PDU, unit.
                byte[] request = new byte[7 + pdu.Length];
                BinaryPrimitives.WriteUInt16BigEndian(request, id);
                BinaryPrimitives.WriteUInt16BigEndian(request.AsSpan(4), (ushort)(1 + pdu.Length));
                request[6] = unit;
                pdu.CopyTo(request, 7);
                await stream.WriteAsync(request, timeout.Token);

                byte[] header = new byte[7];
                await stream.ReadExactlyAsync(header, timeout.Token);
                int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(4));
                if (BinaryPrimitives.ReadUInt16BigEndian(header) != id || header[2] != 0 || header[3] != 0 || length < 3 || length > 254) {
                    return failed;
                }
                byte[] answer = new byte[length - 1];
                await stream.ReadExactlyAsync(answer, timeout.Token);

                if (answer[0] == (pdu[0] | 0x80)) {
                    return new Answer { Status = answer[1] };
                }
                if (answer[0] != pdu[0]) {
                    return failed;
                }
                if (readCount > 0) {
                    if (answer[1] != 2 * readCount || answer.Length != 2 + 2 * readCount) {
                        return failed;
                    }
                    return new Answer { Read = answer.AsSpan(2).ToArray(), Written = writeCount };
                }
                // FC 16 echoes the address and the count it wrote.
                if (answer.Length != 5 || !answer.AsSpan(1, 4).SequenceEqual(pdu.AsSpan(1, 4))) {
                    return failed;
                }
                return new Answer { Written = writeCount };
            } catch (Exception) {
                return failed;
            }
        }
    }
}
