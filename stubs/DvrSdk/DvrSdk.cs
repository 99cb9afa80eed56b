// A plain stand-in for the digital video recorder and its client SDK, which can't be had here.
// The recorders are read from recorders.xml beside this DLL, or from the file that the environment
// variable DVRSDK_RECORDERS names; each camera keeps what it was last asked for, so a caller can see it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace DvrSdk
{
  public class Camera
  {
    [XmlAttribute] public int Id { get; set; }
    [XmlAttribute] public string Name { get; set; }
    [XmlAttribute] public bool Detected { get; set; }
    [XmlAttribute] public bool IpCamera { get; set; }
    [XmlAttribute] public bool Ptz { get; set; }
    [XmlAttribute] public bool Local { get; set; }
    [XmlAttribute] public int MaxPreset { get; set; }

    /// <summary>The time of the last picture taken.</summary>
    [XmlIgnore] public DateTime PictureTime { get; private set; }

    /// <summary>The last PTZ command, as signed speeds: right, up, in, far and open are positive.</summary>
    [XmlIgnore] public int Pan { get; private set; }
    [XmlIgnore] public int Tilt { get; private set; }
    [XmlIgnore] public int Zoom { get; private set; }
    [XmlIgnore] public int Focus { get; private set; }
    [XmlIgnore] public int Iris { get; private set; }

    [XmlIgnore] public int PresetCalled { get; private set; }
    [XmlIgnore] public int PresetSet { get; private set; }

    [XmlIgnore] public HashSet<Guid> Recordings { get; } = new HashSet<Guid>();

    /// <summary>A plain picture: the camera's colour with a bar where the seconds of the time stand.</summary>
    public Bitmap GetPicture(DateTime time)
    {
      PictureTime = time;
      var picture = new Bitmap(320, 240);
      using (var graphics = Graphics.FromImage(picture))
      {
        graphics.Clear(Color.FromArgb(Id * 70 % 256, 90, 140));
        graphics.FillRectangle(Brushes.White, time.Second * 312 / 59, 0, 8, 240);
      }
      return picture;
    }

    public void SendPtz(int pan, int tilt, int zoom, int focus, int iris)
    {
      Pan = pan;
      Tilt = tilt;
      Zoom = zoom;
      Focus = focus;
      Iris = iris;
    }

    public void CallPreset(int preset)
    {
      PresetCalled = preset;
    }

    public void SetPreset(int preset)
    {
      PresetSet = preset;
    }

    public Guid StartRecording()
    {
      var session = Guid.NewGuid();
      Recordings.Add(session);
      return session;
    }

    public void StopRecording(Guid session)
    {
      if (!Recordings.Remove(session))
        throw new InvalidOperationException("No recording session " + session);
    }
  }

  public class Recorder
  {
    public static readonly List<Recorder> All = Load();

    [XmlAttribute] public string Hostname { get; set; }
    [XmlAttribute] public int Port { get; set; }
    [XmlAttribute] public string Name { get; set; }
    /// <summary>The name of a DvrType.</summary>
    [XmlAttribute] public string Type { get; set; }
    [XmlAttribute] public string Username { get; set; }
    [XmlAttribute] public string Password { get; set; }
    [XmlAttribute] public int MaxCameras { get; set; }
    [XmlElement("Camera")] public List<Camera> Cameras { get; set; }

    private static List<Recorder> Load()
    {
      string path = Environment.GetEnvironmentVariable("DVRSDK_RECORDERS")
        ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(Recorder).Assembly.CodeBase).LocalPath), "recorders.xml");
      using (var stream = File.OpenRead(path))
        return (List<Recorder>)new XmlSerializer(typeof(List<Recorder>), new XmlRootAttribute("Recorders")).Deserialize(stream);
    }
  }

  /// <summary>One client session with a recorder.</summary>
  public class DvrClient
  {
    public Recorder Recorder { get; private set; }
    public bool IsLoggedIn { get; private set; }

    public void Connect(string hostname, int port)
    {
      Recorder = Recorder.All.Find(r => string.Equals(r.Hostname, hostname, StringComparison.OrdinalIgnoreCase) && r.Port == port)
        ?? throw new IOException(string.Format("No recorder at {0}:{1}", hostname, port));
    }

    public void Login(string username, string password)
    {
      if (username != Recorder.Username || password != Recorder.Password)
        throw new UnauthorizedAccessException("Wrong username or password");
      IsLoggedIn = true;
    }

    public void Logout()
    {
      IsLoggedIn = false;
    }
  }
}
