/*
 * Declares the COM view of the parameters bundled for an asynchronous video connect: login info,
 * camera id, a start and end time, and a connection object. ToString is at DispId 0, the default
 * member.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to VideoConnectAsyncInfo class
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid( "8FC4FBB5-6DE3-4482-940F-8C42C9B12052" )]
  public interface IVideoConnectAsyncInfo
  {
    [DispId(0)]
    string ToString();

    [DispId(1)]
    DvrLoginInfo DvrLoginInfo { get; set; }

    [DispId(2)]
    int CameraId { get; set; }

    [DispId(3)]
    DateTime StartTime { get; set; }

    [DispId(4)]
    DateTime EndTime { get; set; }

    [DispId(5)]
    void Clear();
                        
    [DispId(6)]
    DvrConnection DvrConnection { get; set; }
  }
}
