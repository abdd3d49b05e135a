using System;

namespace Eclr
{
  /// <summary>
  /// Helper class contains helper methods and ILCA related methods for all
  /// language extensions
  /// </summary>
  public static partial class Helper
  {
    /// <summary>
    /// Tests whether the object is an instance of the given type.
    /// </summary>
    /// <param name="o">Object to test.</param>
    /// <param name="type">Type handle of the type to be evaluated.</param>
    /// <returns>Returns the object if it is an instance of the type, otherwise null.</returns>
    private static object isinst(object o, UIntPtr type)
    { return null; }

    /// <summary>
    /// Determines whether the object is derived from the given type.
    /// </summary>
    /// <param name="o">Object to cast.</param>
    /// <param name="type">Type handle of the type to be evaluated.</param>
    /// <returns>If the type is really derived from the expected type the already filtered object is returned,
    /// otherwise a "class cast exception" is thrown.</returns>
    [SkipLocalRoot]
    [Managed]
    private static object castclass(object o, UIntPtr type)
    {
      // Null passes through as null without an exception. Only a non-null object that isinst
      // rejects causes InvalidCastException.
      object o2 = isinst(o, type);
      if (null == o2 && null != o)
      {
        throw new InvalidCastException();
      }

      return o2;
    }

    /// <summary>
    /// Copies the (size) bytes from src to dst
    /// </summary>
    /// <param name="dst">The destination pointer.</param>
    /// <param name="src">The source pointer.</param>
    /// <param name="size">The size in bytes.</param>
    public unsafe static void Copy(void* dst, void* src, uint size)
    {
      // Forward byte-by-byte copy, where size 0 copies nothing. Ranges must not overlap with dst
      // above src, since source bytes would be overwritten before they are read.
      byte* pdst = (byte*)dst, psrc = (byte*)src;
      for (uint idx = 0; idx < size; ++idx) { *pdst++ = *psrc++; }
    }

    /// <summary>
    /// Sets 0 to the amount of size bytes, conducted on dst
    /// </summary>
    /// <param name="dst">The destination pointer.</param>
    /// <param name="size">The size in bytes.</param>
    public unsafe static void Clear(void* dst, UIntPtr size)
    {
      byte* pdst = (byte*)dst;
      // Writes size zero bytes one at a time; size 0 writes nothing.
      for (uint idx = 0; idx < (uint)size; ++idx) { *pdst++ = 0; }
    }

    /// <summary>
    /// Throws an DivideByZeroException.
    /// </summary>
    [SkipLocalRoot]
    [Managed]
    private static void div0()
    {
      throw new DivideByZeroException();
    }

    /// <summary>
    /// Throws an IndexOutOfRangeException.
    /// </summary>
    [SkipLocalRoot]
    [Managed]
    public static void bound()
    {
      throw new IndexOutOfRangeException();
    }

    /// <summary>
    /// Throws an NullReferenceException.
    /// </summary>
    [Managed]
    [SkipLocalRoot]
    private static void nullref()
    {
      throw new NullReferenceException();
    }

    /// <summary>
    /// Implements thrown Managed Exception invocation
    /// </summary>
    /// <param name="ex">Exception object</param>
    [Managed]
    private static unsafe void exthrow(object ex)
    { exthrow3(ex, Eclr.Environment.AppDomainHandle, null); }

    /// <summary>
    /// exthrow calls this with the current domain handle and a null method frame.
    /// </summary>
    public static unsafe void exthrow3(object ex, void* pAppDomain, void* pMethodFrame)
    { }

    /// <summary>
    /// Checks if there is enough stack memory left to run a local method.
    /// </summary>
    /// <param name="size">Required stack size.</param>
    [Managed]
    private static void stkchk(ushort size)
    {
    }

    private static unsafe void stkchk2(Int32 size, void* pMethodFrame)
    {
    }

