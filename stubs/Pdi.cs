// Stand-in for the firmware's PDI blocks (parameter data of Axioline modules). A rising REQ sends
// the request to the module at SLOT on the Axioline bus (AxioBus); the answer is there on the next
// call and is held until REQ falls. STATUS[1] is the error code (1 no module at the slot, 2 no such
// object, 3 wrong length, 4 wrong direction, 5 value not accepted), STATUS[2] the index.
namespace fb_pdi_read
{
    using System;
    using System.Iec61131Lib;
    using ProConOS_eCLR;

    public struct PDI_READ
    {
        public bool REQ;
        public ushort SLOT;
        public byte SUBSLOT;
        public ushort INDEX;
        public byte SUBINDEX;
        public bool NDR;
        public bool ERROR;
        public ASYN_ARR_STATUS_W_1_2 STATUS;
        public byte DATA_CNT;
        public Any DATA;
        private bool requested;
        private bool pending;

        public void __Init()
        {
            this.NDR = false;
            this.ERROR = false;
            this.DATA_CNT = 0;
            this.pending = false;
            Pdi.SetStatus(ref this.STATUS, 0, 0);
        }

        public unsafe void __Process()
        {
            if (!this.REQ)
            {
                this.__Init();
            }
            else if (this.pending)
            {
                this.pending = false;
                byte[] data = null;
                AxlSgiModule module = AxioBus.ModuleAt(this.SLOT);
                ushort status = module == null ? AxlSgiModule.NoModule : module.Read(this.INDEX, this.SUBINDEX, out data);
                if (status == 0 && data.Length > this.DATA.nLength)
                {
                    status = AxlSgiModule.WrongLength;
                }
                if (status == 0)
                {
                    data.CopyTo(new Span<byte>(this.DATA.pValue, data.Length));
                    this.DATA_CNT = (byte)data.Length;
                }
                this.NDR = status == 0;
                this.ERROR = status != 0;
                Pdi.SetStatus(ref this.STATUS, status, status == 0 ? (ushort)0 : this.INDEX);
            }
            else if (!this.requested)
            {
                this.pending = true;
            }
            this.requested = this.REQ;
        }
    }
}

namespace fb_pdi_write
{
    using System;
    using System.Iec61131Lib;
    using ProConOS_eCLR;

    public struct PDI_WRITE
    {
        public bool REQ;
        public ushort SLOT;
        public byte SUBSLOT;
        public ushort INDEX;
        public byte SUBINDEX;
        public byte DATA_CNT;
        public Any DATA;
        public bool DONE;
        public bool ERROR;
        public ASYN_ARR_STATUS_W_1_2 STATUS;
        private bool requested;
        private bool pending;

        public void __Init()
        {
            this.DONE = false;
            this.ERROR = false;
            this.pending = false;
            Pdi.SetStatus(ref this.STATUS, 0, 0);
        }

        public unsafe void __Process()
        {
            if (!this.REQ)
            {
                this.__Init();
            }
            else if (this.pending)
            {
                this.pending = false;
                ushort status = AxlSgiModule.WrongLength;
                AxlSgiModule module = AxioBus.ModuleAt(this.SLOT);
                if (module == null)
                {
                    status = AxlSgiModule.NoModule;
                }
                else if (this.DATA_CNT <= this.DATA.nLength)
                {
                    byte[] data = new ReadOnlySpan<byte>(this.DATA.pValue, this.DATA_CNT).ToArray();
                    status = module.Write(this.INDEX, this.SUBINDEX, data);
                }
                this.DONE = status == 0;
                this.ERROR = status != 0;
                Pdi.SetStatus(ref this.STATUS, status, status == 0 ? (ushort)0 : this.INDEX);
            }
            else if (!this.requested)
            {
                this.pending = true;
            }
            this.requested = this.REQ;
        }
    }
}

internal static class Pdi
{
    internal static unsafe void SetStatus(ref ProConOS_eCLR.ASYN_ARR_STATUS_W_1_2 status, ushort code, ushort index)
    {
        fixed (ushort* p = &status.Anchor)
        {
            p[0] = code;
            p[1] = index;
        }
    }
}
