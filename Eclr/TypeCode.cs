/*
 * Names the int type codes that DataAccessValue.TypeCode casts its native result into.
 */
namespace Eclr
{
  /// <summary>
  /// Specifies the type of a value.
  /// </summary>
  [Managed]
  public enum TypeCode : int
  {
    /// <summary>
    /// Values are not contiguous; 1, 16 and 19 to 27 are unassigned.
    /// </summary>
    Empty = 0,
    Boolean = 2,
    Char = 3,
    SByte = 4,
    Byte = 5,
    Int16 = 6,
    UInt16 = 7,
    Int32 = 8,
    UInt32 = 9,
    Int64 = 10,
    UInt64 = 11,
    Single = 12,
    Double = 13,
    String = 14,
    Ptr = 15,
    ValueType = 17,
    ClassType = 18,
    Object = 28,
    IecString = 256,
  }
}