    /// <summary>
    /// Returns true, if the stack memory has enough space available for a stack of the local method.
    /// </summary>
    /// <param name="size">Buffer stack size.</param>
    public static bool StackAvailable(Int32 size)
    {
      return true;
    }

    private static unsafe void* getbphandler()
    {
      return (void*)0;
    }


    /// <summary>
    /// Returns the type id of a runtime type.
    /// </summary>
    /// <param name="rthndl">Runtime type.</param>
    /// <returns>Type id.</returns>
    public static UInt16 GetType(UIntPtr rthndl)
    {
      return 0;
    }

    /// <summary>
    /// Prints a string without any additional processing or type checking.
    /// </summary>
    /// <param name="buffer">String which shall be printed.</param>
    public static unsafe void printf(byte* buffer)
    { }

    /// <summary>
    /// Formats the int32 value according to the passed format.
    /// </summary>
    /// <param name="buffer">Pointer to buffer where text is written to.</param>
    /// <param name="format">Pointer to zero terminated format string.</param>
    /// <param name="value">Integer value to be formated in text and written to buffer.</param>
    public unsafe static void ItoS(byte* buffer, byte* format, Int32 value)
    { }

    /// <summary>
    /// Formats the int64 value according to the passed format.
    /// </summary>
    /// <param name="buffer">Pointer to buffer where text is written to.</param>
    /// <param name="format">Pointer to zero terminated format string.</param>
    /// <param name="value">Integer value to be formated in text and written to buffer.</param>
    public unsafe static void ItoS(byte* buffer, byte* format, Int64 value)
    { }

    /// <summary>
    /// Converts an integer value within a string depending on the format and
    /// the passed type descriptor.
    /// </summary>
    /// <param name="buffer">Pointer of Output string.</param>
    /// <param name="format">Pointer of Format string.</param>
    /// <param name="value">Value to convert into string.</param>
    /// <param name="type">Type descriptor.</param>
    public unsafe static void ItoS(byte* buffer, byte* format, Int32 value, UInt16 type)
    { }

    /// <summary>
    /// Converts an integer value within a string depending on the format and
    /// the passed type descriptor.
    /// </summary>
    /// <param name="buffer">Pointer of Output string.</param>
    /// <param name="format">Pointer of Format string.</param>
    /// <param name="value">Value to convert into string.</param>
    /// <param name="type">Type descriptor.</param>
    public unsafe static void ItoS(byte* buffer, byte* format, Int64 value, UInt16 type)
    { }

    /// <summary>
    /// Converts a float value within a string depending on the format.
    /// </summary>
    /// <param name="buffer">Pointer of Output string.</param>
    /// <param name="format">Pointer of Format string.</param>
    /// <param name="value">Value to convert into string.</param>
    public unsafe static void FtoS(byte* buffer, byte* format, float value)
    { }

    /// <summary>
    /// Converts a double value within a string depending on the format.
    /// </summary>
    /// <param name="buffer">Pointer of Output string.</param>
    /// <param name="format">Pointer of Format string.</param>
    /// <param name="value">Value to convert into string.</param>
    public unsafe static void DtoS(byte* buffer, byte* format, double value)
    { }

    /// <summary>
    /// Converts a string with a given format signature into an integer.
    /// </summary>
    /// <param name="buffer">String to convert.</param>
    /// <param name="format">Format of the string.</param>
    /// <returns>Returns the converted integer.</returns>
    public unsafe static Int32 StoI(byte* buffer, byte* format)
    { return 0; }

    /// <summary>
    /// Converts a string with a given format signature into a float.
    /// </summary>
    /// <param name="buffer">String to convert</param>
    /// <param name="format">Format of the string.</param>
    /// <returns>Returns the converted float.</returns>
    public unsafe static float StoF(byte* buffer, byte* format)
    { return 0.0f; }

    /// <summary>
    /// Converts a string with a given format signature into a double.
    /// </summary>
    /// <param name="buffer">String to convert</param>
    /// <param name="format">Format of the string.</param>
    /// <returns>Returns the converted double.</returns>
    public unsafe static double StoD(byte* buffer, byte* format)
    { return 0.0; }

