/*
 * Declares an integer list for late-bound COM callers, read and written one element at a time by
 * index and sized by Count.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to Int Collection
  /// </summary>
  [Guid( "516BC38E-2E44-45CF-8C69-E308EE5070FA" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IIntCollection
  {
    #region Methods
    int Count { get; }

    int GetItem( int index );
    void SetItem( int index, int item );
    #endregion
  }
}
