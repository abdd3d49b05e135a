/*
 * Runs one control cycle by shuttling data between a single pinned structure, udtExample, and a
 * set of function block instances. __Process first runs Example_1 and the asynchronous
 * communication block. It then runs the main block, which trades process data with ResGlobalVars.
 * Last come two instances each of the config, control and values blocks, bound to elements 0 and 1
 * of their arrays. Several blocks get pointers to the same udtSGI_Data and udtAsynCom members, so
 * they share that state within a cycle. The constructor creates every instance, and __Init,
 * __RInit and rctor forward to each instance in a fixed order.
 */
namespace ProConOS_eCLR
{

		/// <summary>
		/// The PROGRAM attribute marks the class for the IEC 61131 library, and its fields keep
		/// their values from one call of __Process to the next.
		/// </summary>
		[System.Iec61131Lib.PROGRAM]
		public class Main
		{

    #region Local program variable declaration part
    /// <summary>
    /// Holds every input and output exchanged with the blocks; because __Process takes its address
    /// under fixed, it must be an unmanaged value type and needs no allocation in the constructor.
    /// </summary>
    public EXA_UDT_EXAMPLE udtExample;
    #endregion
    #region Local Function Blocks variable declaration part
		/// <summary>
		/// Copied into Example_1 at the start of each cycle.
		/// </summary>
		public bool xStart;
		/// <summary>
		/// The paired Config, Control and Values instances each serve one array element: the _I1
		/// and _1_1 instances take element 0, and the _I2 and _1_2 instances take element 1.
		/// </summary>
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public Example Example_1;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Main_1 AXL_SGI_Main_1_1;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Values_1 AXL_SGI_Values_1_1;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Control_1 AXL_SGI_Control_1_1;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Control_1 AXL_SGI_Control_1_2;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Values_1 AXL_SGI_Values_1_2;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Config_3 AXL_SGI_Config_I1;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AXL_SGI_Config_3 AXL_SGI_Config_I2;
		[System.Iec61131Lib.FUNCTION_BLOCK]
		public AsynCom_AXL_3 AsynCom_AXL;
    #endregion


    #region constructors & destructors
    /// <summary>
    /// Creates each block instance; udtExample and xStart start at their default values.
    /// </summary>
    public Main()
    {
            this.Example_1 = new Example();
            this.AXL_SGI_Main_1_1 = new AXL_SGI_Main_1();
            this.AXL_SGI_Values_1_1 = new AXL_SGI_Values_1();
            this.AXL_SGI_Control_1_1 = new AXL_SGI_Control_1();
            this.AXL_SGI_Control_1_2 = new AXL_SGI_Control_1();
            this.AXL_SGI_Values_1_2 = new AXL_SGI_Values_1();
            this.AXL_SGI_Config_I1 = new AXL_SGI_Config_3();
            this.AXL_SGI_Config_I2 = new AXL_SGI_Config_3();
            this.AsynCom_AXL = new AsynCom_AXL_3();
    }

    /// <summary>
    /// Forwards initialisation to every instance in declaration order; instances added later must
    /// be added here too.
    /// </summary>
    public void __Init()
    {
            this.Example_1.__Init();
            this.AXL_SGI_Main_1_1.__Init();
            this.AXL_SGI_Values_1_1.__Init();
            this.AXL_SGI_Control_1_1.__Init();
            this.AXL_SGI_Control_1_2.__Init();
            this.AXL_SGI_Values_1_2.__Init();
            this.AXL_SGI_Config_I1.__Init();
            this.AXL_SGI_Config_I2.__Init();
            this.AsynCom_AXL.__Init();
	}

    public void __RInit()
    {
            this.Example_1.__RInit();
            this.AXL_SGI_Main_1_1.__RInit();
            this.AXL_SGI_Values_1_1.__RInit();
            this.AXL_SGI_Control_1_1.__RInit();
            this.AXL_SGI_Control_1_2.__RInit();
            this.AXL_SGI_Values_1_2.__RInit();
            this.AXL_SGI_Config_I1.__RInit();
            this.AXL_SGI_Config_I2.__RInit();
            this.AsynCom_AXL.__RInit();
    }

    public void rctor()
    {
            this.Example_1.rctor();
            this.AXL_SGI_Main_1_1.rctor();
            this.AXL_SGI_Values_1_1.rctor();
            this.AXL_SGI_Control_1_1.rctor();
            this.AXL_SGI_Control_1_2.rctor();
            this.AXL_SGI_Values_1_2.rctor();
            this.AXL_SGI_Config_I1.rctor();
            this.AXL_SGI_Config_I2.rctor();
            this.AsynCom_AXL.rctor();
    }
    #endregion

