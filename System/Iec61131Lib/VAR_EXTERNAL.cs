using System;

namespace System.Iec61131Lib
{
    /// <summary>
    /// Allows a type to process location affect on the existence of 
    /// a VAR_EXTERNAL declaration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    [Eclr.Skip]    
    public class VAR_EXTERNAL : Attribute
    {
        private string m_sIecType;

        public VAR_EXTERNAL(string sIecType)
        {
            this.m_sIecType = sIecType;
        }

        public string IecType
        {
            get
            {
                return this.m_sIecType;
            }
        }
    }
}
