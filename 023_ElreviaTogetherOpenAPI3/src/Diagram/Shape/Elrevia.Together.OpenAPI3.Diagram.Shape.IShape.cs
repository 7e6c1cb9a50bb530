/*
 * Declares the contract for a diagram shape: hit testing against a point or rectangle, several
 * bounding boxes, painting through IDiagramGraphics, moving, a settable IShapeStyle, state flags,
 * and change, request and dispose events whose delegates are declared alongside. traverse hands an
 * IShapeOperator to the shape, and withoutElements is a flag passed along with it.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public interface IShape
    {
        /// <summary>
        /// willChange and changed sit beside the ShapeWillChange and ShapeChanged events, which
        /// both use ShapeChangeHandler and so report a shape with an int category.
        /// </summary>
        void willChange();
        void changed();
        bool EventsLocked { get; set; }
        event ShapeRequestHandler ShapeRequested;
        event ShapeChangeHandler ShapeChanged;
        event ShapeChangeHandler ShapeWillChange;
        event ShapeChangeHandler SubShapeChanged;
        event ShapeDisposeHandler ShapeDisposed;
        bool containsPoint(int x, int y);
        bool intersects(System.Drawing.Rectangle box);
        bool isInside(System.Drawing.Rectangle box);
        void dispose();
        bool UserSize { get; set; }
        System.Collections.IList getOuterHandles();
        bool Selected { get; set; }
        bool Movable { get; set; }
        bool Resizable { get; set; }
        bool Visible { get; set; }
        bool Connectable { get; set; }
        System.Drawing.Rectangle PaintBox { get; }
        System.Drawing.Rectangle DisplayBox { get; }
        /// <summary>
        /// mode is a bare int; none of its values are named in this contract.
        /// </summary>
        System.Drawing.Rectangle getBounds(int mode);
        void paint(IDiagramGraphics g);
        void paintHighlightBorder(IDiagramGraphics g, System.Drawing.Rectangle bounds);
        System.Drawing.Rectangle getHighlightBounds(System.Drawing.Rectangle bounds);
        System.Drawing.Rectangle VisibleBounds { get; set; }
        void moveBy(System.Drawing.Point offset);
        bool InFront { get; set; }
        IShapeStyle Style { get; set; }
        System.Drawing.Point getConnectionPoint(System.Drawing.Point fromPoint);
        void traverse(IShapeOperator oper, bool withoutElements);
    }
}
