using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// This could possibly performed declaratively in a future version.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    [Eclr.Skip]    
    public class RESOURCE : Attribute
	{
		public RESOURCE()
		{
		}
	}
}
