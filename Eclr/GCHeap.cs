using System;

namespace Eclr
{
  /// <summary>
  /// Allocation of objects on the garbage collected heap.
  /// </summary>
  internal static class GCHeap
  {
    private static object newobj(UIntPtr type)
    { return null; }

    private static object newarr(UIntPtr type, IntPtr num_element)
    { return null; }

    /// <summary>
    /// The length is a ushort, so at most 65535 characters can be requested.
    /// </summary>
    private static string newstr(ushort length)
    { return null; }
  }
}
