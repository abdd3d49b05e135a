/*
 * Validates a set of numbered configuration parameters, writes each one to a module object over
 * the shared asynchronous record behind udtAsynCom, reads each back to compare it, and then copies
 * the set into the iChannel entry of udtSGI_Data. __Process is a state machine that is called once
 * per cycle. iState and iIndex persist between calls, so each transfer spans several calls: states
 * 10–12 write the parameter at iIndex and states 20–22 read it back. __Check, __Size and __Value
 * map one parameter number to its range check, its byte length and its integer image, so the same
 * numbering drives validation, encoding and comparison. __Init must run first to set xReady, the
 * default iFilter and the diMin/diMax limits.
 */
namespace ProConOS_eCLR;

using System;
using System.Iec61131Lib;

[FUNCTION_BLOCK]
public class AXL_SGI_Config_3
{
	public bool xExecute;

	public short iChannel;

	public ushort uiNominalLoad;

	public ushort uiCharacteristic;

	public short iFilter;

	public short iMeanValue;

	public uint udiConversionTime;

	public float rZeroPointRange;

	public float rRestRange;

	public short iSwitchingBehaviour;

	public int diUpper;

	public int diLower;

	public short iControlContact;

	public bool xDone;

	public bool xReady;

	public bool xError;

	public bool xConfigValid;

	/// <summary>
	/// arrPara is addressed as arrPara[number - 1]. wDiagCode and wAddDiagCode hold the overall
	/// result, and iState mirrors the state machine after every call.
	/// </summary>
	public AXL_SGI_UDT_CONFIG_DIAG udtDiag;

	/// <summary>
	/// Only __Done writes through this pointer, into the arrChannel entry selected by iChannel.
	/// </summary>
	public unsafe AXL_SGI_UDT_DATA *udtSGI_Data;

	/// <summary>
	/// This pointer is dereferenced on every call, including the idle state, so it must be set
	/// before __Process runs.
	/// </summary>
	public unsafe ASYN_UDT_COM *udtAsynCom;

	[FUNCTION_BLOCK]
	public TON TON_Timeout;

	[FUNCTION_BLOCK]
	public REAL_TO_BUF REAL_TO_BUF_1;

	[FUNCTION_BLOCK]
	public BUF_TO_REAL BUF_TO_REAL_1;

	public uint dwConversionTimeCh2;

	public int diOffset;

	public int diOffset2;

	public uint dwUpCh2;

	public uint dwDownCh2;

	public bool xReadyUp;

	public bool xReadyDown;

	public bool xDoneRealToBuf;

	public bool xReqRealToBuf;

	public bool xReqBufToReal;

	public bool xErrorBufToReal;

	public uint dwConversionTime;

	public bool xDoneBuf;

	/// <summary>
	/// 0 is idle, 10–12 write, 20–22 read back, 30 is done and 90 is error.
	/// </summary>
	public short iState;

	public bool xTonStart;

	public bool xTimeout;

	public short iIndex;

	public float rTmp;

	/// <summary>
	/// Holds the float sent for parameter 6 or 7, so that state 21 compares the read-back against
	/// exactly that value.
	/// </summary>
	public float rBufferSRC;

	public int diMin;

	public int diMax;

	public uint dwUp;

	public uint dwDown;

	public short _T_AXL_SGI_Config_3_00;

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

	public ushort __temp_16;

	public ushort __temp_17;

	public ushort __temp_18;

	public ushort __temp_19;

	public bool __temp_20;

	public bool __temp_21;

	public ushort __temp_22;

	public ushort __temp_23;

	public ushort __temp_24;

	public ushort __temp_25;

	public bool __temp_26;

	public bool __temp_27;

	public bool __temp_28;

	public bool __temp_29;

	public bool __temp_30;

	public bool __temp_31;

	public bool __temp_32;

	public bool __temp_33;

	public bool __temp_34;

	public bool __temp_35;

	public bool __temp_36;

	public bool __temp_37;

	public bool __temp_38;

	public bool __temp_39;

	public bool __temp_40;

	public bool __temp_41;

	public bool __temp_42;

	public bool __temp_43;

	public bool __temp_44;

	public bool __temp_45;

	public bool __temp_46;

	public bool __temp_47;

	public bool __temp_48;

