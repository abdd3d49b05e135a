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
  public static class ErrorLog
  {
    /// <summary>
    /// Inserts a new error into the error log.
    /// </summary>
    /// <param name="errorQualifier">
    /// Error qualifier (what kind of information has to be delivered?).
    /// </param>
    /// <param name="errorIdentifier">
    /// Error identifier (to be specified in reference to the error qualifiers specified below).
    /// </param>
    /// <param name="uModuleHandle">
    /// ID of the module where the error occurred (module handle, given by the runtime system).
    /// </param>
    /// <param name="errorType">
    /// Identifies the type of extra error data.
    /// </param>
    /// <param name="errorInfo">Ptr to extra error information (depending on errorType).</param>
    /// <param name="infoSize">Size of extra error information in byte.</param>
    public static unsafe void SetError(ushort errorQualifier, ushort errorIdentifier, ushort uModuleHandle, ushort errorType,
      void* errorInfo, ushort infoSize)
    { }
    /// <summary>
    /// Inserts a new error into the error log without extra error info.
    /// </summary>
    /// <param name="errorQualifier">
    /// Error qualifier (what kind of information has to be delivered?).
    /// </param>
    /// <param name="errorIdentifier">
    /// Error identifier (to be specified in reference to the error qualifiers specified below).
    /// </param>
    /// <param name="uModuleHandle">
    /// ID of the module where the error occurred (module handle, given by the runtime system).
    /// </param>
    public static void SetError(ushort errorQualifier, ushort errorIdentifier, ushort uModuleHandle) { }
    /// <summary>
    /// Clears the error log.
    /// </summary>
    public static void ClearErrorLog() { }
    /// <summary>
    /// Returns the maximum number of the error elements the error log may take.
    /// </summary>
    /// <returns>Returns the maximum of the error elements.</returns>
    public static int GetMaximumErrorListSize() { return (0x64); }
    /// <summary>
    /// Returns the actual number of error elements that are stored in the error log.
    /// </summary>
    /// <returns>Returns the actual number of error elements.</returns>
    public static int GetCurrentNumberOfErrors() { return (0); }
    /// <summary>
    /// Method returns true if an error message with the requested index position exists.
    /// The first array element position has index position 1.
    /// </summary>
    /// <param name="nErrorNumber">
    /// Logged error number (index position) which shall be returned.
    /// </param>
    /// <param name="zErrMsg">Error message.</param>
    /// <returns>
    /// If error message exists, true is returned, otherwise false is returned.
    /// </returns>
    public static int GetError(int nErrorNumber, ref ErrorMessage zErrMsg) { return (0); }
  }
}
