/*
 * Tests run the connection factory against stub recorders on localhost ports 9000 and 9001, which
 * are reachable through Recorder.All. They check that connections are reused for the same host,
 * port and login, and that wrong passwords or recorder types are refused. They also cover camera
 * search and lookup, the difference between closing and purging connections, and whether PTZ moves
 * and presets reach the stub camera's fields.
 */
using System;
using System.Linq;
using DvrSdk;
using PelcoDsAdapter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConnectionTests
{
  /// <summary>
  /// xUnit creates a new class instance for each test, so each test gets its own factory and
  /// connection cache.
  /// </summary>
  private readonly DvrConnectionFactory _factory = new DvrConnectionFactory();

  /// <summary>
  /// Repeated calls hand back the same cached connection object until it is purged, as
  /// ClosingLogsOutAndPurgingForgets checks.
  /// </summary>
  private IDvrConnection ConnectToLobby() => _factory.ConnectToSystem("localhost", 9000, "admin", "admin");

  /// <summary>
  /// Lists camera IDs in collection order; after FindAllCameras on the lobby recorder this is {1,
  /// 2, 3}.
  /// </summary>
  private static int[] Ids(ICameraNodeCollection cameras) =>
    Enumerable.Range(0, cameras.Count).Select(cameras.GetItemCameraID).ToArray();

  [Fact]
  public void EachFormOfTheFactoryConnectsAndHandsBackAnEqualLogin()
  {
    IDvrConnection connection = ConnectToLobby();
    Assert.True(connection.IsConnected && connection.IsLoggedIn);
    Assert.Equal("Lobby DVR", connection.Name);
    Assert.Equal(DvrType.DigitalSENTRY, connection.SystemType);
    Assert.Equal("127.0.0.1", connection.IPAddress);
    // The host name is matched regardless of case, so "LOCALHOST" reuses the connection made with
    // "localhost".
    Assert.Same(connection, _factory.ConnectToSystemWithLoginInfo(_factory.CreateLoginInfo("LOCALHOST", 9000, "admin", "admin")));
    _factory.SetLogin("admin", "admin");
    // SetLogin stores the user and password that ConnectToSystemWithDefaults then uses.
    Assert.Same(connection, _factory.ConnectToSystemWithDefaults("localhost", 9000));
    // Passing a recorder type mask produces a separate connection object, even with the same host,
    // port and login.
    IDvrConnection typed = _factory.ConnectToSystem2("localhost", 9000, "admin", "admin", DvrType.DigitalSENTRY | DvrType.DVX);
    Assert.NotSame(connection, typed);
    Assert.True(typed.IsLoggedIn);
  }

  [Fact]
  public void AWrongPasswordOrRecorderTypeIsRefused()
  {
    Assert.Throws<UnauthorizedAccessException>(() => _factory.ConnectToSystem("localhost", 9000, "admin", "wrong"));
    // A mask without the recorder's own type is refused with InvalidOperationException, even with
    // a correct login.
    Assert.Throws<InvalidOperationException>(() => _factory.ConnectToSystem2("localhost", 9000, "admin", "admin", DvrType.DVX));
  }

  [Fact]
  public void FindsAllOrLocalCamerasAndSingleOnes()
  {
    IDvrConnection connection = ConnectToLobby();
    // The collection is fetched before any search, and the later asserts read it after each
    // search, so the Find calls refill this same object.
    CameraNodeCollection found = connection.GetCameraNodeCollection();
    connection.FindAllCameras();
    Assert.Equal(new[] { 1, 2, 3 }, Ids(found));
    Assert.Equal(new[] { true, false, false }, new[] { found.GetItemHasPTZ(0), found.GetItemIsIpCamera(0), found.GetItemIsDetected(2) });
    Assert.Equal("Parking", found.GetItem(1).Name);
    // Local search leaves cameras 1 and 3, yet FindCameraByID(2) still finds camera 2, so lookup
    // is not limited to the last search result.
    connection.FindLocalCameras();
    Assert.Equal(new[] { 1, 3 }, Ids(found));
    Assert.Equal("Parking", connection.FindCameraByID(2).Name);
    Assert.Equal(3, connection.FindCameraByName("Back door").CameraID);
    // An unknown ID or name yields null rather than an exception.
    Assert.Null(connection.FindCameraByID(9));
    Assert.Null(connection.FindCameraByName("Roof"));
    connection.ClearFoundCameras();
    Assert.Equal(0, found.Count);
  }

  [Fact]
  public void ClosingLogsOutAndPurgingForgets()
  {
    IDvrConnection connection = ConnectToLobby();
    connection.FindAllCameras();
    // Closing logs out but keeps the connection cached, so reconnecting hands back the same object
    // logged in again.
    _factory.CloseConnections();
    Assert.False(connection.IsLoggedIn);
    Assert.Same(connection, ConnectToLobby());
    Assert.True(connection.IsLoggedIn);
    // Purging logs out, empties the camera list and drops the cache, so the next connect builds a
    // new object.
    _factory.PurgeConnections();
    Assert.False(connection.IsLoggedIn);
    Assert.Equal(0, connection.GetCameraNodeCollection().Count);
    Assert.NotSame(connection, ConnectToLobby());
  }

  [Fact]
  public void PtzCommandsAndPresetsReachTheCamera()
  {
    Camera camera = Recorder.All[1].Cameras[0];
    ICameraPTZControl ptz = _factory.ConnectToSystem("localhost", 9001, "operator", "secret").FindCameraByID(1).CreatePTZControl();
    // Reads the stub camera's pan, tilt, zoom, focus and iris values in that order.
    Func<int[]> command = () => new[] { camera.Pan, camera.Tilt, camera.Zoom, camera.Focus, camera.Iris };
    ptz.PanSpeedPercent = 30;
    ptz.TiltSpeedPercent = 60;
    ptz.MoveUpLeft();
    ptz.ZoomOut();
    ptz.FocusNear();
    ptz.IrisOpen();
    // Worked values: pan at speed 30 to the left gives -30 and tilt at 60 upward gives +60. Zoom
    // out and focus near give -100, and iris open gives +100.
    Assert.Equal(new[] { -30, 60, -100, -100, 100 }, command());
    Assert.Equal(PanDirection.Left, ptz.PanDirection);
    // The expected {10, -20} shows the second argument becomes pan speed (+10, right) and the
    // first becomes tilt speed (-20, down).
    ptz.MoveDownRight(20, 10);
    ptz.ZoomIn();
    Assert.Equal(new[] { 10, -20, 100, -100, 100 }, command());
    Assert.Equal(TiltDirection.Down, ptz.TiltDirection);
    // MoveStop zeroes only pan and tilt; zoom, focus and iris keep their values until StopAllPTZ.
    ptz.MoveStop();
    Assert.Equal(new[] { 0, 0, 100, -100, 100 }, command());
    ptz.StopAllPTZ();
    Assert.Equal(new int[5], command());
    Assert.Equal(ZoomDirection.None, ptz.ZoomDirection);

    // Preset numbers 1 and 16 are accepted, while 17 and 0 throw, so the accepted range includes 1
    // to 16.
    ptz.PresetCall(16);
    ptz.PresetSet(1);
    Assert.Equal(new[] { 16, 1 }, new[] { camera.PresetCalled, camera.PresetSet });
    Assert.Throws<ArgumentOutOfRangeException>(() => ptz.PresetCall(17));
    Assert.Throws<ArgumentOutOfRangeException>(() => ptz.PresetSet(0));
    // Camera 2 on the lobby recorder has no PTZ, so CreatePTZControl returns null.
    Assert.Null(ConnectToLobby().FindCameraByID(2).CreatePTZControl());
  }
}
