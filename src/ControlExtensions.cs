using System;
using System.Windows.Forms;

namespace PelcoDsAdapter
{
  /// <summary>
  /// Extension methods for extended System.Windows.Forms.Control functionality
  /// </summary>
  public static class ControlExtensions
  {
    /// <summary>
    /// Safely executes a method, invoking if required
    /// </summary>
    /// <param name="control"></param>
    /// <param name="method"></param>
    public static void UISafeInvoke(this Control control, Delegate method)
    {
      //handle the invoke required case
      if (control.InvokeRequired)
        control.Invoke(method);
      else//just pass through to this thread where invoking isn't required
        method.DynamicInvoke( null );
    }

    /// <summary>
    /// Safely executes a method, invoking if required
    /// </summary>
    /// <param name="control"></param>
    /// <param name="method"></param>
    /// <param name="args"></param>
    public static void UISafeInvoke(this Control control, Delegate method, params object[] args)
    {
      // Invoke marshals the call onto the thread that owns the control's handle and blocks until
      // it returns; without this check, touching the control from a worker thread would fail.
      if (control.InvokeRequired)
        control.Invoke(method, args);
      else//just pass through to this thread where invoking isn't required
        method.DynamicInvoke(args);
    }
  }
}
