using System.Iec61131Lib;

namespace ProConOS_eCLR {
    [FUNCTION_BLOCK()]
    public class AXL_SGI_Control_1 {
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
        public unsafe void __Process(__CSS __css) {
        }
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
        public bool xActive;
        public bool xDone;
        public bool xError;
        public float rMinValue;
        public float rMaxValue;
        public float rExtendedFloat;
        public AXL_SGI_UDT_DIAG udtDiag;
        public unsafe AXL_SGI_UDT_DATA* udtSGI_Data;
        public unsafe ASYN_UDT_COM* udtAsynCom;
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
        public short iState;
        public uint dwMinVal;
        public uint dwMaxVal;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_Adjust;
        public bool xAdjusttmp;
        public short iIndex;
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
