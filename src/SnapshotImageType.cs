using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// The snapshot image type enum.
  /// </summary>
  [ComVisible(true)]
  [Guid("743FA353-24F4-4B6B-ADF2-51D1FDB47927")]
  public enum SnapshotImageType
  {
    /// <summary>
    /// Default type
    /// </summary>
    Default = 0,

    /// <summary>
    /// Export a BMP/Bitmap
    /// </summary>
    Bitmap = 1,

    /// <summary>
    /// Export a JPEG
    /// </summary>
    Jpeg = 2,

    /// <summary>
    /// Export a PNG
    /// </summary>
    Png = 3,

    /// <summary>
    /// Export a TIFF
    /// </summary>
    Tiff = 4
  }
}
