/*
 * Declares the read-only COM view of one export result, implemented by ExportEventResults. Script
 * callers can read the outcome and show it in a message box but cannot reach the class's setters.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [ComVisible(true)]
  [Guid("8D2276EE-7F10-43FF-B524-8C8F428590A8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IExportEventResults
  {
    [DispId(0)]
    string ToString();

    [DispId(0x1000)]
    int ExportId { get; }

    [DispId(0x1001)]
    string SavedToPath { get; }

    [DispId(0x1002)]
    Exception Error { get; }

    [DispId(0x1003)]
    string Message { get; }

    [DispId(0x1004)]
    ResultMessageType MessageType { get; }

    [DispId(0x1005)]
    bool ShowMessageBox(string caption);

    [DispId(0x1006)]
    bool ShowMessageBoxWithOwner(IWin32Window owner, string caption);
  }
}
