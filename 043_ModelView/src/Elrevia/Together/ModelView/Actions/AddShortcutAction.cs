/*
 * Adds the current subject element as a shortcut on the active diagram through the model's copy
 * helper. CanApply and Apply both take the subject and the active diagram's reference collection.
 * They wrap the single element in an array and pass both to the helper. A VetoException is caught
 * and becomes a plain false result.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.ModelView.Actions
{
    internal class AddShortcutAction : AbstractAction
    {
        public AddShortcutAction(AbstractAction.ActionInitializer initializer)
            : base(initializer)
        {
        }
        public override bool CanApply(IActionContext context)
        {
            bool res = false;
            Element element = context.Subject;
            if (element!= null)
            {
                IDiagram diagram = DiagramManagerAccess.Manager.ActiveDiagram;
                if (diagram != null)
                {
                    ReferenceCollection refCol = diagram.DiagramReference;
                    // CanApply refuses when the diagram has no reference collection or when its
                    // "$ReadOnly" property equals bool.TrueString. That comparison is ordinal and
                    // case-sensitive, so only the exact text "True" blocks the shortcut.
                    if (refCol != null && !bool.TrueString.Equals(refCol.getPropertyValue("$ReadOnly")))
                    {
                        ICopyHelper helper = ModelAccess.getInstance().getCopyHelper();
                        try
                        {
                            // The helper decides whether this single element may be pasted into
                            // the diagram's collection. If it vetoes, res stays false.
                            res = helper.CanPasteShortcut(new Element[] { element }, refCol, null);
                        }
                        catch (VetoException)
                        { }
                    }
                }
            }
            return res;
        }
        public override bool Apply(IActionContext context)
        {
            bool res = false;
            Element element = context.Subject;
            if (element != null)
            {
                IDiagram diagram = DiagramManagerAccess.Manager.ActiveDiagram;
                if (diagram != null)
                {
                    ReferenceCollection refCol = diagram.DiagramReference;
                    ICopyHelper helper = ModelAccess.getInstance().getCopyHelper();
                    try
                    {
                        // A veto from the helper is swallowed here as well, so Apply reports false
                        // instead of propagating the exception.
                        res = helper.PasteShortcut(new Element[] { element }, refCol, null);
                    }
                    catch (VetoException)
                    { }
                }
            }
            return res;
        }
    }
}
