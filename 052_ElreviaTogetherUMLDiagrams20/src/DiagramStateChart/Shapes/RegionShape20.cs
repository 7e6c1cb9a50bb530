using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Handles;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes
{
    /// <summary>
    /// DiagramElement RegionShape20, used to represent this type of Shape (Region).
    /// </summary>
    public class RegionShape20 : SimpleLayoutableContainerTopShape
    {
        //the clip area saved before the children are painted and restored afterwards.
        private Rectangle visibleArea;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="reference">the Reference to the Element represented by this new object</param>
        /// <param name="parent">the parent of this Shape</param>
        public RegionShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
		{
            // The content shape takes up all the extra vertical space, so the region fills
            // whatever slot its container gives it.
            DefaultContainer.add(ContentShape, new StackLayout.Constraints(StackLayout.Constraints.USEEXTRASPACE));
			// A region is not a layout root. Its size comes from the parent's slider layout.
			LayoutRoot = false;
			Movable = true;
		}

        /// <summary>
        /// Specialized Style for RegionShape20
        /// </summary>
        /// <returns>RegionStyle</returns>
        protected override ShapeStyle createStyle()
        {
            return new RegionStyle();
        }

        /// <summary>
        /// Method creating the container for the content shape.
        /// </summary>
		protected override LayoutableShapeContainer createContentContainer(ContainerNodeShape contentShape)
		{
			// Children are placed by free XY positions inside the region, not stacked.
			return new SimpleLayoutableShapeContainer(contentShape, new XYLayout(), false, true, false, false);
		}

        /// <summary>
        /// Painting the elements
        /// </summary>
		public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
		{
			base.putPaint(ls, g, parentLayer);
			// Selection is queued as a separate paint pass after the base paint, so the highlight
			// sits above the region's own drawing.
			ls.put(new Paint(paintSelection), getPaintLayer(parentLayer));
		}

        /// <summary>
        /// Used to paint while the children are restricted to specific areas
        /// </summary>
        protected override void putChildren(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            // The clip-before and clip-after passes are queued on the same layer around the
            // children. This order makes sure the children are clipped to the region and that the
            // clip is restored afterwards.
            ls.put(new Paint(doBeforePaintChildren), this.getPaintLayer(parentLayer));
            base.putChildren(ls, g, parentLayer);
            ls.put(new Paint(doAfterPaintChildren), this.getPaintLayer(parentLayer));
        }

        /// <summary>
        /// Saves the current clip and restricts it to the display box.
        /// </summary>
        /// <param name="g">The IDrawingGraphics the restriction will apply to.</param>
        private void doBeforePaintChildren(IDrawingGraphics g)
        {
            // Only one clip is saved per shape. The restore pass must run before this shape's
            // before pass runs again, or the saved clip is overwritten.
            visibleArea = g.GetClip();
            g.IntersectClip(DisplayBox);
        }
        
        /// <summary>
        /// Restores the clip saved before the children were painted.
        /// </summary>
        /// <param name="g">The IDrawingGraphics the restriction will apply to.</param>
        private void doAfterPaintChildren(IDrawingGraphics g)
        {
            g.SetClip(visibleArea);
        }

        /// <summary>
        /// Painting the selection highlighting.
        /// </summary>
		protected virtual void paintSelection(IDrawingGraphics g)
		{
			// Bit 1 of the graphics mode suppresses the selection highlight. Elsewhere it is drawn
			// only while the region is selected.
			if ((g.Mode & 1) == 0 && Selected)
			{
				GeomFigure.paintBorder(g, new Pen(SelectionColor, 2));
			}
		}

        /// <summary>
        /// Empty list of handles
        /// </summary>
		protected override ICollection getSelfHandles()
		{
			// Returns an empty list, so regions show no resize handles of their own. Their size is
			// changed through the slider handles of the state.
			return new ArrayList();
		}

        protected override bool RestrictVisibleBounds
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Implementation of RegionShape20 specialized style. Draws neither border nor shadow.
        /// </summary>
        private class RegionStyle : DynamicShapeStyle
        {
            /// <summary>
            /// The settings table is shared by every RegionStyle instance and is built once in the
            /// static constructor.
            /// </summary>
            static Hashtable TYPESETTINGS;
     
            static RegionStyle()
            {
                TYPESETTINGS = new Hashtable(3, 1);
                TYPESETTINGS[ShapeStyleProperties.DrawBorder] = false;
                TYPESETTINGS[ShapeStyleProperties.DrawShadow] = false;
            }

            /// <summary>
            /// Method getIntialState() is used when the <code>DynamicShapeStyle</code> is copied.
            /// </summary>
            protected override Hashtable getInitialState()
            {
                // The same table is returned each time, so any caller that changes it changes the
                // initial state for all regions.
                return TYPESETTINGS;
            }
        }
    }
}
