using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Focus direction enum
  /// </summary>
  [ComVisible(true)]
  [Guid("9D9EB4A7-FA2A-3306-A618-1E7BA351036E")]
  public enum FocusDirection
  {
    /// <summary>
    /// camera focus is stopped
    /// </summary>
    None,
    /// <summary>
    /// camera focus is far
    /// </summary>
    Far,
    /// <summary>
    /// camera focus is near
    /// </summary>
    Near
  }
}
