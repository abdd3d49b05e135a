using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    [FUNCTION_BLOCK]
    public class Example
    {
        public bool xStart;
        public unsafe EXA_UDT_EXAMPLE* udtExample;
        public short iState;
        public bool xDone_tmp1;
        public bool xDone_tmp2;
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

        public unsafe void __Process()
        {
        }
        
        public void rctor()
        {
        }
    }
}
