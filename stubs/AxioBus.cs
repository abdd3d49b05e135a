// Stand-in for the Axioline bus and the firmware's driver of it (eclriodrv_AXIO). The bus holds
// one AXL SGI module at slot 1. The driver keeps the process image of the resource's groups
// (%IB0 and %QB0, 12 bytes each, in the controller's byte order); EndWriteAll hands the outputs
// to the module, which computes its inputs for the next read.
using System;
using Eclr.Pcos;

public static class AxioBus
{
    public static AxlSgiModule SgiModule = new AxlSgiModule();

    /// <summary>The module at a slot, or null where the slot is empty.</summary>
    public static AxlSgiModule ModuleAt(int slot)
    {
        return slot == 1 ? SgiModule : null;
    }
}

public class eclriodrv_AXIO
{
    private byte[] inputs;
    private byte[] outputs;

    public void Init(IOGroup[] zInputGroups, IOGroup[] zOutputGroups)
    {
        this.inputs = new byte[zInputGroups[0].size];
        this.outputs = new byte[zOutputGroups[0].size];
    }

    public void Open()
    {
    }

    public void BeginReadAll()
    {
    }

    public void BeginReadGroup(int zIndex)
    {
    }

    public unsafe void ReadByteBuffer(int nOffset, byte* pBuffer, int nCount)
    {
        lock (this)
        {
            this.inputs.AsSpan(nOffset, nCount).CopyTo(new Span<byte>(pBuffer, nCount));
        }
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

    public unsafe void WriteByteBuffer(int nOffset, byte* pBuffer, int nCount)
    {
        lock (this)
        {
            new ReadOnlySpan<byte>(pBuffer, nCount).CopyTo(this.outputs.AsSpan(nOffset));
        }
    }

    public void EndWriteGroup()
    {
    }

    public void EndWriteAll()
    {
        lock (this)
        {
            ushort[] outWords = new ushort[this.outputs.Length / 2];
            Buffer.BlockCopy(this.outputs, 0, outWords, 0, outWords.Length * 2);
            ushort[] inWords = AxioBus.SgiModule.Exchange(outWords);
            Buffer.BlockCopy(inWords, 0, this.inputs, 0, Math.Min(this.inputs.Length, inWords.Length * 2));
        }
    }
}
