/*
 * On each __Process call, copies the value and the zero-point, standstill and net flags of the
 * channel chosen by iChannel, from the array that udtSGI_Data points to, into the outputs, with a
 * diagnostic code in udtDiag.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR {
    [FUNCTION_BLOCK()]
    public class AXL_SGI_Values_1 {
        public void __Init() {
        }
        public void __RInit() {
        }
        public short iChannel;
        public bool xError;
        public float rValue;
        public bool xZeroPoint;
        public bool xStandstill;
        public bool xNettoValue;
        public AXL_SGI_UDT_DIAG udtDiag;
        public unsafe AXL_SGI_UDT_DATA* udtSGI_Data;
        public unsafe void __Process() {
            // An iChannel outside LB..UB clears every output, sets xError and code 16#C001 with
            // the channel as additional code, and returns before udtSGI_Data is read.
            if (((this.iChannel < AXL_SGI_ARR_CHANNEL.LB) || (this.iChannel > AXL_SGI_ARR_CHANNEL.UB))) {
                this.xError = true;
                this.rValue = 0f;
                this.xZeroPoint = false;
                this.xStandstill = false;
                this.xNettoValue = false;
                this.udtDiag.wDiagCode = ((ushort)(0xC001));
                this.udtDiag.wAddDiagCode = ((ushort)(this.iChannel));
                return;
            }
            // The element offset is iChannel - LB, so with an LB of 1, channel 2 is the second
            // element; udtSGI_Data must already point to the data.
            AXL_SGI_UDT_CHANNEL* udtChannel = (&this.udtSGI_Data->arrChannel.Anchor) + (this.iChannel - AXL_SGI_ARR_CHANNEL.LB);
            this.xError = false;
            this.rValue = udtChannel->udtValues.rValue;
            this.xZeroPoint = udtChannel->udtValues.xZeroPoint;
            this.xStandstill = udtChannel->udtValues.xStandstill;
            this.xNettoValue = udtChannel->udtValues.xNettoValue;
            // 16#8000 marks an active channel, 0 an inactive one.
            this.udtDiag.wDiagCode = ((ushort)(udtChannel->xActive ? 0x8000 : 0x0000));
            this.udtDiag.wAddDiagCode = ((ushort)(0));
        }
        public void rctor() {
        }
    }
}
