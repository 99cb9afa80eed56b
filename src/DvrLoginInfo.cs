/*
 * Holds the hostname, port, credentials and expected recorder type of one connection, and serves
 * as the key by which DvrConnectionFactory finds an existing connection.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [Guid("E5EFBFC8-23C3-4CE9-9597-B231FBD63425")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IDvrLoginInfo))]
  [ComVisible(true)]
  public class DvrLoginInfo : IDvrLoginInfo
  {
    public string Hostname { get; set; }

    public ushort Port { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public DvrType DvrType { get; set; }

    public bool Equals(IDvrLoginInfo other)
    {
      // Hostnames compare ignoring case, and the other fields compare exactly; a null other gives
      // false.
      return other != null && string.Equals(Hostname, other.Hostname, StringComparison.OrdinalIgnoreCase)
        && Port == other.Port && Username == other.Username && Password == other.Password && DvrType == other.DvrType;
    }

    public override string ToString()
    {
      return string.Format("{0}@{1}:{2} ({3})", Username, Hostname, Port, DvrType);
    }

    internal DvrLoginInfo Copy()
    {
      // A shallow copy suffices because every property is a string or a value type.
      return (DvrLoginInfo)MemberwiseClone();
    }
  }
}
