/*
 * Runs a cyclic state machine that brings up a two-channel module through the shared structure
 * behind udtExample. It sets the slot, subslot and activation flags, waits for both active flags,
 * then fills and triggers the two channel configurations. Once both report done, it assigns
 * channels to the control and values entries. iState persists between calls, and each __Process
 * call runs only one state.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK]
    public class Example
    {
        public bool xStart;
        /// <summary>
        /// All inputs and outputs go through this pointer; the xActive and xDone flags read here
        /// are only read by this block, never written.
        /// </summary>
        public unsafe EXA_UDT_EXAMPLE* udtExample;
        /// <summary>
        /// Holds 0, 10, 20 or 30; 30 has no case, so the block idles there until xStart goes false.
        /// </summary>
        public short iState;
        public bool xDone_tmp1;
        public bool xDone_tmp2;
        /// <summary>
        /// Counts 1 to 2 as a channel number, while arrays are indexed with iIndex - 1 because they
        /// start at Anchor.
        /// </summary>
        public short iIndex;
        public short _T_Example_00;
        public bool __temp_1;
        public bool __temp_2;
        public bool __temp_3;
        public bool __temp_4;
        public bool __temp_5;
        public bool __temp_6;
        
        public void __Init()
        {
        }
        
        public void __RInit()
        {
        }

        // On xStart: AsynCom for the module at slot 1 subslot 1, the module and both channels
        // are activated; once active, both channels get the example configuration; when both
        // configurations are done, both control FBs are activated and the values FBs get their
        // channels. xStart false deactivates all.
        public unsafe void __Process()
        {
            EXA_AXL_SGI_UDT_CONFIG* arrConfig = &this.udtExample->arrConfig.Anchor;
            EXA_AXL_SGI_UDT_CONTROL* arrControl = &this.udtExample->arrControl.Anchor;
            EXA_AXL_SGI_UDT_VALUES* arrValues = &this.udtExample->arrValues.Anchor;
            // Forcing state 0 is the shutdown path: case 0 then copies the false xStart into every
            // activation flag and clears the per-channel flags, repeating each cycle while xStart
            // is false.
            if (!this.xStart)
            {
                this.iState = 0;
            }
            switch (this.iState)
            {
                case 0:
                    this.udtExample->udtAsynCom_AXL.wSlot = ((ushort)(1));
                    this.udtExample->udtAsynCom_AXL.bSubslot = ((byte)(1));
                    this.udtExample->udtAsynCom.xActivate = this.xStart;
                    this.udtExample->udtMain.xActivate = this.xStart;
                    this.udtExample->udtMain.xActivateCh1 = this.xStart;
                    this.udtExample->udtMain.xActivateCh2 = this.xStart;
                    // Clearing xExecute here means state 10 always moves it from false to true
                    // after each restart.
                    for (this.iIndex = 1; this.iIndex <= 2; this.iIndex++)
                    {
                        arrConfig[this.iIndex - 1].xExecute = false;
                        arrControl[this.iIndex - 1].xActivate = false;
                    }
                    // The move to 10 takes effect on the next call, after the activation flags
                    // have been written once.
                    this.iState = ((short)(this.xStart ? 10 : 0));
                    break;
                case 10:
                    // Stays in state 10, without rewriting the configuration, until both blocks
                    // report active.
                    if (this.udtExample->udtAsynCom.xActive && this.udtExample->udtMain.xActive)
                    {
                        for (this.iIndex = 1; this.iIndex <= 2; this.iIndex++)
                        {
                            EXA_AXL_SGI_UDT_CONFIG* udtConfig = &arrConfig[this.iIndex - 1];
                            udtConfig->iChannel = this.iIndex;
                            udtConfig->uiNominalLoad = ((ushort)(100));
                            udtConfig->uiCharacteristic = ((ushort)(2000));
                            udtConfig->iFilter = ((short)(1));
                            udtConfig->iMeanValue = ((short)(4));
                            udtConfig->udiConversionTime = 100u;
                            udtConfig->rZeroPointRange = 0.5f;
                            udtConfig->rRestRange = 0.2f;
                            udtConfig->iControlContact = ((short)(0));
                            udtConfig->iSwitchingBehaviour = ((short)(0));
                            udtConfig->diUpper = 100000;
                            udtConfig->diLower = -100000;
                            udtConfig->xExecute = true;
                        }
                        this.iState = 20;
                    }
                    break;
                case 20:
                    // Both done flags must be true in the same cycle to leave state 20.
                    this.xDone_tmp1 = arrConfig[0].xDone;
                    this.xDone_tmp2 = arrConfig[1].xDone;
                    if (this.xDone_tmp1 && this.xDone_tmp2)
                    {
                        for (this.iIndex = 1; this.iIndex <= 2; this.iIndex++)
                        {
                            // Control and values entries get the same channel numbers, 1 and 2, as
                            // the configuration entries.
                            arrControl[this.iIndex - 1].iChannel = this.iIndex;
                            arrControl[this.iIndex - 1].xActivate = true;
                            arrValues[this.iIndex - 1].iChannel = this.iIndex;
                        }
                        this.iState = 30;
                    }
                    break;
            }
        }
        
        public void rctor()
        {
        }
    }
}
