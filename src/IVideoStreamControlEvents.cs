/*
 * Declares the event callbacks the control raises to COM sinks when asynchronous connect,
 * disconnect and snapshot export finish. Each callback carries the exception or the export result.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// VideoStreamControl ActiveX interface events
  /// </summary>
  [Guid( "06D55BEE-845F-42AD-82B5-74E5B64045DA" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IVideoStreamControlEvents
  {
    [DispId(1)]
    void VideoConnectCompleted(Exception exception);

    [DispId(2)]
    void DisconnectCompleted(Exception exception);

    [DispId(3)]
    void ExportSnapshotCompleted(ExportEventResults exportResults);
  }
}
