using System.Diagnostics.CodeAnalysis;

namespace System.Iec61131Lib {

    /// <summary>
    /// Utility to manage assigning bit ranges on the primitive data types.
    /// </summary>
    public class BitUtilities	{
    
    	/// <summary>
    	/// Performs a bit assignment to a target data type destination bit field
    	/// based on a specified bit number.
    	/// </summary>
        public static void SetBit(bool bitValue, byte bitPosition, ref byte data) {

            if (bitPosition < 8) {
                if (bitValue == true) {
                    data |= (byte)(1 << bitPosition);	//OREQ
                }
                else {
                    data &= (byte)~(1 << bitPosition);		//ANDEQ
                }
            }
        } // public static void SetBit

        
        ///<summary>
        /// <para>The function sets a single bit</para>
        /// <para>it is determined by wordPosition </para>
        /// <para>it is set to the value bitValue. </para>
        ///</summary>
        ///<param name="bitValue">the new bit value</param>
        ///<param name="bitPosition">the number of the bit to set</param>
        ///<param name="data">The byte value that will be modified</param>
        public static void SetBit(bool bitValue, byte bitPosition, ref ushort data) {

            if (bitPosition < 16) {
                if (bitValue == true) {
                    data |= (ushort)(1 << bitPosition);		//OREQ
                }
                else {
                    data &= (ushort)~(1 << bitPosition);		//ANDEQ
                }
            }
        }

        public static void SetBit(bool bitValue, byte bitPosition, ref uint data) {
            if (bitPosition < 32) {
                if (bitValue == true) {
                    data |= (uint)1 << bitPosition;			//OREQ
                }
                else {
                    data &= ~((uint)1 << bitPosition);			//ANDEQ
                }
            }
        }


        /// <summary>
        /// <para>The function sets a single bit</para>
        /// <para>it is determined by wordPosition</para>
        /// <para>it is set to the value bitValue. </para>
        /// </summary>
        /// <param name="bitValue"></param>
        /// <param name="bitPosition"></param>
        /// <param name="data"></param>
        public static void SetBit(bool bitValue, byte bitPosition, ref ulong data) {
            if (bitPosition < 64) {
                if (bitValue == true) {
                    data |= (ulong)1 << bitPosition;		//OREQ
                }
                else {
                    data &= ~((ulong)1 << bitPosition);	//ANDEQ
                }
            }
        } // SetBit


        #region SetByte
        /// <summary>
        /// <para>The function sets a single byte</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It is set to the value byteValue. </para>
        /// </summary>
        /// <param name="byteValue"></param>
        /// <param name="bytePosition"></param>
        /// <param name="data"></param>
        public static void SetByte(byte byteValue, byte bytePosition, ref ushort data) {
            // Calculate bit position
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 8) {            // This is done to avoid errors 
                ushort mask = (ushort)(0xff << shift); // Create byte mask
                // Insert byte in the word
                data = (ushort)((data & ~mask) | (byteValue << shift));
            }			
        } // SetByte


