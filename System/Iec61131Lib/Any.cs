/*
 * Bundles a raw value pointer, its length and a runtime type handle, so any value can be passed
 * untyped.
 */
using System;

namespace System.Iec61131Lib {
	public struct Any {
		public unsafe void*	pValue;
		public	UInt32		nLength;
		public	UIntPtr	pRuntimeTypeHandle;

		public unsafe Any(void* pValue, UInt32 nLength, UIntPtr pRuntimeTypeHandle) {
			this.pValue = pValue;
			this.nLength = nLength;
			this.pRuntimeTypeHandle = pRuntimeTypeHandle;
		}
	}
}
