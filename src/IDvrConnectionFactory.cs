/*
 * Declares the COM contract for creating recorder login info and opening connections from a
 * hostname and port, plus credentials or a login-info object. The members ending in 2 add an
 * explicit DvrType. CloseConnections and PurgeConnections act on the factory as a whole.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to DVR Recorder Connection Factory
  /// </summary>
  [Guid( "C99D7600-07C4-4CDB-88A7-E2C7806E6316" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IDvrConnectionFactory
  {
    /// <summary>
    /// Late-bound callers bind by these DispIds, so existing values must not change when members
    /// are added.
    /// </summary>
    [DispId(0x60020000)]
    string Username { get; set; }

    [DispId(0x60020002)]
    string Password { get; set; }

    [DispId(0x60020004)]
    void SetLogin(string username, string password);

    [DispId(0x60020005)]
    IDvrLoginInfo CreateLoginInfo(string hostname, ushort port, string username, string password);

    [DispId(0x60020006)]
    IDvrConnection ConnectToSystem(string hostname, ushort port, string username, string password);

    [DispId(0x60020007)]
    IDvrConnection ConnectToSystemWithDefaults(string hostname, ushort port);

    [DispId(0x60020008)]
    IDvrConnection ConnectToSystemWithLoginInfo(IDvrLoginInfo loginInfo);

    [DispId(0x60020009)]
    void CloseConnections();

    [DispId(0x6002000a)]
    void PurgeConnections();

    [DispId(0x6002000b)]
    IDvrLoginInfo CreateLoginInfo2(string hostname, ushort port, string username, string password, DvrType dvrType);

    [DispId(0x6002000c)]
    IDvrConnection ConnectToSystem2(string hostname, ushort port, string username, string password, DvrType dvrType);
  }
}
