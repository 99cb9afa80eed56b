/*
 * Lists recorder types as single-bit flags exposed to COM. They can be combined with bitwise OR,
 * and Unknown means no bit is set.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Enum with all known Pelco recorder class types.
  /// </summary>
  [ComVisible(true)]
  [Guid("7309108A-A568-3577-839E-460BF1421554")]
  [Flags]
  public enum DvrType
  {
    Unknown         = 0x00000000,
    DigitalSENTRY   = 0x00000001,
    DSDataPoint     = 0x00000002,
    DVX             = 0x00000004,
    Pelco4000       = 0x00000008,
    Pelco8x00       = 0x00000010,
    Pelco4600       = 0x00000020,
    /// <summary>
    /// This has the same bit as Pelco4600, so the two names compare equal.
    /// </summary>
    Pelco4x00       = 0x00000020,
    PelcoEndura     = 0x00000040,
  }
}
