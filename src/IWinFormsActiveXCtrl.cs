/*
 * Declares basic window members for COM hosts: visibility, enabled state, colours and a repaint.
 * Colours cross COM as int values rather than Color objects.
 */
using System;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Interface to the WinForms ActiveX Control
  /// </summary>
  [Guid("2CF790D2-24A8-44AC-BD74-CA14100F1412")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [ComVisible(true)]
  public interface IWinFormsActiveXCtrl
  {
    [DispId(0x60020000)]
    bool Visible { get; set; }

    [DispId(0x60020002)]
    bool Enabled { get; set; }

    [DispId(0x60020004)]
    int ForeColor { get; set; }

    [DispId(0x60020006)]
    int BackColor { get; set; }

    [DispId(0x60020008)]
    void Refresh();
  }
}
