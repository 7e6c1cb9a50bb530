using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface;
using Paint = Elrevia.Together.DrawingSurface.Paint;

namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Interface implemented by all drawing shapes contained in the diagram.
    /// </summary>    
    public interface IShape : IVisibleObject
    {
        ///<summary>
        ///Called from method that changes the shape state and have to 
        ///fire before the shape state changes
        /// so we can do some tasks before the modification occurs
        ///</summary>                
        void willChange();
        
        ///<summary>
        ///Called from method that changes the shape state and have to 
        ///fire after the shape state changed
        ///so we can do some tasks after the modification occurs
        ///</summary>         
        void changed();
        /// <summary>
        /// Overload with a category argument, which is passed on to ShapeChangeHandler so listeners
        /// can filter by kind of change.
        /// </summary>
        void changed(int category);

        /// <summary>
        /// While this is true, willChange and changed are not expected to raise events. Callers
        /// must reset it, or listeners stay out of date.
        /// </summary>
        bool EventsLocked{get;set;}

        event ShapeRequestHandler ShapeRequested;
        event ShapeChangeHandler ShapeChanged;
        event ShapeDisposeHandler ShapeDisposed;

        void dispose();

        ICollection getHandles();
        bool Movable{get;set;}
        bool Resizable{get;set;}
        bool Visible{get;set;}
        bool Connectable{get;set;}
        bool UserSize{get;set;}
        bool UserLocation{get;set;}

        /// <summary>
        /// Painting is done in two stages: shapes register Paint callbacks in layers instead of
        /// drawing straight away. Child shapes receive parentLayer so they can paint above their
        /// parent.
        /// </summary>
        void putPaint (ILayerSet ls,IDrawingGraphics g, int parentLayer);
        int getPaintLayer(int parentLayer);
        int Level{get;}

        ShapeStyle Style{get;set;}

        bool Highlighted{get;set;}
        Pen HighlightPen{get;set;}

        /// <summary>
        /// The point connection of this shape with reference to the source point.
        /// </summary>
        Point getConnectionPoint(Point fromPoint);
        /// <summary>
        /// Visits this shape and then its children. When checkTraversable is true, shapes whose
        /// IsTraversable is false are skipped.
        /// </summary>
        void traverse (IShapeOperator oper, IShape parent, bool checkTraversable);
        bool IsTraversable { get; }
        
        /// <summary>
        /// Enable or disable the given decorator.
        /// </summary>
        void enableDecorator (IShapeDecorator decorator,bool enable);
        
        /// <summary>
        /// Ensures that the the shape is not hidden bay some shape spanning on its parents.
        /// The result is not 100% guaranteed, hence the method should rather be used for init verification;
        /// </summary>
        void ensureShown();

        /// <summary>
        /// Returns an IColection of IShapeDecorator
        /// </summary>
        ICollection getDecorators();
        
        /// <summary>
        /// Value given to IShapeContainer.add(shape, constraints), which the layout reads back.
        /// </summary>
        object Constraints{get;}
    }
}
