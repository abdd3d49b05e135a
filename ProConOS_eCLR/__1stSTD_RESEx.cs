/*
 * Declares the value-type data blocks of an IEC 61131 resource and binds a few static values to
 * fixed memory slots. Fixed-size arrays are explicit-layout structs whose Size reserves the whole
 * element block while naming only the first element, Anchor. Every struct has ctor and rctor.
 * Composite structs forward each call to their nested members in declaration order, so one call on
 * an outer struct such as EXA_UDT_EXAMPLE reaches every nested array and string, and the leaf
 * versions do nothing. Classes tagged AT_M1 return pointers to static storage, and
 * __DataAreas.ctor gathers those pointers into static fields, which stay null until it runs.
 */
using System.Iec61131Lib;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Eclr;

namespace ProConOS_eCLR
{
    /// <summary>
    /// Size is (UB - LB + 1) elements times the element size, here 512 × 1 byte = 512, so the
    /// struct takes up the whole array while naming only its first element.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct ASYN_ARR_DATA_B_1_512
    {
        /// <summary>
        /// LB and UB are the inclusive bounds of the array as declared, so this array is 1-based,
        /// with indices 1 to 512.
        /// </summary>
        public const int LB = 1, UB = 512;

        /// <summary>
        /// Anchor overlays the first element at offset 0. The other elements have no field of their
        /// own and exist only as the rest of the bytes that Size reserves.
        /// </summary>
        [FieldOffset(0)] public byte Anchor;

        /// <summary>
        /// Empty, because the block holds only plain numbers. Containing structs still call it, so
        /// it has to stay for their ctor to compile.
        /// </summary>
        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }

    /// <summary>
    /// 7 ushort elements × 2 bytes = 14 bytes, indices 1 to 7.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 14)]
    public struct ASYN_ARR_ERR_W_1_7
    {
        public const int LB = 1, UB = 7;

        [FieldOffset(0)] public ushort Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }

