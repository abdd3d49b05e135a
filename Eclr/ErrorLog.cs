using System;

namespace Eclr
{
  #region Structs
  /// <summary>
  /// Error message entry of the error log.
  /// </summary>
  [Obsolete("We planned a redesign of this class")]
  public struct ErrorMessage
  {
    /// <summary>
    /// Field order and widths define the layout: two uint, two ushort, then a pointer. A struct
    /// without StructLayout is sequential by default, so reordering fields changes its memory
    /// layout.
    /// </summary>
    public uint uErrorNumber;
    public uint uErrorTimeStamp;
    public ushort wErrorInfoType;
    public ushort wErrorModul;
    /// <summary>
    /// The pointer field is usable only in unsafe code, and its size differs between 32-bit and
    /// 64-bit processes. This changes the total struct size.
    /// </summary>
    public unsafe void* pInfo;
  }
  #endregion

  #region Enums
  /// <summary>
  /// Defines the internal error identifiers that can occur in the system.
  /// </summary>
  [Managed]
  public enum InfoTypeIdentifiers : ushort
  {
    /// <summary>
    /// TestInfoType1 and Info2Strings take the values after InfoString, 258 and 259. Inserting a
    /// member before them renumbers both.
    /// </summary>
    NoInfoAvailable = 0, InfoString = 257, TestInfoType1, Info2Strings,
  }
  #endregion

  /// <summary>
  ///  This class defines an error log which stores the last system error.
  /// </summary>
  [Obsolete("We planned a redesign of this class")]
  public static partial class ErrorLog
  {
    /// <summary>
    /// Returns the maximum number of the error elements the error log may take.
    /// </summary>
    /// <returns>Returns the maximum of the error elements.</returns>
    public static int GetMaximumErrorListSize() { return (0x64); }
  }
}
