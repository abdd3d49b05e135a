using System;
using System.Net;

namespace Eclr
{
  #region Enums and Structs
  /// <summary>
  /// tcp/ip socket info type
  /// </summary>
  [Native]
  public struct SocketInfoInternal
  {
    /// <summary>
    /// OS specific socket handle
    /// </summary>
    public unsafe void* SocketHandle;
    /// <summary>
    /// Error code in case of call error
    /// </summary>
    public int ErrorCode;
  }

  /// <summary>
  /// IP endpoint internal descriptor
  /// </summary>
  [Native]
  public struct EndPointInternal
  {
    /// <summary>
    /// Local network connection address
    /// </summary>
    public uint IPAddress;
    /// <summary>
    /// Local network connection port
    /// </summary>
    public int Port;
  }
  /// <summary>
  /// Defines communication modes for socket select op
  /// </summary>
  public enum SelectModeInternal : int
  {
    /// <summary>
    /// checks communication modes for read possibility
    /// </summary>
    SelectRead = 0,
    /// <summary>
    /// checks communication modes for write possibility
    /// </summary>
    SelectWrite = 1,
    /// <summary>
    /// checks communication modes for local exceptions
    /// </summary>
    [Obsolete("Currently not in use")]
    SelectError = 2,
    /// <summary>
    /// check if socket is connected
    /// </summary>
    SelectConnect = 3,
    /// <summary>
    /// check if connection is pending
    /// </summary>
    SelectAccept = 4
  } ;

  #endregion

  /// <summary>
  /// Defines static internal base runtime helper method class
  /// </summary>
  [Native]
  public static class SocketInternal
  {
    /// <summary>
    /// Creates a new socket handle.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor output</param>
    /// <param name="sockType">socket type</param>
    /// <param name="protType">transport protocol type</param>
    public static void Create(ref SocketInfoInternal socketInfo
      , int sockType, int protType)
    { }

    /// <summary>
    /// Closes the socket connection and releases resource of socket handle.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <returns>true if close is successfull, else false</returns>
    public static bool Close(ref SocketInfoInternal socketInfo)
    { return false; }

    /// <summary>
    /// Sends data via a socket.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="address">socket address descriptor</param>
    /// <param name="buffer">socket data buffer</param>
    /// <param name="length">socket data buffer size</param>
    /// <returns>byte count sent successfully if wrote correctly, -1 if error</returns>
    public static unsafe int SendTo(ref SocketInfoInternal socketInfo
        , ref EndPointInternal address, byte* buffer, int length)
    { return (-1); }

    /// <summary>
    /// Receives data from a socket.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="address">socket address descriptor</param>
    /// <param name="buffer">socket data buffer</param>
    /// <param name="length">socket data buffer size</param>
    /// <returns>byte count read successfully if read correctly, -1 if error</returns>
    public static unsafe int ReceiveFrom(ref SocketInfoInternal socketInfo
        , ref EndPointInternal address, byte* buffer, int length)
    { return (-1); }

    /// <summary>
    /// Sends data via a socket connection.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="buffer">socket data buffer</param>
    /// <param name="length">socket data buffer size</param>
    /// <returns>byte count sent successfully if wrote correctly, -1 if error</returns>
    public static unsafe int Send(ref SocketInfoInternal socketInfo
        , byte* buffer, int length)
    { return (-1); }

    /// <summary>
    /// Receives data from a socket connection.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="buffer">socket data buffer</param>
    /// <param name="length">socket data buffer size</param>
    /// <returns>byte count received successfully if read correctly, -1 if error</returns>
    public static unsafe int Receive(ref SocketInfoInternal socketInfo
        , byte* buffer, int length)
    { return (-1); }
    
    /// <summary>
    /// Accepts a new incoming tcp socket connection.
    /// </summary>
    /// <param name="socketInfo">socket handle info descriptor</param>
    /// <param name="address">socket address</param>
    /// <returns>accepted socket descriptor or null</returns>
    public static unsafe void* Accept(ref SocketInfoInternal socketInfo
        , ref EndPointInternal address)
    { return (null); }

    /// <summary>
    /// Associates a network address with a socket.
    /// </summary>
    /// <param name="socketInfo">socket handle info descriptor</param>
    /// <param name="address">local address</param>
    public static bool Bind(ref SocketInfoInternal socketInfo
        , ref EndPointInternal address)
    { return false; }

    /// <summary>
    /// Associates a remote network address with a socket.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="address">remote address</param>
    public static bool Connect(ref SocketInfoInternal socketInfo
        , ref EndPointInternal address)
    { return false; }

    /// <summary>
    /// Prepares the socket for a tcp connection establishing
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="backlog">The maximum length of the pending connection queue</param>
    public static bool Listen(ref SocketInfoInternal socketInfo
        , int backlog)
    { return false; }

    /// <summary>
    /// Checks if a read, write, error or accept state is possible on the given socket.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="mode">select queue mode</param>
    /// <param name="microsecs">time period to wait for effect</param>
    /// <returns>true if poll comes with a result, else false</returns>
    public static bool Poll(ref SocketInfoInternal socketInfo
        , int mode, uint microsecs)
    { return false; }

    /// <summary>
    /// Sets socket options
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="socketOptionName">option name</param>
    /// <param name="optionValue">option value</param>
    public static void SetSocketOption(ref SocketInfoInternal socketInfo, int socketOptionName, int optionValue)
    { }

    /// <summary>
    /// Gets socket options.
    /// </summary>
    /// <param name="socketInfo">socket info descriptor</param>
    /// <param name="socketOptionName">option name</param>
    /// <returns>current value of the option</returns>
    public static int GetSocketOption(ref SocketInfoInternal socketInfo, int socketOptionName)
    { return 0;}
  }
}
