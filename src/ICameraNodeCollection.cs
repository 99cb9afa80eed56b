/*
 * Exposes an indexed camera list to late-bound COM callers. Each camera can be read whole through
 * GetItem or field by field with the same index.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to Camera Node Collection
  /// </summary>
  [Guid("BA23445D-7DFA-4D3B-B232-1A8BBC18F451")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface ICameraNodeCollection
  {
    int Count { get; }
    int  GetItemCameraID( int index );
    string GetItemName( int index );
    bool GetItemIsDetected( int index );
    bool GetItemIsIpCamera( int index );
    bool GetItemHasPTZ( int index );

    ICameraNode GetItem( int index );
  }
}
