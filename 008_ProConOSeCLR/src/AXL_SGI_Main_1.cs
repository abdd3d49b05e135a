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
    	public 	AXL_SGI_ARR_WORD_0_5	arrInputPD;
    	//VAR_OUTPUT 
    	public 	bool	xActive;
    	public 	bool	xActiveCh1;
    	public 	bool	xActiveCh2;
    	public 	bool	xError;
    	public 	AXL_SGI_UDT_DIAG	udtDiag;
    	public 	AXL_SGI_ARR_WORD_0_5	arrOutputPD;
    	public unsafe AXL_SGI_UDT_DATA*	udtSGI_Data;
    	//unsafe VARX_FB_INOUT 
    	public unsafe ASYN_UDT_COM*	udtAsynCom;
    	//VAR 
    	public 	bool	xTimeout;
    	public 	bool	xTonStart;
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

        public unsafe void __Process(__CSS __css)
        {
        }
        public void rctor()
        {

        }
    }
}
