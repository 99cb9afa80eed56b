/*
 * Registers the stream control under a second COM class and ProgID, with IVideoStreamControl3 as
 * its default interface. All of its behaviour comes from VideoStreamControl, and it adds none.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Main Video Stream ActiveX Control, version 3
  /// </summary>
  [Guid("C42723D7-80D8-496B-9BD5-DABD1F8CFFC0")]
  [ProgId("PelcoDsAdapter.VideoStreamControl.3")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IVideoStreamControl3))]
  [ComSourceInterfaces(typeof(IVideoStreamControlEvents))]
  [ComVisible(true)]
  [ComImplementedCategory(ComCategoryIdentifiers.SafeForScripting)]
  public class VideoStreamControl3 : VideoStreamControl, IVideoStreamControl3
  {
    public VideoStreamControl3()
    { }
  }
}