    /// <summary>
    /// Converts a string into a float and returns whether this operation was successfull or not.
    /// </summary>
    /// <param name="buffer">String to convert.</param>
    /// <param name="bConversionPerformed">The conversion state (valid/invalid).</param>
    /// <returns>Return the converted float.</returns>
    public unsafe static float StoF2(byte* buffer, bool* bConversionPerformed)
    { return 0.0f; }

    /// <summary>
    /// Converts a string into a double and returns whether this operation was successfull or not.
    /// </summary>
    /// <param name="buffer">String to convert.</param>
    /// <param name="bConversionPerformed">The conversion state (valid/invalid).</param>
    /// <returns>Return the converted double.</returns>
    public unsafe static double StoD2(byte* buffer, bool* bConversionPerformed)
    { return 0.0; }

    /// <summary>
    /// searches in buffer for the first occurence of search-string and returns a pointer 
    /// to the start position of the search-string in buffer or the value NULL if this 
    /// position can't be found.
    /// </summary>
    /// <param name="buffer">Pointer to a character string in which to search.</param>
    /// <param name="search">Pointer to a character string containing the search characters.</param>
    /// <returns>Pointer to the start position of the search-string in buffer.</returns>
    public unsafe static byte* StrStr(byte* buffer, byte* search)
    { return null; }

    /// <summary>
    /// Checks if the CPU is little endian.
    /// </summary>
    /// <returns>Returns true, if the cpu is little endian, otherwise returns false.</returns>
    public static bool IsLittleEndian()
    { return true; }

    /// <summary>
    /// Returns the current datetime.
    /// </summary>
    /// <param name="dateTime">The dateTime reference to output datetime.</param>
    [Managed]
    public static void DTNow(ref System.DateTime dateTime)
    { dateTime = System.DateTime.Now; }

    /// <summary>
    /// Formats the datetime as specified.
    /// </summary>
    /// <param name="buffer">Pointer to a buffer where the datetime string should be stored.</param>
    /// <param name="format">Pointer to the buffer containing the format of the datetime.</param>
    /// <param name="dateTime">The dateTime reference to output datetime.</param>
    [Managed]
    public static unsafe void DTtoS(byte* buffer, byte* format, ref System.DateTime dateTime)
    {
      // "DT#"
      if (*format == 0x44 && *(format + 1) == 0x54 && *(format + 2) == 0x23)
      {
        *buffer++ = 0x44;
        *buffer++ = 0x54;
        *buffer++ = 0x23;
      }

      // The "DT#" prefix is written only when format starts with those three bytes, and the rest
      // of format is ignored. Later format bytes are read only if the earlier ones match, so a
      // one-byte format string is fine. The output is YYYY-MM-DD-hh:mm:ss.mmm, which is 23 bytes,
      // or 26 with the prefix. No terminating zero is written, so buffer needs at least 26 bytes
      // and the caller must track the length.
      buffer += DTtoS_itoa(buffer, dateTime.Year, 4);
      // "-"
      *buffer++ = 0x2d;
      // Each field is zero-padded to a fixed width. A '-' also separates day from hour, so 9 h 5
      // min 7 s 42 ms ends as "-09:05:07.042".
      buffer += DTtoS_itoa(buffer, dateTime.Month, 2);
      // "-"
      *buffer++ = 0x2d;
      buffer += DTtoS_itoa(buffer, dateTime.Day, 2);
      // "-"
      *buffer++ = 0x2d;
      buffer += DTtoS_itoa(buffer, dateTime.Hour, 2);
      // ":"
      *buffer++ = 0x3a;
      buffer += DTtoS_itoa(buffer, dateTime.Minute, 2);
      // ":"
      *buffer++ = 0x3a;
      buffer += DTtoS_itoa(buffer, dateTime.Second, 2);
      // "."
      *buffer++ = 0x2e;
      // Milliseconds use three digits, so 42 becomes "042".
      buffer += DTtoS_itoa(buffer, dateTime.Millisecond, 3);
    }
    /// <summary>
    /// Converts an integer to an unsigned ASCII string with defined number of digits.
    /// </summary>
    /// <param name="buffer">String binaries.</param>
    /// <param name="val">The value to convert.</param>
    /// <param name="ndigits">The number of digits.</param>
    /// <returns>Returns the number of written bytes.</returns>
    [Managed]
    private unsafe static int DTtoS_itoa(byte* buffer, int val, int ndigits)
    {
      byte* pBuffer = buffer;
      // Splits off the lowest four decimal digits: v4 is the ones, v3 the tens, v2 the hundreds
      // and v1 the thousands. Higher digits are dropped, so 12345 with ndigits 4 gives "2345".
      // Leading zeros are kept, so 7 with ndigits 2 gives "07".
      int v4 = val % 10;
      val /= 10;
      int v3 = val % 10;
      val /= 10;
      int v2 = val % 10;
      val /= 10;
      int v1 = val % 10;
      val /= 10;

      // ndigits 4 writes v1 to v4, 3 writes v2 to v4, and 2 writes v3 and v4, so the two lowest
      // digits are always written. val must be non-negative, because % of a negative number yields
      // negative digits. DateTime fields always meet this.
      if (ndigits == 4)
      {
        *pBuffer++ = (byte)('0' + v1);
      }
      if (ndigits >= 3)
      {
        *pBuffer++ = (byte)('0' + v2);
      }
      *pBuffer++ = (byte)('0' + v3);
      *pBuffer++ = (byte)('0' + v4);

      // This equals the bytes written for ndigits 2, 3 or 4, the only widths DTtoS passes.
      return (ndigits);
    }