    #region program body
    /// <summary>
    /// Call order matters: blocks that run later in the cycle read whatever earlier blocks wrote
    /// into the shared members during the same call.
    /// </summary>
    public unsafe void __Process(__CSS __css)
    {
        // Pinning keeps this.udtExample from moving while raw pointers into it are handed to the
        // blocks.
        fixed (EXA_UDT_EXAMPLE* udtExample = &this.udtExample)
        {
            // Anchor is the first element of each fixed-size array; adding 1 to the pointer moves
            // one whole struct forward, e.g. arrConfig + 1 is element 1.
            EXA_AXL_SGI_UDT_CONFIG* arrConfig = &udtExample->arrConfig.Anchor;
            EXA_AXL_SGI_UDT_CONTROL* arrControl = &udtExample->arrControl.Anchor;
            EXA_AXL_SGI_UDT_VALUES* arrValues = &udtExample->arrValues.Anchor;

            // Example_1 gets the whole structure and runs first, so anything it writes there is
            // what the later blocks read this cycle.
            this.Example_1.xStart = this.xStart;
            this.Example_1.udtExample = udtExample;
            this.Example_1.__Process();

            // Slot and subslot go in by value, while udtAsynCom is passed by address so the main
            // and config/control blocks see the same communication state.
            this.AsynCom_AXL.wSlot = udtExample->udtAsynCom_AXL.wSlot;
            this.AsynCom_AXL.bSubslot = udtExample->udtAsynCom_AXL.bSubslot;
            this.AsynCom_AXL.udtAsynCom = &udtExample->udtAsynCom;
            this.AsynCom_AXL.__Process();
            udtExample->udtAsynCom_AXL.dwDiagCodeConnect = this.AsynCom_AXL.dwDiagCodeConnect;
            udtExample->udtAsynCom_AXL.dwDiagCodeRead = this.AsynCom_AXL.dwDiagCodeRead;
            udtExample->udtAsynCom_AXL.dwDiagCodeWrite = this.AsynCom_AXL.dwDiagCodeWrite;

            // Input process data makes a full round trip each cycle: from ResGlobalVars into
            // udtMain, then into the block; arrOutputPD returns the same way after __Process.
            udtExample->udtMain.arrInputPD = ResGlobalVars.arrInputPD;
            this.AXL_SGI_Main_1_1.xActivate = udtExample->udtMain.xActivate;
            this.AXL_SGI_Main_1_1.xActivateCh1 = udtExample->udtMain.xActivateCh1;
            this.AXL_SGI_Main_1_1.xSet4WireCh1 = udtExample->udtMain.xSet4WireCh1;
            this.AXL_SGI_Main_1_1.xActivateCh2 = udtExample->udtMain.xActivateCh2;
            this.AXL_SGI_Main_1_1.xSet4WireCh2 = udtExample->udtMain.xSet4WireCh2;
            this.AXL_SGI_Main_1_1.arrInputPD = udtExample->udtMain.arrInputPD;
            // Passed by pointer, so any changes the main block makes to udtSGI_Data are visible to
            // the config, control and values blocks that run after it.
            this.AXL_SGI_Main_1_1.udtSGI_Data = &udtExample->udtSGI_Data;
            this.AXL_SGI_Main_1_1.udtAsynCom = &udtExample->udtAsynCom;
            this.AXL_SGI_Main_1_1.__Process(__css);
            udtExample->udtMain.xActive = this.AXL_SGI_Main_1_1.xActive;
            udtExample->udtMain.xActiveCh1 = this.AXL_SGI_Main_1_1.xActiveCh1;
            udtExample->udtMain.xActiveCh2 = this.AXL_SGI_Main_1_1.xActiveCh2;
            udtExample->udtMain.xError = this.AXL_SGI_Main_1_1.xError;
            udtExample->udtMain.udtDiag = this.AXL_SGI_Main_1_1.udtDiag;
            udtExample->udtMain.arrOutputPD = this.AXL_SGI_Main_1_1.arrOutputPD;
            ResGlobalVars.arrOutputPD = udtExample->udtMain.arrOutputPD;

            // Config runs before Control and Values, so in each cycle both channels see the
            // results of configuration handled earlier in the same call.
            this.__Config(this.AXL_SGI_Config_I1, arrConfig, udtExample);
            this.__Config(this.AXL_SGI_Config_I2, arrConfig + 1, udtExample);
            this.__Control(this.AXL_SGI_Control_1_1, arrControl, udtExample, __css);
            this.__Control(this.AXL_SGI_Control_1_2, arrControl + 1, udtExample, __css);
            // Values blocks receive only udtSGI_Data and no udtAsynCom pointer.
            this.__Values(this.AXL_SGI_Values_1_1, arrValues, udtExample);
            this.__Values(this.AXL_SGI_Values_1_2, arrValues + 1, udtExample);
        }
    }

