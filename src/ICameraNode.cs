/*
 * Declares the late-bound COM view of one recorder camera: its id, name and capability flags, plus
 * a factory for a PTZ controller.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to Camera Node objects
  /// </summary>
  [Guid( "BF897BE6-DA12-4A1D-869E-A93A3CD8E21A" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface ICameraNode
  {
    int CameraID { get; }

    string Name { get; }

    bool IsDetected { get; }

    bool IsIpCamera { get; }

    bool HasPTZ { get; }

    ICameraPTZControl CreatePTZControl();
  }
}
