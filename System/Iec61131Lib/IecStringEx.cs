/*
 * Copies text into an IEC string whose 4-byte header (maximum and current length) is followed
 * directly by its characters. Each Copy overload writes at most maximumLength characters, appends
 * a terminating zero byte and sets currentLength. When throwStringException is set and the source
 * is too long, the string overloads log an error and abort through PcosDomain instead of
 * truncating. The character buffer must therefore hold maximumLength + 1 bytes.
 */
using System;
using System.Iec61131Lib;
 
namespace System.Iec61131Lib {
	public partial struct IecStringEx {
		/// <summary>Declared size of this string</summary>
		public Int16 maximumLength;

		/// <summary>Actual size of this string</summary>
		public Int16 currentLength;

		public bool IsEmpty{
			get{return currentLength == 0;}
		}

		/// <summary>Address of the characters, which follow the 4-byte header</summary>
		public unsafe byte* GetIecString() {
			// The +4 skips the two Int16 length fields.
			return (byte*)System.Runtime.CompilerServices.Unsafe.AsPointer(ref this) + 4;
		}
		public static void Copy(ref IecStringEx Src, ref IecStringEx Dst) {
			Copy(ref Src, ref Dst, true);
		}

		public unsafe static void Copy(ref IecStringEx Src, ref IecStringEx Dst, bool throwStringException) {
			byte* pInIecStr = Src.GetIecString();		
			byte* pOutIecStr = Dst.GetIecString();

			// Truncation only happens when exceptions are off: for example, currentLength 10
			// copied into maximumLength 6 copies 6 characters and sets currentLength to 6.
			if(!throwStringException || Src.currentLength <= Dst.maximumLength){
				short max = Src.currentLength ;

				if (max > Dst.maximumLength) {
					max = Dst.maximumLength;
				}

				int i;
				for (i=0; i<max; i++) {
					pOutIecStr[i] = pInIecStr[i];
				}

				// Set the final null character in the destination string
				pOutIecStr[max] = (byte)0; // = '\0';
				Dst.currentLength = max;
				
			}else{
				Eclr.ErrorLog.SetError((ushort)Eclr.Pcos.ErrorCodes.StrErrOutputTooShortQualifier, (ushort)Eclr.Pcos.ErrorCodes.StrErrOutputTooShortIdentifier, Eclr.Pcos.PcosDomain.GetHandle());
				Eclr.Pcos.PcosDomain.Abort((UInt16)Eclr.Pcos.SystemEvents.ExcString);
			}
		}

		/// <summary>
		/// Copying from a .NET string truncates silently by default, unlike the IecStringEx
		/// overload, which aborts by default.
		/// </summary>
		public static void Copy(string Src, ref IecStringEx Dst) {
			Copy(Src, ref Dst, false);
		}

		public unsafe static void Copy(string Src, ref IecStringEx Dst, bool throwStringException) {
            byte* pOutIecStr = Dst.GetIecString();
            if (Src != null) {
                if(!throwStringException || Src.Length <= Dst.maximumLength){
				    short max = (short)Src.Length;
				    if (max>Dst.maximumLength){
					    max = Dst.maximumLength;
				    }
				
				    for(int i=0; i<max; i++){
                  	    // Each char is narrowed to a byte, which keeps only its low 8 bits.
                  	    pOutIecStr[i] = (byte)Src[i];
                    }
                    // Set the final null character in the destination string
                    pOutIecStr[max] = 0; // = '\0';
                    Dst.currentLength = max;
                }else{
	    			Eclr.ErrorLog.SetError ((UInt16)Eclr.Pcos.ErrorCodes.StrErrOutputTooShortQualifier, (UInt16)Eclr.Pcos.ErrorCodes.StrErrOutputTooShortIdentifier, Eclr.Pcos.PcosDomain.GetHandle());
		    		Eclr.Pcos.PcosDomain.Abort((UInt16)Eclr.Pcos.SystemEvents.ExcString);
                }
            }else{
              *pOutIecStr = 0;
              // A null source leaves an empty string.
              Dst.currentLength = 0;
            }
		}

		public unsafe static void Copy(byte* Src, ref IecStringEx Dst) {
			byte* pOutIecStr = Dst.GetIecString();
			
			if(Src != null){
				if(Dst.maximumLength > 0){
					Int16 max = 0;
					// Copies until a zero byte or maximumLength characters, whichever comes first,
					// so the source needs no length field.
					for(int i=0; i<Dst.maximumLength; i++){
						if(Src[i] == 0) break;
						pOutIecStr[i] = Src[i];
						max++;
					}
					pOutIecStr[max] = 0; // = '\0';
					Dst.currentLength = max;
				}else{
				
					*pOutIecStr = 0;
					Dst.currentLength = 0;
				}
			} else {
				*pOutIecStr = 0;
				Dst.currentLength = 0;
			}
		}

		public void Init(string sLiteral){
		    Init(sLiteral, false);
		}

		public void Init(string sLiteral, bool throwStringException) {
			Copy(sLiteral, ref this, throwStringException);
		}
	}
}
