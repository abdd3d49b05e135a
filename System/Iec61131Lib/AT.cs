using System;

namespace System.Iec61131Lib
{
	/// <summary>
	/// Describes location information for an IEC 61131 "AT" declaration
	/// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    [Eclr.Skip]    
    public class AT : Attribute
	{
		private LocationPrefix m_byLocationPrefix;
		private string m_sIecType;
		private int m_nByte;
		private int m_nBit;
		
		/// <summary>
		/// Constructor for IEC 61131-3 with bit location identification.
		/// <para></para>
		/// The IEC type can be specified to override the POU/attribute type.
		/// </summary>
		public AT(LocationPrefix byLocationPrefix, string sIecType , int nByte, int nBit)
		{
			m_byLocationPrefix = byLocationPrefix;
			m_sIecType = sIecType;
			m_nByte = nByte;
			m_nBit = nBit;
		}

		/// <summary>
		/// Constructor for IEC 61131-3 with byte location identification.
		/// <para></para>
		/// The IEC type can be specified to override the POU/attribute type.
		/// </summary>
		public AT(LocationPrefix byLocationPrefix, string sIecType , int nByte)
		{
			m_byLocationPrefix = byLocationPrefix;
			m_sIecType = sIecType;
			m_nByte = nByte;
			m_nBit = -1;
		}
		
		/// <summary>
		/// Constructor for IEC 61131-3 without location description of bit/byte .
		/// <para></para>
		/// The IEC type can be specified to override the POU/attribute type.
		/// </summary>
		public AT(LocationPrefix byLocationPrefix, string sIecType)
		{
			m_byLocationPrefix = byLocationPrefix;
			m_sIecType = sIecType;
			m_nByte = -1;
			m_nBit = -1;
		}
		
		/// <summary>
		/// Gets the location ID prefix
		/// </summary>
		public LocationPrefix LocationPrefix
		{
			get
			{
				return m_byLocationPrefix;
			}
		}
		
		/// <summary>
		/// Gets the IEC 61131-3 type used to decorate this variable
		/// </summary>
		public string IecType
		{
			get
			{
				return m_sIecType;
			}
		}
		
		/// <summary>
		/// Gets the Byte location as specified by the content of the AT attribute
		/// </summary>
		public int Byte 
		{
			get
			{
				return m_nByte;
			}
		}

		/// <summary>
		/// Gets the Bit location as specified by the content of the AT attribute
		/// </summary>
		public int Bit
		{
			get
			{
				return m_nBit;
			}
		}
	}
}
