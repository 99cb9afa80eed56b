/*
 * Holds the outcome of one export (its id, saved path and any exception) and turns it into
 * message-box text and an icon. Assigning a non-null Error fixes the message type. That type later
 * picks the icon that ShowMessageBox and ShowMessageBoxWithOwner display.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelcoDsAdapter
{
  [Guid("B272693E-6EC1-4061-A6E8-1377E680E407")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IExportEventResults))]
  [ComVisible(true)]
  public class ExportEventResults : IExportEventResults
  {
    protected Exception _error;

    /// <summary>
    /// MessageType is reset to None before Error is assigned, so an error passed here is classified
    /// by the Error setter.
    /// </summary>
    public ExportEventResults(int exportId, string savedToPath = null, Exception error = null)
    {
      MessageType = ResultMessageType.None;
      ExportId = exportId;
      SavedToPath = savedToPath;
      Error = error;
    }

    #region interface IExportEventResults
    /////////////////////////////////////////////////////////////////////

    public int ExportId
    {
      get;
      set;
    }

    public string SavedToPath
    {
      get;
      set;
    }

    public Exception Error
    {
      get
      {
        return _error;
      }
      set
      {
        _error = value;
        // Only the first non-null error sets the type, and later assignments or null keep it. For
        // example, an ApplicationException followed by an IOException leaves Warning.
        if (MessageType == ResultMessageType.None && value != null)
        {
          // WarningException, ApplicationException and their subclasses count as warnings. Every
          // other exception type counts as an error.
          if (value is System.ComponentModel.WarningException || value is System.ApplicationException)
            MessageType = ResultMessageType.Warning;
          else
            MessageType = ResultMessageType.Error;
        }
      }
    }

    public ResultMessageType MessageType
    {
      get;
      protected set;
    }

    public override string ToString()
    {
      return string.Format("{{ExportEventResults: ExportId={0} SavedToPath=\"{1}\" Error=\"{2}\"}}",
        ExportId, SavedToPath, Error);
    }

    /// <summary>
    /// Both branches format a non-empty string, so the empty-message checks in the ShowMessageBox
    /// methods never stop the dialog.
    /// </summary>
    public string Message
    {
      get
      {
        // The success text is chosen whenever Error is null, whatever MessageType holds.
        if (Error != null)
        {
          return string.Format("Export completed with exception:\n\n{0}", Error.ToString());
        }
        else
        {
          return string.Format("Export completed successfully: ExportId={0}, SavedToPath=\"{1}\"",
            ExportId, SavedToPath);
        }
      }
    }

    internal MessageBoxIcon MessageBoxIcon
    {
      get
      {
        // None, and any value outside the enum, maps to no icon. Information is never assigned by
        // this class itself.
        switch (MessageType)
        {
          case ResultMessageType.Information:
            return MessageBoxIcon.Asterisk;
          case ResultMessageType.Warning:
            return MessageBoxIcon.Exclamation;
          case ResultMessageType.Error:
            return MessageBoxIcon.Hand;
          case ResultMessageType.None:
          default:
            break;
        }
        return MessageBoxIcon.None;
      }
    }

    public bool ShowMessageBox(string caption)
    {
      string message = Message;
      if (string.IsNullOrEmpty(message)) return false;
      return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon) == DialogResult.OK;
    }

    public bool ShowMessageBoxWithOwner(IWin32Window owner, string caption)
    {
      string message = Message;
      if (string.IsNullOrEmpty(message)) return false;
      return MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon) == DialogResult.OK;
    }

    #endregion // interface IExportEventResults
  }
}
