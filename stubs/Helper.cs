// Stand-in for the firmware's native members of Eclr.Helper that the project calls.
namespace Eclr
{
  public static partial class Helper
  {
    /// <summary>
    /// Moves the (size) bytes from src to dst; the two ranges may overlap.
    /// </summary>
    public unsafe static void Move(void* dst, void* src, uint size)
    {
      System.Buffer.MemoryCopy(src, dst, size, size);
    }

    /// <summary>
    /// Compares the zero-terminated strings string1 and string2 byte by byte.
    /// </summary>
    /// <returns>Returns -1,0,+1, if string1 is lower, equal or greater than string2.</returns>
    public unsafe static int StrCmp(byte* string1, byte* string2)
    {
      while (*string1 != 0 && *string1 == *string2)
      {
        string1++;
        string2++;
      }
      return *string1 < *string2 ? -1 : (*string1 > *string2 ? 1 : 0);
    }

    /// <summary>
    /// Returns true if the file named by the zero-terminated fileName exists in the working directory.
    /// </summary>
    private unsafe static bool ImageFileExist(void* appDomain, byte* fileName)
    {
      string name = new string((sbyte*)fileName);
      return System.IO.File.Exists(name);
    }
  }
}
