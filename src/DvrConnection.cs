/*
 * Holds one client session with a recorder and the cameras found on it. Open connects, checks the
 * recorder's reported type, then logs in. The recorder-backed properties read the client's
 * Recorder, which Open's connect sets. FindAllCameras and FindLocalCameras refill one shared
 * collection, while the FindCameraBy methods search the recorder directly.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using DvrSdk;

namespace PelcoDsAdapter
{
  [Guid("3B3B717D-9893-4BE8-B353-EE79EF493379")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IDvrConnection))]
  [ComVisible(true)]
  public class DvrConnection : IDvrConnection
  {
    private readonly DvrClient _client = new DvrClient();
    private readonly CameraNodeCollection _foundCameras = new CameraNodeCollection();

    public DvrLoginInfo DvrLoginInfo { get; set; }

    public void Open()
    {
      _client.Connect(DvrLoginInfo.Hostname, DvrLoginInfo.Port);
      // DvrType.Unknown skips the check. Otherwise the expected value must contain the reported
      // type's flags. A mismatch throws before Login is tried.
      if (DvrLoginInfo.DvrType != DvrType.Unknown && !DvrLoginInfo.DvrType.HasFlag(SystemType))
        throw new InvalidOperationException(string.Format("{0} is a {1} recorder", Hostname, SystemType));
      _client.Login(DvrLoginInfo.Username, DvrLoginInfo.Password);
    }

    public bool IsConnected => _client.Recorder != null;

    public bool IsLoggedIn => _client.IsLoggedIn;

    public string Name => _client.Recorder.Name;

    public int MaxSupportedCameras => _client.Recorder.MaxCameras;

    /// <summary>
    /// Enum.Parse throws if the recorder's type text is not a DvrType name.
    /// </summary>
    public DvrType SystemType => (DvrType)Enum.Parse(typeof(DvrType), _client.Recorder.Type);

    public string Hostname => DvrLoginInfo.Hostname;

    public ushort Port => DvrLoginInfo.Port;

    public string Username => DvrLoginInfo.Username;

    /// <summary>
    /// First throws InvalidOperationException when the host has no IPv4 address.
    /// </summary>
    public string IPAddress =>
      Dns.GetHostAddresses(Hostname).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

    public void FindAllCameras()
    {
      FindCameras(c => true);
    }

    public void FindLocalCameras()
    {
      FindCameras(c => c.Local);
    }

    private void FindCameras(Func<Camera, bool> match)
    {
      // Clearing first makes each search replace, not add to, the collection that callers already
      // hold from GetCameraNodeCollection.
      _foundCameras.Clear();
      foreach (Camera camera in _client.Recorder.Cameras.Where(match))
        _foundCameras.Add(new CameraNode(this, camera));
    }

    public CameraNodeCollection GetCameraNodeCollection()
    {
      return _foundCameras;
    }

    public void ClearFoundCameras()
    {
      _foundCameras.Clear();
    }

    public ICameraNode FindCameraByID(int cameraID)
    {
      return FindCamera(c => c.Id == cameraID);
    }

    public ICameraNode FindCameraByName(string name)
    {
      return FindCamera(c => c.Name == name);
    }

    private CameraNode FindCamera(Predicate<Camera> match)
    {
      // Returns the first match or null. Each call builds a new CameraNode, so two lookups of one
      // camera give distinct objects.
      Camera camera = _client.Recorder.Cameras.Find(match);
      return camera == null ? null : new CameraNode(this, camera);
    }

    public void Close()
    {
      _client.Logout();
    }

    public void Purge()
    {
      Close();
      ClearFoundCameras();
    }
  }
}
