/*
 * A Windows Forms control, exposed to COM, that shows a camera's pictures. A 100 ms timer fetches
 * a picture on each tick, at the current time when live, or in playback at a time advanced by
 * elapsed time times the play rate and clamped to the chosen range. OnPaint stretches the last
 * picture over the control and draws the overlay on it. Connect, disconnect and snapshot export do
 * their work on a task through RunAsync and report through events. IsBusy stops a second connect
 * or disconnect from starting while one runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Main Video Stream ActiveX Control
  /// </summary>
  [Guid("F94B4D0E-0198-4CA3-B99D-6801ABFF95E4")]
  [ProgId("PelcoDsAdapter.VideoStreamControl")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IVideoStreamControl))]
  [ComSourceInterfaces(typeof(IVideoStreamControlEvents))]
  [ComVisible(true)]
  [ComImplementedCategory(ComCategoryIdentifiers.SafeForScripting)]
  public class VideoStreamControl : UserControl, IVideoStreamControl, IWinFormsActiveXCtrl
  {
    private const uint OverlayCameraName = 0x1;
    private const uint OverlayDateTime = 0x2;
    /// <summary>
    /// Both arrays are indexed by (int)SnapshotImageType, so they must keep the same order.
    /// </summary>
    private static readonly ImageFormat[] Formats =
      { ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Tiff };
    private static readonly string[] Extensions = { ".jpg", ".bmp", ".jpg", ".png", ".tif" };

    private readonly Timer _timer = new Timer { Interval = 100 };
    private uint _overlayItems = OverlayCameraName | OverlayDateTime;
    private CameraNode _camera;
    private Bitmap _picture;
    private DateTime _pictureTime;
    private DateTime _lastTick;
    private bool _playback;
    /// <summary>
    /// Playback speed factor set by Play: 1 plays, 4 fast-forwards and -1 rewinds.
    /// </summary>
    private double _rate;
    private DateTime _startTime;
    private DateTime _endTime;
    /// <summary>
    /// Source of the IDs that export calls return; the first export gets 1.
    /// </summary>
    private int _lastExportId;

    public VideoStreamControl()
    {
      _timer.Tick += OnTick;
    }

    public event Action<Exception> VideoConnectCompleted;

    public event Action<Exception> DisconnectCompleted;

    public event Action<ExportEventResults> ExportSnapshotCompleted;

    #region interface IVideoStreamControl

    public bool IsPaused { get; set; }

    public bool IsRendered => _picture != null;

    public bool HasPTZ => _camera != null && _camera.HasPTZ;

    public uint OverlayItems
    {
      get
      {
        return _overlayItems;
      }
      set
      {
        _overlayItems = value;
        Invalidate();
      }
    }

    public DvrConnectionFactory CreateDvrConnectionFactory() => new DvrConnectionFactory();

    public void ViewLiveCamera(CameraNode camera)
    {
      StartStream(camera, DateTime.Now, false);
    }

    public CameraPTZControl CreatePTZControl() => (CameraPTZControl)_camera?.CreatePTZControl();

    public void DisconnectStream()
    {
      // Recording stops first, while _camera still names the camera to stop.
      if (IsRecording)
        RecordingStop();
      _timer.Stop();
      _camera = null;
      _picture?.Dispose();
      _picture = null;
      Invalidate();
    }

    public void DisplayOverlay_None() => OverlayItems = 0;

    public void DisplayOverlay_DefaultItems() => OverlayItems = OverlayCameraName | OverlayDateTime;

    public void DisplayOverlay_ToggleCameraName() => OverlayItems ^= OverlayCameraName;

    #endregion

    #region interface IVideoStreamControl2

    public bool IsLiveStream => _camera != null && !_playback;

    public bool IsRecording { get; private set; }

    public bool IsPlaybackStream => _camera != null && _playback;

    public void ExportSnapshot(string filename, bool showOverlay, SnapshotImageType type)
    {
      BeginExportSnapshotAsync(filename, showOverlay, type);
    }

    public string ExportSnapshotUniqueName(string dir, string filename, bool showOverlay, SnapshotImageType type)
    {
      string name = UniqueName(dir, filename);
      Export(Path.Combine(dir, name), showOverlay, type);
      // The file is written on a task inside Export, so it may not exist yet when this returns.
      return name == filename ? "" : name;
    }

    public void RecordingStart()
    {
      // The camera's session GUID is stored so RecordingStop can name it.
      RecordingSessionGuid = _camera.Camera.StartRecording();
      IsRecording = true;
    }

    public void RecordingStop()
    {
      _camera.Camera.StopRecording(RecordingSessionGuid);
      IsRecording = false;
    }

    public Guid RecordingSessionGuid { get; private set; }

    public void PlaybackStop() => DisconnectStream();

    /// <summary>
    /// Play only sets the rate and unpauses; the rate takes effect on the next tick, and in live
    /// view ticks ignore it.
    /// </summary>
    public void PlaybackPlay() => Play(1);

    public void PlaybackPause() => IsPaused = true;

    public void PlaybackRewind() => Play(-1);

    public void PlaybackFastForward() => Play(4);

    public void PlaybackCameraBetweenDates(CameraNode camera, DateTime startTime, DateTime endTime)
    {
      _startTime = startTime;
      _endTime = endTime;
      StartStream(camera, startTime, true);
    }

    #endregion

    #region interface IVideoStreamControl3

    public bool BeginVideoConnectAsync(VideoConnectAsyncInfo info)
    {
      // Returns false and raises no event when busy, or when the info lacks a login or connection,
      // a positive camera ID or either time.
      if (info == null || IsBusy || (info.DvrLoginInfo == null && info.DvrConnection == null) || info.CameraId <= 0
        || info.StartTime == default(DateTime) || info.EndTime == default(DateTime))
        return false;
      CameraNode camera = null;
      IsBusy = true;
      RunAsync(() =>
      {
        // Without a given connection, a fresh one is built from the login info, outside any
        // factory.
        DvrConnection connection = info.DvrConnection ?? new DvrConnection { DvrLoginInfo = info.DvrLoginInfo };
        if (!connection.IsLoggedIn)
          connection.Open();
        // A missing camera becomes an exception here, so it reaches VideoConnectCompleted as the
        // error.
        camera = (CameraNode)connection.FindCameraByID(info.CameraId)
          ?? throw new ArgumentException(string.Format("No camera {0} on {1}", info.CameraId, connection.Hostname));
      }, error =>
      {
        // IsBusy clears before playback starts and before the event, so a handler may begin
        // another connect.
        IsBusy = false;
        if (error == null)
          PlaybackCameraBetweenDates(camera, info.StartTime, info.EndTime);
        VideoConnectCompleted?.Invoke(error);
      });
      return true;
    }

    public bool BeginDisconnect()
    {
      if (IsBusy)
        return false;
      // Read before DisconnectStream clears _camera, since DvrConnection comes from the camera.
      DvrConnection connection = DvrConnection;
      DisconnectStream();
      IsBusy = true;
      RunAsync(() => connection?.Close(), error =>
      {
        IsBusy = false;
        DisconnectCompleted?.Invoke(error);
      });
      return true;
    }

    public int BeginExportSnapshotAsync(string filename, bool showOverlay, SnapshotImageType type)
    {
      // A directory gets a file named from the camera name, the picture time as yyyy-MM-dd
      // HH.mm.ss, and the type's extension.
      if (Directory.Exists(filename))
        filename = Path.Combine(filename,
          string.Format("{0} {1:yyyy-MM-dd HH.mm.ss}{2}", _camera?.Name, _pictureTime, Extensions[(int)type]));
      return Export(filename, showOverlay, type);
    }

    public int BeginExportSnapshotUniqueNameAsync(string dir, string filename, bool showOverlay, SnapshotImageType type)
    {
      return Export(Path.Combine(dir, UniqueName(dir, filename)), showOverlay, type);
    }

    public bool IsBusy { get; private set; }

    public CameraNode CameraNode => _camera;

    public DvrConnection DvrConnection => _camera?.Connection;

    public VideoConnectAsyncInfo CreateAsyncInfo()
    {
      // With no camera, CameraId is 0, and this info then fails BeginVideoConnectAsync's check.
      return new VideoConnectAsyncInfo { DvrLoginInfo = CreateDvrLoginInfo(), DvrConnection = DvrConnection,
        CameraId = _camera?.CameraID ?? 0, StartTime = _startTime, EndTime = _endTime };
    }

    /// <summary>
    /// A copy, so the caller cannot change the login the live connection holds.
    /// </summary>
    public DvrLoginInfo CreateDvrLoginInfo() => DvrConnection?.DvrLoginInfo.Copy();

    #endregion

    #region interface IWinFormsActiveXCtrl

    int IWinFormsActiveXCtrl.ForeColor
    {
      get
      {
        // COM passes colours as OLE colour integers, and ColorTranslator converts in both
        // directions.
        return ColorTranslator.ToOle(ForeColor);
      }
      set
      {
        ForeColor = ColorTranslator.FromOle(value);
      }
    }

    int IWinFormsActiveXCtrl.BackColor
    {
      get
      {
        return ColorTranslator.ToOle(BackColor);
      }
      set
      {
        BackColor = ColorTranslator.FromOle(value);
      }
    }

    #endregion

    #region COM registration

    [ComRegisterFunction]
    private static void RegisterCategories(Type type)
    {
      // One empty key is written under the class's CLSID for each implemented category.
      foreach (string key in CategoryKeys(type))
        Registry.ClassesRoot.CreateSubKey(key).Close();
    }

    [ComUnregisterFunction]
    private static void UnregisterCategories(Type type)
    {
      foreach (string key in CategoryKeys(type))
        Registry.ClassesRoot.DeleteSubKey(key, false);
    }

    private static IEnumerable<string> CategoryKeys(Type type)
    {
      var categories = new List<ComImplementedCategoryAttribute>();
      // Contains drops repeated categories, so each key is written once.
      foreach (ComImplementedCategoryAttribute category in type.GetCustomAttributes(typeof(ComImplementedCategoryAttribute), true))
        if (!categories.Contains(category))
          categories.Add(category);
      return categories.Select(c => string.Format(@"CLSID\{0}\Implemented Categories\{1}",
        type.GUID.ToString("B").ToUpperInvariant(), c.Guid));
    }

    #endregion

    private void StartStream(CameraNode camera, DateTime time, bool playback)
    {
      // The first picture is taken at once rather than after the first 100 ms tick.
      DisconnectStream();
      _camera = camera;
      _playback = playback;
      Play(1);
      _lastTick = DateTime.Now;
      TakePicture(time);
      _timer.Start();
    }

    private void Play(double rate)
    {
      _rate = rate;
      IsPaused = false;
    }

    private void OnTick(object sender, EventArgs e)
    {
      DateTime now = DateTime.Now;
      if (!IsPaused)
        TakePicture(_playback ? PlaybackTimeAfter(now - _lastTick) : now);
      _lastTick = now;
    }

    private DateTime PlaybackTimeAfter(TimeSpan elapsed)
    {
      // At rate 4, a 100 ms tick moves the picture time 400 ms forward; at -1 it moves 100 ms
      // back. The clamp holds playback on the first or last frame at either end.
      DateTime time = _pictureTime.AddTicks((long)(elapsed.Ticks * _rate));
      return time < _startTime ? _startTime : time > _endTime ? _endTime : time;
    }

    private void TakePicture(DateTime time)
    {
      _picture?.Dispose();
      _picture = _camera.Camera.GetPicture(time);
      _pictureTime = time;
      Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (_picture == null)
        return;
      e.Graphics.DrawImage(_picture, ClientRectangle);
      DrawOverlay(e.Graphics);
    }

    private void DrawOverlay(Graphics graphics)
    {
      var lines = new List<string>();
      if ((OverlayItems & OverlayCameraName) != 0)
        lines.Add(_camera.Name);
      if ((OverlayItems & OverlayDateTime) != 0)
        lines.Add(_pictureTime.ToString());
      using (var brush = new SolidBrush(ForeColor))
        graphics.DrawString(string.Join("\n", lines), Font, brush, 4, 4);
    }

    private int Export(string path, bool showOverlay, SnapshotImageType type)
    {
      // The ID is taken and the picture copied on the calling thread, so the worker saves a stable
      // image even if a tick replaces _picture meanwhile.
      int exportId = ++_lastExportId;
      Bitmap snapshot = _picture == null ? null : new Bitmap(_picture);
      if (snapshot != null && showOverlay)
        using (Graphics graphics = Graphics.FromImage(snapshot))
          DrawOverlay(graphics);
      RunAsync(() =>
      {
        // Having no picture reaches the caller only through the completion event; the ID is still
        // returned.
        if (snapshot == null)
          throw new WarningException("No picture is shown yet");
        using (snapshot)
          snapshot.Save(path, FormatOf(path, type));
      }, error => ExportSnapshotCompleted?.Invoke(new ExportEventResults(exportId, error == null ? path : null, error)));
      return exportId;
    }

    private static ImageFormat FormatOf(string path, SnapshotImageType type)
    {
      // Encoders list extensions as "*.BMP;*.DIB;*.RLE", so ".bmp" becomes "*.BMP" to match.
      string extension = "*" + Path.GetExtension(path).ToUpperInvariant();
      ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders()
        .FirstOrDefault(c => c.FilenameExtension.Split(';').Contains(extension));
      // An explicit type overrides the extension. Default uses the extension's encoder, so "a.png"
      // saves as PNG, and it falls back to the Formats entry for an unknown extension.
      if (type != SnapshotImageType.Default || codec == null)
        return Formats[(int)type];
      return new ImageFormat(codec.FormatID);
    }

    private static string UniqueName(string dir, string filename)
    {
      string name = filename;
      // If "shot.jpg" is taken, this tries "shot (1).jpg", then "shot (2).jpg", and so on until a
      // name is free.
      for (int n = 1; File.Exists(Path.Combine(dir, name)); n++)
        name = string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(filename), n, Path.GetExtension(filename));
      return name;
    }

    /// <summary>
    /// Runs work off the UI thread, then hands its exception, or null, to completed on the UI thread.
    /// </summary>
    private void RunAsync(Action work, Action<Exception> completed)
    {
      Task.Run(() =>
      {
        Exception error = null;
        try
        {
          work();
        }
        catch (Exception e)
        {
          // Every exception from work is caught so that it reaches completed.
          error = e;
        }
        this.UISafeInvoke(completed, new object[] { error });
      });
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        _timer.Dispose();
      base.Dispose(disposing);
    }
  }
}
