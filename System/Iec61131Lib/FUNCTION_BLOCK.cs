using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// This could possibly performed declaratively in a future version.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    [Eclr.Skip]    
    public class FUNCTION_BLOCK : Attribute
	{
		public FUNCTION_BLOCK()
		{
		}
	}
}