    /// <summary>
    /// Copies one config array element into the block, runs it, then writes its done, ready, valid,
    /// error and diag outputs back into that same element.
    /// </summary>
    private unsafe void __Config(AXL_SGI_Config_3 fb, EXA_AXL_SGI_UDT_CONFIG* udt, EXA_UDT_EXAMPLE* udtExample)
    {
            fb.xExecute = udt->xExecute;
            fb.iChannel = udt->iChannel;
            fb.uiNominalLoad = udt->uiNominalLoad;
            fb.uiCharacteristic = udt->uiCharacteristic;
            fb.iFilter = udt->iFilter;
            fb.iMeanValue = udt->iMeanValue;
            fb.udiConversionTime = udt->udiConversionTime;
            fb.rZeroPointRange = udt->rZeroPointRange;
            fb.rRestRange = udt->rRestRange;
            fb.iControlContact = udt->iControlContact;
            fb.iSwitchingBehaviour = udt->iSwitchingBehaviour;
            fb.diUpper = udt->diUpper;
            fb.diLower = udt->diLower;
            fb.udtSGI_Data = &udtExample->udtSGI_Data;
            fb.udtAsynCom = &udtExample->udtAsynCom;
            fb.__Process();
            udt->xDone = fb.xDone;
            udt->xReady = fb.xReady;
            udt->xConfigValid = fb.xConfigValid;
            udt->xError = fb.xError;
            udt->udtDiag = fb.udtDiag;
    }

    /// <summary>
    /// Same copy-in, run, copy-out pattern for one control element; it also forwards __css, as the
    /// main block does.
    /// </summary>
    private unsafe void __Control(AXL_SGI_Control_1 fb, EXA_AXL_SGI_UDT_CONTROL* udt, EXA_UDT_EXAMPLE* udtExample, __CSS __css)
    {
            fb.xActivate = udt->xActivate;
            fb.iChannel = udt->iChannel;
            fb.xTara = udt->xTara;
            fb.xResetTara = udt->xResetTara;
            fb.xSetZeroPoint = udt->xSetZeroPoint;
            fb.xSwitch = udt->xSwitch;
            fb.xResetMinVal = udt->xResetMinVal;
            fb.xResetMaxVal = udt->xResetMaxVal;
            fb.xReadExtendedFloat = udt->xReadExtendedFloat;
            fb.xReadMinMax = udt->xReadMinMax;
            fb.xAdjust = udt->xAdjust;
            fb.rAdjustVal = udt->rAdjustVal;
            fb.udtSGI_Data = &udtExample->udtSGI_Data;
            fb.udtAsynCom = &udtExample->udtAsynCom;
            fb.__Process(__css);
            udt->xDone = fb.xDone;
            udt->xActive = fb.xActive;
            udt->xError = fb.xError;
            udt->rMinValue = fb.rMinValue;
            udt->rMaxValue = fb.rMaxValue;
            udt->rExtendedFloat = fb.rExtendedFloat;
            udt->udtDiag = fb.udtDiag;
    }

    /// <summary>
    /// Only the channel number goes in; the measured value, status flags and diag come back into
    /// the given values element.
    /// </summary>
    private unsafe void __Values(AXL_SGI_Values_1 fb, EXA_AXL_SGI_UDT_VALUES* udt, EXA_UDT_EXAMPLE* udtExample)
    {
            fb.iChannel = udt->iChannel;
            fb.udtSGI_Data = &udtExample->udtSGI_Data;
            fb.__Process();
            udt->xError = fb.xError;
            udt->rValue = fb.rValue;
            udt->xZeroPoint = fb.xZeroPoint;
            udt->xStandstill = fb.xStandstill;
            udt->xNettoValue = fb.xNettoValue;
            udt->udtDiag = fb.udtDiag;
    }
    #endregion

  }
}
