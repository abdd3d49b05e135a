using System;

namespace Eclr
{
  /// <summary>
  /// Runtime information about a field.
  /// </summary>
  public static class FieldInfo
  {
    /// <summary>
    /// Returns the type information of a field.
    /// </summary>
    /// <param name="rfihndl">Field information handle.</param>
    public static UIntPtr GetTypeInfo(UIntPtr rfihndl)
    { return (UIntPtr)0u; }

    /// <summary>
    /// Returns the offset of a field.
    /// </summary>
    /// <param name="rfihndl">Field information handle.</param>
    public static int GetOffset(UIntPtr rfihndl)
    { return 0; }

    /// <summary>
    /// Returns the name of a field.
    /// </summary>
    /// <param name="rfihndl">Field information handle.</param>
    public static unsafe byte* GetName(UIntPtr rfihndl)
    { return null; }
  }

  /// <summary>
  /// Runtime information about a type.
  /// </summary>
  public static class TypeInfo
  {
    /// <summary>
    /// Returns the type id of a type.
    /// </summary>
    /// <param name="rtihndl">Type information handle.</param>
    public static ushort GetType(UIntPtr rtihndl)
    { return 0; }

    /// <summary>
    /// Returns the field information of the field with the given index.
    /// </summary>
    /// <param name="rtihndl">Type information handle.</param>
    /// <param name="idx">Index of the field.</param>
    public static UIntPtr GetFieldInfo(UIntPtr rtihndl, int idx)
    { return (UIntPtr)0u; }

    /// <summary>
    /// Returns the size of a type.
    /// </summary>
    /// <param name="rtihndl">Type information handle.</param>
    public static int GetSize(UIntPtr rtihndl)
    { return 0; }
  }
}
