/*
 * Wraps one camera read from a recorder for COM clients and keeps the DvrConnection it was found
 * through. Its public properties read straight through to that camera. CreatePTZControl gives a
 * new controller each call, or null when the camera has no PTZ.
 */
using System;
using System.Runtime.InteropServices;
using DvrSdk;

namespace PelcoDsAdapter
{
  [Guid("D4E6E589-215C-4715-B5AF-0523CC9B102A")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(ICameraNode))]
  [ComVisible(true)]
  public class CameraNode : ICameraNode
  {
    internal CameraNode(DvrConnection connection, Camera camera)
    {
      Connection = connection;
      Camera = camera;
    }

    internal DvrConnection Connection { get; }

    internal Camera Camera { get; }

    public int CameraID => Camera.Id;

    public string Name => Camera.Name;

    public bool IsDetected => Camera.Detected;

    public bool IsIpCamera => Camera.IpCamera;

    public bool HasPTZ => Camera.Ptz;

    public ICameraPTZControl CreatePTZControl()
    {
      return HasPTZ ? new CameraPTZControl(Camera) : null;
    }
  }
}
