// Stand-in for the AXL SGI strain-gauge module (two channels) on the Axioline bus. The physical
// input of each channel, the bridge signal in µV/V, is set by SetSignal (tests, host console).
// Process data: 6 words each way. PDI objects (data most significant byte first):
// 0x80+ch subindex 1-11 parameters, 0x90+ch min/max, 0xA0+ch gross value, 0xB0+ch adjust.
using System;
using System.Buffers.Binary;

public class AxlSgiModule
{
    public const ushort NoModule = 1, NoObject = 2, WrongLength = 3, WrongDirection = 4, NotAccepted = 5;

    // Sizes of the parameters, subindex 1-11, in AXL_SGI_UDT_CONFIG_DATA order.
    private static readonly int[] ParaSize = { 0, 2, 2, 2, 2, 4, 4, 4, 2, 2, 4, 4 };

    private class Channel
    {
        public float Signal;
        public byte[][] Para = new byte[12][];
        public float Gain = 1f, Zero, Tara, Gross, Min, Max, LastGross;
        public bool TaraActive, Tracking, HasLast;
        public int CommandsBefore;

        public Channel()
        {
            for (int i = 1; i < 12; i++)
            {
                this.Para[i] = new byte[ParaSize[i]];
            }
        }

        public uint ParaBits(int sub)
        {
            uint bits = 0;
            foreach (byte b in this.Para[sub])
            {
                bits = (bits << 8) | b;
            }
            return bits;
        }

        public bool Configured
        {
            get { return this.ParaBits(1) != 0 && this.ParaBits(2) != 0; }
        }

        /// <summary>The value at unity gain: signal / characteristic × nominal load.</summary>
        public float Unscaled
        {
            get { return this.Configured ? this.Signal * this.ParaBits(1) / this.ParaBits(2) : 0f; }
        }
    }

    private readonly Channel[] channels = { new Channel(), new Channel() };

    public void SetSignal(int channel, float microVoltPerVolt)
    {
        lock (this)
        {
            this.channels[channel - 1].Signal = microVoltPerVolt;
        }
    }

    /// <summary>One bus cycle: takes the 6 output words, returns the 6 input words.</summary>
    public ushort[] Exchange(ushort[] outWords)
    {
        ushort[] inWords = new ushort[6];
        lock (this)
        {
            for (int ch = 0; ch < 2; ch++)
            {
                Channel c = this.channels[ch];
                int commands = (outWords[0] >> (4 + 6 * ch)) & 0x3F;
                int rising = commands & ~c.CommandsBefore;
                c.CommandsBefore = commands;
                if ((outWords[0] & (1 << ch)) == 0)
                {
                    continue;
                }
                inWords[0] |= (ushort)(1 << ch);
                if (!c.Configured)
                {
                    inWords[0] |= (ushort)(1 << (2 + ch));
                    inWords[5] |= (ushort)(1 << ch);
                    continue;
                }
                float raw = c.Unscaled * c.Gain;
                if ((rising & 0x04) != 0)
                {
                    c.Zero = raw;
                }
                c.Gross = raw - c.Zero;
                if ((rising & 0x01) != 0)
                {
                    c.Tara = c.Gross;
                    c.TaraActive = true;
                }
                if ((rising & 0x02) != 0)
                {
                    c.Tara = 0f;
                    c.TaraActive = false;
                }
                bool net = c.TaraActive && (commands & 0x08) == 0;
                float shown = net ? c.Gross - c.Tara : c.Gross;
                if (!c.Tracking || (rising & 0x10) != 0 || shown < c.Min)
                {
                    c.Min = shown;
                }
                if (!c.Tracking || (rising & 0x20) != 0 || shown > c.Max)
                {
                    c.Max = shown;
                }
                c.Tracking = true;
                bool zeroPoint = Math.Abs(c.Gross) <= BitConverter.UInt32BitsToSingle(c.ParaBits(6));
                bool standstill = c.HasLast && Math.Abs(c.Gross - c.LastGross) <= BitConverter.UInt32BitsToSingle(c.ParaBits(7));
                c.LastGross = c.Gross;
                c.HasLast = true;
                int status = (zeroPoint ? 1 : 0) | (standstill ? 2 : 0) | (net ? 4 : 0) | ((commands & ~0x08) != 0 ? 8 : 0);
                inWords[0] |= (ushort)(status << (4 + 4 * ch));
                uint bits = BitConverter.SingleToUInt32Bits(shown);
                inWords[1 + 2 * ch] = (ushort)(bits >> 16);
                inWords[2 + 2 * ch] = (ushort)bits;
            }
        }
        return inWords;
    }

    /// <summary>PDI read; returns 0 or the error code, with the data most significant byte first.</summary>
    public ushort Read(ushort index, byte subindex, out byte[] data)
    {
        data = null;
        lock (this)
        {
            Channel c;
            ushort status = this.Find(index, subindex, out c);
            if (status != 0)
            {
                return status;
            }
            switch (index & 0xF0)
            {
                case 0x80:
                    data = (byte[])c.Para[subindex].Clone();
                    return 0;
                case 0x90:
                    data = new byte[8];
                    BinaryPrimitives.WriteSingleBigEndian(data, c.Min);
                    BinaryPrimitives.WriteSingleBigEndian(data.AsSpan(4), c.Max);
                    return 0;
                case 0xA0:
                    data = new byte[4];
                    BinaryPrimitives.WriteSingleBigEndian(data, c.Gross);
                    return 0;
                default:
                    return WrongDirection;
            }
        }
    }

    /// <summary>PDI write of data most significant byte first; returns 0 or the error code.</summary>
    public ushort Write(ushort index, byte subindex, byte[] data)
    {
        lock (this)
        {
            Channel c;
            ushort status = this.Find(index, subindex, out c);
            if (status != 0)
            {
                return status;
            }
            switch (index & 0xF0)
            {
                case 0x80:
                    if (data.Length != ParaSize[subindex])
                    {
                        return WrongLength;
                    }
                    if (subindex <= 2 && data[0] == 0 && data[1] == 0)
                    {
                        return NotAccepted;
                    }
                    c.Para[subindex] = (byte[])data.Clone();
                    return 0;
                case 0xB0:
                    if (data.Length != 4)
                    {
                        return WrongLength;
                    }
                    if (c.Unscaled == 0f)
                    {
                        return NotAccepted;
                    }
                    float target = BinaryPrimitives.ReadSingleBigEndian(data);
                    c.Gain = (target + c.Zero) / c.Unscaled;
                    return 0;
                default:
                    return WrongDirection;
            }
        }
    }

    private ushort Find(ushort index, byte subindex, out Channel c)
    {
        c = null;
        int ch = index & 0x0F;
        int kind = index & 0xFFF0;
        bool parameter = kind == 0x80 && subindex >= 1 && subindex <= 11;
        bool value = (kind == 0x90 || kind == 0xA0 || kind == 0xB0) && subindex == 0;
        if ((ch != 1 && ch != 2) || !(parameter || value))
        {
            return NoObject;
        }
        c = this.channels[ch - 1];
        return 0;
    }
}
