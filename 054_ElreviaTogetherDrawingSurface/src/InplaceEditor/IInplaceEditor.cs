/*
 * Contract for an in-place editor. It supplies a WinForms control with settable bounds and font, a
 * string Value and ToolTip, an accelerator hook and edit-menu actions. Finish, focus-loss and
 * cancel events each pass the editor itself, so one handler can serve several editors.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
   /// <summary>
   /// Passes the editor that raised the event.
   /// </summary>
   public delegate void InplaceEventHandler(IInplaceEditor editor);

   public interface IInplaceEditor
   {
      string Type
      {
         get;
      }

      event InplaceEventHandler InplaceFinished;
      event InplaceEventHandler InplaceFocusLost;
      event InplaceEventHandler InplaceCanceled;

      string Value
      {
         get;
         set;
      }

      string ToolTip
      {
         get;
         set;
      }

      /// <summary>
      /// Gives the WinForms control to host, which callers position and style through setBounds and
      /// setFont.
      /// </summary>
      Control getControl();

      void setBounds(Rectangle bounds);

      void setFont(Font font);

      /// <summary>
      /// Returns a bool for the given key.
      /// </summary>
      bool OnTranslateAccelerator (Keys Key);

      IEditMenuAction EditMenuAction
      {
         get;
      }
   }
}

namespace Elrevia.Together.DrawingSurface
{
   /// <summary>
   /// String constants naming two editor kinds.
   /// </summary>
   public struct InplaceType
   {
      public const string TEXT_FIELD = "TextField";
      public const string TEXT_AREA = "TextArea";
   }
}
