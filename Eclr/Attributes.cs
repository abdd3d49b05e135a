using System;

namespace Eclr
{
  #region "Cs Assembly Attributes"
  /// <summary>
  /// Defines the name of the native code library containing the corresponding 
  /// C# program (compiled code)
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
  public sealed class NativeDllAttribute : System.Attribute
  {
    /// <summary>
    /// Hosting dynamic library of this assembly
    /// </summary>
    /// <param name="path">Path of the dynamic library.</param>
    public NativeDllAttribute(string path) { }
  }

  /// <summary>
  /// Defines the name of the native code library measured only for file names.
  /// In contrast to the NativeDllAttribute this attribute does not contain
  /// a path.
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
  public sealed class NativeDllFileNameAttribute : System.Attribute
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="name">Name of the dynamic library without any path.</param>
    public NativeDllFileNameAttribute(string name) { }
  }

  /// <summary>
  /// Defines the 'starting mode' of the c# program
  /// </summary>
  [Managed]
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
  public sealed class NativeDllFlagsAttribute : System.Attribute
  {
    /// <summary>
    /// Defines the mode of the library when loaded.
    /// </summary>
    [Flags]
    public enum LibraryModes : int
    {
      /// <summary>
      /// Default mode is domain affnity shared.
      /// Note This is not ADD_DOMAIN_AFFINITY_SHARED, but the absence of the
      /// domain affinity bits.
      /// </summary>
      Default = 0,

      /// <summary>
      /// The library is affined to a certain address range, which is shared by
      /// all domains in this process.  
      /// </summary>
      DomainAffinityShared = 0x00000000,

      /// <summary>
      /// The library is is tied to an address range which is local to this
      /// domain. All other domains need not attempt this address range.
      /// </summary>
      DomainAffinityExplicit = 0x00000001,

      /// <summary>
      /// The code contained in this library provides for
      /// hot-downloading of code.
      /// </summary>
      DownloadChangeSupport = 0x00000002 | DomainAffinityExplicit,

      /// <summary>
      /// The library is loaded from the system
      /// library path (obsolete).
      /// </summary>
      FileAffinityBootImage = 0x00000004,
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="modes">Mode of the c# program</param>
    public NativeDllFlagsAttribute(LibraryModes modes) { }
  }
  #endregion

  #region "Cs Component Attributes"
  /// <summary>
  /// Marks an element to be skipped by the code translation.
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
      AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Field)]
  public class SkipAttribute : System.Attribute { }

  /// <summary>
  /// Defines that the class will remain on the native code side
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
      AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method)]
  public class NativeAttribute : System.Attribute { }
  
  /// <summary>
  /// Defines that the class will remain on the managed code side
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class |
      AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor |
      AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field |
      AttributeTargets.Interface | AttributeTargets.Delegate)]
  public class ManagedAttribute : System.Attribute { }

  /// <summary>
  /// Defines that an additional marking has to be done for each local (managed code)
  /// variable of a method before a potential relocation of the native stack of the c#
  /// application. 
  /// 
  /// NOTE_1: This attribute is only needed if a c# interface method will be executed in 
  /// 	    with a relocated native side stack (see NativeTaskSupport).
  /// 
  /// NOTE_2: This is a workaround as long as the instrumentation tool cannot compensate
  /// 	    the pointer differences after relocation.
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
  public class SkipLocalRootAttribute : System.Attribute { }

  /// <summary>
  /// Defines that a class represents as operation object export with the same
  /// name as the method name
  /// </summary> 
  [Skip]
  [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method)]
  public class ExportAttribute : System.Attribute { }

  /// <summary>
  /// Defines that a function (or method) shall be created for the assigned field
  /// </summary> 
  /// <remarks>CsPostCompile message "Opc", depends on Field</remarks>
  /// <remarks>Obsolet - use ExportAttribute instead!</remarks>
  [Skip]
  [AttributeUsage(AttributeTargets.Field)]
  public class OPCAttribute : System.Attribute { }

  /// <summary>
  /// Defines that a field is public and should not be removed on link time.
  /// </summary> 
  [Skip]
  [AttributeUsage(AttributeTargets.Field)]
  public class RetainAttribute : System.Attribute { }

  /// <summary>
  /// Defines that a field represents a const value.
  /// </summary> 
  [Skip]
  [AttributeUsage(AttributeTargets.Field)]
  public class ReadOnlyAttribute : System.Attribute { }

  /// <summary>
  /// Defines the size of every dimension of a field
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Field)]
  public class ArrayShapeAttribute : System.Attribute
  {
    /// <summary>
    /// Constructor for one dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    public ArrayShapeAttribute(uint l0) { }

    /// <summary>
    /// Constructor for two dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    public ArrayShapeAttribute(uint l0, uint l1) { }

    /// <summary>
    /// Constructor for three dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2) { }

    /// <summary>
    /// Constructor for four dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    /// <param name="l3">Size of dimension 3.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2, uint l3) { }

    /// <summary>
    /// Constructor for five dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    /// <param name="l3">Size of dimension 3.</param>
    /// <param name="l4">Size of dimension 4.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2, uint l3, uint l4) { }

    /// <summary>
    /// Constructor for six dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    /// <param name="l3">Size of dimension 3.</param>
    /// <param name="l4">Size of dimension 4.</param>
    /// <param name="l5">Size of dimension 5.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2, uint l3, uint l4, uint l5) { }

    /// <summary>
    /// Constructor for seven dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    /// <param name="l3">Size of dimension 3.</param>
    /// <param name="l4">Size of dimension 4.</param>
    /// <param name="l5">Size of dimension 5.</param>
    /// <param name="l6">Size of dimension 6.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2, uint l3, uint l4, uint l5, uint l6) { }

    /// <summary>
    /// Constructor for eight dimensional arrays.
    /// </summary>
    /// <param name="l0">Size of dimension 0.</param>
    /// <param name="l1">Size of dimension 1.</param>
    /// <param name="l2">Size of dimension 2.</param>
    /// <param name="l3">Size of dimension 3.</param>
    /// <param name="l4">Size of dimension 4.</param>
    /// <param name="l5">Size of dimension 5.</param>
    /// <param name="l6">Size of dimension 6.</param>
    /// <param name="l7">Size of dimension 7.</param>
    public ArrayShapeAttribute(uint l0, uint l1, uint l2, uint l3, uint l4, uint l5, uint l6, uint l7) { }
  }
  #endregion

  #region "Cs Method Attributes"
  /// <summary>
  /// Declares a method as method without C# implementation.
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Method)]
  public class InternalCallAttribute : System.Attribute { }

  /// <summary>
  /// Used for VSlot Refactoring
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Method)]
  public class VslotAttribute : System.Attribute 
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="vslot">VSlot of the interface method</param>
    public VslotAttribute(int vslot) { }
  }
  #endregion

  #region "Cs Field Attributes"
  /// <summary>
  /// Overwrites the compile value of a primitive field
  /// </summary>
  [Managed]
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
  public class DefaultValueAttribute : System.Attribute { }
  #endregion

  #region "Cs PostCompile marker attributes"
  /// <summary>
  /// Marker attribute to select files to be processed by the PostCompiler
  /// </summary>
  [Skip]
  [AttributeUsage(AttributeTargets.Assembly)]
  public class CorlibAttribute : System.Attribute { }
  #endregion
}
