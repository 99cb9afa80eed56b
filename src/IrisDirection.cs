using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Iris direction enum
  /// </summary>
  [ComVisible(true)]
  [Guid("41B864AD-9769-3D9D-8EE7-99ED4B43FD70")]
  public enum IrisDirection
  {
    /// <summary>
    /// camera iris stopped
    /// </summary>
    None,
    /// <summary>
    /// camera iris opened
    /// </summary>
    Open,
    /// <summary>
    /// camera iris closed
    /// </summary>
    Close
  }
}