    /// <summary>
    /// Returns the type code of this object.
    /// </summary>
    public static UInt16 GetHandle()
    { return 0; }

    /// <summary>
    /// Determines if the given type handle is an enumeration type.
    /// </summary>
    /// <param name="rthndl">The given type handle.</param>
    public static bool IsEnum(UIntPtr rthndl)
    { return false; }

    /// <summary>
    /// Determines the underlying type code for an enumeration type.
    /// </summary>
    /// <param name="rthndl">The given type handle.</param>
    public static UInt16 GetEnumUnderlyingType(UIntPtr rthndl)
    { return 0; }

    /// <summary>
    /// Returns the stackconsumption of the requested thread.
    /// </summary>
    /// <param name="threadId">Id of the requested thread.</param>
    /// <returns>Returns the stackconsumption, -1 if threadId not known.</returns>
    public static Int32 GetStackConsumption(int threadId)
    { return 0; }

    /// <summary>
    /// checks system state
    /// </summary>
    public static void CheckState()
    { }

    /// <summary>
    /// Determines wheter the specified dynamic link library file exists on the file system.
    /// </summary>
    /// <param name="fileName">The name of the DLL with extension, but no path. The dynamic link library
    /// has to be in the working directory if only the name is specified.</param>
    /// <returns>Returns true if the file exists.</returns>
    [Managed]
    public static unsafe bool ImageFileExist(string fileName)
    {
      // The extra byte terminates the name, because a new array is zero-filled. An empty name
      // gives a one-byte buffer, which keeps &buffer[0] valid. A null fileName throws
      // NullReferenceException here.
      byte[] buffer = new byte[fileName.Length + 1];
      for (int i = 0; i < fileName.Length; ++i)
      {
        // Each char is narrowed to its low byte, so characters above 0xFF lose their high byte.
        buffer[i] = (byte)fileName[i];
      }
      // fixed pins the buffer. The pointer is valid only inside this block, and the call returns
      // before the block ends.
      fixed (byte* p = &(buffer[0]))
      {
        return ImageFileExist(Eclr.Environment.AppDomainHandle, p);
      }
    }
  }
}
