using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Pan Direction enum
  /// </summary>
  [ComVisible(true)]
  [Guid("36E86474-8B1D-3100-8F11-CE9BDF391ACA")]
  public enum PanDirection
  {
    /// <summary>
    /// pan is stopped
    /// </summary>
    None,
    /// <summary>
    /// pan is left
    /// </summary>
    Left,
    /// <summary>
    /// pan is right
    /// </summary>
    Right
  }
}
