/*
 * Carries the arguments of one asynchronous playback connect: a login or an existing connection, a
 * camera ID and a time range.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [Guid("23183582-9805-41AB-85DF-BC662D8CB00B")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IVideoConnectAsyncInfo))]
  [ComVisible(true)]
  public class VideoConnectAsyncInfo : IVideoConnectAsyncInfo
  {
    public DvrLoginInfo DvrLoginInfo { get; set; }

    public DvrConnection DvrConnection { get; set; }

    public int CameraId { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    public void Clear()
    {
      DvrLoginInfo = null;
      DvrConnection = null;
      CameraId = 0;
      // These zeroed values are exactly what BeginVideoConnectAsync rejects, so a cleared object
      // must be filled again before use.
      StartTime = EndTime = default(DateTime);
    }

    public override string ToString()
    {
      return string.Format("{0} camera {1} from {2} to {3}",
        DvrLoginInfo ?? DvrConnection?.DvrLoginInfo, CameraId, StartTime, EndTime);
    }
  }
}
