/*
 * Exposes the inherited VideoStreamControl behaviour as a separate COM class. Its default
 * interface is IVideoStreamControl2, it raises IVideoStreamControlEvents and it is marked safe for
 * scripting. The empty constructor adds no setup.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Main Video Stream ActiveX Control
  /// </summary>
  [Guid("021DF181-1AD9-4C3F-A605-1DF983BB93F8")]
  [ProgId("PelcoDsAdapter.VideoStreamControl.2")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IVideoStreamControl2))]
  [ComSourceInterfaces(typeof(IVideoStreamControlEvents))]
  [ComVisible(true)]
  [ComImplementedCategory(ComCategoryIdentifiers.SafeForScripting)]
  public class VideoStreamControl2 : VideoStreamControl, IVideoStreamControl2
  {
    public VideoStreamControl2()
    { }
  }
}
