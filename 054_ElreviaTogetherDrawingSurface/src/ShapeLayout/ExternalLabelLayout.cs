using System.Drawing;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
    /// <summary>
    /// Shape with ExternalLabelLayout will always be placed in the 
    /// south center position outside of another container. 
    /// </summary>
    public class ExternalLabelLayout : IShapeLayout
    {
        /// <summary>
        /// Read on every layout call, so the label follows the main shape's current display box and
        /// size.
        /// </summary>
        private IShape mainShape;

        /// <summary>
        /// Main constructor. Requires a reference to the main container
        /// in order to position itself outside of the collection DisplayBox.
        /// </summary>
        /// <param name="mainShape">
        /// Main shape, that contains the main container, which display box we need.
        /// </param>
        public ExternalLabelLayout(IShape mainShape)
        {
            this.mainShape = mainShape;
        }
        
        // implementation of IShapeLayout.
        public bool FixedLayoutPolicy  {
            get {
                ////////////////////////////////////////////////
                // 	Usually should be true. Otherwise recursive calls 
                //	to the layout will be made.
                ////////////////////////////////////////////////
                return true;	
            }
        }
        
        
        public virtual Size getMinimumLayoutSize(IShapeCollection container, Size size) {
            ////////////////////////////////////////////////
            //	A value of null or Size.Empty indicates that 
            //	the layout manager does not want to calculate this 
            // hint on its own.
            ////////////////////////////////////////////////
            return Size.Empty;
        }
        
        public virtual Size getMaximumLayoutSize(IShapeCollection container, Size size) {
            return ViewConstants.MAX_SIZE;
        }

        public virtual Size getPreferredLayoutSize(IShapeCollection container, Size size) {
            // Unlike the perimeter layout, the preferred hint here is MAX_SIZE, not Size.Empty.
            return ViewConstants.MAX_SIZE;
        }
        
        //	Documentation is in the IShapeLayout interface.
        public virtual void layout(IShapeCollection container) {
            // no shapes - nothing to layout
            if (container.IsEmpty) {
                return;
            }

            // perimeter layout
            foreach(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
            {
                if (shape != null && shape.Visible)
                {
                    // The size is set first because the horizontal centring below reads
                    // shape.Size.
                    shape.setToPreferredSize();
                    // The label is centred under the main shape with a 5-pixel gap. Left=100, main
                    // width 80 and label width 40 give x=120; Bottom=200 gives y=205. All visible
                    // shapes get the same spot.
                    shape.Location =
                        new Point(this.mainShape.DisplayBox.Left + (this.mainShape.Size.Width / 2) - (shape.Size.Width / 2),
                        this.mainShape.DisplayBox.Bottom + 5);
                }
            }
        }
    }
}
