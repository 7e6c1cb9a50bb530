/*
 * Alignment command that hands alignment code 4 to AlignmentAction, which passes it to
 * ShapeAlignUtil.alignShapes.
 */
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    internal class AlignCenterXAction : AlignmentAction
    {
        public AlignCenterXAction(AbstractAction.ActionInitializer initializer)
            : base(initializer, 4)
        {
        }
    }
}
