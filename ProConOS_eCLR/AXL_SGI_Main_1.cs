/*
 * Runs one axial scale module with two channels as a cyclic function block. Each __Process call
 * advances a persistent state machine in iState, driven by xActivate and the module's
 * acknowledgement bits, with TON_Timeout limiting the wait. It then packs the requested bits into
 * the first output word and unpacks the six input words into udtSGI_Data. Each channel value
 * passes byte by byte through __css.IAXL_SGI_IEEE754_1. __Init initialises the embedded timer.
 */
using System.Iec61131Lib;
#pragma warning disable 414, 162


namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK]
    public class AXL_SGI_Main_1 
    {
        //VAR_INPUT 
    	public 	bool	xActivate;
    	public 	bool	xActivateCh1;
    	public 	bool	xSet4WireCh1;
    	public 	bool	xActivateCh2;
    	public 	bool	xSet4WireCh2;
    	/// <summary>
    	/// Word 0 holds status bits, words 1 and 2 hold channel 1's value (high word first), words
    	/// 3 and 4 hold channel 2's value, and word 5 holds the module's error word.
    	/// </summary>
    	public 	AXL_SGI_ARR_WORD_0_5	arrInputPD;
    	//VAR_OUTPUT 
    	public 	bool	xActive;
    	public 	bool	xActiveCh1;
    	public 	bool	xActiveCh2;
    	public 	bool	xError;
    	public 	AXL_SGI_UDT_DIAG	udtDiag;
    	/// <summary>
    	/// Only element 0 is written by __Process.
    	/// </summary>
    	public 	AXL_SGI_ARR_WORD_0_5	arrOutputPD;
    	/// <summary>
    	/// Must point to valid data before __Process, because its first statement takes the address
    	/// of the channel array through it.
    	/// </summary>
    	public unsafe AXL_SGI_UDT_DATA*	udtSGI_Data;
    	//unsafe VARX_FB_INOUT 
    	public unsafe ASYN_UDT_COM*	udtAsynCom;
    	//VAR 
    	public 	bool	xTimeout;
    	public 	bool	xTonStart;
    	/// <summary>
    	/// 0 inactive, 10 waiting for acknowledgement, 20 active, 90 timed out. State 90 is left
    	/// only when xActivate goes false, which resets to 0.
    	/// </summary>
    	public	 short iState;
    	public	 short iIndex;
    	public 	byte	bWireCh1;
    	public 	byte	bWireCh2;
    	public 	AXL_SGI_ARR_WORD_0_5	arrInputPD_tmp;
    	public 	AXL_SGI_ARR_WORD_0_5	arrOutputPD_tmp;
    	public 	 uint dwValueCh1;
    	public 	 uint dwValueCh2;
    	public 	 ushort wErrortmp;
    	public 	bool	xErrorCh1;
    	public 	bool	xErrorCh2;
    	//END_VAR 
    	//VAR_INST 
    	[FUNCTION_BLOCK]
    	public TON	TON_Timeout;
    
        public short	_T_AXL_SGI_Main_1_00;
        public bool __temp_1;
        public bool __temp_2;
        public bool __temp_3;
        public bool __temp_4;
        public bool __temp_5;
        public bool __temp_6;
        public bool __temp_7;
        public bool __temp_8;
        public bool __temp_9;
        public bool __temp_10;
        public bool __temp_11;
        public bool __temp_12;
        public bool __temp_13;
        public bool __temp_14;
        public bool __temp_15;
        public bool __temp_16;
        public bool __temp_17;
        public bool __temp_18;
        public bool __temp_19;
        public bool __temp_20;
        public bool __temp_21;
        public bool __temp_22;
        public bool __temp_23;
        public bool __temp_24;
        public bool __temp_25;
        public bool __temp_26;
        public bool __temp_27;
        public bool __temp_28;
        public bool __temp_29;
        public bool __temp_30;
        public bool __temp_31;
        public bool __temp_32;
        public bool __temp_33;
        public bool __temp_34;

        public void __Init()
        {
            this.TON_Timeout.__Init();
        }

        public void __RInit()
        {
        }

        // Activation (in-word bits 0/1 follow the requested channels within 5 s), the out word
        // from the inputs and each channel's udtControl, then every cycle the in words into
        // udtSGI_Data. udtDiag.wDiagCode: 16#0000 inactive, 16#8000 active, 16#C002 activation
        // timeout, 16#C003 channel error (wAddDiagCode the module's error word).
        public unsafe void __Process(__CSS __css)
        {
            AXL_SGI_UDT_CHANNEL* arrChannel = &this.udtSGI_Data->arrChannel.Anchor;

            // xTonStart is updated after the state machine, so the timer sees the state from the
            // previous call. The 5000 ms count starts on the call after iState first becomes 10.
            this.TON_Timeout.IN = this.xTonStart;
            this.TON_Timeout.PT = 5000u;
            this.TON_Timeout.__Process();
            this.xTimeout = this.TON_Timeout.Q;

            fixed (ushort* arrIn = &this.arrInputPD.Anchor, arrOut = &this.arrOutputPD.Anchor)
            {
                if (!this.xActivate)
                {
                    this.iState = 0;
                }
                else if (this.iState == 0)
                {
                    this.iState = 10;
                }
                else if (this.iState == 10)
                {
                    // Both acknowledgement bits must equal the requests. The check runs only in
                    // state 10, so later request changes do not return the block to waiting.
                    if ((BitUtilities.GetBit(0, arrIn[0]) == this.xActivateCh1) && (BitUtilities.GetBit(1, arrIn[0]) == this.xActivateCh2))
                    {
                        this.iState = 20;
                    }
                    else if (this.xTimeout)
                    {
                        this.iState = 90;
                    }
                }
                this.xTonStart = (this.iState == 10);

                // Bits 0 to 3 hold the activate and 4-wire requests. Channel n's six control bits
                // start at 4 + 6(n - 1), so channel 1 uses bits 4 to 9 and channel 2 uses bits 10
                // to 15. Outside state 0 the word is rebuilt every call, and in state 0 it is
                // written as zero.
                ushort wOut = 0;
                if (this.iState != 0)
                {
                    BitUtilities.SetBit(this.xActivateCh1, 0, ref wOut);
                    BitUtilities.SetBit(this.xActivateCh2, 1, ref wOut);
                    BitUtilities.SetBit(this.xSet4WireCh1, 2, ref wOut);
                    BitUtilities.SetBit(this.xSet4WireCh2, 3, ref wOut);
                    for (this.iIndex = AXL_SGI_ARR_CHANNEL.LB; this.iIndex <= AXL_SGI_ARR_CHANNEL.UB; this.iIndex++)
                    {
                        AXL_SGI_UDT_CONTROL* udtControl = &arrChannel[this.iIndex - 1].udtControl;
                        byte bShift = ((byte)(4 + 6 * (this.iIndex - 1)));
                        BitUtilities.SetBit(udtControl->xTara, bShift, ref wOut);
                        BitUtilities.SetBit(udtControl->xResetTara, ((byte)(bShift + 1)), ref wOut);
                        BitUtilities.SetBit(udtControl->xSetZeroPoint, ((byte)(bShift + 2)), ref wOut);
                        BitUtilities.SetBit(udtControl->xSwitch, ((byte)(bShift + 3)), ref wOut);
                        BitUtilities.SetBit(udtControl->xResetMinVal, ((byte)(bShift + 4)), ref wOut);
                        BitUtilities.SetBit(udtControl->xResetMaxVal, ((byte)(bShift + 5)), ref wOut);
                    }
                }
                arrOut[0] = wOut;

                // Outside state 20 the status word is treated as zero, so every flag read from it
                // is false. The error word and the value words are still copied straight from
                // arrIn.
                ushort wIn = ((this.iState == 20) ? arrIn[0] : ((ushort)(0)));
                this.xActiveCh1 = BitUtilities.GetBit(0, wIn);
                this.xActiveCh2 = BitUtilities.GetBit(1, wIn);
                this.xErrorCh1 = BitUtilities.GetBit(2, wIn);
                this.xErrorCh2 = BitUtilities.GetBit(3, wIn);
                this.wErrortmp = arrIn[5];
                this.dwValueCh1 = ((((uint)(arrIn[1])) << 16) | arrIn[2]);
                this.dwValueCh2 = ((((uint)(arrIn[3])) << 16) | arrIn[4]);
                for (this.iIndex = AXL_SGI_ARR_CHANNEL.LB; this.iIndex <= AXL_SGI_ARR_CHANNEL.UB; this.iIndex++)
                {
                    AXL_SGI_UDT_CHANNEL* udtChannel = &arrChannel[this.iIndex - 1];
                    // Status bits 2 and 3 are the channel error flags. Channel n's four value and
                    // done bits start at 4 + 4(n - 1), giving bits 4 to 7 for channel 1 and bits 8
                    // to 11 for channel 2.
                    byte bShift = ((byte)(4 * (this.iIndex - 1)));
                    uint dwValue = ((this.iIndex == 1) ? this.dwValueCh1 : this.dwValueCh2);
                    udtChannel->xActive = BitUtilities.GetBit(((byte)(this.iIndex - 1)), wIn);
                    udtChannel->udtValues.xZeroPoint = BitUtilities.GetBit(((byte)(4 + bShift)), wIn);
                    udtChannel->udtValues.xStandstill = BitUtilities.GetBit(((byte)(5 + bShift)), wIn);
                    udtChannel->udtValues.xNettoValue = BitUtilities.GetBit(((byte)(6 + bShift)), wIn);
                    udtChannel->udtControl.xDone = BitUtilities.GetBit(((byte)(7 + bShift)), wIn);
                    // Bytes are passed most significant first. For example, arrIn[1] = 16#3F80 and
                    // arrIn[2] = 0 give dwValue 16#3F800000, so bByte1 to bByte4 are 16#3F, 16#80,
                    // 0 and 0.
                    __css.IAXL_SGI_IEEE754_1.bByte1 = BitUtilities.GetByte(3, dwValue);
                    __css.IAXL_SGI_IEEE754_1.bByte2 = BitUtilities.GetByte(2, dwValue);
                    __css.IAXL_SGI_IEEE754_1.bByte3 = BitUtilities.GetByte(1, dwValue);
                    __css.IAXL_SGI_IEEE754_1.bByte4 = BitUtilities.GetByte(0, dwValue);
                    __css.IAXL_SGI_IEEE754_1.__Process();
                    // The converter still runs outside state 20, but its result is replaced by 0.
                    udtChannel->udtValues.rValue = ((this.iState == 20) ? __css.IAXL_SGI_IEEE754_1.rResult : 0f);
                }
            }

            this.xActive = (this.iState == 20);
            this.xError = ((this.iState == 90) || this.xErrorCh1 || this.xErrorCh2);
            this.udtDiag.iState = this.iState;
            // A timeout takes priority over a channel error, which takes priority over active.
            // wAddDiagCode carries the module error word whenever xError is set, including in
            // state 90.
            this.udtDiag.wDiagCode = ((ushort)((this.iState == 90) ? 0xC002 : (this.xError ? 0xC003 : (this.xActive ? 0x8000 : 0x0000))));
            this.udtDiag.wAddDiagCode = ((ushort)(this.xError ? this.wErrortmp : 0));
        }
        public void rctor()
        {

        }
    }
}
