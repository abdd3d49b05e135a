using System;
using System.Text;

namespace Eclr
{
  /// <summary>
  /// This data type encapsulates a database entity.
  /// A database entity can be a variable or a figure.
  /// </summary>
  [Native] // must be native, because we restore it in the scope of a database reloading and this is processed in the Native DLL
  public sealed class DataAccessValue
  {
    /// <summary>
    /// Value object
    /// </summary>
    private object m_value;

    /// <summary>
    /// Reads an external variable value into an external variable managed object. The value will be local typed.
    /// </summary>
    /// <param name="accessPath">Variable access path.</param>
    [Managed]
    public DataAccessValue(string accessPath)
    {
      // The bool from Init is dropped, so a failed read shows only as ReadValue returning null.
      Init(accessPath);
    }

    /// <summary>
    /// Reads an external variable OPC value into an external variable managed object. The value will be local typed.
    /// </summary>
    /// <param name="pPath">Pointer to access path.</param>
    [Managed]
    public unsafe DataAccessValue(byte* pPath)
    {
      Init(pPath);
    }
    
    /// <summary>
    /// Reads an external variable value into an external variable managed object. The value will be local typed.
    /// </summary>
    /// <param name="accessPath">Variable access path.</param>
    [Managed]
    public bool Init(string accessPath)
    {
      // The path is passed as UTF-8 bytes. A null accessPath throws ArgumentNullException here.
      byte[] pathBuff = Encoding.UTF8.GetBytes(accessPath);
      unsafe
      {
        // fixed pins the array so its address stays valid while the domain-level Init reads it. An
        // empty accessPath gives an empty array, and fixed then yields a null pointer.
        fixed (byte* pPath = pathBuff)
        {
          Init(Eclr.Environment.AppDomainHandle, pPath);
        }
      }

      // Success means only that m_value is non-null afterwards.
      return (m_value == null ? false : true);
    }

    /// <summary>
    /// Reads an external variable OPC value into an external variable managed object. The value will be local typed.
    /// </summary>
    /// <param name="pPath">Pointer to access path.</param>
    [Managed]
    public unsafe bool Init(byte* pPath)
    {
      Init(Eclr.Environment.AppDomainHandle, pPath);

      return (m_value == null ? false : true);
    }

    /// <summary>
    /// Gets the type code of the value.
    /// </summary>
    public TypeCode TypeCode { [Managed] get { return (TypeCode)GetTypeCode(); } }
    /// <summary>
    /// Reads the value stored in the external variable.
    /// </summary>
    /// <returns>External variable value.</returns>
    public object ReadValue()
    {
      return m_value;
    }
    /// <summary>
    /// Writes the specified value to the external variable.
    /// </summary>
    /// <param name="value">Value which shall be written to external variable.</param>
    /// <returns>Returns false, if something failed.</returns>
    public bool WriteValue(object value)
    {
      return false;
    }
    /// <summary>
    /// Tests if the structure contains a valid external variable reference.
    /// </summary>
    /// <returns>Returns false, if something failed.</returns>
    public bool IsValid()
    {
      return false;
    }
    /// <summary>
    /// Both public Init overloads route here with Environment.AppDomainHandle, which is null when
    /// the host stored no handle.
    /// </summary>
    private unsafe void Init(void* appDomainHandle, byte* pPath) { }
    /// <summary>
    /// The TypeCode property casts this int to Eclr.TypeCode, so it must use that enum's numbering.
    /// </summary>
    private int GetTypeCode() { return 0; }
  }
}
