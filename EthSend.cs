/*
 * Declares the two records that carry the state of an Ethernet send and an Ethernet receive. Each
 * record holds the address, length and type handle of an error buffer and of a PDU buffer. It also
 * holds the caller's request or enable inputs and the result flags that are read back.
 */
using System;

[Eclr.NativeAttribute]
public partial class EthSend
{
    /// <summary>
    /// Address of the caller's ADD_ERROR buffer; Len and TyHd give its length and type handle.
    /// </summary>
    public unsafe void* AErr;
    public nuint TyHd;
    public uint Len;
    public unsafe void* EthPDU;
    public nuint PduTyHd;
    public uint EthLen;
    public Boolean Req;
    public Int16 PduLen;
    public Boolean Done;
    public Boolean Err;

    public EthSend()
    {
        // no constructor code, please!
    }

    ~EthSend()
    {
        // no destructor code, please!
    }
}

[Eclr.NativeAttribute]
public partial class EthRecv
{
    public unsafe void* AErr;
    public nuint TyHd;
    public uint Len;
    public unsafe void* EthPDU;
    public nuint PduTyHd;
    public uint EthLen;
    public Boolean En;
    public UInt16 EthType;
    public Int16 PduLen;
    /// <summary>
    /// Ndr, PduLen and Err are copied back to the function block's outputs after each Process call.
    /// </summary>
    public Boolean Ndr;
    public Boolean Err;

    public EthRecv()
    {
        // no constructor code, please!
    }

    ~EthRecv()
    {
        // no destructor code, please!
    }
}
