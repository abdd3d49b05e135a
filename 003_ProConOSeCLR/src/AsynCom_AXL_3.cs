using System;
using System.Iec61131Lib;
using ProConOS_eCLR;
using fb_pdi_read;
using fb_pdi_write;

namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK()]
    public class AsynCom_AXL_3
    {
        // Module inputs
        public UInt16 wSlot;
        public Byte bSubslot;

        // Module outputs
        public UInt32 dwDiagCodeConnect;
        public UInt32 dwDiagCodeRead;
        public UInt32 dwDiagCodeWrite;

        // VAR_IN_OUT
        public unsafe ASYN_UDT_COM* udtAsynCom;

        // VAR
        public UInt32 tInternalTimeout_Int;
        [FUNCTION_BLOCK()]
        public PDI_READ PDI_READ_1;
        [FUNCTION_BLOCK()]
        public PDI_WRITE PDI_WRITE_1;
        [FUNCTION_BLOCK()]
        public TON TON_InternalTimeout;
        [FUNCTION_BLOCK()]
        public TON TON_ErrorPerMinute;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_xActivate;
        [FUNCTION_BLOCK()]
        public F_TRIG F_TRIG_xActivate;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_READ;
        [FUNCTION_BLOCK()]
        public R_TRIG R_TRIG_WRITE;
        public Int16 iState;
        public bool xActivate_Req;
        public bool xDeactivate_Req;
        public bool xRead_Req;
        public bool xWrite_Req;
        public bool xWrite_Prio;
        public bool xReadBefore;
        public bool xAutoConfirm_Int;
        public Int16 iMaxRetriesPerMinute_Int;
        public Int16 iErrorCnt;
        public bool xActivateErrorTimer;
        public bool xInternalTimeoutTimer;

        public ASYN_UDT_PDI_WRITE udtPDI_Write;
        public ASYN_UDT_PDI_READ udtPDI_Read;
        public Int16 _T_AsynCom_AXL_3_00;
        public bool __temp_1;
        public bool __temp_2;
        public bool __temp_3;
        public bool __temp_4;
        public bool __temp_5;
        public bool __temp_6;
        public bool __temp_7;
        public bool __temp_8;

        public void __Init()
        {
            this.dwDiagCodeConnect = 0;
            this.dwDiagCodeRead = 0;
            this.dwDiagCodeWrite = 0;
            this.PDI_READ_1.__Init();
            this.PDI_WRITE_1.__Init();
            this.TON_InternalTimeout.__Init();
            this.TON_ErrorPerMinute.__Init();
            this.R_TRIG_xActivate.__Init();
            this.F_TRIG_xActivate.__Init();
            this.R_TRIG_READ.__Init();
            this.R_TRIG_WRITE.__Init();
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
    } // END OF CLASS

} // END OF NAMESPACE
