/*
 * Runs a cyclic state machine that serves acyclic parameter write and read jobs for one module
 * through a structure shared with user blocks via the udtAsynCom pointer. On each call, __Process
 * turns edges of the shared activate and request flags into latched requests and starts one job at
 * a time by copying its address into udtPDI_Write or udtPDI_Read. It then drives PDI_WRITE_1 or
 * PDI_READ_1 while a timeout timer runs, and writes done, error, busy and diagnostic results back
 * into the shared structure. A second timer limits the errors counted per minute and can hold the
 * service in an error state. __Init resets the diagnostic outputs and every nested block.
 */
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
        /// <summary>
        /// Job state: 0 inactive, 10 idle, 20 writing, 21 write finished, 30 reading, 31 read
        /// finished, 90 locked by too many errors; 90 has no case, so only a new activation leaves
        /// it.
        /// </summary>
        public Int16 iState;
        /// <summary>
        /// Set either on a rising edge of xActivate or while xActivate stays high in state 0, so a
        /// structure that is already active at start-up is picked up.
        /// </summary>
        public bool xActivate_Req;
        public bool xDeactivate_Req;
        /// <summary>
        /// Latched on a rising edge of the matching xReq and kept until state 10 takes the job, so
        /// a read requested during a write waits rather than being lost.
        /// </summary>
        public bool xRead_Req;
        public bool xWrite_Req;
        public bool xWrite_Prio;
        public bool xReadBefore;
        public bool xAutoConfirm_Int;
        public Int16 iMaxRetriesPerMinute_Int;
        /// <summary>
        /// Errors since the one-minute window started; reset when TON_ErrorPerMinute expires.
        /// </summary>
        public Int16 iErrorCnt;
        public bool xActivateErrorTimer;
        public bool xInternalTimeoutTimer;

        /// <summary>
        /// Address and result copy for the write job, mirrored into udtDiag at the end of each
        /// cycle.
        /// </summary>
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

        // PDI service of udtAsynCom for the module at wSlot: a user FB waits for xActive and not
        // xOccupied, sets xOccupied, fills udtWrite or udtRead and sets its xReq; the answer is
        // xDone or xError (dwDiagCode = STATUS[1] << 16 | STATUS[2]; a timeout after tTimeout, or
        // 5000 ms, gives 16#00FF << 16 | index); the user then clears xReq, waits for xDone and
        // xError to fall and clears xOccupied. More errors in a minute than
        // iMaxRetriesPerMinute (if set) end the service with xError until it is activated anew.
        public unsafe void __Process()
        {
            this.R_TRIG_xActivate.CLK = this.udtAsynCom->xActivate;
            this.R_TRIG_xActivate.__Process();
            this.xActivate_Req = (this.R_TRIG_xActivate.Q || (this.udtAsynCom->xActivate && (this.iState == 0)));
            this.F_TRIG_xActivate.CLK = this.udtAsynCom->xActivate;
            this.F_TRIG_xActivate.__Process();
            this.xDeactivate_Req = this.F_TRIG_xActivate.Q;
            this.R_TRIG_WRITE.CLK = this.udtAsynCom->udtWrite.xReq;
            this.R_TRIG_WRITE.__Process();
            this.R_TRIG_READ.CLK = this.udtAsynCom->udtRead.xReq;
            this.R_TRIG_READ.__Process();
            this.xWrite_Req = (this.xWrite_Req || this.R_TRIG_WRITE.Q);
            this.xRead_Req = (this.xRead_Req || this.R_TRIG_READ.Q);
            this.xAutoConfirm_Int = this.udtAsynCom->xAutoConfirm;
            this.iMaxRetriesPerMinute_Int = this.udtAsynCom->iMaxRetriesPerMinute;
            this.tInternalTimeout_Int = ((this.udtAsynCom->tTimeout == 0u) ? 5000u : this.udtAsynCom->tTimeout);

            // Activation clears the error count and the lock code and leaves state 90; activation
            // and deactivation cannot both fire in one cycle, because they are opposite edges.
            if (this.xActivate_Req)
            {
                this.iState = 10;
                this.iErrorCnt = 0;
                this.dwDiagCodeConnect = 0u;
            }
            // Dropping pending requests and xOccupied lets a user block claim the service again
            // once it is reactivated.
            if (this.xDeactivate_Req)
            {
                this.iState = 0;
                this.xWrite_Req = false;
                this.xRead_Req = false;
                this.udtAsynCom->xOccupied = false;
            }

            switch (this.iState)
            {
                case 10:
                    // Write is checked first, so when both requests are latched the write runs now
                    // and the read stays latched for the next idle cycle.
                    if (this.xWrite_Req)
                    {
                        this.xWrite_Req = false;
                        this.udtPDI_Write.wSlot = this.wSlot;
                        this.udtPDI_Write.bSubslot = this.bSubslot;
                        this.udtPDI_Write.wIndex = this.udtAsynCom->udtWrite.wIndex;
                        // Only the low 8 bits of the subindex and length survive the byte casts,
                        // for example an iLen of 300 becomes a count of 44.
                        this.udtPDI_Write.bSubIndex = ((byte)(this.udtAsynCom->udtWrite.wSubIndex));
                        this.udtPDI_Write.bDataCNT = ((byte)(this.udtAsynCom->udtWrite.iLen));
                        this.iState = 20;
                    }
                    else if (this.xRead_Req)
                    {
                        this.xRead_Req = false;
                        this.udtPDI_Read.wSlot = this.wSlot;
                        this.udtPDI_Read.bSubslot = this.bSubslot;
                        this.udtPDI_Read.wIndex = this.udtAsynCom->udtRead.wIndex;
                        this.udtPDI_Read.bSubIndex = ((byte)(this.udtAsynCom->udtRead.wSubIndex));
                        this.iState = 30;
                    }
                    break;
                // Waits for the user to drop xReq before clearing xDone and xError, so the result
                // stays visible for at least as long as the request is held.
                case 21:
                    if (!this.udtAsynCom->udtWrite.xReq)
                    {
                        this.udtAsynCom->udtWrite.xDone = false;
                        this.udtAsynCom->udtWrite.xError = false;
                        this.iState = 10;
                    }
                    break;
                case 31:
                    if (!this.udtAsynCom->udtRead.xReq)
                    {
                        this.udtAsynCom->udtRead.xDone = false;
                        this.udtAsynCom->udtRead.xError = false;
                        this.iState = 10;
                    }
                    break;
            }

            // The timer runs only in 20 and 30, and every job passes through 21 or 31, where it is
            // off for at least one cycle, so each job starts with a fresh timeout.
            this.xInternalTimeoutTimer = ((this.iState == 20) || (this.iState == 30));
            this.TON_InternalTimeout.IN = this.xInternalTimeoutTimer;
            this.TON_InternalTimeout.PT = this.tInternalTimeout_Int;
            this.TON_InternalTimeout.__Process();

            // REQ is held as a level for the whole job and is dropped in the same cycle the
            // timeout expires, so the PDI block sees a falling request on both finish and timeout.
            this.PDI_WRITE_1.REQ = ((this.iState == 20) && !this.TON_InternalTimeout.Q);
            this.PDI_WRITE_1.SLOT = this.udtPDI_Write.wSlot;
            this.PDI_WRITE_1.SUBSLOT = this.udtPDI_Write.bSubslot;
            this.PDI_WRITE_1.INDEX = this.udtPDI_Write.wIndex;
            this.PDI_WRITE_1.SUBINDEX = this.udtPDI_Write.bSubIndex;
            this.PDI_WRITE_1.DATA_CNT = this.udtPDI_Write.bDataCNT;
            // The write block always gets the full 512-byte arrData buffer; DATA_CNT limits how
            // much of it is sent.
            this.PDI_WRITE_1.DATA = new Any(&this.udtAsynCom->udtWrite.arrData, 512u, UIntPtr.Zero);
            this.PDI_WRITE_1.__Process();
            this.udtPDI_Write.xReq = this.PDI_WRITE_1.REQ;
            this.udtPDI_Write.xDone = this.PDI_WRITE_1.DONE;
            this.udtPDI_Write.xError = this.PDI_WRITE_1.ERROR;
            this.udtPDI_Write.arrStatus = this.PDI_WRITE_1.STATUS;

            this.PDI_READ_1.REQ = ((this.iState == 30) && !this.TON_InternalTimeout.Q);
            this.PDI_READ_1.SLOT = this.udtPDI_Read.wSlot;
            this.PDI_READ_1.SUBSLOT = this.udtPDI_Read.bSubslot;
            this.PDI_READ_1.INDEX = this.udtPDI_Read.wIndex;
            this.PDI_READ_1.SUBINDEX = this.udtPDI_Read.bSubIndex;
            // A positive iMlen limits the read buffer, for example 20 gives 20 bytes; zero or
            // negative gives the full 512 bytes.
            this.PDI_READ_1.DATA = new Any(&this.udtAsynCom->udtRead.arrData, ((this.udtAsynCom->udtRead.iMlen > 0) ? ((uint)(this.udtAsynCom->udtRead.iMlen)) : 512u), UIntPtr.Zero);
            this.PDI_READ_1.__Process();
            this.udtPDI_Read.xReq = this.PDI_READ_1.REQ;
            this.udtPDI_Read.xNDR = this.PDI_READ_1.NDR;
            this.udtPDI_Read.xError = this.PDI_READ_1.ERROR;
            this.udtPDI_Read.bDataCNT = this.PDI_READ_1.DATA_CNT;
            this.udtPDI_Read.arrStatus = this.PDI_READ_1.STATUS;

            if (this.iState == 20)
            {
                // Timeout is tested before the block's own error, so a cycle with both reports the
                // timeout code.
                if (this.TON_InternalTimeout.Q || this.PDI_WRITE_1.ERROR)
                {
                    // The timeout code puts 16#00FF in the high word and the index in the low
                    // word, for example index 16#0010 gives 16#00FF0010.
                    this.udtAsynCom->udtWrite.dwDiagCodeWrite = (this.TON_InternalTimeout.Q ? (0x00FF0000u | this.udtPDI_Write.wIndex) : this.__DiagCode(ref this.udtPDI_Write.arrStatus));
                    this.udtAsynCom->udtWrite.xError = true;
                    this.iErrorCnt = ((short)(this.iErrorCnt + 1));
                    this.iState = 21;
                }
                else if (this.PDI_WRITE_1.DONE)
                {
                    this.udtAsynCom->udtWrite.dwDiagCodeWrite = 0u;
                    this.udtAsynCom->udtWrite.xDone = true;
                    this.iState = 21;
                }
            }
            if (this.iState == 30)
            {
                if (this.TON_InternalTimeout.Q || this.PDI_READ_1.ERROR)
                {
                    this.udtAsynCom->udtRead.dwDiagCodeRead = (this.TON_InternalTimeout.Q ? (0x00FF0000u | this.udtPDI_Read.wIndex) : this.__DiagCode(ref this.udtPDI_Read.arrStatus));
                    this.udtAsynCom->udtRead.xError = true;
                    this.iErrorCnt = ((short)(this.iErrorCnt + 1));
                    this.iState = 31;
                }
                else if (this.PDI_READ_1.NDR)
                {
                    this.udtAsynCom->udtRead.dwDiagCodeRead = 0u;
                    // The byte count from the read block is returned as iLen alongside xDone.
                    this.udtAsynCom->udtRead.iLen = ((short)(this.PDI_READ_1.DATA_CNT));
                    this.udtAsynCom->udtRead.xDone = true;
                    this.iState = 31;
                }
            }

            // The minute is counted from the first error; on expiry the count is zeroed, IN goes
            // false on the next cycle and the timer resets until the next error.
            this.xActivateErrorTimer = (this.iErrorCnt > 0);
            this.TON_ErrorPerMinute.IN = this.xActivateErrorTimer;
            this.TON_ErrorPerMinute.PT = 60000u;
            this.TON_ErrorPerMinute.__Process();
            if (this.TON_ErrorPerMinute.Q)
            {
                this.iErrorCnt = 0;
            }
            // With iMaxRetriesPerMinute 3, the fourth error inside one window locks the service;
            // zero or negative disables the limit.
            if ((this.iMaxRetriesPerMinute_Int > 0) && (this.iErrorCnt > this.iMaxRetriesPerMinute_Int) && (this.iState != 0))
            {
                // An error has just moved the state to 21 or 31, so the code from that same job
                // becomes the lock code.
                this.dwDiagCodeConnect = ((this.iState == 21) ? this.udtAsynCom->udtWrite.dwDiagCodeWrite : this.udtAsynCom->udtRead.dwDiagCodeRead);
                this.iState = 90;
            }

            // xActive is true in states 10, 20, 21, 30 and 31, and false in 0 and 90.
            this.udtAsynCom->xActive = ((this.iState >= 10) && (this.iState < 90));
            this.udtAsynCom->xError = (this.iState == 90);
            this.udtAsynCom->dwDiagCodeConnect = this.dwDiagCodeConnect;
            this.udtAsynCom->udtConnect.xError = this.udtAsynCom->xError;
            this.udtAsynCom->udtConnect.dwDiagCodeConnect = this.dwDiagCodeConnect;
            this.udtAsynCom->udtWrite.xBusy = (this.iState == 20);
            this.udtAsynCom->udtRead.xBusy = (this.iState == 30);
            this.udtAsynCom->udtDiag.udtPDI_Write = this.udtPDI_Write;
            this.udtAsynCom->udtDiag.udtPDI_Read = this.udtPDI_Read;
            this.udtAsynCom->iState = this.iState;
            this.dwDiagCodeRead = this.udtAsynCom->udtRead.dwDiagCodeRead;
            this.dwDiagCodeWrite = this.udtAsynCom->udtWrite.dwDiagCodeWrite;
        }

        /// <summary>
        /// Pins the status array and packs its first word into the high half and its second into
        /// the low half, for example 16#C000 and 16#0042 give 16#C0000042.
        /// </summary>
        private unsafe uint __DiagCode(ref ASYN_ARR_STATUS_W_1_2 arrStatus)
        {
            fixed (ushort* status = &arrStatus.Anchor)
            {
                return ((((uint)(status[0])) << 16) | status[1]);
            }
        }

        public void rctor()
        {
        }
    } // END OF CLASS

} // END OF NAMESPACE
