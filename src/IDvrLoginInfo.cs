/*
 * Declares the COM view of recorder login details: host, port, credentials and recorder type.
 * ToString sits at DispId 0, the default member, and a typed Equals compares two login records.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to DVR Login Info
  /// </summary>
  [Guid( "72283E17-4D5B-411F-8D4D-CBBC10786B81" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IDvrLoginInfo
  {
    [DispId(0)]
    string ToString();

    [DispId(0x60020000)]
    string Hostname { get; set; }

    [DispId(0x60020002)]
    ushort Port { get; set; }

    [DispId(0x60020004)]
    string Username { get; set; }

    [DispId(0x60020006)]
    string Password { get; set; }

    [DispId(0x60020008)]
    DvrType DvrType { get; set; }

    [DispId(0x60020009)]
    bool Equals(IDvrLoginInfo other);
  }
}
