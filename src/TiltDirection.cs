using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Tilt direction enum
  /// </summary>
  [ComVisible(true)]
  [Guid("3BAD5235-C075-36C1-9515-4E8736B027A4")]
  public enum TiltDirection
  {
    /// <summary>
    /// tilt is stopped
    /// </summary>
    None,
    /// <summary>
    /// tilt is up
    /// </summary>
    Up,
    /// <summary>
    /// tilt is down
    /// </summary>
    Down
  }
}