	public bool __temp_49;

	public bool __temp_50;

	public bool __temp_51;

	public bool __temp_52;

	public bool __temp_53;

	public bool __temp_54;

	public bool __temp_55;

	public bool __temp_56;

	public bool __temp_57;

	public bool __temp_58;

	public bool __temp_59;

	public bool __temp_60;

	public bool __temp_61;

	public bool __temp_62;

	public bool __temp_63;

	public bool __temp_64;

	public bool __temp_65;

	public bool __temp_66;

	public bool __temp_67;

	public bool __temp_68;

	public bool __temp_69;

	public bool __temp_70;

	public bool __temp_71;

	public bool __temp_72;

	public void __Init()
	{
		this.iFilter = 1;
		this.xReady = true;
		this.TON_Timeout.__Init();
		this.REAL_TO_BUF_1.__Init();
		this.BUF_TO_REAL_1.__Init();
		// If __Init is skipped, both limits stay 0. Parameter 10 would then need diUpper = 0 and
		// diLower < 0, while parameter 11 would need diLower = 0, so no pair could pass both
		// checks.
		this.diMin = -2147483392;
		this.diMax = 2147483392;
	}

	public void __RInit()
	{
	}

	// On xExecute: checks the 11 parameters (udtDiag.arrPara[i].xValid); with one invalid it ends in
	// xError without bus traffic. Else it writes each parameter to PDI object 16#0080 + iChannel,
	// subindex i, reads it back (xWrite, xValid), copies the set into udtSGI_Data and ends in xDone
	// with xConfigValid. Outputs hold until xExecute falls. wDiagCode: 16#C001 invalid channel,
	// 16#C002 timeout (10 s), 16#C004 PDI error (wAddDiagCode = STATUS[1]), 16#C010 invalid
	// parameter (wAddDiagCode = the first one), 16#C011 read back differs; 16#8000 done.
	public unsafe void __Process()
	{
		// Pins arrPara so its address can be handed to __PdiError and __Done.
		fixed (AXL_SGI_UDT_PARADIAG* arrPara = &this.udtDiag.arrPara.Anchor)
		{
			byte* arrWrite = &this.udtAsynCom->udtWrite.arrData.Anchor;
			byte* arrRead = &this.udtAsynCom->udtRead.arrData.Anchor;
			switch (this.iState)
			{
				case 0:
					// Re-asserted on every idle call, so xReady rises one call after state 30 or
					// 90 returns to 0.
					this.xReady = true;
					if (this.xExecute)
					{
						this.xReady = false;
						this.xConfigValid = false;
						this.udtDiag.wDiagCode = ((ushort)(0));
						this.udtDiag.wAddDiagCode = ((ushort)(0));
						// The loop runs from high to low, so the lowest invalid number is written
						// last and stays in wAddDiagCode. For example, if parameters 4 and 9 are
						// invalid, wAddDiagCode is 4.
						for (this.iIndex = AXL_SGI_ARR_PARADIAG.UB; this.iIndex >= AXL_SGI_ARR_PARADIAG.LB; this.iIndex--)
						{
							arrPara[this.iIndex - 1].xValid = this.__Check(this.iIndex);
							arrPara[this.iIndex - 1].xWrite = false;
							arrPara[this.iIndex - 1].wDiagCode = ((ushort)(arrPara[this.iIndex - 1].xValid ? 0 : 0xC010));
							if (!arrPara[this.iIndex - 1].xValid)
							{
								this.udtDiag.wDiagCode = ((ushort)(0xC010));
								this.udtDiag.wAddDiagCode = ((ushort)(this.iIndex));
							}
						}
						// This check runs after the parameter loop, so 16#C001 overrides 16#C010.
						// __Done relies on it to index arrChannel.
						if ((this.iChannel < AXL_SGI_ARR_CHANNEL.LB) || (this.iChannel > AXL_SGI_ARR_CHANNEL.UB))
						{
							this.udtDiag.wDiagCode = ((ushort)(0xC001));
							this.udtDiag.wAddDiagCode = ((ushort)(this.iChannel));
						}
						this.xError = (this.udtDiag.wDiagCode != 0);
						this.iIndex = AXL_SGI_ARR_PARADIAG.LB;
						this.iState = ((short)(this.xError ? 90 : 10));
					}
					break;
				case 10:
					// Setting xOccupied before xReq reserves the record for the whole handshake.
					// The step waits while the record is inactive or held elsewhere.
					if (this.udtAsynCom->xActive && !this.udtAsynCom->xOccupied)
					{
						this.udtAsynCom->xOccupied = true;
						// For example, channel 2 gives object 16#82.
						this.udtAsynCom->udtWrite.wIndex = ((ushort)(0x0080 + this.iChannel));
						this.udtAsynCom->udtWrite.wSubIndex = ((ushort)(this.iIndex));
						this.udtAsynCom->udtWrite.iLen = this.__Size(this.iIndex);
						// __Value has no float case, so parameters 6 and 7 are encoded by
						// REAL_TO_BUF instead.
						if ((this.iIndex == 6) || (this.iIndex == 7))
						{
							this.rBufferSRC = ((this.iIndex == 6) ? this.rZeroPointRange : this.rRestRange);
							this.REAL_TO_BUF_1.REQ = true;
							this.REAL_TO_BUF_1.BUF_FORMAT = true;
							this.REAL_TO_BUF_1.BUF_OFFS = 0;
							this.REAL_TO_BUF_1.SRC = this.rBufferSRC;
							this.REAL_TO_BUF_1.BUFFER = new Any(arrWrite, 512u, UIntPtr.Zero);
							this.REAL_TO_BUF_1.__Process();
							this.xDoneRealToBuf = this.REAL_TO_BUF_1.DONE;
							this.REAL_TO_BUF_1.REQ = false;
						}
						else
						{
							this.dwUp = this.__Value(this.iIndex);
							// Bytes go out most significant first. With iLen 2 and 16#1234,
							// arrWrite[0] is 16#12 and arrWrite[1] is 16#34; a 4-byte diLower of
							// -5 goes out as FF FF FF FB.
							for (int i = 0; i < this.udtAsynCom->udtWrite.iLen; i++)
							{
								arrWrite[i] = ((byte)(this.dwUp >> (8 * (this.udtAsynCom->udtWrite.iLen - 1 - i))));
							}
						}
						this.udtAsynCom->udtWrite.xReq = true;
						this.iState = 11;
					}
					break;
				case 11:
					// On error, __PdiError sets xError, and state 12 then routes to 90.
					if (this.udtAsynCom->udtWrite.xDone || this.udtAsynCom->udtWrite.xError)
					{
						arrPara[this.iIndex - 1].xWrite = this.udtAsynCom->udtWrite.xDone;
						if (this.udtAsynCom->udtWrite.xError)
						{
							this.__PdiError(&arrPara[this.iIndex - 1], this.udtAsynCom->udtWrite.dwDiagCodeWrite);
						}
						this.udtAsynCom->udtWrite.xReq = false;
						this.iState = 12;
					}
					break;
				case 12:
					// xOccupied is released only after both result flags have fallen, so the next
					// request does not see this one's stale result.
					if (!this.udtAsynCom->udtWrite.xDone && !this.udtAsynCom->udtWrite.xError)
					{
						this.udtAsynCom->xOccupied = false;
						this.iState = ((short)(this.xError ? 90 : 20));
					}
					break;
				case 20:
					if (this.udtAsynCom->xActive && !this.udtAsynCom->xOccupied)
					{
						this.udtAsynCom->xOccupied = true;
						this.udtAsynCom->udtRead.wIndex = ((ushort)(0x0080 + this.iChannel));
						this.udtAsynCom->udtRead.wSubIndex = ((ushort)(this.iIndex));
						this.udtAsynCom->udtRead.iMlen = this.__Size(this.iIndex);
						this.udtAsynCom->udtRead.xReq = true;
						this.iState = 21;
					}
					break;
				case 21:
					if (this.udtAsynCom->udtRead.xDone)
					{
						if ((this.iIndex == 6) || (this.iIndex == 7))
						{
							this.BUF_TO_REAL_1.REQ = true;
							this.BUF_TO_REAL_1.BUF_FORMAT = true;
							this.BUF_TO_REAL_1.BUF_OFFS = 0;
							this.BUF_TO_REAL_1.BUFFER = new Any(arrRead, ((uint)(this.udtAsynCom->udtRead.iLen)), UIntPtr.Zero);
							this.BUF_TO_REAL_1.__Process();
							this.xErrorBufToReal = this.BUF_TO_REAL_1.ERROR;
							this.rTmp = this.BUF_TO_REAL_1.DST;
							this.BUF_TO_REAL_1.REQ = false;
							// Requires an exact float round trip against rBufferSRC.
							arrPara[this.iIndex - 1].xValid = (!this.xErrorBufToReal && (this.rTmp == this.rBufferSRC));
						}
						else
						{
							this.dwDown = 0u;
							// Reverses the write loop, so 16#12 and 16#34 rebuild 16#1234. __Value
							// is then computed again from the current inputs for the comparison.
							for (int i = 0; i < this.udtAsynCom->udtRead.iLen; i++)
							{
								this.dwDown = ((this.dwDown << 8) | arrRead[i]);
							}
							arrPara[this.iIndex - 1].xValid = (this.dwDown == this.__Value(this.iIndex));
						}
						// A mismatch marks only this parameter with 16#C011 and leaves xError
						// clear, so the remaining parameters are still transferred.
						arrPara[this.iIndex - 1].wDiagCode = ((ushort)(arrPara[this.iIndex - 1].xValid ? 0 : 0xC011));
					}
					// A read error does set xError, so state 22 goes to 90 instead of moving to
					// the next parameter.
					if (this.udtAsynCom->udtRead.xError)
					{
						arrPara[this.iIndex - 1].xValid = false;
						this.__PdiError(&arrPara[this.iIndex - 1], this.udtAsynCom->udtRead.dwDiagCodeRead);
					}
					if (this.udtAsynCom->udtRead.xDone || this.udtAsynCom->udtRead.xError)
					{
						this.udtAsynCom->udtRead.xReq = false;
						this.iState = 22;
					}
					break;
				case 22:
					if (!this.udtAsynCom->udtRead.xDone && !this.udtAsynCom->udtRead.xError)
					{
						this.udtAsynCom->xOccupied = false;
						this.iIndex = ((short)(this.iIndex + 1));
						this.iState = ((short)(this.xError ? 90 : ((this.iIndex <= AXL_SGI_ARR_PARADIAG.UB) ? 10 : 30)));
						// __Done runs once, in the same call that reaches state 30.
						if (this.iState == 30)
						{
							this.__Done(arrPara);
						}
					}
					break;
				case 30:
				case 90:
					// A new job starts only when xExecute is true again after falling.
					// xConfigValid and udtDiag keep their values until that next start.
					if (!this.xExecute)
					{
						this.xDone = false;
						this.xError = false;
						this.iState = 0;
					}
					break;
			}

			// IN stays true across the 22→10 hop between parameters, so PT 10000 limits the whole
			// transfer of all parameters, not each one.
			this.xTonStart = ((this.iState >= 10) && (this.iState <= 22));
			this.TON_Timeout.IN = this.xTonStart;
			this.TON_Timeout.PT = 10000u;
			this.TON_Timeout.__Process();
			this.xTimeout = this.TON_Timeout.Q;
			if (this.xTimeout)
			{
				// Only these states have claimed the record. In states 10 and 20, xOccupied may
				// belong to another user and is left alone.
				if ((this.iState == 11) || (this.iState == 12) || (this.iState == 21) || (this.iState == 22))
				{
					this.udtAsynCom->udtWrite.xReq = false;
					this.udtAsynCom->udtRead.xReq = false;
					this.udtAsynCom->xOccupied = false;
				}
				this.xError = true;
				this.udtDiag.wDiagCode = ((ushort)(0xC002));
				this.udtDiag.wAddDiagCode = ((ushort)(this.iIndex));
				this.iState = 90;
			}
			this.udtDiag.iState = this.iState;
		}
	}

