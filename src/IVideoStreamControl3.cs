using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// IVideoStreamControl3 ActiveX Interface
  /// </summary>
  [Guid("E2AB62B2-AA78-49E3-8EE1-5C2C8AFBE36A")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IVideoStreamControl3
  {
    /// <summary>
    /// Repeats the IVideoStreamControl2 members with identical DispIds. The asynchronous members
    /// added below take the 0x6007 group, and the current-state getters take 0x6008.
    /// </summary>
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

    /// <summary>
    /// BeginDisconnect in the 0x6007 group is the asynchronous counterpart, reporting through the
    /// DisconnectCompleted event.
    /// </summary>
    [DispId(0x60020009)]
    void DisconnectStream();

    [DispId(0x6002000a)]
    void DisplayOverlay_None();
    [DispId(0x6002000b)]
    void DisplayOverlay_DefaultItems();
    [DispId(0x6002000c)]
    void DisplayOverlay_ToggleCameraName();

    [DispId(0x60030000)]
    bool IsLiveStream { get; }

    [DispId(0x60030001)]
    bool IsRecording { get; }

    [DispId(0x60030002)]
    bool IsPlaybackStream { get; }

    /// <summary>
    /// BeginExportSnapshotAsync and BeginExportSnapshotUniqueNameAsync in the 0x6007 group are the
    /// asynchronous counterparts; both return an int instead of completing in place.
    /// </summary>
    [DispId(0x60040000)]
    void ExportSnapshot(string filename, bool showOverlay, SnapshotImageType type);

    [DispId(0x60040001)]
    string ExportSnapshotUniqueName(string dir, string filename,
      bool showOverlay, SnapshotImageType type);

    [DispId(0x60050000)]
    void RecordingStart();

    [DispId(0x60050001)]
    void RecordingStop();

    [DispId(0x60050002)]
    Guid RecordingSessionGuid { get; }

    [DispId(0x60060000)]
    void PlaybackStop();

    [DispId(0x60060001)]
    void PlaybackPlay();

    [DispId(0x60060002)]
    void PlaybackPause();

    [DispId(0x60060003)]
    void PlaybackRewind();

    [DispId(0x60060004)]
    void PlaybackFastForward();

    /// <summary>
    /// BeginVideoConnectAsync takes camera, login and time range through a VideoConnectAsyncInfo
    /// instead of separate parameters.
    /// </summary>
    [DispId(0x60060005)]
    void PlaybackCameraBetweenDates(CameraNode camera, DateTime startTime, DateTime endTime);

    /// <summary>
    /// Start connecting the stream asynchronously.
    /// The info must contain valid DvrLoginInfo, CameraId and Start/EndTime nonzero
    /// </summary>
    /// <param name="info">May not be null, and must be valid, see description</param>
    /// <returns>True if connection request begins</returns>
    [DispId(0x60070000)]
    bool BeginVideoConnectAsync(VideoConnectAsyncInfo info);

    /// <summary>
    /// Disconnect the video stream and log out of the current DVR session asynchronously.
    /// </summary>
    /// <returns>True if disconnect request begins</returns>
    [DispId(0x60070001)]
    bool BeginDisconnect();

    /// <summary>
    /// Export a snapshot asynchronously
    /// </summary>
    [DispId(0x60070002)]
    int BeginExportSnapshotAsync(string filename, bool showOverlay, SnapshotImageType type);

    /// <summary>
    /// Export a snapshot asynchronously
    /// </summary>
    [DispId(0x60070003)]
    int BeginExportSnapshotUniqueNameAsync(string dir, string filename,
      bool showOverlay, SnapshotImageType type);

    /// <summary>
    /// Checks if async function is in progress
    /// </summary>
    [DispId(0x60080000)]
    bool IsBusy { get; }

    /// <summary>
    /// Gets the current active camera
    /// </summary>
    [DispId(0x60080001)]
    CameraNode CameraNode { get; }

    /// <summary>
    /// Gets the current active connection settings.
    /// </summary>
    [DispId( 0x60080002 )]
    DvrConnection DvrConnection { get; }

    /// <summary>
    /// Gets a VideoConnectAsyncInfo object populated with current parameters
    /// </summary>
    [DispId( 0x60080003 )]
    VideoConnectAsyncInfo CreateAsyncInfo();

    /// <summary>
    /// Gets a DvrLoginInfo object populated with current settings
    /// </summary>
    [DispId( 0x60080004 )]
    DvrLoginInfo CreateDvrLoginInfo();
  }
}
