namespace ProConOS_eCLR;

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

	public AXL_SGI_UDT_CONFIG_DIAG udtDiag;

	public unsafe AXL_SGI_UDT_DATA *udtSGI_Data;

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

	public short iState;

	public bool xTonStart;

	public bool xTimeout;

	public short iIndex;

	public float rTmp;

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
		this.diMin = -2147483392;
		this.diMax = 214783392;
	}

	public void __RInit()
	{
	}

	public unsafe void __Process()
	{
	}

	public void rctor()
	{
	}
}