	/// <summary>
	/// Numbers other than 1–10 fall through to the diLower check. Both 10 and 11 require diLower
	/// &lt; diUpper, so one inverted pair invalidates both, and 10 is the number reported.
	/// </summary>
	private bool __Check(short iPara)
	{
		switch (iPara)
		{
			case 1: return (this.uiNominalLoad > 0);
			case 2: return (this.uiCharacteristic > 0);
			case 3: return ((this.iFilter >= 0) && (this.iFilter <= 4));
			case 4: return ((this.iMeanValue >= 1) && (this.iMeanValue <= 32));
			case 5: return ((this.udiConversionTime >= 1u) && (this.udiConversionTime <= 1000u));
			case 6: return (this.rZeroPointRange >= 0f);
			case 7: return (this.rRestRange >= 0f);
			case 8: return ((this.iControlContact >= 0) && (this.iControlContact <= 1));
			case 9: return ((this.iSwitchingBehaviour >= 0) && (this.iSwitchingBehaviour <= 3));
			case 10: return ((this.diUpper >= this.diMin) && (this.diUpper <= this.diMax) && (this.diLower < this.diUpper));
			default: return ((this.diLower >= this.diMin) && (this.diLower <= this.diMax) && (this.diLower < this.diUpper));
		}
	}

