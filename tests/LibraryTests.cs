/*
 * Tests library routines in isolation: IEC string headers, bit fields, Emu arithmetic, Helper
 * memory and date formatting, the ComponentFramework service registry and the file slot table.
 * Inputs live in stackalloc buffers or pinned arrays. Only the string check test starts the
 * resource, because a failed check logs an error and stops it. The registry and the slot table are
 * static, so tests remove the services they add and release the slots they reserve.
 */
using System;
using System.Iec61131Lib;
using System.Text;
using Eclr;
using Eclr.Pcos;
using ResGlobalVars = ProConOS_eCLR.ResGlobalVars;
using Xunit;

/// <summary>IecString80 and IecStringEx: copy, truncate, the string check.</summary>
public unsafe class IecStringTests
{
    // An IecStringEx header of maximum length max over buf; its characters follow the header.
    static ref IecStringEx Str(byte* buf, short max)
    {
        // The header is written in place at buf and the returned ref aliases it, so buf must
        // outlive every use of the ref.
        IecStringEx* s = (IecStringEx*)buf;
        s->maximumLength = max;
        s->currentLength = 0;
        return ref *s;
    }

    static string Text(ref IecStringEx s)
    {
        // A zero must sit at index currentLength, so every text read here also proves that the
        // copy wrote a terminator.
        Assert.Equal(0, s.GetIecString()[s.currentLength]);
        return new string((sbyte*)s.GetIecString(), 0, s.currentLength);
    }

    [Fact]
    public void String80CopiesAndTruncatesToEighty()
    {
        IecString80 s = new IecString80("abc");
        Assert.Equal("abc", Text(ref s.s));
        s.s.Init(new string('x', 100));
        Assert.Equal(new string('x', 80), Text(ref s.s));
    }

    [Fact]
    public void CopyFromStringExTruncatesWithoutCheck()
    {
        byte* a = stackalloc byte[16], b = stackalloc byte[8];
        ref IecStringEx src = ref Str(a, 10);
        IecStringEx.Copy("abcdef", ref src);
        // With the check flag false, the six characters of abcdef are cut to the three that fit.
        IecStringEx.Copy(ref src, ref Str(b, 3), false);
        Assert.Equal("abc", Text(ref *(IecStringEx*)b));
    }

