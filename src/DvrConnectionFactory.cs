/*
 * Creates DvrConnection objects and reuses them. A login equal to one already used returns that
 * same connection, reopened if it has logged out, so repeated connects to one recorder share a
 * session and its found cameras. Every ConnectToSystem overload ends in
 * ConnectToSystemWithLoginInfo. Username and Password serve only ConnectToSystemWithDefaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [Guid("A7B26270-DEBD-40B8-9343-E8EC1C6E7BF9")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IDvrConnectionFactory))]
  [ComVisible(true)]
  public class DvrConnectionFactory : IDvrConnectionFactory
  {
    private readonly List<DvrConnection> _connections = new List<DvrConnection>();

    public string Username { get; set; }

    public string Password { get; set; }

    public void SetLogin(string username, string password)
    {
      Username = username;
      Password = password;
    }

    public IDvrLoginInfo CreateLoginInfo(string hostname, ushort port, string username, string password)
    {
      return CreateLoginInfo2(hostname, port, username, password, DvrType.Unknown);
    }

    public IDvrLoginInfo CreateLoginInfo2(string hostname, ushort port, string username, string password, DvrType dvrType)
    {
      return new DvrLoginInfo { Hostname = hostname, Port = port, Username = username, Password = password, DvrType = dvrType };
    }

    public IDvrConnection ConnectToSystem(string hostname, ushort port, string username, string password)
    {
      return ConnectToSystem2(hostname, port, username, password, DvrType.Unknown);
    }

    public IDvrConnection ConnectToSystemWithDefaults(string hostname, ushort port)
    {
      return ConnectToSystem(hostname, port, Username, Password);
    }

    public IDvrConnection ConnectToSystem2(string hostname, ushort port, string username, string password, DvrType dvrType)
    {
      return ConnectToSystemWithLoginInfo(CreateLoginInfo2(hostname, port, username, password, dvrType));
    }

    public IDvrConnection ConnectToSystemWithLoginInfo(IDvrLoginInfo loginInfo)
    {
      // Matching uses DvrLoginInfo.Equals, so a different DvrType or password makes a second
      // connection to the same host.
      DvrConnection connection = _connections.Find(c => c.DvrLoginInfo.Equals(loginInfo));
      if (connection == null)
      {
        // The login is copied into a new object, so later changes to the caller's object do not
        // change the key this connection is found by.
        connection = new DvrConnection { DvrLoginInfo = (DvrLoginInfo)CreateLoginInfo2(loginInfo.Hostname,
          loginInfo.Port, loginInfo.Username, loginInfo.Password, loginInfo.DvrType) };
        // The connection is added only after Open succeeds, so a failed connect or login throws
        // and leaves nothing in the list.
        connection.Open();
        _connections.Add(connection);
      }
      else if (!connection.IsLoggedIn)
        connection.Open();
      return connection;
    }

    public void CloseConnections()
    {
      _connections.ForEach(c => c.Close());
    }

    /// <summary>
    /// Unlike CloseConnections, this also forgets the connections, so the next connect builds a new
    /// one.
    /// </summary>
    public void PurgeConnections()
    {
      _connections.ForEach(c => c.Purge());
      _connections.Clear();
    }
  }
}
