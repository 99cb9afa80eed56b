/*
 * String counterpart of IIntCollection: late-bound COM callers read Count and get or replace one
 * item at a time by index.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to String Collection
  /// </summary>
  [Guid( "8346E2F4-8AD8-4A07-BB4C-DB4CF79DF217" )]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IStringCollection
  {
    int Count { get; }

    string GetItem(int index);
    void SetItem(int index, string item);
  }
}
