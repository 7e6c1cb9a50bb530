/*
 * Implements the refactoring service's message box with a Windows Forms message box owned by the
 * IDE main window. The setters store the message, the caption and the type, and setType also picks
 * the matching icon. show displays the box with an OK button and then gives focus back to the
 * window that had it before.
 */
using System;
using System.Windows.Forms;
using com.elrevia.refactoring.service.ui;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.Refactoring.Manager {
  internal class MessageBoxImpl : com.elrevia.refactoring.service.ui.MessageBox {
    private string caption= "";
    private string message= "";
    private com.elrevia.refactoring.service.ui.MessageBox.Type type= com.elrevia.refactoring.service.ui.MessageBox.Type.INFO;
    private MessageBoxIcon winFormIcon= MessageBoxIcon.Information;
    private MessageBoxButtons winFormButton= MessageBoxButtons.OK;

    public void setMessage(string message) {
      this.message = message;
    }

    /// <summary>
    /// The finally block restores focus even when Show throws. A zero handle means no focus was
    /// captured, and then nothing is restored.
    /// </summary>
    public void show() {
      IntPtr focus= IntPtr.Zero;
      try {
        focus= IdeService.Instance.GetFocus();
        System.Windows.Forms.MessageBox.Show(IdeService.Instance.MainIDEWindow,
          this.message, caption, winFormButton, winFormIcon);
      }
      finally {
        if (focus != IntPtr.Zero) {
          IdeService.Instance.SetFocus(focus);
        }
      }
    }

    /// <summary>
    /// A type other than INFO, WARNING or ERROR leaves the previous icon in place. The icon starts
    /// as Information.
    /// </summary>
    public void setType(com.elrevia.refactoring.service.ui.MessageBox.Type type) {
      this.type= type;
      if (type.Equals(com.elrevia.refactoring.service.ui.MessageBox.Type.INFO)) {
        winFormIcon= MessageBoxIcon.Information;
      }
      if (type.Equals(com.elrevia.refactoring.service.ui.MessageBox.Type.WARNING)) {
        winFormIcon= MessageBoxIcon.Warning;
      }
      if (type.Equals(com.elrevia.refactoring.service.ui.MessageBox.Type.ERROR)) {
        winFormIcon= MessageBoxIcon.Error;
      }
    }

    public void setCaption(string caption) {
      this.caption = caption;
    }
  }
}
