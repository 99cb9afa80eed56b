/*
 * Declares the COM dispatch contract for one recorder connection. It covers opening and closing,
 * discovering cameras into a found set that can be read back or cleared, and reading connection
 * details. Late-bound callers bind by these fixed DispIds, so existing values must stay unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to DVR Connection
  /// </summary>
  [Guid( "7942FEF2-FA8C-45A9-AEC9-6B2CFFD0C88D" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IDvrConnection
  {
    [DispId(0x60020000)]
    void Open();

    [DispId(0x60020001)]
    ICameraNode FindCameraByID(int cameraID);

    [DispId(0x60020002)]
    ICameraNode FindCameraByName(string name);

    /// <summary>
    /// These discovery calls return nothing, so any cameras they find are reached only through
    /// other members such as GetCameraNodeCollection.
    /// </summary>
    [DispId(0x60020003)]
    void FindAllCameras();

    [DispId(0x60020004)]
    void FindLocalCameras();

    [DispId(0x60020005)]
    CameraNodeCollection GetCameraNodeCollection();

    [DispId(0x60020006)]
    void ClearFoundCameras();

    [DispId(0x60020007)]
    void Close();

    [DispId(0x60020008)]
    void Purge();

    [DispId(0x60020009)]
    bool IsConnected { get; }

    [DispId(0x6002000a)]
    bool IsLoggedIn { get; }

    [DispId(0x6002000b)]
    string Name { get; }

    [DispId(0x6002000c)]
    string IPAddress { get; }

    [DispId(0x6002000d)]
    ushort Port { get; }

    [DispId(0x6002000e)]
    string Username { get; }

    [DispId(0x6002000f)]
    DvrType SystemType { get; }

    [DispId(0x60020010)]
    int MaxSupportedCameras { get; }

    [DispId(0x60020011)]
    string Hostname { get; }

    [DispId(0x60020012)]
    DvrLoginInfo DvrLoginInfo { get; set; }
  }
}
