/*
 * Wraps a WinForms control as an interop window known by an id string. The native side passes its
 * callback through SetWin32CallBack, which names that callback after the id and then runs
 * Intialize. FocusWindow, Title and Modified forward to the stored callback, so they need that
 * call first. Closed drops the id from EmbeddedWindowHolder.
 */
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  public class EmbeddedInteropWindow : InteropWindow, IEmbeddedCallBackToDotNet
  {
    public virtual void Intialize()
    {

    }
    // constructor
    public EmbeddedInteropWindow(Control c, string idName) : base(c)
    {
      this.idName = idName;
      this.callBackToWin32 = null;
    }

    #region IEmbeddedCallBackToDotNet
    /// <summary>
    /// Subclasses that override Intialize can rely on the callback already being stored and named
    /// when it runs.
    /// </summary>
    public void SetWin32CallBack(IEmbeddedCallBackToWin32 value)
    {
      callBackToWin32 = value;
      callBackToWin32.SetName(idName);

      Intialize();
    }

    public string IdName
    {
      get
      {
        return idName;
      }
    }

    public virtual bool Save(bool ChangeName, bool ForceSave)
    {
      return true;
    }

    public virtual void Closed()
    {
      EmbeddedWindowHolder.Remove(idName);
    }

    public virtual void FocusedChanged(bool Focused)
    {
    }
    #endregion

    public void FocusWindow()
    {
       callBackToWin32.FocusWindow();
    }

    #region Win32 Callbacks
    public string Title
    {
      set
      {
        callBackToWin32.SetTitle(value);
      }
    }

    public bool Modified
    {
      get
      {
        return callBackToWin32.GetModified();
      }
      set
      {
        callBackToWin32.SetModified(value);
      }
    }

    #endregion

    #region Member Variables
    string idName;
    IEmbeddedCallBackToWin32 callBackToWin32;
    #endregion
  }
}
