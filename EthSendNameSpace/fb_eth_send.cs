/*
 * Exposes the records as IEC 61131 function blocks. On each __Process call, the block copies its
 * inputs into the record, along with the address, length and type handle of each ANY in/out
 * buffer. It then calls the record's Process and copies the result flags back to its outputs.
 * Buffer addresses are copied on every call, so Process sees whatever variables are currently
 * bound to the in/out parameters.
 */
using System;
using System.Iec61131Lib;

namespace EthSendNameSpace
{
    [FUNCTION_BLOCK]
    public class ETH_SEND
    {
        [VAR_INPUT("BOOL")]
        public Boolean REQ;

        [VAR_INPUT("INT")]
        public Int16 ETH_PDU_LEN;

        [VAR_OUTPUT("BOOL")]
        public Boolean DONE;

        [VAR_OUTPUT("BOOL")]
        public Boolean ERROR;

        [VAR_IN_OUT("ANY")]
        public Any ADD_ERROR;

        [VAR_IN_OUT("ANY")]
        public Any ETH_PDU_DATA;

        private EthSend CEthSend;

        public ETH_SEND()
        {
            // One record is created per block instance and reused on every cycle, so its fields
            // persist between Process calls.
            CEthSend = new EthSend();
            CEthSend.Done = false;
            CEthSend.Err = false;
        }

        public void __Init()
        {
        }

        public unsafe void __Process()
        {
            CEthSend.Req = this.REQ;
            CEthSend.PduLen = this.ETH_PDU_LEN;
            // Length and type handle travel with the pointer, so the record can check the ANY
            // buffer's size and type.
            CEthSend.Len = this.ADD_ERROR.nLength;
            CEthSend.TyHd = this.ADD_ERROR.pRuntimeTypeHandle;
            CEthSend.EthLen = this.ETH_PDU_DATA.nLength;
            CEthSend.PduTyHd = this.ETH_PDU_DATA.pRuntimeTypeHandle;
            CEthSend.AErr = this.ADD_ERROR.pValue;
            CEthSend.EthPDU = this.ETH_PDU_DATA.pValue;

            CEthSend.Process();

            this.DONE = CEthSend.Done;
            this.ERROR = CEthSend.Err;
        }
    }

    [FUNCTION_BLOCK]
    public class ETH_RECV
    {
        [VAR_INPUT("BOOL")]
        public Boolean EN_R;

        [VAR_INPUT("UINT")]
        public UInt16 ETH_TYPE;

        [VAR_OUTPUT("BOOL")]
        public Boolean NDR;

        [VAR_OUTPUT("BOOL")]
        public Boolean ERROR;

        [VAR_IN_OUT("ANY")]
        public Any ADD_ERROR;

        [VAR_OUTPUT("INT")]
        public Int16 ETH_PDU_LEN;

        [VAR_IN_OUT("ANY")]
        public Any ETH_PDU_DATA;

        private EthRecv CEthRecv;

        public ETH_RECV()
        {
            CEthRecv = new EthRecv();
            CEthRecv.Ndr = false;
            CEthRecv.Err = false;
            // PduLen starts at 0, so ETH_PDU_LEN reads 0 if the first Process call does not set
            // it.
            CEthRecv.PduLen = 0;
        }

        public void __Init()
        {
        }

        public unsafe void __Process()
        {
            CEthRecv.En = this.EN_R;
            CEthRecv.EthType = this.ETH_TYPE;
            CEthRecv.Len = this.ADD_ERROR.nLength;
            CEthRecv.TyHd = this.ADD_ERROR.pRuntimeTypeHandle;
            CEthRecv.EthLen = this.ETH_PDU_DATA.nLength;
            CEthRecv.PduTyHd = this.ETH_PDU_DATA.pRuntimeTypeHandle;
            CEthRecv.AErr = this.ADD_ERROR.pValue;
            CEthRecv.EthPDU = this.ETH_PDU_DATA.pValue;

            CEthRecv.Process();

            this.NDR = CEthRecv.Ndr;
            // In ETH_RECV, ETH_PDU_LEN is an output taken from the record; in ETH_SEND, it is an
            // input.
            this.ETH_PDU_LEN = CEthRecv.PduLen;
            this.ERROR = CEthRecv.Err;
        }
    }
}
