/*
 * Rebuilds a REAL from four separately supplied bytes by decoding them as an IEEE 754
 * single-precision bit pattern. __Process packs bByte1 to bByte4 into one 32-bit word, takes the
 * sign, 8-bit biased exponent and 23-bit fraction from it, and computes sign × 2^(exponent−127) ×
 * (1 + fraction/2^23) in float arithmetic. The answer is left in rResult.
 */
using System.Iec61131Lib;

namespace ProConOS_eCLR
{
    [System.Iec61131Lib.FUNCTION("REAL")]
    public class AXL_SGI_IEEE754_1
    {
        public __CSS_AXL_SGI_IEEE754_1 __css;
        /// <summary>
        /// bByte1 becomes the most significant byte of the word and bByte4 the least, so the bytes
        /// are read in big-endian order.
        /// </summary>
        public byte bByte1;
        public byte bByte2;
        public byte bByte3;
        public byte bByte4;
        public bool ENO;
        public uint dwTemp;
        public byte bTemp;
        public float rExp;
        public float rMantissa;
        public ushort uiExponent;
        public float rMant;
        public float rValue;
        public bool xNegative;
        public float rResult;
        
        public void __Process()
        {
            // Every intermediate field is reset here, so no value carries over from one call to
            // the next.
            ENO = true;
            this.dwTemp = ((uint)(0));
            this.bTemp = ((byte)(0));
            this.rExp = 0f;
            this.rMantissa = 0f;
            this.uiExponent = ((ushort)(0));
            this.rMant = 0f;
            this.rValue = 0f;
            this.xNegative = false;
            
            #line 98 "..\AXL_SGI_IEEE754.st"
            BitUtilities.SetByte(bByte1,3, ref this.dwTemp);
            
            #line 99 "..\AXL_SGI_IEEE754.st"
            BitUtilities.SetByte(bByte2,2, ref this.dwTemp);
            
            #line 100 "..\AXL_SGI_IEEE754.st"
            BitUtilities.SetByte(bByte3,1, ref this.dwTemp);
            
            #line 101 "..\AXL_SGI_IEEE754.st"
            BitUtilities.SetByte(bByte4,0, ref this.dwTemp);
            
            #line 104 "..\AXL_SGI_IEEE754.st"
            this.xNegative = BitUtilities.GetBit(31, this.dwTemp);
            
            #line 108 "..\AXL_SGI_IEEE754.st"
            // Casting to byte drops the sign bit, leaving bits 30..24 in positions 7..1; bit 0
            // then receives bit 23, giving the full 8-bit exponent.
            this.bTemp = ((byte)(((ushort)(BitUtilities.GetByte(3, this.dwTemp)) << 1)));
            
            #line 109 "..\AXL_SGI_IEEE754.st"
            BitUtilities.SetBit(BitUtilities.GetBit(23, this.dwTemp),0, ref this.bTemp);
            
            #line 110 "..\AXL_SGI_IEEE754.st"
            this.uiExponent = ((ushort)(bTemp));
            
            #line 112 "..\AXL_SGI_IEEE754.st"
            this.rMantissa = ((float)(((int)(((uint)(this.dwTemp) & 0x7fffff)))));
            
            #line 114 "..\AXL_SGI_IEEE754.st"
            // Exponents below 127 wrap in ushort arithmetic; the short cast below turns them back
            // into negatives, e.g. 126 gives 65535, which becomes -1.
            this.uiExponent = ((ushort)(((ushort)(this.uiExponent) - (ushort)(127))));
            
            #line 115 "..\AXL_SGI_IEEE754.st"
            this.rExp = ((float)(Eclr.Emu.PowI4(((float)(2f)), ((int)(((short)(uiExponent)))))));
            
            #line 118 "..\AXL_SGI_IEEE754.st"
            // Dividing by 2^23 turns the fraction into [0,1), and adding 1 restores the implied
            // leading bit. For the bytes 3F 80 00 00, the exponent is 127 and the fraction is 0,
            // so the result is 1.0.
            this.rMant = ((float)(((float)(1f) + (float)(((float)(this.rMantissa) / (float)(8388608.0))))));
            
            #line 120 "..\AXL_SGI_IEEE754.st"
            this.rValue = ((float)(((float)(this.rExp) * (float)(this.rMant))));
            
            #line 121 "..\AXL_SGI_IEEE754.st"
            if (this.xNegative)
            {
                #line 123 "..\AXL_SGI_IEEE754.st"
                this.rValue = ((float)(((float)(this.rValue) * (float)(-1f))));
            }
            
            #line 126 "..\AXL_SGI_IEEE754.st"
            this.rResult = ((float)(((float)(rValue))));
        }
        
        public AXL_SGI_IEEE754_1()
        {
            this.__css = new __CSS_AXL_SGI_IEEE754_1();
        }
    }
    
    public class __CSS_AXL_SGI_IEEE754_1
    {
        public __CSS_AXL_SGI_IEEE754_1()
        {
        }
    }
}
