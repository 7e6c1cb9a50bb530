// Stands in for the native IDE core: the form designer's update of inherited forms (036's Update
// unit). The designer gives each open root a TUpdateManager: an ancestor's manager with no
// ancestor, a descendant's with the ancestor root and the ancestor's manager. When the ancestor
// is modified its manager filters out what its descendants changed and updates them. The
// designer's root (TComponentRoot, the ComponentDesigner unit) is the managers' callback and is
// not built, so the roots here are data modules, the descendant holding the ancestor's action as
// the root reads it from the ancestor's image, and no callback is handed in.
using System;
using System.ComponentModel;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.Update;

namespace IdeHost
{
    public static class Jobs036Update
    {
        static string Describe(TCustomAction Action)
        {
            return string.Format("{0}: Caption = {1}, Hint = {2}", TComponentHelper.get_Name(Action), Action.Caption, Action.Hint);
        }

        /// <summary>[caption]: a descendant module kept in step with its ancestor's action caption, its own hint kept, then reverted.</summary>
        public static int UpdateManager(string[] args)
        {
            string NewCaption = args.Length > 0 ? args[0] : "Save All";
            TDataModule Ancestor = new TDataModule(null, 0, default(TCreateNewMarker));
            TComponentHelper.set_Name(Ancestor, "BaseModule");
            TAction AncestorAction = new TAction(Ancestor);
            TComponentHelper.set_Name(AncestorAction, "ActSave");
            AncestorAction.Caption = "Save";
            AncestorAction.Hint = "Saves the file";

            // The descendant holds the ancestor's action under its name, marked inherited, as the
            // designer's root reads it from the ancestor's image.
            TDataModule Descendant = new TDataModule(null, 0, default(TCreateNewMarker));
            TComponentHelper.set_Name(Descendant, "ChildModule");
            TAction Action = new TAction(Descendant);
            TComponentHelper.set_Name(Action, "ActSave");
            Action.Caption = AncestorAction.Caption;
            Action.Hint = AncestorAction.Hint;
            new TFilerAccess(Action).SetAncestor(true);

            TUpdateManager AncestorManager = new TUpdateManager(Ancestor, null, null, null);
            TUpdateManager DescendantManager = new TUpdateManager(Descendant, Ancestor, AncestorManager, null);
            Console.WriteLine("descendant {0} of {1}: {2}", TComponentHelper.get_Name(Descendant), TComponentHelper.get_Name(Ancestor), Describe(Action));

            Action.Hint = "Saves this file only";
            DescendantManager.Modified();
            Console.WriteLine("descendant changes its hint: {0}", Describe(Action));

            AncestorAction.Caption = NewCaption;
            AncestorAction.Hint = "Saves every file";
            AncestorManager.Modified();
            Console.WriteLine("ancestor changes caption and hint: {0}", Describe(Action));

            System.Reflection.MemberInfo HintProp = Action.GetType().GetProperty("Hint");
            Console.WriteLine("hint can revert: {0}", DescendantManager.CanRevert(Action, HintProp));
            DescendantManager.Revert(Action, HintProp);
            AncestorManager.Modified();
            Console.WriteLine("descendant's hint reverted: {0}", Describe(Action));
            DescendantManager.Free();
            AncestorManager.Free();
            return 0;
        }
    }
}
