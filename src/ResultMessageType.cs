using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Describes a ExportResults, used in displaying results message.
  /// </summary>
  [Guid("AABC9C1C-37A6-4EC2-A8FD-3E7BDB0DD6F9")]
  [ComVisible(true)]
  public enum ResultMessageType
  {
    /// <summary>
    /// display no message.
    /// </summary>
    None,
    /// <summary>
    /// display information message.
    /// </summary>
    Information,
    /// <summary>
    /// display warning message.
    /// </summary>
    Warning,
    /// <summary>
    /// display error message.
    /// </summary>
    Error
  }
}
