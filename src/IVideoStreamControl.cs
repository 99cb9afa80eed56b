/*
 * Declares the first dispatch interface of the video ActiveX control: pause and render state,
 * overlay settings and presets, live viewing, PTZ access and a connection factory.
 * IVideoStreamControl2 and IVideoStreamControl3 repeat these members with the same DispIds, so
 * late-bound calls keep their numbers across all three.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
    /// <summary>
  /// VideoStreamControl ActiveX interface
  /// </summary>
  [Guid( "6E112A29-F3BE-49C5-9B93-12EB9F77992A" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IVideoStreamControl
  {
    [DispId(0x60020000)]
    bool IsPaused { get; set; }

    [DispId(0x60020002)]
    bool IsRendered { get; }

    [DispId(0x60020003)]
    bool HasPTZ { get; }

    [DispId(0x60020004)]
    uint OverlayItems { get; set; }

    [DispId(0x60020006)]
    DvrConnectionFactory CreateDvrConnectionFactory();

    [DispId(0x60020007)]
    void ViewLiveCamera(CameraNode camera);

    [DispId(0x60020008)]
    CameraPTZControl CreatePTZControl();

    [DispId(0x60020009)]
    void DisconnectStream();

    [DispId(0x6002000a)]
    void DisplayOverlay_None();
    [DispId(0x6002000b)]
    void DisplayOverlay_DefaultItems();
    [DispId(0x6002000c)]
    void DisplayOverlay_ToggleCameraName();
  }
}
