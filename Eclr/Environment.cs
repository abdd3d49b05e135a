namespace Eclr
{
  /// <summary>
  /// Identifiers of the supported cultures.
  /// </summary>
  public enum CultureId : int
  {
    /// <summary>
    /// These are Windows locale identifiers (LCIDs): 127 is invariant, 7 and 9 are neutral German
    /// and English, and 1031, 1033 and 2057 are de-DE, en-US and en-GB.
    /// </summary>
    Invariant = 127,
    De = 7,
    DeDE = 1031,
    En = 9,
    EnUS = 1033,
    EnGB = 2057,
  }

  /// <summary>
  /// Runtime environment of the c# program.
  /// </summary>
  public static class Environment
  {
    /// <summary>
    /// Handle of the application domain of the runtime.
    /// </summary>
    [Managed]
    internal static unsafe void* AppDomainHandle;

    [Managed]
    static unsafe Environment()
    {
      // The static constructor reads this key once, so the host must store it before Environment
      // is first used. If the key is absent, AppDomainHandle stays null and every wrapper below
      // passes null on. A value that is not an IntPtr makes the cast throw and the type
      // initializer fail.
      object handle = System.AppDomain.CurrentDomain.GetData("ECLR_APPDOMAIN_HANDLE");
      if (handle != null)
      {
        AppDomainHandle = ((System.IntPtr)handle).ToPointer();
      }
    }

    /// <summary>
    /// Returns the current tick count in microseconds.
    /// </summary>
    public static uint GetMicroTickCount()
    { return (uint)(System.DateTime.Now.Ticks / 10L); }

    /// <summary>
    /// Returns true, if threading is supported.
    /// </summary>
    public static bool IsThreading()
    { return true; }

    /// <summary>
    /// Returns true, if the program runs on the embedded runtime.
    /// </summary>
    public static bool IsEclr()
    { return false; }

    /// <summary>
    /// Sets the initial culture.
    /// </summary>
    /// <param name="cultureId">Culture identifier.</param>
    public static void SetInitialCulture(CultureId cultureId)
    { }

    /// <summary>
    /// Returns the initial culture.
    /// </summary>
    public static CultureId GetInitialCulture()
    { return CultureId.Invariant; }

    /// <summary>
    /// Returns the capacity of the garbage collected heap.
    /// </summary>
    [Managed]
    public static unsafe uint GCGetCapacity()
    { return GCGetCapacity(AppDomainHandle); }

    /// <summary>
    /// The internal overloads take the domain handle explicitly, and each public wrapper passes
    /// AppDomainHandle.
    /// </summary>
    internal static unsafe uint GCGetCapacity(void* domainHndl)
    { return 0; }

    /// <summary>
    /// Returns true, if the garbage collection runs implicitly.
    /// </summary>
    [Managed]
    public static unsafe bool IsGcImplicit()
    { return IsGcImplicit(AppDomainHandle); }

    internal static unsafe bool IsGcImplicit(void* domainHndl)
    { return false; }

    /// <summary>
    /// Lets the garbage collection run implicitly.
    /// </summary>
    /// <param name="threshold">Threshold of the garbage collection.</param>
    [Managed]
    public static unsafe void SetGcImplicit(int threshold)
    { SetGcImplicit(AppDomainHandle, threshold); }

    internal static unsafe void SetGcImplicit(void* domainHndl, int threshold)
    { }

    /// <summary>
    /// Lets the garbage collection run explicitly.
    /// </summary>
    [Managed]
    public static unsafe void SetGcExplicit()
    { SetGcExplicit(AppDomainHandle); }

    internal static unsafe void SetGcExplicit(void* domainHndl)
    { }
  }
}