    /// <summary>
    /// 2 ushort elements × 2 bytes = 4 bytes, indices 1 to 2. The two word arrays that follow use
    /// the same arithmetic.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct ASYN_ARR_ERR_W_1_2
    {
        public const int LB = 1, UB = 2;

        [FieldOffset(0)] public ushort Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct ASYN_ARR_STATUS_W_1_2
    {
        public const int LB = 1, UB = 2;

        [FieldOffset(0)] public ushort Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct ASYN_ARR_PCP_CMD_W_1_2
    {
        public const int LB = 1, UB = 2;

        [FieldOffset(0)] public ushort Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Holds only scalar fields, so ctor and rctor have nothing to forward. Its field set differs
    /// from ASYN_UDT_WRREC, which has xDone in place of xValid and no iMLEN.
    /// </summary>
    public struct ASYN_UDT_RDREC
    {
        public bool xReq;
        public uint dwID;
        public short iIndex, iMLEN;
        public bool xValid, xError, xBusy;
        public short iLEN;
        public uint dwStatus;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    public struct ASYN_UDT_WRREC
    {
        public bool xReq;
        public uint dwID;
        public short iIndex, iLEN;
        public bool xDone, xBusy, xError;
        public uint dwStatus;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Matches ASYN_UDT_PDI_WRITE field for field, except that xNDR takes the place of xDone. Its
    /// two-word arrStatus is the only member that ctor and rctor reach.
    /// </summary>
    public struct ASYN_UDT_PDI_READ
    {
        public bool xReq;
        public ushort wSlot;
        public byte bSubslot;
        public ushort wIndex;
        public byte bSubIndex, bDataCNT;
        public bool xNDR, xError;
        public ASYN_ARR_STATUS_W_1_2 arrStatus;

        public void ctor()
        {
            {
                this.arrStatus.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrStatus.rctor();
            }
        }
    }
    public struct ASYN_UDT_PDI_WRITE
    {
        public bool xReq;
        public ushort wSlot;
        public byte bSubslot;
        public ushort wIndex;
        public byte bSubIndex, bDataCNT;
        public bool xDone, xError;
        public ASYN_ARR_STATUS_W_1_2 arrStatus;

        public void ctor()
        {
            {
                this.arrStatus.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrStatus.rctor();
            }
        }
    }
    /// <summary>
    /// ctor and rctor forward first to the 7-word error array and then to the IecString80 partner
    /// string. This is the only nested string in the asynchronous blocks.
    /// </summary>
    public struct ASYN_UDT_PCP_CONNECT
    {
        public bool xEN_C, xValid;
        public short iID;
        public bool xError;
        public ASYN_ARR_ERR_W_1_7 arrAddError;
        public IecString80 strPartner;

        public void ctor()
        {
            {
                this.arrAddError.ctor();
                this.strPartner.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrAddError.rctor();
                this.strPartner.rctor();
            }
        }
    }
    /// <summary>
    /// Holds the same members as ASYN_UDT_PCP_WRITE, but with xNDR instead of xDone and iDataCnt
    /// placed after the flags. Both carry a two-word command array and a two-word error array.
    /// </summary>
    public struct ASYN_UDT_PCP_READ
    {
        public bool xReq;
        public short iID;
        public bool xNDR, xError;
        public short iDataCnt;
        public ASYN_ARR_PCP_CMD_W_1_2 arrVar_1;
        public ASYN_ARR_ERR_W_1_2 arrAddError;

        public void ctor()
        {
            {
                this.arrVar_1.ctor();
                this.arrAddError.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrVar_1.rctor();
                this.arrAddError.rctor();
            }
        }
    }
    public struct ASYN_UDT_PCP_WRITE
    {
        public bool xReq;
        public short iID, iDataCnt;
        public bool xDone, xError;
        public ASYN_ARR_PCP_CMD_W_1_2 arrVar_1;
        public ASYN_ARR_ERR_W_1_2 arrAddError;

        public void ctor()
        {
            {
                this.arrVar_1.ctor();
                this.arrAddError.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrVar_1.rctor();
                this.arrAddError.rctor();
            }
        }
    }
    /// <summary>
    /// Groups seven per-service blocks. ctor and rctor visit all seven in declaration order, so a
    /// new member has to be added to both methods or it will be skipped.
    /// </summary>
    public struct ASYN_UDT_DIAG
    {
        public ASYN_UDT_PDI_READ udtPDI_Read;
        public ASYN_UDT_PDI_WRITE udtPDI_Write;
        public ASYN_UDT_PCP_CONNECT udtPCP_Connect;
        public ASYN_UDT_PCP_READ udtPCP_Read;
        public ASYN_UDT_PCP_WRITE udtPCP_Write;
        public ASYN_UDT_RDREC udtRDREC;
        public ASYN_UDT_WRREC udtWRREC;

        public void ctor()
        {
            {
                this.udtPDI_Read.ctor();
                this.udtPDI_Write.ctor();
                this.udtPCP_Connect.ctor();
                this.udtPCP_Read.ctor();
                this.udtPCP_Write.ctor();
                this.udtRDREC.ctor();
                this.udtWRREC.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtPDI_Read.rctor();
                this.udtPDI_Write.rctor();
                this.udtPCP_Connect.rctor();
                this.udtPCP_Read.rctor();
                this.udtPCP_Write.rctor();
                this.udtRDREC.rctor();
                this.udtWRREC.rctor();
            }
        }
    }
    /// <summary>
    /// The three TEST blocks hold only flags and a status word, so their ctor and rctor are empty.
    /// ASYN_UDT_TEST forwards to each of them.
    /// </summary>
    public struct ASYN_UDT_TEST_CONNECT
    {
        public bool xError, xValid;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    public struct ASYN_UDT_TEST_READ
    {
        public bool xError, xValid, xNDR;
        public uint dwStatus;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    public struct ASYN_UDT_TEST_WRITE
    {
        public bool xDone, xError;
        public uint dwStatus;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Forwards in the order connect, read, write.
    /// </summary>
    public struct ASYN_UDT_TEST
    {
        public ASYN_UDT_TEST_CONNECT udtConnect;
        public ASYN_UDT_TEST_READ udtRead;
        public ASYN_UDT_TEST_WRITE udtWrite;

        public void ctor()
        {
            {
                this.udtConnect.ctor();
                this.udtRead.ctor();
                this.udtWrite.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtConnect.rctor();
                this.udtRead.rctor();
                this.udtWrite.rctor();
            }
        }
    }
    /// <summary>
    /// Its dwDiagCodeConnect is a different field from the one of the same name declared directly
    /// in ASYN_UDT_COM. No shown code copies a value from one to the other.
    /// </summary>
    public struct ASYN_UDT_CONNECT
    {
        public bool xError;
        public uint dwDiagCodeConnect;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Each write block carries its own 512-byte arrData, just as the read block does. ASYN_UDT_COM
    /// therefore holds at least 1024 bytes of payload buffers.
    /// </summary>
    public struct ASYN_UDT_WRITE
    {
        public bool xReq, xDone, xError;
        public uint dwDiagCodeWrite;
        public bool xBusy;
        public ushort wIndex, wSubIndex;
        public short iLen;
        public ASYN_ARR_DATA_B_1_512 arrData;

        public void ctor()
        {
            {
                this.arrData.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrData.rctor();
            }
        }
    }
    /// <summary>
    /// Its ctor and rctor reach only arrData. The flags, lengths and diagnostic code are left as
    /// they are.
    /// </summary>
    public struct ASYN_UDT_READ
    {
        public bool xReq, xDone, xBusy, xError;
        public uint dwDiagCodeRead;
        public ushort wIndex, wSubIndex;
        public short iLen, iMlen;
        public ASYN_ARR_DATA_B_1_512 arrData;

        public void ctor()
        {
            {
                this.arrData.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrData.rctor();
            }
        }
    }
    /// <summary>
    /// Top-level block for one asynchronous channel. It nests the connect, read, write, test and
    /// diagnostic blocks next to its own control flags and state.
    /// </summary>
    public struct ASYN_UDT_COM
    {
        public bool xActivate, xOccupied, xActive, xError, xAutoConfirm, xEnableErrorMsg, xNewErrorMsg;
        public byte bBusSystem;
        public short iMaxRetriesPerMinute;
        public uint tTimeout, dwNodeID, dwDiagCodeConnect;
        public ASYN_UDT_CONNECT udtConnect;
        public ASYN_UDT_READ udtRead;
        public ASYN_UDT_WRITE udtWrite;
        public ASYN_UDT_TEST udtTest;
        public ASYN_UDT_DIAG udtDiag;
        /// <summary>
        /// iState and iDummy are not touched by ctor or rctor. A newly created struct has them at
        /// zero, as C# defaults value-type fields.
        /// </summary>
        public short iState, iDummy;

        /// <summary>
        /// Only the five nested structs are visited. Scalar flags such as xActivate and values such
        /// as tTimeout are not reset here.
        /// </summary>
        public void ctor()
        {
            {
                this.udtConnect.ctor();
                this.udtRead.ctor();
                this.udtWrite.ctor();
                this.udtTest.ctor();
                this.udtDiag.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtConnect.rctor();
                this.udtRead.rctor();
                this.udtWrite.rctor();
                this.udtTest.rctor();
                this.udtDiag.rctor();
            }
        }
    }

    /// <summary>
    /// Zero-based: 6 ushort elements × 2 bytes = 12 bytes, indices 0 to 5.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct AXL_SGI_ARR_WORD_0_5
    {
        public const int LB = 0, UB = 5;

        [FieldOffset(0)] public ushort Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// EXA_AXL_SGI_UDT_CONFIG repeats the same eleven fields in the same order and with the same
    /// types. A change here usually has to be mirrored there.
    /// </summary>
    public struct AXL_SGI_UDT_CONFIG_DATA
    {
        public ushort uiNominalLoad, uiCharacteristic;
        public short iFilter, iMeanValue;
        public uint udiConversionTime;
        public float rZeroPointRange, rRestRange;
        public short iControlContact, iSwitchingBehaviour;
        public int diUpper, diLower;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// The first six command flags also appear in EXA_AXL_SGI_UDT_CONTROL. xDone and xError
    /// complete this block.
    /// </summary>
    public struct AXL_SGI_UDT_CONTROL
    {
        public bool xTara, xResetTara, xSetZeroPoint, xSwitch, xResetMinVal, xResetMaxVal, xDone, xError;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// EXA_AXL_SGI_UDT_VALUES repeats these four fields and adds a channel number, an error flag
    /// and a diagnostic block.
    /// </summary>
    public struct AXL_SGI_UDT_VALUES
    {
        public float rValue;
        public bool xZeroPoint, xStandstill, xNettoValue;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// ctor and rctor forward to control, values and configuration in that order. xActive is left
    /// untouched.
    /// </summary>
    public struct AXL_SGI_UDT_CHANNEL
    {
        public bool xActive;
        public AXL_SGI_UDT_CONTROL udtControl;
        public AXL_SGI_UDT_VALUES udtValues;
        public AXL_SGI_UDT_CONFIG_DATA udtConfData;

        public void ctor()
        {
            {
                this.udtControl.ctor();
                this.udtValues.ctor();
                this.udtConfData.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtControl.rctor();
                this.udtValues.rctor();
                this.udtConfData.rctor();
            }
        }
    }
    /// <summary>
    /// arrChannel is the only member, so both methods pass straight through to it.
    /// </summary>
    public struct AXL_SGI_UDT_DATA
    {
        public AXL_SGI_ARR_CHANNEL arrChannel;

        public void ctor()
        {
            {
                this.arrChannel.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrChannel.rctor();
            }
        }
    }
    /// <summary>
    /// Plain flags and a code, with nothing to forward.
    /// </summary>
    public struct AXL_SGI_UDT_PARADIAG
    {
        public bool xValid;
        public ushort wDiagCode;
        public bool xWrite;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Holds the same three fields as AXL_SGI_UDT_DIAG plus arrPara, and arrPara is the only member
    /// the two methods visit.
    /// </summary>
    public struct AXL_SGI_UDT_CONFIG_DIAG
    {
        public short iState;
        public ushort wDiagCode, wAddDiagCode;
        public AXL_SGI_ARR_PARADIAG arrPara;

        public void ctor()
        {
            {
                this.arrPara.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrPara.rctor();
            }
        }
    }
    /// <summary>
    /// Plain state and codes, with nothing to forward.
    /// </summary>
    public struct AXL_SGI_UDT_DIAG
    {
        public short iState;
        public ushort wDiagCode, wAddDiagCode;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// xExecute and iChannel come before the eleven parameter fields of AXL_SGI_UDT_CONFIG_DATA.
    /// Four result flags and a configuration diagnostic block follow them.
    /// </summary>
    public struct EXA_AXL_SGI_UDT_CONFIG
    {
        public bool xExecute;
        public short iChannel;
        public ushort uiNominalLoad, uiCharacteristic;
        public short iFilter, iMeanValue;
        public uint udiConversionTime;
        public float rZeroPointRange, rRestRange;
        public short iControlContact, iSwitchingBehaviour;
        public int diUpper, diLower;
        public bool xDone, xReady, xConfigValid, xError;
        public AXL_SGI_UDT_CONFIG_DIAG udtDiag;

        public void ctor()
        {
            {
                this.udtDiag.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtDiag.rctor();
            }
        }
    }
    /// <summary>
    /// Adds xReadExtendedFloat, xReadMinMax, xAdjust and rAdjustVal to the six shared command
    /// flags, and adds min, max and extended float results.
    /// </summary>
    public struct EXA_AXL_SGI_UDT_CONTROL
    {
        public bool xActivate;
        public short iChannel;
        public bool xTara, xResetTara, xSetZeroPoint, xSwitch, xResetMinVal, xResetMaxVal, xReadExtendedFloat, xReadMinMax, xAdjust;
        public float rAdjustVal;
        public bool xDone, xActive, xError;
        public float rMinValue, rMaxValue, rExtendedFloat;
        public AXL_SGI_UDT_DIAG udtDiag;

        public void ctor()
        {
            {
                this.udtDiag.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtDiag.rctor();
            }
        }
    }
    /// <summary>
    /// Only udtDiag is visited by ctor and rctor.
    /// </summary>
    public struct EXA_AXL_SGI_UDT_VALUES
    {
        public short iChannel;
        public bool xError;
        public float rValue;
        public bool xZeroPoint, xStandstill, xNettoValue;
        public AXL_SGI_UDT_DIAG udtDiag;

        public void ctor()
        {
            {
                this.udtDiag.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtDiag.rctor();
            }
        }
    }
    /// <summary>
    /// Two six-word process-data arrays of 12 bytes each lie on either side of the flags. ctor
    /// forwards to input data, diagnostics and output data in that order.
    /// </summary>
    public struct EXA_AXL_SGI_UDT_MAIN
    {
        public bool xActivate, xActivateCh1, xSet4WireCh1, xActivateCh2, xSet4WireCh2;
        public AXL_SGI_ARR_WORD_0_5 arrInputPD;
        public bool xActive, xActiveCh1, xActiveCh2, xError;
        public AXL_SGI_UDT_DIAG udtDiag;
        public AXL_SGI_ARR_WORD_0_5 arrOutputPD;

        public void ctor()
        {
            {
                this.arrInputPD.ctor();
                this.udtDiag.ctor();
                this.arrOutputPD.ctor();
            }
        }

        public void rctor()
        {
            {
                this.arrInputPD.rctor();
                this.udtDiag.rctor();
                this.arrOutputPD.rctor();
            }
        }
    }
    /// <summary>
    /// Holds a slot, a subslot and three diagnostic codes whose names match those in
    /// ASYN_UDT_CONNECT, ASYN_UDT_READ and ASYN_UDT_WRITE. It nests nothing, so both methods are
    /// empty.
    /// </summary>
    public struct EXA_ASYNCOM_PN
    {
        public ushort wSlot;
        public byte bSubslot;
        public uint dwDiagCodeConnect, dwDiagCodeRead, dwDiagCodeWrite;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Root of the example data. One ctor or rctor call here runs down through all seven members
    /// and everything nested below them.
    /// </summary>
    public struct EXA_UDT_EXAMPLE
    {
        public EXA_AXL_SGI_UDT_MAIN udtMain;
        public EXA_AXL_SGI_ARR_VALUES arrValues;
        public EXA_AXL_SGI_ARR_CONFIG arrConfig;
        public EXA_AXL_SGI_ARR_CONTROL arrControl;
        public AXL_SGI_UDT_DATA udtSGI_Data;
        public ASYN_UDT_COM udtAsynCom;
        public EXA_ASYNCOM_PN udtAsynCom_AXL;

        public void ctor()
        {
            {
                this.udtMain.ctor();
                this.arrValues.ctor();
                this.arrConfig.ctor();
                this.arrControl.ctor();
                this.udtSGI_Data.ctor();
                this.udtAsynCom.ctor();
                this.udtAsynCom_AXL.ctor();
            }
        }

        public void rctor()
        {
            {
                this.udtMain.rctor();
                this.arrValues.rctor();
                this.arrConfig.rctor();
                this.arrControl.rctor();
                this.udtSGI_Data.rctor();
                this.udtAsynCom.rctor();
                this.udtAsynCom_AXL.rctor();
            }
        }
    }

    /// <summary>
    /// 36 one-byte elements, indices 0 to 35.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public struct Task_Name_eCLR
    {
        public const int LB = 0, UB = 35;

        [FieldOffset(0)] public byte Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }
    /// <summary>
    /// Each timing value appears twice, once as an int field with an _us suffix and once as a short
    /// without it. Nothing in this struct converts between the two forms.
    /// </summary>
    public struct Task_Info_eCLR
    {
        public short TaskStack, TaskPrio;
        public int TaskPeriod_us, TaskWatchdog_us;
        public short TaskPeriod, TaskWatchdog;
        public int MinDuration_us, MaxDuration_us, CurDuration_us, MinDelay_us, MaxDelay_us, CurDelay_us;
        public short MinDuration, MaxDuration, CurDuration, MinDelay, MaxDelay, CurDelay;
        /// <summary>
        /// Nine int fields that nothing shown reads or writes.
        /// </summary>
        public int unused_1, unused_2, unused_3, unused_4, unused_5, unused_6, unused_7, unused_8, unused_9;
        public short TNameMaxSize, TNameSize;
        /// <summary>
        /// TaskName is the only member that ctor and rctor forward to.
        /// </summary>
        public Task_Name_eCLR TaskName;

        public void ctor()
        {
            {
                this.TaskName.ctor();
            }
        }

        public void rctor()
        {
            {
                this.TaskName.rctor();
            }
        }
    }

    /// <summary>
    /// 256 one-byte elements, indices 0 to 255.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    public struct PND_IO_256
    {
        public const int LB = 0, UB = 255;

        [FieldOffset(0)] public byte Anchor;

        public void ctor()
        {
            {
            }
        }

        public void rctor()
        {
            {
            }
        }
    }

    /// <summary>
    /// The constructor sets nothing, so IAXL_SGI_IEEE754_1 stays null until it is assigned from
    /// outside.
    /// </summary>
    public class __CSS
    {
        public AXL_SGI_IEEE754_1 IAXL_SGI_IEEE754_1 = null;

        public __CSS()
        {
        }
    }

    /// <summary>
    /// Holds three static strings shared across the program. No member of the interface is
    /// implemented here.
    /// </summary>
    public struct ApplicationName : IDcgNonGeneric
    {
        public static IecString80 ProjectName, ConfigurationName, ResourceName;

        static ApplicationName()
        {
            // The static constructor runs once, before the type's statics are first used. It gives
            // each string a maximumLength of 80, which matches the IecString80 type.
            ApplicationName.ProjectName.s.maximumLength = 80;
            ApplicationName.ConfigurationName.s.maximumLength = 80;
            ApplicationName.ResourceName.s.maximumLength = 80;
        }
    }

    /// <summary>
    /// The attribute pairs offset 200 with length 100. __DataAreas stores the matching pointer in
    /// M1_000000c8_00000064, because 0xc8 = 200 and 0x64 = 100.
    /// </summary>
    [AT_M1(200, 100)]
    public class __SysMemProjectName
    {
        /// <summary>
        /// Returns the address of the static field itself, so writes through this pointer change
        /// ApplicationName.ProjectName directly.
        /// </summary>
        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref ApplicationName.ProjectName);
        }
    }

    /// <summary>
    /// Offset 300 = 0x12c and length 100 = 0x64 give the field name M1_0000012c_00000064 in
    /// __DataAreas.
    /// </summary>
    [AT_M1(300, 100)]
    public class __SysMemConfigurationName
    {
        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref ApplicationName.ConfigurationName);
        }
    }

    /// <summary>
    /// Offset 400 = 0x190 gives M1_00000190_00000064 in __DataAreas.
    /// </summary>
    [AT_M1(400, 100)]
    public class __SysMemResourceName
    {
        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref ApplicationName.ResourceName);
        }
    }

    /// <summary>
    /// Offset 5000 = 0x1388 and length 128 = 0x80 match M1_00001388_00000080. The slot covers bytes
    /// 5000 to 5127.
    /// </summary>
    [AT_M1(5000, 128)]
    public class __TInfo0
    {
        public static Eclr.Pcos.TInfo TI = default;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref TI);
        }
    }

    /// <summary>
    /// There are 31 slots of 128 bytes each, from 5128 to 8968 in steps of 128, starting right
    /// after the __TInfo0 slot. They are listed out of order; for example, 7944 = 5128 + 22 × 128.
    /// </summary>
    [AT_M1(7944, 128)] [AT_M1(5256, 128)] [AT_M1(5384, 128)] [AT_M1(5512, 128)]
    [AT_M1(5640, 128)] [AT_M1(5768, 128)] [AT_M1(5896, 128)] [AT_M1(6024, 128)]
    [AT_M1(6152, 128)] [AT_M1(6280, 128)] [AT_M1(6408, 128)] [AT_M1(6536, 128)]
    [AT_M1(6664, 128)] [AT_M1(6792, 128)] [AT_M1(6920, 128)] [AT_M1(7048, 128)]
    [AT_M1(7176, 128)] [AT_M1(7304, 128)] [AT_M1(7432, 128)] [AT_M1(7560, 128)]
    [AT_M1(7688, 128)] [AT_M1(7816, 128)] [AT_M1(5128, 128)] [AT_M1(8072, 128)]
    [AT_M1(8200, 128)] [AT_M1(8328, 128)] [AT_M1(8456, 128)] [AT_M1(8584, 128)]
    [AT_M1(8712, 128)] [AT_M1(8840, 128)] [AT_M1(8968, 128)]
    public class __TInfoDummy
    {
        /// <summary>
        /// One static TI stands behind all 31 attributes, and GetMemPtr returns its single address
        /// whichever slot is meant.
        /// </summary>
        public static Eclr.Pcos.TInfo TI = default;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref TI);
        }
    }

    /// <summary>
    /// Each field name gives a memory area (M1, M2 or M3), then a hex offset, then a hex length.
    /// The three name slots and the two task-info slots match their AT_M1 attributes in this way.
    /// </summary>
    public class __DataAreas
    {
        public static unsafe void* M1_00000000_00000010;
        public static unsafe void* M1_00000064_00000014;
        public static unsafe void* M1_000000c8_00000064;
        public static unsafe void* M1_0000012c_00000064;
        public static unsafe void* M1_00000190_00000064;
        public static unsafe void* M1_000007d0_00000040;
        public static unsafe void* M1_00000bb8_00000080;
        public static unsafe void* M1_00000c80_00000080;
        public static unsafe void* M1_00001388_00000080;
        public static unsafe void* M1_00001408_00000080;
        public static unsafe void* M1_00009c40_00000006;
        public static unsafe void* M1_0000ea60_00000200;
        public static unsafe void* M2_00000000_00000004;
        public static unsafe void* M3_0000ee48_00000200;

        /// <summary>
        /// Must run before any of these fields is read, because until then each holds null. Each
        /// assignment stands on its own, so their order does not matter.
        /// </summary>
        [SpecialName]
        public static unsafe void ctor()
        {
            M1_00000000_00000010 = Eclr.Pcos.M1_1.GetMemPtr();
            M1_00000064_00000014 = Eclr.Pcos.M1_5.GetMemPtr();
            // 0xc8 = 200 and 0x64 = 100, matching AT_M1(200, 100) on __SysMemProjectName.
            M1_000000c8_00000064 = __SysMemProjectName.GetMemPtr();
            M1_0000012c_00000064 = __SysMemConfigurationName.GetMemPtr();
            M1_00000190_00000064 = __SysMemResourceName.GetMemPtr();
            M1_000007d0_00000040 = Eclr.Pcos.M1_2.GetMemPtr();
            M1_00000bb8_00000080 = Eclr.Pcos.M1_3.GetMemPtr();
            M1_00000c80_00000080 = Eclr.Pcos.M1_4.GetMemPtr();
            M1_00001388_00000080 = __TInfo0.GetMemPtr();
            // The dummy slots share one pointer, which is stored under the name of the lowest
            // slot: 0x1408 = 5128.
            M1_00001408_00000080 = __TInfoDummy.GetMemPtr();
            M1_00009c40_00000006 = Eclr.Pcos.RedundancySysMem.GetMemPtr();
            // Like the other entries, this stores the pointer returned by GetMemPtr. The name
            // reads as area M1, offset 0xea60 and length 0x200.
            M1_0000ea60_00000200 = RenbeTo.SystemMemory.GetMemPtr();
            // The only entry for area M2, at offset 0 with a length of 4.
            M2_00000000_00000004 = Eclr.Pcos.M2_1.GetMemPtr();
            M3_0000ee48_00000200 = RenbeTo.SharedMemory.GetMemPtr();
        }
    }
}