    [Fact]
    public void CopyFromBytesStopsAtZeroOrMaximum()
    {
        byte* d = stackalloc byte[8];
        ref IecStringEx dst = ref Str(d, 3);
        // p has a zero after ab, to test the stop at a zero byte; q has none, to test the stop at
        // the maximum of 3.
        fixed (byte* p = Encoding.ASCII.GetBytes("ab\0cd"), q = Encoding.ASCII.GetBytes("abcdef"))
        {
            IecStringEx.Copy(p, ref dst);
            Assert.Equal("ab", Text(ref dst));
            IecStringEx.Copy(q, ref dst);
            Assert.Equal("abc", Text(ref dst));
            IecStringEx.Copy((byte*)null, ref dst);
            Assert.Equal("", Text(ref dst));
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TooLongSourceWithCheckLogsStringErrorAndStops(bool fromString)
    {
        // Plc.Start clears the error log and runs the resource, so a failed check starts from an
        // empty log and has a running resource to stop.
        Plc.Start();
        byte* a = stackalloc byte[16], b = stackalloc byte[8];
        IecStringEx* src = (IecStringEx*)a, dst = (IecStringEx*)b;
        Str(a, 10);
        Str(b, 3);
        // abc fills the maximum of 3 exactly and must pass; abcd is one character over and must
        // fail, so both sides of the limit are probed.
        foreach (string text in new[] { "abc", "abcd" })
        {
            Assert.Equal(0, ErrorLog.GetCurrentNumberOfErrors());
            // Init with true turns the check on; the other branch fills the ten-character src,
            // then copies it with the two-argument Copy, which is expected to check too.
            if (fromString) { dst->Init(text, true); }
            else { IecStringEx.Copy(text, ref *src); IecStringEx.Copy(ref *src, ref *dst); }
        }
        // Whether the over-long copy was cut short or not made at all, dst reads the same abc.
        Assert.Equal("abc", Text(ref *dst));
        ErrorMessage e = default;
        Assert.Equal(1, ErrorLog.GetError(1, ref e));
        Assert.Equal(0x80000012u, e.uErrorNumber);
        Assert.True(ResGlobalVars.PLCMODE_STOP->Bit);
        Assert.False(ResGlobalVars.PLCMODE_RUN->Bit);
        Assert.Equal((ushort)ResourceState.Stopped, Resource.state);
    }
}

/// <summary>BitUtilities: bits, bytes, words and double words, positions out of range.</summary>
public class BitUtilitiesTests
{
    [Fact]
    public void SetsAndGetsBitsBytesWordsAndDwords()
    {
        // Positions count from zero in units of each width: dword 1 is bits 32 to 63, word 1 bits
        // 16 to 31, byte 1 bits 8 to 15. Bit 0 adds 0x01, and clearing bit 63 turns 0x89 into
        // 0x09, giving 0x09ABCDEF45672301.
        ulong d = 0;
        BitUtilities.SetDword(0x89ABCDEF, 1, ref d);
        BitUtilities.SetWord(0x4567, 1, ref d);
        BitUtilities.SetByte(0x23, 1, ref d);
        BitUtilities.SetBit(true, 0, ref d);
        BitUtilities.SetBit(false, 63, ref d);
        Assert.Equal(0x09ABCDEF45672301ul, d);
        Assert.Equal(0x09ABCDEFu, BitUtilities.GetDword(1, d));
        Assert.Equal(0x4567, BitUtilities.GetWord(1, d));
        Assert.Equal(0x23, BitUtilities.GetByte(1, d));
        Assert.True(BitUtilities.GetBit(0, d));
        Assert.False(BitUtilities.GetBit(63, d));
    }

    [Fact]
    public void LastPositionIsUsedAndNextIsIgnored()
    {
        byte b = 0; ushort w = 0; uint u = 0; ulong l = 0;
        // Each pair sets the last valid bit and then the first bit past the width; the second set
        // must change nothing.
        BitUtilities.SetBit(true, 7, ref b); BitUtilities.SetBit(true, 8, ref b);
        BitUtilities.SetBit(true, 15, ref w); BitUtilities.SetBit(true, 16, ref w);
        BitUtilities.SetBit(true, 31, ref u); BitUtilities.SetBit(true, 32, ref u);
        BitUtilities.SetBit(true, 63, ref l); BitUtilities.SetBit(true, 64, ref l);
        Assert.Equal((0x80, 0x8000, 0x80000000u, 0x8000000000000000ul), (b, w, u, l));
        Assert.True(BitUtilities.GetBit(7, b) && BitUtilities.GetBit(15, w) && BitUtilities.GetBit(31, u) && BitUtilities.GetBit(63, l));
        Assert.False(BitUtilities.GetBit(8, byte.MaxValue) || BitUtilities.GetBit(16, ushort.MaxValue)
            || BitUtilities.GetBit(32, uint.MaxValue) || BitUtilities.GetBit(64, ulong.MaxValue));

        w = 0; u = 0; l = 0;
        // The first set in each pair hits the top byte (positions 1, 3, 7); the next position is
        // past the width, is ignored, and reads back as 0.
        BitUtilities.SetByte(0xAB, 1, ref w); BitUtilities.SetByte(0xCD, 2, ref w);
        BitUtilities.SetByte(0xAB, 3, ref u); BitUtilities.SetByte(0xCD, 4, ref u);
        BitUtilities.SetByte(0xAB, 7, ref l); BitUtilities.SetByte(0xCD, 8, ref l);
        Assert.Equal((0xAB00, 0xAB000000u, 0xAB00000000000000ul), (w, u, l));
        Assert.Equal((0xAB, 0, 0xAB, 0, 0xAB, 0), (BitUtilities.GetByte(1, w), BitUtilities.GetByte(2, ushort.MaxValue),
            BitUtilities.GetByte(3, u), BitUtilities.GetByte(4, uint.MaxValue), BitUtilities.GetByte(7, l), BitUtilities.GetByte(8, ulong.MaxValue)));

        u = 0; l = 0;
        BitUtilities.SetWord(0xABCD, 1, ref u); BitUtilities.SetWord(0x1234, 2, ref u);
        BitUtilities.SetWord(0xABCD, 3, ref l); BitUtilities.SetWord(0x1234, 4, ref l);
        Assert.Equal((0xABCD0000u, 0xABCD000000000000ul), (u, l));
        Assert.Equal((0xABCD, 0, 0xABCD, 0), (BitUtilities.GetWord(1, u), BitUtilities.GetWord(2, uint.MaxValue),
            BitUtilities.GetWord(3, l), BitUtilities.GetWord(4, ulong.MaxValue)));

        l = 0;
        BitUtilities.SetDword(0x12345678, 2, ref l);
        Assert.Equal(0ul, l);
        Assert.Equal(0u, BitUtilities.GetDword(2, ulong.MaxValue));
    }
}

/// <summary>Emu: integer, float and conversion operations.</summary>
public class EmuTests
{
    [Fact]
    public void IntegerFloatAndConversionOperations()
    {
        Assert.Equal(int.MinValue, Emu.add(int.MaxValue, 1));
        // 0x10000 times 0x10000 is 2^32, whose low 32 bits are zero: the product wraps instead of
        // overflowing.
        Assert.Equal(0u, Emu.mulu(0x10000, 0x10000));
        // Division truncates toward zero, so -7 / 2 = -3, and the remainder keeps the dividend's
        // sign.
        Assert.Equal((-3, -1), (Emu.div(-7, 2), Emu.rem(-7, 2)));
        Assert.True(Emu.clt(-1, 1) && !Emu.cltu(0xFFFFFFFF, 1));
        // 16777217 is 2^24 + 1, which a float cannot hold, so it becomes 16777216.
        Assert.Equal(16777216f, Emu.ci4f(16777217));
        Assert.Equal(-2, Emu.cfi4(-2.7f));
        Assert.Equal(3u, Emu.U4mulF(10, 0.25f));
    }

    [Fact]
    public void IntegerDivisionByZeroThrowsFloatDivisionDoesNot()
    {
        // Integer division and remainder by zero throw; float and double division follow IEEE 754
        // and give infinity or NaN.
        Assert.Throws<DivideByZeroException>(() => Emu.div(1, 0));
        Assert.Throws<DivideByZeroException>(() => Emu.remu(1, 0));
        Assert.Throws<DivideByZeroException>(() => Emu.divl(1, 0));
        Assert.Equal(float.PositiveInfinity, Emu.divf(1f, 0f));
        Assert.True(double.IsNaN(Emu.divd(0, 0)));
        Assert.False(Emu.ceqf(float.NaN, float.NaN));
    }

    [Fact]
    public void ShiftCountsAreMaskedAndRightShiftsKeepOrDropSign()
    {
        // Shift counts are masked to the width: 33 & 31 and 65 & 63 are both 1.
        Assert.Equal(2u, Emu.shl(1, 33));
        Assert.Equal(2ul, Emu.shll(1, 65));
        Assert.Equal(-4, Emu.shr(-8, 1));
        Assert.Equal(0x7FFFFFFCu, Emu.shru(0xFFFFFFF8, 1));
        Assert.Equal(-1L, Emu.shrl(-1, 63));
        Assert.Equal(1ul, Emu.shrul(ulong.MaxValue, 63));
    }
}

/// <summary>Helper: Copy, Move, Clear, DTtoS.</summary>
public unsafe class HelperTests
{
    [Fact]
    public void CopyAndClearTouchOnlyTheirBytes()
    {
        // Copy and Clear take the destination first. Copying 3 gives 1 2 3 9, copying 0 bytes
        // changes nothing, and clearing 2 from index 1 gives 1 0 0 9; the last 9 shows that no
        // byte past a count is touched.
        byte* src = stackalloc byte[] { 1, 2, 3 }, dst = stackalloc byte[] { 9, 9, 9, 9 };
        Helper.Copy(dst, src, 3);
        Helper.Copy(dst, dst + 3, 0);
        Helper.Clear(dst + 1, (UIntPtr)2);
        Assert.Equal(new byte[] { 1, 0, 0, 9 }, new Span<byte>(dst, 4).ToArray());
    }

    [Fact]
    public void MoveKeepsOverlappingSourceBothWays()
    {
        byte* b = stackalloc byte[] { 1, 2, 3, 4, 5, 6 };
        // Copying indices 0 to 3 onto 1 to 4 yields 1 1 2 3 4 6 only if each byte is read before
        // it is overwritten; the second move checks the opposite direction.
        Helper.Move(b + 1, b, 4);
        Assert.Equal(new byte[] { 1, 1, 2, 3, 4, 6 }, new Span<byte>(b, 6).ToArray());
        Helper.Move(b, b + 2, 4);
        Assert.Equal(new byte[] { 2, 3, 4, 6, 4, 6 }, new Span<byte>(b, 6).ToArray());
    }

    [Theory]
    [InlineData("DT#", "DT#2024-03-09-09:05:07.042")]
    [InlineData("DT", "2024-03-09-09:05:07.042")]
    public void DTtoSWritesPrefixOnlyForDTHash(string format, string expected)
    {
        // The * fill shows that DTtoS writes nothing past the text, not even a zero terminator.
        byte[] buf = new byte[30];
        Array.Fill(buf, (byte)'*');
        DateTime dt = new DateTime(2024, 3, 9, 9, 5, 7, 42);
        fixed (byte* b = buf, f = Encoding.ASCII.GetBytes(format + "\0"))
        {
            Helper.DTtoS(b, f, ref dt);
        }
        Assert.Equal(expected + "*", Encoding.ASCII.GetString(buf, 0, expected.Length + 1));
    }
}

/// <summary>ComponentFramework: services.</summary>
public class ComponentFrameworkTests
{
    [Fact]
    public void AddFindRemoveService()
    {
        object service = new object();
        ComponentFramework.AddService(typeof(ComponentFrameworkTests), service);
        Assert.Same(service, ComponentFramework.GetService(typeof(ComponentFrameworkTests)));
        ComponentFramework.RemoveService(typeof(ComponentFrameworkTests));
        Assert.Null(ComponentFramework.GetService(typeof(ComponentFrameworkTests)));
    }

    [Fact]
    public void ServicesPastTheFirstSixteenKeepTheirOrder()
    {
        Type[] types = typeof(object).Assembly.GetExportedTypes()[..20];
        for (int i = 0; i < types.Length; i++) { ComponentFramework.AddService(types[i], i); }
        // Removing an entry from the middle must leave each later key with its own value.
        ComponentFramework.RemoveService(types[3]);
        Assert.Null(ComponentFramework.GetService(types[3]));
        for (int i = 0; i < types.Length; i++)
        {
            if (i != 3) { Assert.Equal(i, ComponentFramework.GetService(types[i])); }
            ComponentFramework.RemoveService(types[i]);
            Assert.Null(ComponentFramework.GetService(types[i]));
        }
    }

    [Fact]
    public void ALaterRegistrationReplacesTheFirst()
    {
        ComponentFramework.AddService(typeof(HelperTests), "a");
        // A second AddService under the same key replaces the value, and one RemoveService then
        // clears it.
        ComponentFramework.AddService(typeof(HelperTests), "b");
        Assert.Equal("b", ComponentFramework.GetService(typeof(HelperTests)));
        ComponentFramework.RemoveService(typeof(HelperTests));
        Assert.Null(ComponentFramework.GetService(typeof(HelperTests)));
    }
}

/// <summary>File slots.</summary>
public unsafe class FileSlotTests
{
    [Fact]
    public void ReleasedSlotIsReused()
    {
        Eclr.File f = Eclr.File.GetFreeFileSlot();
        Assert.True(f.IsReserved);
        f.IsReserved = false;
        Eclr.File g = Eclr.File.GetFreeFileSlot();
        g.IsReserved = false;
        Assert.Same(f, g);
    }

    [Fact]
    public void EightSlotsThenNoneAndOnlyEntriesOneToEight()
    {
        Eclr.File[] files = new Eclr.File[8];
        try
        {
            for (int i = 0; i < 8; i++) { files[i] = Eclr.File.GetFreeFileSlot(); }
            Assert.Null(Eclr.File.GetFreeFileSlot());
            // Entries are numbered 1 to 8; each maps to one reserved file that reports that
            // number, while 0 and 9 give null.
            for (ushort entry = 1; entry <= 8; entry++)
            {
                Assert.Contains(Eclr.File.GetFileAtSlot(entry), files);
                Assert.Equal(entry, Eclr.File.GetFileAtSlot(entry).TableEntry);
            }
            Assert.Null(Eclr.File.GetFileAtSlot(0));
            Assert.Null(Eclr.File.GetFileAtSlot(9));
        }
        finally
        {
            // The slot table is static, so each slot is freed even after a failed assert.
            foreach (Eclr.File f in files) { if (f != null) { f.IsReserved = false; } }
        }
    }

    [Fact]
    public void IsAlreadyOpenMatchesOnlyTheUsedFilesName()
    {
        Eclr.File f = Eclr.File.GetFreeFileSlot();
        fixed (byte* name = Encoding.ASCII.GetBytes("a.txt\0"), other = Encoding.ASCII.GetBytes("b.txt\0"),
            prefix = Encoding.ASCII.GetBytes("a.tx\0"))
        {
            try
            {
                // FileName points into pinned arrays that are valid only inside this fixed block,
                // so finally clears it.
                f.FileName = name;
                Assert.False(Eclr.File.IsAlreadyOpen(name));
                f.IsUsed = true;
                Assert.True(Eclr.File.IsAlreadyOpen(name));
                Assert.False(Eclr.File.IsAlreadyOpen(other));
                // a.tx is a prefix of a.txt and does not match: names compare in full.
                Assert.False(Eclr.File.IsAlreadyOpen(prefix));
            }
            finally
            {
                f.IsUsed = false;
                f.FileName = null;
                f.IsReserved = false;
            }
        }
    }
}
