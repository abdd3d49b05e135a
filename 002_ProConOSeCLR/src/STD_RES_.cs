namespace ProConOS_eCLR
{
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
        static Eclr.Pcos.eclrIoDrv_MBC __eclriodrv_mbc;
        static global::eclriodrv_61850 __eclriodrv_iec61850;
        static Eclr.Pcos.eclriodrv_pn __eclrIoDrv_PN;
        static global::eclriodrv_AXIO __eclriodrv_axio;
        // --- end declaration of the io-drivers --------------------------------
        [TASK()]static __STD_TSK STD_TSK;

        // init the complex io
        public static void __PreInitializeIOs()
        {
                }
    }
    public class __ApplicationEvents {
        public __ApplicationEvents(){            
        }
    }
}
