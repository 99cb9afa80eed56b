/*
 * Tests host VideoStreamControl3 in a visible form connected to the port 9000 stub recorder, and
 * check its effects on the stub cameras' PictureTime and Recordings. Pump runs the WinForms
 * message loop until a condition holds or a timeout passes, and the waiting tests rely on it.
 * Moved uses Pump to measure how far a camera's picture time shifted over an interval. Exported
 * waits for the next ExportSnapshotCompleted result and takes it. Each test gets a new form,
 * control, connection and temporary directory, and Dispose removes them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DvrSdk;
using Microsoft.Win32;
using PelcoDsAdapter;
using Xunit;

public class VideoStreamControlTests : IDisposable
{
  /// <summary>
  /// Fixed playback start; the playback tests compare the stub camera's picture time against it.
  /// </summary>
  private static readonly DateTime Start = new DateTime(2026, 1, 1, 12, 0, 0);
  private readonly Form _form = new Form();
  private readonly VideoStreamControl3 _control = new VideoStreamControl3 { Dock = DockStyle.Fill };
  private readonly DvrConnection _connection =
    (DvrConnection)new DvrConnectionFactory().ConnectToSystem("localhost", 9000, "admin", "admin");
  /// <summary>
  /// A unique directory for each test, deleted recursively in Dispose along with every snapshot
  /// written there.
  /// </summary>
  private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
  /// <summary>
  /// Set by the ExportSnapshotCompleted handler and cleared by Exported, so each wait sees only the
  /// export that follows it.
  /// </summary>
  private ExportEventResults _exported;

  public VideoStreamControlTests()
  {
    _form.Controls.Add(_control);
    _form.Show();
    Directory.CreateDirectory(_dir);
    _control.ExportSnapshotCompleted += results => _exported = results;
  }

  public void Dispose()
  {
    // Disposing the form also disposes the control it contains.
    _form.Dispose();
    Directory.Delete(_dir, true);
  }

  private CameraNode Camera(int id) => (CameraNode)_connection.FindCameraByID(id);

  /// <summary>
  /// Returns the stub camera with the given ID from the first recorder, so tests can watch the
  /// effects of the control.
  /// </summary>
  private static Camera StubCamera(int id) => Recorder.All[0].Cameras.Find(c => c.Id == id);

  /// <summary>
  /// Checks the condition once more after the loop, so a result that arrives during the last sleep
  /// still counts; the default timeout is five seconds.
  /// </summary>
  private static bool Pump(Func<bool> until, int milliseconds = 5000)
  {
    DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
    while (!until() && DateTime.Now < end)
    {
      Application.DoEvents();
      Thread.Sleep(10);
    }
    return until();
  }

  private static TimeSpan Moved(Camera camera, int milliseconds)
  {
    DateTime before = camera.PictureTime;
    // A condition that never holds makes Pump run the message loop for the whole interval.
    Pump(() => false, milliseconds);
    return camera.PictureTime - before;
  }

  private ExportEventResults Exported()
  {
    // Fails the test if no export completes within the timeout, then clears the field for the next
    // export.
    Assert.True(Pump(() => _exported != null));
    ExportEventResults results = _exported;
    _exported = null;
    return results;
  }

  [Fact]
  public void LiveViewShowsPicturesUntilPausedOrDisconnected()
  {
    _control.ViewLiveCamera(Camera(1));
    Assert.True(_control.IsRendered && _control.IsLiveStream && _control.HasPTZ);
    Assert.NotNull(_control.CreatePTZControl());
    Assert.True(Moved(StubCamera(1), 300) > TimeSpan.Zero);
    _control.IsPaused = true;
    // While paused, the stub's picture time stays exactly where it was.
    Assert.Equal(TimeSpan.Zero, Moved(StubCamera(1), 300));
    _control.DisconnectStream();
    Assert.False(_control.IsRendered || _control.IsLiveStream);
  }

  [Fact]
  public void OverlayItemsAreBits()
  {
    // The default overlay value 3 has bits 1 and 2 set. Toggling the camera name flips bit 1, so 3
    // becomes 2 and 0 becomes 1.
    Assert.Equal(3u, _control.OverlayItems);
    _control.DisplayOverlay_ToggleCameraName();
    Assert.Equal(2u, _control.OverlayItems);
    _control.DisplayOverlay_None();
    Assert.Equal(0u, _control.OverlayItems);
    _control.DisplayOverlay_ToggleCameraName();
    Assert.Equal(1u, _control.OverlayItems);
    _control.DisplayOverlay_DefaultItems();
    Assert.Equal(3u, _control.OverlayItems);
  }

  [Fact]
  public void ColoursPassAsOleColours()
  {
    // Through the ActiveX interface colours are OLE integers with red in the low byte, so 0x0000FF
    // is red and blue reads back as 0xFF0000.
    IWinFormsActiveXCtrl activeX = _control;
    activeX.ForeColor = 0x0000FF;
    Assert.Equal(Color.Red.ToArgb(), _control.ForeColor.ToArgb());
    _control.BackColor = Color.Blue;
    Assert.Equal(0xFF0000, activeX.BackColor);
  }

  [Fact]
  public void RegistrationWritesAndRemovesTheCategories()
  {
    string categories = @"CLSID\{021DF181-1AD9-4C3F-A605-1DF983BB93F8}\Implemented Categories";
    // Finds the one static non-public method on VideoStreamControl marked with the given attribute
    // and calls it with VideoStreamControl2 as the registered type.
    Action<Type> call = attribute => typeof(VideoStreamControl).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
      .Single(m => m.IsDefined(attribute)).Invoke(null, new object[] { typeof(VideoStreamControl2) });
    call(typeof(ComRegisterFunctionAttribute));
    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(categories))
      Assert.Equal(new[] { ComCategoryIdentifiers.SafeForScripting }, key.GetSubKeyNames(), StringComparer.OrdinalIgnoreCase);
    call(typeof(ComUnregisterFunctionAttribute));
    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(categories))
      Assert.Empty(key.GetSubKeyNames());
  }

  [Fact]
  public void SnapshotIsWrittenInTheFormatAskedWithOrWithoutOverlay()
  {
    _control.ViewLiveCamera(Camera(1));
    // Pausing holds one picture, so the two exports differ only by the overlay, which the byte
    // comparison below checks.
    _control.IsPaused = true;
    _control.ExportSnapshot(Path.Combine(_dir, "overlay.bmp"), true, SnapshotImageType.Default);
    ExportEventResults overlay = Exported();
    // Given a directory, the control builds a file name that starts with the camera name and ends
    // with the extension for the requested type. Each export gets its own ID.
    int exportId = _control.BeginExportSnapshotAsync(_dir, false, SnapshotImageType.Bitmap);
    ExportEventResults plain = Exported();
    Assert.Equal(exportId, plain.ExportId);
    Assert.NotEqual(overlay.ExportId, exportId);
    Assert.StartsWith(Path.Combine(_dir, "Entrance "), plain.SavedToPath);
    Assert.EndsWith(".bmp", plain.SavedToPath);
    Assert.NotEqual(File.ReadAllBytes(overlay.SavedToPath), File.ReadAllBytes(plain.SavedToPath));
    // With the Default type, the format follows the file extension, so ".png" yields a PNG file.
    _control.ExportSnapshot(Path.Combine(_dir, "snapshot.png"), false, SnapshotImageType.Default);
    using (Image image = Image.FromFile(Exported().SavedToPath))
      Assert.Equal(ImageFormat.Png, image.RawFormat);
  }

  [Fact]
  public void UniqueNameCountsUpWhileTheNameExists()
  {
    _control.ViewLiveCamera(Camera(1));
    // An empty result means the name was free and was used as given; this first export creates
    // snap.tif.
    Assert.Equal("", _control.ExportSnapshotUniqueName(_dir, "snap.tif", false, SnapshotImageType.Jpeg));
    Exported();
    File.WriteAllText(Path.Combine(_dir, "snap (1).tif"), "");
    // With snap.tif and snap (1).tif both taken, counting continues to "snap (2).tif". The file is
    // written as JPEG despite the .tif extension, because the type asked for is Jpeg.
    Assert.Equal("snap (2).tif", _control.ExportSnapshotUniqueName(_dir, "snap.tif", false, SnapshotImageType.Jpeg));
    using (Image image = Image.FromFile(Exported().SavedToPath))
      Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
  }

  [Fact]
  public void ExportBeforeAnyPictureGivesAWarning()
  {
    // No camera is viewed, so there is no picture; the export still completes and reports a
    // WarningException instead of throwing.
    _control.BeginExportSnapshotUniqueNameAsync(_dir, "none.jpg", true, SnapshotImageType.Default);
    ExportEventResults results = Exported();
    Assert.IsType<WarningException>(results.Error);
    Assert.Equal(ResultMessageType.Warning, results.MessageType);
  }

  [Fact]
  public void RecordingRunsASessionUntilStoppedOrDisconnected()
  {
    Camera camera = StubCamera(2);
    _control.ViewLiveCamera(Camera(2));
    _control.RecordingStart();
    Assert.True(_control.IsRecording);
    // While recording, the stub camera holds exactly the control's session GUID; stopping removes
    // it.
    Assert.Equal(new[] { _control.RecordingSessionGuid }, camera.Recordings);
    _control.RecordingStop();
    Assert.False(_control.IsRecording);
    Assert.Empty(camera.Recordings);
    _control.RecordingStart();
    // Disconnecting the stream also ends a recording in progress.
    _control.DisconnectStream();
    Assert.False(_control.IsRecording);
    Assert.Empty(camera.Recordings);
  }

  [Fact]
  public void PlaybackMovesAtItsRateAndHoldsAtTheEnd()
  {
    Camera camera = StubCamera(3);
    _control.PlaybackCameraBetweenDates(Camera(3), Start, Start.AddSeconds(3));
    Assert.True(_control.IsPlaybackStream);
    Assert.Equal(Start, camera.PictureTime);
    TimeSpan played = Moved(camera, 400);
    _control.PlaybackFastForward();
    TimeSpan fast = Moved(camera, 400);
    // Fast forward must move more than twice as far as normal play in the same time; the failure
    // message shows both spans.
    Assert.True(played > TimeSpan.Zero && fast.Ticks > 2 * played.Ticks, played + " then " + fast);
    _control.PlaybackRewind();
    Assert.True(Moved(camera, 300) < TimeSpan.Zero);
    _control.PlaybackPause();
    Assert.True(_control.IsPaused);
    Assert.Equal(TimeSpan.Zero, Moved(camera, 300));
    _control.PlaybackFastForward();
    // After the pause, fast forward reaches the three-second end and then holds there.
    Assert.True(Pump(() => camera.PictureTime == Start.AddSeconds(3)));
    Assert.Equal(TimeSpan.Zero, Moved(camera, 300));
    _control.PlaybackStop();
    Assert.False(_control.IsPlaybackStream || _control.IsRendered);
  }

  [Fact]
  public void AsyncConnectPlaysBackTheCameraOrHandsOnTheError()
  {
    var info = new VideoConnectAsyncInfo { CameraId = 2, StartTime = Start, EndTime = Start.AddHours(1) };
    Assert.False(_control.BeginVideoConnectAsync(null));
    // BeginVideoConnectAsync returns false for null and for info that has no login.
    Assert.False(_control.BeginVideoConnectAsync(info));
    info.DvrLoginInfo = new DvrLoginInfo { Hostname = "localhost", Port = 9000, Username = "admin", Password = "admin" };
    Exception error = null;
    bool completed = false;
    _control.VideoConnectCompleted += e =>
    {
      error = e;
      completed = true;
    };
    Assert.True(_control.BeginVideoConnectAsync(info));
    Assert.True(_control.IsBusy);
    // A second request is refused while the first is still busy.
    Assert.False(_control.BeginVideoConnectAsync(info));
    Assert.True(Pump(() => completed));
    Assert.Null(error);
    Assert.True(_control.IsPlaybackStream);
    // CreateAsyncInfo rebuilds the request that is playing, compared through ToString.
    Assert.Equal(info.ToString(), _control.CreateAsyncInfo().ToString());

    completed = false;
    info.DvrLoginInfo.Password = "wrong";
    Assert.True(_control.BeginVideoConnectAsync(info));
    Assert.True(Pump(() => completed));
    // A failed login still starts (Begin returns true) and hands the exception to
    // VideoConnectCompleted.
    Assert.IsType<UnauthorizedAccessException>(error);
  }

  [Fact]
  public void BeginDisconnectEndsTheStreamAndLogsOut()
  {
    bool disconnected = false;
    // A null argument means the disconnect succeeded.
    _control.DisconnectCompleted += e => disconnected = e == null;
    _control.ViewLiveCamera(Camera(1));
    Assert.True(_control.BeginDisconnect());
    // The stream stops at once, but the logout finishes later, so the test pumps until the event
    // arrives.
    Assert.False(_control.IsRendered);
    Assert.True(Pump(() => disconnected));
    Assert.False(_connection.IsLoggedIn);
  }
}
