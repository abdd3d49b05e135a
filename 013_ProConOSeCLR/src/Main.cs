namespace ProConOS_eCLR
{

		[System.Iec61131Lib.PROGRAM]
		public class Main
		{

    #region Local program variable declaration part
    public EXA_UDT_EXAMPLE udtExample;
    #endregion
    #region Local Function Blocks variable declaration part
		public bool xStart;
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

  }
}
