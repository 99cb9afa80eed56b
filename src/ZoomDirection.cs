using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Zoom Direction enum
  /// </summary>
  [ComVisible(true)]
  [Guid("7F07E55F-B228-33B3-A312-C1455FA30789")]
  public enum ZoomDirection
  {
    /// <summary>
    /// camera zoom is stopped
    /// </summary>
    None,
    /// <summary>
    /// camera zoom is in
    /// </summary>
    In,
    /// <summary>
    /// camera zoom is out
    /// </summary>
    Out
  }
}
