/*
 * Sets up the resource: __Init builds data areas and globals, opens five I/O drivers, and creates
 * one cyclic task. Only the AXIO driver is given process data. __STD_TSK_In and __STD_TSK_Out are
 * registered through AddProcIO as the task's I/O hooks, moving 12 bytes between AXIO group 0 and
 * ResGlobalVars.arrInputPD and arrOutputPD.
 */
namespace ProConOS_eCLR
{
    public struct __StringConstantLayout
    {
    }

    public class __StringConstants
    {
        public static __StringConstantLayout  scl;
    }
}

namespace ProConOS_eCLR
{
using System.Iec61131Lib;

using ProConOS_eCLR;

    [RESOURCE()]public class __STD_RES {
        // declaration of the io-drivers ------------------------------------
        static Eclr.Pcos.eclriodrv_pnd30 __eclrIoDrv_PND30;
        static Eclr.Pcos.eclrIoDrv_MBS __eclriodrv_mbs;
        static global::eclriodrv_61850 __eclriodrv_iec61850;
        static Eclr.Pcos.eclriodrv_pn __eclrIoDrv_PN;
        static global::eclriodrv_AXIO __eclriodrv_axio;
        // --- end declaration of the io-drivers --------------------------------
        [TASK()]static __STD_TSK STD_TSK;

        // init the complex io
        public static void __PreInitializeIOs()
        {
                }

        // start of the resource ----------------------------------------------
        public static unsafe void __Init()
        {
            __DataAreas.ctor();
            ResGlobalVars.ctor();
            Eclr.Pcos.Resource.Init((ushort)Eclr.Pcos.SystemEvents.ClrOut);

            // This zero-length array serves as both the input and output groups for the drivers
            // that map no process bytes.
            Eclr.Pcos.IOGroup[] __noGroups = new Eclr.Pcos.IOGroup[0];
            // Each direction has one group at offset 0 of 12 bytes, matching the 12-byte copies in
            // the hooks and the %IB0..%IB11 and %QB0..%QB11 range.
            Eclr.Pcos.IOGroup[] __axioInputs = new Eclr.Pcos.IOGroup[1];
            Eclr.Pcos.IOGroup[] __axioOutputs = new Eclr.Pcos.IOGroup[1];
            __axioInputs[0].addr = 0;
            __axioInputs[0].size = 12;
            __axioOutputs[0].addr = 0;
            __axioOutputs[0].size = 12;
            __eclrIoDrv_PND30 = new Eclr.Pcos.eclriodrv_pnd30();
            __eclrIoDrv_PND30.Init(__noGroups, __noGroups);
            __eclrIoDrv_PND30.Open();
            __eclriodrv_mbs = new Eclr.Pcos.eclrIoDrv_MBS();
            __eclriodrv_mbs.Init(__noGroups, __noGroups);
            __eclriodrv_mbs.Open();
            __eclriodrv_iec61850 = new global::eclriodrv_61850();
            __eclriodrv_iec61850.Init(__noGroups, __noGroups);
            __eclriodrv_iec61850.Open();
            __eclrIoDrv_PN = new Eclr.Pcos.eclriodrv_pn();
            __eclrIoDrv_PN.Init(__noGroups, __noGroups);
            __eclrIoDrv_PN.Open();
            __eclriodrv_axio = new global::eclriodrv_AXIO();
            __eclriodrv_axio.Init(__axioInputs, __axioOutputs);
            __eclriodrv_axio.Open();
            // This runs only after every driver has been opened, and its body is empty.
            __PreInitializeIOs();

            STD_TSK = new __STD_TSK();
            // These static fields of __STD_TSK are assigned before STD_TSK.__Init runs.
            __STD_TSK.__css = new __CSS();
            __STD_TSK.__css.IAXL_SGI_IEEE754_1 = new AXL_SGI_IEEE754_1();
            __STD_TSK.Main = new Main();
            STD_TSK.__Init();
            __STD_TSK.__EclrObj = Eclr.Pcos.Resource.CreateTask("STD_TSK", Eclr.Pcos.TaskType.Cyclic, (ushort)2, STD_TSK.__Process, (Eclr.Pcos.TInfo*)__TInfo0.GetMemPtr());
            // The watchdog value is 50 times the period value (500000 / 10000).
            __STD_TSK.__EclrObj.SetTaskPeriod(10000u);
            __STD_TSK.__EclrObj.SetWatchdog(500000u);
            // The input hook and then the output hook are handed to the task created above.
            __STD_TSK.__EclrObj.AddProcIO(__STD_TSK_In, __STD_TSK_Out);
        }

        // process data of the io-drivers (%IB0..%IB11, %QB0..%QB11) ----------
        static unsafe void __STD_TSK_In()
        {
            // Group access is nested inside the read-all bracket and is closed in reverse order.
            __eclriodrv_axio.BeginReadAll();
            __eclriodrv_axio.BeginReadGroup(0);
            // fixed pins the global struct so its raw address stays valid while the driver copies
            // 12 bytes into it.
            fixed (AXL_SGI_ARR_WORD_0_5* __pd = &ResGlobalVars.arrInputPD)
            {
                __eclriodrv_axio.ReadByteBuffer(0, (byte*)__pd, 12);
            }
            __eclriodrv_axio.EndReadGroup();
            __eclriodrv_axio.EndReadAll();
        }

        static unsafe void __STD_TSK_Out()
        {
            __eclriodrv_axio.BeginWriteAll();
            __eclriodrv_axio.BeginWriteGroup(0);
            // Pinning the output struct here lets WriteByteBuffer read 12 bytes from its address.
            fixed (AXL_SGI_ARR_WORD_0_5* __pd = &ResGlobalVars.arrOutputPD)
            {
                __eclriodrv_axio.WriteByteBuffer(0, (byte*)__pd, 12);
            }
            __eclriodrv_axio.EndWriteGroup();
            __eclriodrv_axio.EndWriteAll();
        }
    }
    /// <summary>
    /// This class has only an empty constructor.
    /// </summary>
    public class __ApplicationEvents {
        public __ApplicationEvents(){            
        }
    }
}
