/*
 * Command that makes inheritance links hierarchical in the subject's diagram; it accepts several
 * subjects, but IsApplicable returns false, so applicability checks never offer it.
 */
using System;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class ArrangeLinksAction : BaseDiagramAction
    {
        public ArrangeLinksAction(AbstractAction.ActionInitializer initializer) : base(initializer, true)
        {
        }

        public override bool IsApplicable(IActionContext objContext)
        {
            return false;
        }

        public override bool Apply(IActionContext context)
        {
            bool applied = false;
            try
            {
                IDiagramDrawing drawing = DiagramDrawingManagerAccess.Manager.getDiagram(context.Diagram);
                drawing.setInheritanceLinksHierarchical(true);
                applied = true;
            }
            catch (Exception e)
            {
                // Failures are logged under "DiagramBasics" and reported as a false result instead
                // of being thrown on.
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
            }
            return applied;
        }
    }
}
