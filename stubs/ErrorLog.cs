// Stand-in for the firmware's error log (the native members of Eclr.ErrorLog): a list of at most
// GetMaximumErrorListSize() entries, the oldest dropped first. It keeps the count and the maximum in
// the firmware's M1_2 (NumErr, MaxErr: PLC_ERRORS, PLC_MAX_ERRORS).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Eclr
{
#pragma warning disable 618
  public static partial class ErrorLog
  {
    private static readonly List<ErrorMessage> errors = new List<ErrorMessage>();

    /// <summary>
    /// Inserts a new error into the error log; the extra error information (infoSize bytes at
    /// errorInfo, of type errorType) is copied.
    /// </summary>
    public static unsafe void SetError(ushort errorQualifier, ushort errorIdentifier, ushort uModuleHandle, ushort errorType,
      void* errorInfo, ushort infoSize)
    {
      ErrorMessage entry = new ErrorMessage();
      entry.uErrorNumber = (uint)errorQualifier << 16 | errorIdentifier;
      entry.uErrorTimeStamp = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
      entry.wErrorInfoType = errorType;
      entry.wErrorModul = uModuleHandle;
      if (errorInfo != null && infoSize > 0)
      {
        entry.pInfo = NativeMemory.Alloc(infoSize);
        Buffer.MemoryCopy(errorInfo, entry.pInfo, infoSize, infoSize);
      }
      lock (errors)
      {
        if (errors.Count >= GetMaximumErrorListSize())
        {
          NativeMemory.Free(errors[0].pInfo);
          errors.RemoveAt(0);
        }
        errors.Add(entry);
        KeepCount();
      }
    }

    /// <summary>
    /// Inserts a new error into the error log without extra error info.
    /// </summary>
    public static unsafe void SetError(ushort errorQualifier, ushort errorIdentifier, ushort uModuleHandle)
    {
      SetError(errorQualifier, errorIdentifier, uModuleHandle, (ushort)InfoTypeIdentifiers.NoInfoAvailable, null, 0);
    }

    /// <summary>
    /// Clears the error log.
    /// </summary>
    public static unsafe void ClearErrorLog()
    {
      lock (errors)
      {
        foreach (ErrorMessage entry in errors)
        {
          NativeMemory.Free(entry.pInfo);
        }
        errors.Clear();
        KeepCount();
      }
    }

    private static void KeepCount()
    {
      Pcos.M1_2.systemMem2.memory.NumErr = (uint)errors.Count;
      Pcos.M1_2.systemMem2.memory.MaxErr = (uint)GetMaximumErrorListSize();
    }

    /// <summary>
    /// Returns the actual number of error elements that are stored in the error log.
    /// </summary>
    public static int GetCurrentNumberOfErrors()
    {
      lock (errors)
      {
        return errors.Count;
      }
    }

    /// <summary>
    /// Copies the entry at nErrorNumber (the oldest entry is 1) into zErrMsg; returns 1 if it
    /// exists, otherwise 0.
    /// </summary>
    public static int GetError(int nErrorNumber, ref ErrorMessage zErrMsg)
    {
      lock (errors)
      {
        if (nErrorNumber < 1 || nErrorNumber > errors.Count)
        {
          return 0;
        }
        zErrMsg = errors[nErrorNumber - 1];
        return 1;
      }
    }
  }
#pragma warning restore 618
}
