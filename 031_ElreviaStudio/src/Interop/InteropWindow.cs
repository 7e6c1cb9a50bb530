/*
 * Adapts a WinForms control to IInteropWindow so native code can position, size, focus and feed
 * messages to it. With createHost, the control is docked inside a new ContainerControl, and every
 * interface member then acts on that host instead of the control. The original parent is
 * remembered at construction. Dispose puts the control back under that parent and disposes any
 * host.
 */
using System;
using System.Security.Permissions;
using System.Configuration.Assemblies;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  public class InteropWindow : IInteropWindow, IDisposable
  {
    private System.Windows.Forms.Control c;
    private System.Windows.Forms.ContainerControl host;
    /// <summary>
    /// Captured before any reparenting, so it is the parent the control had when it was wrapped.
    /// </summary>
    private System.Windows.Forms.Control oldParent;

    public InteropWindow(System.Windows.Forms.Control c)
    {
      this.c = c;
      // store the old control parent in the event the
      // control needs to clean-up and perform any necessary
      // activities.
      this.oldParent = c.Parent;
    }

    public InteropWindow(System.Windows.Forms.Control c, bool createHost)
    {
      this.c = c;
      this.oldParent = c.Parent;

      if (createHost)
      {
        this.host = new System.Windows.Forms.ContainerControl();
        // The host starts at the control's current size before Fill docking ties the control to
        // it; a 200 by 100 control gives a 200 by 100 host.
        this.host.Size = new System.Drawing.Size(this.c.Size.Width, this.c.Size.Height);
        
        c.Dock = System.Windows.Forms.DockStyle.Fill;
        c.Resize += new System.EventHandler(this.ControlResized);
        c.Parent = this.host;
        this.host.Resize += new System.EventHandler(this.HostResized);
      }
    }

    /// <summary>
    /// Together with HostResized, this keeps host and control the same size whichever one is
    /// resized.
    /// </summary>
    protected void ControlResized(object sender, System.EventArgs ea)
    {
      if (this.host != null && this.c != null)
      {
        host.Size = new System.Drawing.Size(c.Size.Width, c.Size.Height);
      }
    }

    // IInteropWindow
    #region IInteropWindow
    bool IInteropWindow.GetLocation(out int left, out int top)
    {
      // The host takes precedence over the control. False with zeroed outputs means neither
      // exists, as after Dispose.
      if (host != null)
      {
        left = host.Location.X;
        top = host.Location.Y;
        return true;
      }
      else if (c != null)
      {
        left = c.Location.X;
        top = c.Location.Y;
        return true;
      }

      left = 0;
      top = 0;

      return false;
    }

    bool IInteropWindow.GetSize(out int width, out int height)
    {
      if (host != null)
      {
        width = host.Size.Width;
        height = host.Size.Height;
        return true;
      }
      else if (c != null)
      {
        width = c.Size.Width;
        height = c.Size.Height;
        return true;
      }

      width = 0;
      height = 0;

      return false;
    }

    protected void HostResized(object sender, System.EventArgs ea)
    {
      if (this.host != null && this.c != null)
      {
        c.Size = new System.Drawing.Size(host.Size.Width, host.Size.Height);
      }
    }

    public void Dispose()
    {
      // The control is reparented to its original parent before the host is disposed.
      if (this.host != null && this.host != null)
      {
        // Reparenting before disposing keeps the control from being disposed with the host, since
        // disposing a container disposes its child controls.
        c.Parent = this.oldParent;
        ((IDisposable)host).Dispose();
        host = null;
      }
      
      // restore the original (for lack of better explanation) parentage
      if (c.Parent != null)
      {
        c.Parent = this.oldParent;
      }

      // Removing with a new delegate that has the same target and method still unhooks the
      // handler.
      c.Resize -= new System.EventHandler(this.ControlResized);
      c = null;
    }

    IntPtr IInteropWindow.Handle
    {
      get
      {
        if (host != null)
        {
          return host.Handle;
        }
        else if (c != null)
        {
          return c.Handle;
        }
        return System.IntPtr.Zero;
      }
    }

    bool IInteropWindow.SetFocus()
    {
      if (host != null)
      {
        return host.Focus();
      }
      else if (c != null)
      {
        // Holding Shift walks the tab order backwards: forward is false, so the previous tab stop
        // within c is selected, without wrapping, before focus is asked of c.
        bool forward = (Control.ModifierKeys & Keys.Shift) != Keys.Shift;

        c.SelectNextControl(c, forward, true, true, false);
        
        return c.Focus();
      }

      return false;
    }

    void IInteropWindow.SetLocation(int left, int top)
    {
      if (host != null)
      {
        host.Location = new System.Drawing.Point(left, top);
      }
      else if (c != null)
      {
        c.Location = new System.Drawing.Point(left, top);
      }
    }

    void IInteropWindow.SetSize(int width, int height)
    {
      if (host != null)
      {
        host.Size = new System.Drawing.Size(width, height);
      }
      else if (c != null)
      {
        c.Size = new System.Drawing.Size(width, height);
      }
    }

    IntPtr IInteropWindow.PreProcessMessage(IntPtr hwnd, int msg, IntPtr lparam, IntPtr wparam)
    {
      // Resolves the handle to the control that owns it or to its nearest managed parent; this
      // local hides the wrapped-control field.
      Control c = Control.FromChildHandle(hwnd);
      if (c != null)
      {
        Message m = new Message();
        m.HWnd = c.Handle;
        m.LParam = lparam;
        m.Msg = msg;
        m.WParam = wparam;
        m.Result = System.IntPtr.Zero;

        // Returns 1 when WinForms handled the message and 0 otherwise, including when no managed
        // control owns hwnd.
        if (c.PreProcessMessage(ref m))
        {
          return new System.IntPtr(0x1);
        }
        return IntPtr.Zero;
      }
      return IntPtr.Zero;
    }

    bool IInteropWindow.IsVCLControl
    {
      get 
      {        
        return false;
      }
    }
    #endregion
  }
}
