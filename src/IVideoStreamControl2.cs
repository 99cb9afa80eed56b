using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// VideoStreamControl2 ActiveX interface
  /// </summary>
  [Guid( "40288924-80E7-4941-ABE8-EDAC2C680050" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IVideoStreamControl2
  {
    /// <summary>
    /// These members and their DispIds repeat IVideoStreamControl exactly, so script code written
    /// against the first control binds to the same IDs here; change both interfaces together.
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
    /// DisconnectStream is synchronous; IVideoStreamControl3 adds BeginDisconnect, which also logs
    /// out of the DVR session, as its asynchronous counterpart.
    /// </summary>
    [DispId(0x60020009)]
    void DisconnectStream();

    /// <summary>
    /// The overlay members close the 0x6002 group. Members added below start a new group per
    /// feature: 0x6003 stream state, 0x6004 snapshot export, 0x6005 recording, 0x6006 playback.
    /// Each area can then grow without renumbering the others.
    /// </summary>
    [DispId(0x6002000a)]
    void DisplayOverlay_None();
    [DispId(0x6002000b)]
    void DisplayOverlay_DefaultItems();
    [DispId(0x6002000c)]
    void DisplayOverlay_ToggleCameraName();

    /// <summary>
    /// Checks if the stream is live.
    /// </summary>
    /// <returns>True if it is a live stream, false otherwise.</returns>
    [DispId(0x60030000)]
    bool IsLiveStream { get; }

    /// <summary>
    /// Checks if the recording is in progress.
    /// This returns true if a recording is in progress, or false if no recording
    /// is active.
    /// </summary>
    /// <returns>True if it is recording, false otherwise.</returns>
    [DispId(0x60030001)]
    bool IsRecording { get; }

    /// <summary>
    /// Checks if the stream is in playback mode.
    /// This returns true if a playback is in progress, or false if no playback
    /// is active.
    /// </summary>
    /// <returns>True if it is playback, false otherwise.</returns>
    [DispId(0x60030002)]
    bool IsPlaybackStream { get; }

    /// <summary>
    /// Exports the current video frame to a snapshot image file at a specified
    /// location. (Asynchronous).
    /// </summary>
    /// <param name="filename">Output file path to use, or a directory to use.</param>
    /// <param name="showOverlay">True to show the overlay text on the image.</param>
    /// <param name="type">Type of snapshot image to export.</param>
    [DispId(0x60040000)]
    void ExportSnapshot(string filename, bool showOverlay, SnapshotImageType type);

    /// <summary>
    /// Exports the current video frame to a snapshot image file at a specified
    /// location, the file name will always end up unique. (Asynchronous)
    /// </summary>
    /// <param name="dir">Directory to save the file in.</param>
    /// <param name="filename">File name template.</param>
    /// <param name="showOverlay">True to show the overlay text on the image.</param>
    /// <param name="type">Type of snapshot image to export.</param>
    /// <returns>If the name was changed, the return value is the unique file
    /// name, otherwise if the name was unchanged, the return value is empty string.</returns>
    [DispId(0x60040001)]
    string ExportSnapshotUniqueName(string dir, string filename,
      bool showOverlay, SnapshotImageType type);

    /// <summary>
    /// Starts video recording.
    /// </summary>
    [DispId(0x60050000)]
    void RecordingStart();

    /// <summary>
    /// Stops video recording.
    /// </summary>
    [DispId(0x60050001)]
    void RecordingStop();

    /// <summary>
    /// Gets the GUID of the session. You can get this GUID after calling
    /// RecordingStart().
    /// </summary>
    [DispId(0x60050002)]
    Guid RecordingSessionGuid { get; }

    /// <summary>
    /// Stops video playback.
    /// </summary>
    [DispId(0x60060000)]
    void PlaybackStop();

    /// <summary>
    /// Starts (resumes) video playback.
    /// </summary>
    [DispId(0x60060001)]
    void PlaybackPlay();

    /// <summary>
    /// Pauses video playback.
    /// </summary>
    [DispId(0x60060002)]
    void PlaybackPause();

    /// <summary>
    /// Starts video playback in reverse.
    /// </summary>
    [DispId(0x60060003)]
    void PlaybackRewind();

    /// <summary>
    /// Progresses playback quickly ahead.
    /// </summary>
    [DispId(0x60060004)]
    void PlaybackFastForward();

    /// <summary>
    /// Begins playback of a specified camera, between two dates/times.
    /// </summary>
    /// <param name="camera">The CameraNode for which to start playback.</param>
    /// <param name="startTime">Time to start playback.</param>
    /// <param name="endTime">Time to stop playback.</param>
    [DispId(0x60060005)]
    void PlaybackCameraBetweenDates(CameraNode camera, DateTime startTime, DateTime endTime);
  }
}
