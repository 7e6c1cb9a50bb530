/*
 * Alignment command that hands alignment code 0 to AlignmentAction, which passes it to
 * ShapeAlignUtil.alignShapes.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class AlignLeftAction : AlignmentAction
    {
        public AlignLeftAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, 0)
        {
        }
    }
}
