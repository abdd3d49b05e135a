// Stand-in for the firmware's IEC 61131-3 standard function blocks that the project calls:
// TON, R_TRIG, F_TRIG, REAL_TO_BUF and BUF_TO_REAL.
namespace System.Iec61131Lib
{
    using System;

    /// <summary>On delay: Q follows IN once IN has been true for PT milliseconds.</summary>
    public struct TON
    {
        public bool IN;
        public uint PT;
        public bool Q;
        public uint ET;
        private bool running;
        private uint start;

        public void __Init()
        {
            this.Q = false;
            this.ET = 0;
            this.running = false;
        }

        public void __Process()
        {
            if (!this.IN)
            {
                this.__Init();
                return;
            }
            uint now = Eclr.Environment.GetMicroTickCount();
            if (!this.running)
            {
                this.running = true;
                this.start = now;
            }
            uint elapsed = (now - this.start) / 1000;
            this.Q = elapsed >= this.PT;
            this.ET = this.Q ? this.PT : elapsed;
        }
    }

    /// <summary>Rising edge of CLK; the first call only takes the level.</summary>
    public struct R_TRIG
    {
        public bool CLK;
        public bool Q;
        private bool M;
        private bool called;

        public void __Init()
        {
            this.Q = false;
            this.called = false;
        }

        public void __Process()
        {
            this.Q = this.called && this.CLK && !this.M;
            this.M = this.CLK;
            this.called = true;
        }
    }

    /// <summary>Falling edge of CLK; the first call only takes the level.</summary>
    public struct F_TRIG
    {
        public bool CLK;
        public bool Q;
        private bool M;
        private bool called;

        public void __Init()
        {
            this.Q = false;
            this.called = false;
        }

        public void __Process()
        {
            this.Q = this.called && !this.CLK && this.M;
            this.M = this.CLK;
            this.called = true;
        }
    }

    /// <summary>Writes SRC as four bytes into BUFFER at BUF_OFFS while REQ is set.</summary>
    public struct REAL_TO_BUF
    {
        public bool REQ;
        public bool BUF_FORMAT;
        public int BUF_OFFS;
        public float SRC;
        public bool DONE;
        public bool ERROR;
        public Any BUFFER;

        public void __Init()
        {
            this.DONE = false;
            this.ERROR = false;
        }

        public unsafe void __Process()
        {
            this.__Init();
            if (this.REQ)
            {
                this.ERROR = !RealBuffer.Fits(this.BUFFER, this.BUF_OFFS);
                if (!this.ERROR)
                {
                    RealBuffer.Put((byte*)this.BUFFER.pValue + this.BUF_OFFS, BitConverter.SingleToUInt32Bits(this.SRC), this.BUF_FORMAT);
                    this.DONE = true;
                }
            }
        }
    }

    /// <summary>Reads DST from four bytes of BUFFER at BUF_OFFS while REQ is set.</summary>
    public struct BUF_TO_REAL
    {
        public bool REQ;
        public bool BUF_FORMAT;
        public int BUF_OFFS;
        public float DST;
        public bool DONE;
        public bool ERROR;
        public Any BUFFER;

        public void __Init()
        {
            this.DONE = false;
            this.ERROR = false;
        }

        public unsafe void __Process()
        {
            this.__Init();
            if (this.REQ)
            {
                this.ERROR = !RealBuffer.Fits(this.BUFFER, this.BUF_OFFS);
                if (!this.ERROR)
                {
                    this.DST = BitConverter.UInt32BitsToSingle(RealBuffer.Get((byte*)this.BUFFER.pValue + this.BUF_OFFS, this.BUF_FORMAT));
                    this.DONE = true;
                }
            }
        }
    }

    /// <summary>The byte order of REAL_TO_BUF and BUF_TO_REAL (BUF_FORMAT true: most significant byte first).</summary>
    internal static class RealBuffer
    {
        internal static unsafe bool Fits(Any buffer, int offset)
        {
            return buffer.pValue != null && offset >= 0 && offset + 4 <= buffer.nLength;
        }

        internal static unsafe void Put(byte* p, uint bits, bool msbFirst)
        {
            for (int i = 0; i < 4; i++)
            {
                p[msbFirst ? 3 - i : i] = (byte)(bits >> (8 * i));
            }
        }

        internal static unsafe uint Get(byte* p, bool msbFirst)
        {
            uint bits = 0;
            for (int i = 0; i < 4; i++)
            {
                bits |= (uint)p[msbFirst ? 3 - i : i] << (8 * i);
            }
            return bits;
        }
    }
}
