using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// This could possibly performed declaratively in a future version.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    [Eclr.Skip]    
    public class FUNCTION : Attribute
	{
		string m_sIecType;
		private Boolean isInline = false;
		
		public FUNCTION(string sIecType)
		{
			this.m_sIecType = sIecType;
		}
		
		public string IecType
		{
			get
			{
				return m_sIecType;
			}
		}
		public Boolean IsInline{
			get{
				return isInline;
			}
			set{
				isInline=value;
			}
		}
	}
}
