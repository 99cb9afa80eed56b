using System;

namespace PelcoDsAdapter
{
  /// <summary>
  /// New Line Style
  /// </summary>
  public enum NewLineStyle
  {
    Environment,

    Binary,

    Unix,

    Windows,

    OldMac,
  }
}