	/// <summary>
	/// Used as both the write length and the read length. For example, parameter 3 gives 2 bytes
	/// and parameter 11 gives 4.
	/// </summary>
	private short __Size(short iPara)
	{
		return ((short)((((iPara >= 5) && (iPara <= 7)) || (iPara >= 10)) ? 4 : 2));
	}

	/// <summary>
	/// Signed 16-bit inputs pass through ushort, and diUpper and diLower are reinterpreted as uint.
	/// Parameters 6 and 7 reach the default case but are never routed here.
	/// </summary>
	private uint __Value(short iPara)
	{
		switch (iPara)
		{
			case 1: return this.uiNominalLoad;
			case 2: return this.uiCharacteristic;
			case 3: return ((ushort)(this.iFilter));
			case 4: return ((ushort)(this.iMeanValue));
			case 5: return this.udiConversionTime;
			case 8: return ((ushort)(this.iControlContact));
			case 9: return ((ushort)(this.iSwitchingBehaviour));
			case 10: return ((uint)(this.diUpper));
			default: return ((uint)(this.diLower));
		}
	}

	/// <summary>
	/// Keeps the upper 16 bits, so 16#12340000 gives wAddDiagCode 16#1234.
	/// </summary>
	private unsafe void __PdiError(AXL_SGI_UDT_PARADIAG* udtPara, uint dwDiagCode)
	{
		udtPara->wDiagCode = ((ushort)(0xC004));
		this.xError = true;
		this.udtDiag.wDiagCode = ((ushort)(0xC004));
		this.udtDiag.wAddDiagCode = ((ushort)(dwDiagCode >> 16));
	}

