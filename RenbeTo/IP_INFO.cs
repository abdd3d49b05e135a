/*
 * Declares a native IEC 61131 function block with enable, ID and option inputs, NDR, ERROR and
 * STATUS outputs, and an ANY in-out RESULT; Prolog returns true and the other method bodies are
 * empty.
 */
using System;
using System.Iec61131Lib;

namespace RenbeTo
{
    [Eclr.Native()]
    [FUNCTION_BLOCK()]
    public class IP_INFO
    {
        [VAR_INPUT("BOOL")]
        public bool EN_I;

        [VAR_INPUT("INT")]
        public Int16 ID;

        [VAR_INPUT("INT")]
        public Int16 OPTION;

        [VAR_OUTPUT("BOOL")]
        public bool NDR;

        [VAR_OUTPUT("BOOL")]
        public bool ERROR;

        [VAR_OUTPUT("INT")]
        public Int16 STATUS;

        [VAR_IN_OUT("ANY")]
        public Any RESULT;

        ~IP_INFO() { }

        public void __Init() { }

        public void __Process() { }

        /// <summary>
        /// Returns true for any argument, null included, because the object is never read.
        /// </summary>
        public bool Prolog(object o)
        {
            return true;
        }

        public void Change(object o) { }

        public void Epilog(object o) { }
    

    }
}
