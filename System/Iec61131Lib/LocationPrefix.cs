using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// Location prefix of an IEC 61131-3 "AT" declaration: %I, %Q or %M
	/// </summary>
	[Flags]
	public enum LocationPrefix : byte
	{
		Input = 1,
		Output = 2,
		Memory = 4
	}
}
