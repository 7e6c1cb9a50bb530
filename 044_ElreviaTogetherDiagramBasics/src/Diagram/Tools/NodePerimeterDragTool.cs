/*
 * Drag tool for nodes affixed to their parent: near the current parent, the diagram's
 * adjustAffixedChildPosition corrects the snapped position before it is used.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
	using System.Drawing;
	using Elrevia.Together.DrawingSurface.Util;

    public class NodePerimeterDragTool : NodeDragTool
    {
        protected override Point adjustPoint(int x, int y)
        {
            Point p = base.adjustPoint(x, y);
            // Near means containsPoint with 8 holds or the point is under 30 from the parent's
            // box. The grab delta is removed so the node corner is adjusted, then added back.
            if (this.CurrentParent.containsPoint(x, y, 8, false) ||
                Geom.DistanceFromRectToPoint(this.CurrentParent.DisplayBox, new Point(x, y)) < 30d)
            {
                p.Offset(-myDeltaPoint.X, -myDeltaPoint.Y);
                IDiagramNode movedNode = this.Elements[0] as IDiagramNode;
                p = movedNode.Diagram.adjustAffixedChildPosition(movedNode, p);
                p.Offset(myDeltaPoint.X, myDeltaPoint.Y);
            }

            return p;
        }

        public NodePerimeterDragTool()
        {
        }
    }
}
