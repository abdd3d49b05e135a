/*
 * Holds the state of a function block instance: two unsafe pointers to outside storage, a node
 * number, diagnostic codes, request and option flags, record buffers, a state number, counters and
 * nested edge-trigger, timer and record read/write blocks. The class itself has no cyclic logic;
 * __Init resets the node number, diagnostic codes and every nested block.
 */
using System;
using RenbeTo;
using System.Iec61131Lib;

//ST-POU FB: AsynCom_PN_2
namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK]
    public class AsynCom_PN_2
    {
        /// <summary>
        /// Both pointers default to null and nothing shown assigns them, so they must be set before
        /// any dereference.
        /// </summary>
        public unsafe ASYN_UDT_COM* udtAsynCom;
        public unsafe bool* xBusy;
        public uint dwNodeID;
        public uint dwDiagCodeConnect;
        public uint dwDiagCodeRead;
        public uint dwDiagCodeWrite;
        public bool xActivate_Req;
        public bool xDeactivate_Req;
        public ASYN_UDT_WRREC udtWRREC;
        public ASYN_UDT_RDREC udtRDREC;
        public bool xRead_Req;
        public bool xWrite_Req;
        public bool xWrite_Prio;
        public bool xReadBefore;
        public bool xAutoConfirm_Int;
        public bool xEnableErrorMsg_Int;
        public UInt32 tInternalTimeout_Int;
        public short iMaxRetriesPerMinute_Int;
        public short iErrorCnt;
        /// <summary>
        /// R_TRIG and F_TRIG give a one-cycle pulse on the rising or falling edge of their input.
        /// </summary>
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_xActivate;
        [FUNCTION_BLOCK]
        public F_TRIG F_TRIG_xActivate;
        public short iState;
        [FUNCTION_BLOCK]
        public WRREC WRREC_1;
        [FUNCTION_BLOCK]
        public RDREC RDREC_1;
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_READ;
        [FUNCTION_BLOCK]
        public R_TRIG R_TRIG_WRITE;
        /// <summary>
        /// TON is an on-delay timer whose output goes true once its input has stayed true for the
        /// preset time.
        /// </summary>
        [FUNCTION_BLOCK]
        public TON TON_ErrorPerMinute;
        [FUNCTION_BLOCK]
        public TON TON_InternalTimeout;
        public bool xActivateErrorTimer;
        public bool xInternalTimeoutTimer;
        public short _T_AsynCom_PN_2_00;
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

        /// <summary>
        /// Flags, counters, iState, timeout settings and the pointers are not touched here, so
        /// calling __Init again leaves them unchanged.
        /// </summary>
        public void __Init()
        {
            dwNodeID = 0u;
            dwDiagCodeConnect = 0u;
            dwDiagCodeRead = 0u;
            dwDiagCodeWrite = 0u;
            R_TRIG_xActivate.__Init();
            F_TRIG_xActivate.__Init();
            WRREC_1.__Init();
            RDREC_1.__Init();
            R_TRIG_READ.__Init();
            R_TRIG_WRITE.__Init();
            TON_ErrorPerMinute.__Init();
            TON_InternalTimeout.__Init();
        }

        /// <summary>
        /// Empty; calling it changes no field.
        /// </summary>
        public void __RInit()
        {
        }

        /// <summary>
        /// Also empty.
        /// </summary>
        public void rctor()
        {
        }
    }
}
