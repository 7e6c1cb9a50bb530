/*
 * Edit-menu contract: Can* flags report whether each command applies, and matching methods run
 * Copy, Cut, Paste, Delete, SelectAll, Undo and Redo.
 */
namespace Elrevia.Together.DrawingSurface.InplaceEditor
{
   public interface IEditMenuAction
   {
      bool CanCopy{get; }
      bool CanCut{get; }
      bool CanPaste{get; }
      bool CanDelete{get; }
      bool CanUndo{get; }
      bool CanRedo{get; }

      void Copy();
      void Cut();
      void Paste();
      void Delete();
      /// <summary>
      /// SelectAll has no Can* flag, unlike the other commands.
      /// </summary>
      void SelectAll();
      void Undo();
      void Redo();
   }
}