	/// <summary>
	/// Copies every input even when a read-back differed. xConfigValid is the AND of all xValid
	/// flags, giving 16#8000 when they all match and 16#C011 otherwise. The loop leaves iIndex past
	/// UB.
	/// </summary>
	private unsafe void __Done(AXL_SGI_UDT_PARADIAG* arrPara)
	{
		AXL_SGI_UDT_CONFIG_DATA* udtConfData = &(&this.udtSGI_Data->arrChannel.Anchor)[this.iChannel - AXL_SGI_ARR_CHANNEL.LB].udtConfData;
		udtConfData->uiNominalLoad = this.uiNominalLoad;
		udtConfData->uiCharacteristic = this.uiCharacteristic;
		udtConfData->iFilter = this.iFilter;
		udtConfData->iMeanValue = this.iMeanValue;
		udtConfData->udiConversionTime = this.udiConversionTime;
		udtConfData->rZeroPointRange = this.rZeroPointRange;
		udtConfData->rRestRange = this.rRestRange;
		udtConfData->iControlContact = this.iControlContact;
		udtConfData->iSwitchingBehaviour = this.iSwitchingBehaviour;
		udtConfData->diUpper = this.diUpper;
		udtConfData->diLower = this.diLower;
		this.xConfigValid = true;
		for (this.iIndex = AXL_SGI_ARR_PARADIAG.LB; this.iIndex <= AXL_SGI_ARR_PARADIAG.UB; this.iIndex++)
		{
			this.xConfigValid = (this.xConfigValid && arrPara[this.iIndex - 1].xValid);
		}
		this.xDone = true;
		this.udtDiag.wDiagCode = ((ushort)(this.xConfigValid ? 0x8000 : 0xC011));
	}

	public void rctor()
	{
	}
}
