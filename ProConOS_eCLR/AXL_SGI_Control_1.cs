/*
 * Drives one module channel by two paths: edge-triggered commands written into that channel's
 * control record inside the block at udtSGI_Data, handshaked against the module's xDone, and PDI
 * reads and writes passed through the shared block at udtAsynCom, which it claims with xOccupied.
 * __Process is meant to run once per cycle. It samples every edge input, computes xActive, steps
 * the state machine in iState, and then runs a 5 s watchdog over every non-idle state. The private
 * helpers serve only __Process, and __Real works through the IEEE754 block held in the __CSS
 * context passed in.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR {
    [FUNCTION_BLOCK()]
    public class AXL_SGI_Control_1 {
        /// <summary>
        /// Gives each edge detector and the timer a defined starting state before the first
        /// __Process call.
        /// </summary>
        public void __Init() {
            this.R_TRIG_Tara.__Init();
            this.R_TRIG_ResetTara.__Init();
            this.R_TRIG_ZeroPoint.__Init();
            this.R_TRIG_ResetMinVal.__Init();
            this.R_TRIG_ResetMaxVal.__Init();
            this.TON_Timeout.__Init();
            this.R_TRIG_MinMax.__Init();
            this.R_TRIG_Adjust.__Init();
            this.R_TRIG_Float.__Init();
        }
        public void __RInit() {
        }
        // With xActivate and a valid iChannel: rising xTara, xResetTara, xSetZeroPoint,
        // xResetMinVal, xResetMaxVal set the channel's command in udtControl until the module
        // acknowledges it (xDone); xSwitch is passed on as a level; rising xReadMinMax and
        // xReadExtendedFloat read PDI objects 16#0090 and 16#00A0 + iChannel into rMinValue,
        // rMaxValue and rExtendedFloat; rising xAdjust writes rAdjustVal to 16#00B0 + iChannel.
        // wDiagCode: 16#8000 active, 16#C001 invalid channel, 16#C002 timeout (5 s), 16#C004 PDI
        // error (wAddDiagCode = STATUS[1]).
        public unsafe void __Process(__CSS __css) {
            // Edges are sampled every cycle, even when inactive. A command input that rises while
            // xActive is false is consumed then and does not fire later when the block becomes
            // active.
            this.R_TRIG_Tara.CLK = this.xTara;
            this.R_TRIG_Tara.__Process();
            this.R_TRIG_ResetTara.CLK = this.xResetTara;
            this.R_TRIG_ResetTara.__Process();
            this.R_TRIG_ZeroPoint.CLK = this.xSetZeroPoint;
            this.R_TRIG_ZeroPoint.__Process();
            this.R_TRIG_ResetMinVal.CLK = this.xResetMinVal;
            this.R_TRIG_ResetMinVal.__Process();
            this.R_TRIG_ResetMaxVal.CLK = this.xResetMaxVal;
            this.R_TRIG_ResetMaxVal.__Process();
            this.R_TRIG_MinMax.CLK = this.xReadMinMax;
            this.R_TRIG_MinMax.__Process();
            this.R_TRIG_Float.CLK = this.xReadExtendedFloat;
            this.R_TRIG_Float.__Process();
            this.R_TRIG_Adjust.CLK = this.xAdjust;
            this.R_TRIG_Adjust.__Process();

            // The channel counts as valid only between the AXL_SGI_ARR_CHANNEL bounds, inclusive.
            this.xActive = (this.xActivate && (this.iChannel >= AXL_SGI_ARR_CHANNEL.LB) && (this.iChannel <= AXL_SGI_ARR_CHANNEL.UB));
            if (this.xActive) {
                // Keeps the last valid channel. When iChannel becomes invalid or xActivate drops,
                // udtControl still points at the channel last driven, so __Reset clears that one.
                this.iChanneltmp = this.iChannel;
            }
            // The element index is iChanneltmp - LB. For example, with LB = 1 and iChanneltmp = 3,
            // the record of element 2 is used.
            AXL_SGI_UDT_CONTROL* udtControl = &(&this.udtSGI_Data->arrChannel.Anchor)[this.iChanneltmp - AXL_SGI_ARR_CHANNEL.LB].udtControl;
            // Latches PDI requests: an edge sets a flag, state 21 clears it once served, and
            // inactivity drops it. Requests that arrive together are therefore served one after
            // another, not lost.
            this.xReadMinMaxtmp = (this.xActive && (this.xReadMinMaxtmp || this.R_TRIG_MinMax.Q));
            this.xFloattmp = (this.xActive && (this.xFloattmp || this.R_TRIG_Float.Q));
            this.xAdjusttmp = (this.xActive && (this.xAdjusttmp || this.R_TRIG_Adjust.Q));
            if (!this.xActive) {
                this.__Reset(udtControl);
                this.iState = 0;
                this.xDone = false;
                // An error is raised only when xActivate is true but the channel is out of range.
                // Plain deactivation clears the error and the diagnosis.
                this.xError = this.xActivate;
                this.udtDiag.wDiagCode = ((ushort)(this.xActivate ? 0xC001 : 0));
                this.udtDiag.wAddDiagCode = ((ushort)(this.xActivate ? this.iChannel : 0));
            }
            else {
                // xSwitch is a level and is copied through on every active cycle, whatever the
                // state.
                udtControl->xSwitch = this.xSwitch;
            }

            switch (this.iState) {
                case 0:
                    if (!this.xActive) {
                        break;
                    }
                    // Command edges take priority over PDI requests, and edges arriving in the
                    // same cycle are sent as one combined command. An edge lasts one cycle, so a
                    // command edge that comes while iState is not 0 is dropped, unlike the latched
                    // PDI requests.
                    if (this.R_TRIG_Tara.Q || this.R_TRIG_ResetTara.Q || this.R_TRIG_ZeroPoint.Q || this.R_TRIG_ResetMinVal.Q || this.R_TRIG_ResetMaxVal.Q) {
                        udtControl->xTara = this.R_TRIG_Tara.Q;
                        udtControl->xResetTara = this.R_TRIG_ResetTara.Q;
                        udtControl->xSetZeroPoint = this.R_TRIG_ZeroPoint.Q;
                        udtControl->xResetMinVal = this.R_TRIG_ResetMinVal.Q;
                        udtControl->xResetMaxVal = this.R_TRIG_ResetMaxVal.Q;
                        this.iState = 10;
                    }
                    else if (this.xReadMinMaxtmp || this.xFloattmp || this.xAdjusttmp) {
                        this.iState = 20;
                    }
                    // Starting any job clears the previous result and reports busy.
                    if (this.iState != 0) {
                        this.xDone = false;
                        this.xError = false;
                        this.udtDiag.wDiagCode = ((ushort)(0x8000));
                        this.udtDiag.wAddDiagCode = ((ushort)(0));
                    }
                    break;
                case 10:
                    // The command bits stay set until the module acknowledges. State 11 then waits
                    // for the module to drop xDone before reporting success, so a new command
                    // cannot start against a stale acknowledgement.
                    if (udtControl->xDone) {
                        udtControl->xTara = false;
                        udtControl->xResetTara = false;
                        udtControl->xSetZeroPoint = false;
                        udtControl->xResetMinVal = false;
                        udtControl->xResetMaxVal = false;
                        this.iState = 11;
                    }
                    break;
                case 11:
                    if (!udtControl->xDone) {
                        this.xDone = true;
                        this.iState = 0;
                    }
                    break;
                case 20:
                    // Waits until the channel is active and not claimed by another user, then
                    // claims it. Adjust is served first, then min/max, then float. iIndex records
                    // which one (3, 1 or 2) so state 21 reads the matching side.
                    if (this.udtAsynCom->xActive && !this.udtAsynCom->xOccupied) {
                        this.udtAsynCom->xOccupied = true;
                        if (this.xAdjusttmp) {
                            this.iIndex = 3;
                            // The float's bit pattern is reinterpreted as a uint without numeric
                            // conversion.
                            float rAdjust = this.rAdjustVal;
                            this.dwAdjust = *((uint*)(&rAdjust));
                            this.udtAsynCom->udtWrite.wIndex = ((ushort)(0x00B0 + this.iChanneltmp));
                            this.udtAsynCom->udtWrite.wSubIndex = ((ushort)(0));
                            this.udtAsynCom->udtWrite.iLen = ((short)(4));
                            byte* arrData = &this.udtAsynCom->udtWrite.arrData.Anchor;
                            // arrData[0] receives byte index 3 and arrData[3] byte index 0. This
                            // is the same order __Dword uses when it rebuilds values with
                            // arrData[0] as the highest byte.
                            for (int i = 0; i < 4; i++) {
                                arrData[i] = BitUtilities.GetByte(((byte)(3 - i)), this.dwAdjust);
                            }
                            this.udtAsynCom->udtWrite.xReq = true;
                        }
                        else {
                            this.iIndex = ((short)(this.xReadMinMaxtmp ? 1 : 2));
                            this.udtAsynCom->udtRead.wIndex = ((ushort)((this.xReadMinMaxtmp ? 0x0090 : 0x00A0) + this.iChanneltmp));
                            this.udtAsynCom->udtRead.wSubIndex = ((ushort)(0));
                            // Min/max returns two 4-byte values (8 bytes); the extended float
                            // returns one.
                            this.udtAsynCom->udtRead.iMlen = ((short)(this.xReadMinMaxtmp ? 8 : 4));
                            this.udtAsynCom->udtRead.xReq = true;
                        }
                        this.iState = 21;
                    }
                    break;
                case 21:
                    bool xPdiDone = ((this.iIndex == 3) ? this.udtAsynCom->udtWrite.xDone : this.udtAsynCom->udtRead.xDone);
                    bool xPdiError = ((this.iIndex == 3) ? this.udtAsynCom->udtWrite.xError : this.udtAsynCom->udtRead.xError);
                    // The minimum sits at offset 0 and the maximum at offset 4 of the read buffer.
                    if (xPdiDone && (this.iIndex == 1)) {
                        this.dwMinVal = this.__Dword(0);
                        this.dwMaxVal = this.__Dword(4);
                        this.rMinValue = this.__Real(__css, this.dwMinVal);
                        this.rMaxValue = this.__Real(__css, this.dwMaxVal);
                    }
                    if (xPdiDone && (this.iIndex == 2)) {
                        this.rExtendedFloat = this.__Real(__css, this.__Dword(0));
                    }
                    if (xPdiError) {
                        this.xError = true;
                        this.udtDiag.wDiagCode = ((ushort)(0xC004));
                        // Only the upper 16 bits of the 32-bit PDI diagnosis are kept. For
                        // example, 0x12340000 gives 0x1234.
                        this.udtDiag.wAddDiagCode = ((ushort)((((this.iIndex == 3) ? this.udtAsynCom->udtWrite.dwDiagCodeWrite : this.udtAsynCom->udtRead.dwDiagCodeRead)) >> 16));
                    }
                    // Only the request just served is cleared. Any others stay latched and are
                    // started from state 0 on a later cycle. Both xReq flags are withdrawn
                    // whichever side was used.
                    if (xPdiDone || xPdiError) {
                        this.xAdjusttmp = (this.xAdjusttmp && (this.iIndex != 3));
                        this.xReadMinMaxtmp = (this.xReadMinMaxtmp && (this.iIndex != 1));
                        this.xFloattmp = (this.xFloattmp && (this.iIndex != 2));
                        this.udtAsynCom->udtWrite.xReq = false;
                        this.udtAsynCom->udtRead.xReq = false;
                        this.iState = 22;
                    }
                    break;
                case 22:
                    // The channel is released only after both sides have withdrawn done and error,
                    // so the next user sees no leftover flags. A PDI error leaves xDone false.
                    if (!this.udtAsynCom->udtWrite.xDone && !this.udtAsynCom->udtWrite.xError && !this.udtAsynCom->udtRead.xDone && !this.udtAsynCom->udtRead.xError) {
                        this.udtAsynCom->xOccupied = false;
                        this.xDone = !this.xError;
                        this.iState = 0;
                    }
                    break;
            }

            // The timer runs in every non-idle state, including while waiting for the channel in
            // state 20, and resets once iState returns to 0.
            this.xTonStart = (this.iState != 0);
            this.TON_Timeout.IN = this.xTonStart;
            this.TON_Timeout.PT = 5000u;
            this.TON_Timeout.__Process();
            this.xTimeout = this.TON_Timeout.Q;
            if (this.xTimeout) {
                // __Reset runs before iState is set to 0, so it still sees states 21 and 22 and
                // releases the claimed channel.
                this.__Reset(udtControl);
                this.xError = true;
                this.udtDiag.wDiagCode = ((ushort)(0xC002));
                this.iState = 0;
            }
            // Mirrors the final state of this cycle, after any timeout has reset it.
            this.udtDiag.iState = this.iState;
        }

        /// <summary>
        /// Clears the pending command bits of the channel udtControl points to. While iChanneltmp
        /// is still 0, no valid channel has been latched yet, so nothing is touched, not even
        /// udtAsynCom. xSwitch goes false when inactive but keeps the input level when a timeout
        /// hits an active block.
        /// </summary>
        private unsafe void __Reset(AXL_SGI_UDT_CONTROL* udtControl) {
            if (this.iChanneltmp == 0) {
                return;
            }
            udtControl->xTara = false;
            udtControl->xResetTara = false;
            udtControl->xSetZeroPoint = false;
            udtControl->xSwitch = this.xActive && this.xSwitch;
            udtControl->xResetMinVal = false;
            udtControl->xResetMaxVal = false;
            // The channel is released only in the states that hold it, so another user's claim is
            // left alone.
            if ((this.iState == 21) || (this.iState == 22)) {
                this.udtAsynCom->udtWrite.xReq = false;
                this.udtAsynCom->udtRead.xReq = false;
                this.udtAsynCom->xOccupied = false;
            }
        }

        /// <summary>
        /// Assembles four bytes big-endian from the read buffer at iOffset. For example, bytes 12
        /// 34 56 78 give 0x12345678.
        /// </summary>
        private unsafe uint __Dword(int iOffset) {
            byte* arrData = &this.udtAsynCom->udtRead.arrData.Anchor + iOffset;
            return ((((uint)(arrData[0])) << 24) | (((uint)(arrData[1])) << 16) | (((uint)(arrData[2])) << 8) | arrData[3]);
        }

        /// <summary>
        /// Feeds the bytes, highest first, into the IEEE754 block shared through __css and returns
        /// its result. Each call overwrites that block's inputs, so the calls must run one at a
        /// time.
        /// </summary>
        private float __Real(__CSS __css, uint dwValue) {
            __css.IAXL_SGI_IEEE754_1.bByte1 = BitUtilities.GetByte(3, dwValue);
            __css.IAXL_SGI_IEEE754_1.bByte2 = BitUtilities.GetByte(2, dwValue);
            __css.IAXL_SGI_IEEE754_1.bByte3 = BitUtilities.GetByte(1, dwValue);
            __css.IAXL_SGI_IEEE754_1.bByte4 = BitUtilities.GetByte(0, dwValue);
            __css.IAXL_SGI_IEEE754_1.__Process();
            return __css.IAXL_SGI_IEEE754_1.rResult;
        }
        /// <summary>
        /// Command and request inputs; the x-prefixed commands act on rising edges, except xSwitch.
        /// </summary>
        public bool xActivate;
        public short iChannel;
        public bool xTara;
        public bool xResetTara;
        public bool xSetZeroPoint;
        public bool xSwitch;
        public bool xResetMinVal;
        public bool xResetMaxVal;
        public bool xReadExtendedFloat;
        public bool xReadMinMax;
        public bool xAdjust;
        public float rAdjustVal;
        /// <summary>
        /// Outputs: xActive means a valid activated channel. xDone and xError hold the result of
        /// the last job until the next one starts.
        /// </summary>
        public bool xActive;
        public bool xDone;
        public bool xError;
        public float rMinValue;
        public float rMaxValue;
        public float rExtendedFloat;
        public AXL_SGI_UDT_DIAG udtDiag;
        /// <summary>
        /// __Process dereferences udtSGI_Data on every call and udtAsynCom in states 20–22 and in
        /// __Reset. Both must be set before use.
        /// </summary>
        public unsafe AXL_SGI_UDT_DATA* udtSGI_Data;
        public unsafe ASYN_UDT_COM* udtAsynCom;
        /// <summary>
        /// Last valid channel, starting at 0 until the first activation.
        /// </summary>
        public short iChanneltmp;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_Tara;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_ResetTara;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_ZeroPoint;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_ResetMinVal;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_ResetMaxVal;
        [FUNCTION_BLOCK()]
        public TON TON_Timeout;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_MinMax;
        public bool xReadMinMaxtmp;
        /// <summary>
        /// 0 idle; 10 and 11 command handshake; 20 to 22 claim, transfer and release of the PDI
        /// channel.
        /// </summary>
        public short iState;
        public uint dwMinVal;
        public uint dwMaxVal;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_Adjust;
        public bool xAdjusttmp;
        /// <summary>
        /// 1 min/max read, 2 extended float read, 3 adjust write.
        /// </summary>
        public short iIndex;
        /// <summary>
        /// Bit pattern of rAdjustVal as sent to the module.
        /// </summary>
        public uint dwAdjust;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_Float;
        public bool xFloattmp;
        public bool xTonStart;
        public bool xTimeout;
        public short _T_AXL_SGI_Control_1_00;
        public bool __temp_1;
        public bool __temp_2;
        public bool __temp_3;
        public bool __temp_4;
        public bool __temp_5;
        public bool __temp_6;
        public bool __temp_7 = false;
        public bool __temp_8;
        public bool __temp_9 = false;
        public bool __temp_10 = false;
        public bool __temp_11 = false;
        public bool __temp_12 = false;
        public bool __temp_13 = false;
        public bool __temp_14 = false;
        public bool __temp_15;
        public bool __temp_16;
        public bool __temp_17 = false;
        public bool __temp_18 = false;
        public bool __temp_19;
        public bool __temp_20;
        public float __temp_21 = 0f;
        public bool __temp_22 = false;
        public bool __temp_23 = false;
        public void rctor() {
        }
    }
}