        public static void SetByte(byte byteValue, byte bytePosition, ref uint data) {
            // Calculate bit position
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 24) {            // This is done to avoid errors 
                uint mask = (uint)0xff << shift; // Create byte mask
                // Insert byte in the word
                data = (uint)((data & ~mask) | ((uint)byteValue << shift));
            }
        } // SetByte

        public static void SetByte(byte byteValue, byte bytePosition, ref ulong data) {
            // Calculate bit position
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 56) {            // This is done to avoid errors 
                ulong mask = (ulong)0xff << shift; // Create byte mask
                // Insert byte in the word
                data = (ulong)((data & ~mask) | ((ulong)byteValue << shift));
            }
        } // SetByte

        #endregion
        #region SetWord

        /// <summary>
        /// <para>The function sets a single word</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It is set to the value wordValue. </para>
        /// </summary>
        /// <param name="wordValue"></param>
        /// <param name="wordPosition"></param>
        /// <param name="data"></param>
        public static void SetWord(ushort wordValue, byte wordPosition, ref uint data) {
            // Calculate bit potision 
            byte shift = (byte)(wordPosition * 16);
            if (shift <= 16) {		// This is done to avoid errors 
                uint mask = (uint)0xffff << shift; // Create word mask
                // Insert word in the dword	
                data = (uint)((data & ~mask) | ((uint)wordValue << shift));
            }
        } // SetWord

        public static void SetWord(ushort wordValue, byte wordPosition, ref ulong data) {
            // Calculate bit potision 
            byte shift = (byte)(wordPosition * 16);
            if (shift <= 48) {		// This is done to avoid errors 
                ulong mask = (ulong)0xffff << shift; // Create word mask
                // Insert word in the dword	
                data = (ulong)((data & ~mask) | ((ulong)wordValue << shift));
            }
        } // SetWord

        #endregion

        #region SetDword

        /// <summary>
        /// <para>The function sets a single word</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It is set to the value wordValue. </para>
        /// </summary>
        /// <param name="dwordValue"></param>
        /// <param name="dwordPosition"></param>
        /// <param name="data"></param>
        public static void SetDword(uint dwordValue, byte dwordPosition, ref ulong data) {
            byte shift = (byte)(dwordPosition * 32);	// Calculate bit potision 
            if (shift <= 32) {	// This is done to avoid errors

                ulong mask = (ulong)0xffffffff << shift;// Create word mask
                // Insert word in the dword	
                data = (ulong)((data & ~mask) | ((ulong)dwordValue << shift));
            }
        } // SetDword

        #endregion

        #region GetBit
        
        /// <summary>
        /// <para>The function reads a single bit</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It returns the value bitValue. </para>
        /// </summary>
        /// <param name="bitPosition"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool GetBit(byte bitPosition, byte data) {
            bool bitValue = false;
            if (bitPosition < 8) {
                byte value = (byte)((data >> bitPosition) & 0x01);
                bitValue = value > (byte)0x00 ? true : false;	//OREQ
            }
            return bitValue;
        }

        /// <summary>
        /// <para>The function reads a single bit</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It returns the value bitValue. </para>
        /// </summary>
        /// <param name="bitPosition"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool GetBit(byte bitPosition, 
                                  ushort data) {
            bool bitValue = false;
            if (bitPosition < 16) {
                	ushort value = (ushort)((data >> bitPosition) & 0x0001);
                    bitValue = value > (ushort)0x00 ? true : false;		//OREQ
            }
            return bitValue;
        }

        public static bool GetBit(byte bitPosition, uint data) {
            bool bitValue = false;
            if (bitPosition < 32) {
                uint value = (data >> bitPosition) & 0x00000001u;
                bitValue = value > 0u ? true : false;
            }
            return bitValue;
        }

        public static bool GetBit(byte bitPosition, ulong data) {
            bool bitValue = false;
            if (bitPosition < 64) {
                ulong value = (data >> bitPosition) & 0x01ul;
                bitValue = value > 0ul ? true : false;
            }
            return bitValue;
        }


        #endregion

        #region GetByte

        /// <summary>
        /// <para>The function reads a single byte</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It returns the value bitValue. </para>
        /// </summary>
        /// <param name="bitPosition"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte GetByte(byte bytePosition, ushort data)
        {
            byte byteValue = 0x00;
            // Caluclate bit position 
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 8) {	// This is done to avoid errors
                ushort mask = (ushort)(0xff << shift);	// Create byte mask
                // Get byte from data
                byteValue = (byte)((data & mask) >> shift);
            }
            return byteValue;
        } // GetByte

        public static byte GetByte(byte bytePosition, uint data)
        {
            byte byteValue = 0x00;
            // Caluclate bit position 
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 24) {	// This is done to avoid errors
                uint mask = (uint)0xff << shift;	// Create byte mask
                // Get byte from data
                byteValue = (byte)((data & mask) >> shift);
            }
            return byteValue;
        } // GetByte
        
        public static byte GetByte(byte bytePosition, ulong data)
        {
            byte byteValue = 0x00;
            // Caluclate bit position 
            byte shift = (byte)(bytePosition * 8);
            if (shift <= 56) {	// This is done to avoid errors
                ulong mask = (ulong)0xff << shift;	// Create byte mask
                // Get byte from data
                byteValue = (byte)((data & mask) >> shift);
            }
            return byteValue;
        } // GetByte

        #endregion

        #region GetWord

        /// <summary>
        /// <para>The function reads a single word</para>
        /// <para>The position is determined by wordPosition </para>
        /// <para>It returns the value bitValue. </para>
        /// </summary>
        /// <param name="wordPosition"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ushort GetWord(byte wordPosition, uint data) {
            ushort value = 0x00;
            byte shift = (byte)(wordPosition * 16);// Caluclate bit position 
            if (shift <= 16) {	// This is done to avoid errors
                uint mask = (uint)0xffff << shift;	// Create word mask
                // Get word from data
                value = (ushort)((data & mask) >> shift);
            }
            return value;
        } // GetWord


        public static ushort GetWord(byte wordPosition, ulong data) {
            ushort value = 0x00;
            byte shift = (byte)(wordPosition * 16);// Caluclate bit position 
            if (shift <= 48) {	// This is done to avoid errors
                ulong mask = (ulong)0xffff << shift;	// Create word mask
                // Get word from data
                value = (ushort)((data & mask) >> shift);
            }
            return value;
        } // GetWord

        #endregion

        #region GetDword

        public static uint GetDword(byte dwordPosition, ulong data) {
            uint value = 0x00;
            byte shift = (byte)(dwordPosition * 32);// Caluclate bit position 
            if (shift <= 32) {	// This is done to avoid errors
                ulong mask = (ulong)0xffffffff << shift;	// Create word mask
                // Get word from data
                value = (uint)((data & mask) >> shift);
            }
            return value;
        } // GetDword

        #endregion
    } // class BitUtilities
} // namespace System.Iec61131Lib
