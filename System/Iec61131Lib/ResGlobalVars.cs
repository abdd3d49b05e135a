using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// Describes how to specify IEC 61131-3 GVL structures
	/// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [Eclr.Skip]    
    public class ResGlobalVars : Attribute
	{
		public ResGlobalVars()
		{
		}
	}
}
