using System;
using System.Drawing;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.DrawingSurface.ShapeLayout
{
    /// <summary>
    /// PerimeterConstraints dictates the position of shapes inside a container
    /// which are using the PerimeterLayout. As the name say the shape's constraints
    /// can be positioned around a perimeter, such as around the perimeter of
    /// a rectangle. There are 8 perimeter positions available around the container:
    /// 
    /// Also, there are possible 3 positions onside the alignment:
    /// - Anchor.CENTER
    /// - Anchor.OUTER
    /// - Anchor.INNER
    /// 
    /// Also, the shape can have indent constraints:
    /// 
    /// -------------------------------------------------------------------
    /// |                         topIndent
    /// -------------------------------------------------------------------
    /// |
    /// |
    /// | l
    /// | e                       EXTERNAL SHAPE
    /// | f                  Alignment: NORTH / Anchor: CENTER
    /// | t
    /// |          |              -----------
    /// | I        |              |         |
    /// |          |              |         |
    /// | n        ------------------------------------
    /// | d        |              -----------         |
    /// |          |                                  |
    /// | e        |                                  |
    /// |          |                                  |
    /// | n        |                                  |
    /// |          |                                  |
    /// | t        |                                  |
    /// |          |                                  |
    /// ------------                                  |
    ///            |                                  |
    ///            |                                  |
    ///            |                                  |
    ///            |                                  |
    ///            |                                  |
    ///            |                                  |
    ///            |                                  |
    ///            | rightIndent                      |
    ///            -----------------------------------|  
    ///                                       bottomIndent
    /// 
    /// The PerimeterConstraint is constructed by the 3 attributes:
    /// 
    /// 
    /// OPTIONS FOR alingment CONSTRAINT:
    /// 
    /// <code>
    /// PerimeterConstraints.NORTH
    /// PerimeterConstraints.EAST
    /// PerimeterConstraints.SOUTH
    /// PerimeterConstraints.WEST
    /// PerimeterConstraints.NORTHEAST
    /// PerimeterConstraints.SOUTHEAST
    /// PerimeterConstraints.SOUTHWEST
    /// PerimeterConstraints.NORTHWEST
    /// </code>
    /// 
    /// 
    /// OPTIONS FOR anchor CONSTRAINT:
    /// 
    /// <code>
    /// PerimeterConstraints.CENTER
    /// PerimeterConstraints.OUTER
    /// PerimeterConstraints.INNER
    /// </code>
    /// 
    /// 
    /// OPTIONS FOR HORIZONTAL INDENTS CONSTRAINT:
    /// 
    /// <code>
    /// leftIndent/rightIndent is a positive number if the PerimeterConstrains.WIDTH
    /// value is not used. By this value the element must be positioned at the right
    /// or left side, from the most left or most right point of the shape.
    /// 
    /// leftIndent/rightIndent is PerimeterConstrains.WIDTH value. 
    /// This dictates that the width of the shape must fill the container horizontaly.
    /// 
    /// Otherwise leftIndent/rightIndent might assume positive, negative or no value 
    /// at all. Thus some shapes might be located outside the space of the container 
    /// (this might be required).
    ///
    /// EXAMPLES:
    /// Aligment: SOUTH, Anchor: OUTER, leftIndent: 10, rightIndent: 20
    /// Aligment: SOUTH, Anchor: INNER, leftIndent: -10, rightIndent: null
    /// Aligment: NORTH, Anchor: CENTER, leftIndent: null, rightIndent: 20, preferred size: stretch horizontally
    /// Aligment: NORTH, Anchor: CENTER, leftIndent: null, rightIndent: null
    /// Aligment: NORTH, Anchor: CENTER, leftIndent: -50, rightIndent: 20 not valid instruction
    /// </code>
    /// 
    /// 
    /// OPTIONS FOR VERTICAL INDENTS CONSTRAINT:
    /// 
    /// Exlpained with EAST, WEST, NORTH, SOUTH.
    /// 
    /// -------------------------------------------------------------------
    /// |                         topIndent  
    /// -------------------------------------------------------------------
    /// |
    /// |
    /// | l
    /// | e                  Alignment: EAST 
    /// | f              Anchor: OUTER (external of the container)
    /// | t
    /// |
    /// | I                       3rd shape √
    /// |
    /// | n
    /// | d                  Alignment: SOUTH 
    /// |                  Anchor: INNER (internal of the container)
    /// | e               --------1st shape √
    /// |                 |   2nd X Not Valid
    /// | n               |      
    /// |                 |
    /// | t               |      
    /// |                 |
    /// |                 |
    /// |                 |
    /// ----------        |
    ///           |       |
    ///           |--------
    ///           | rightIndent
    ///           -----------
    /// </code>
    /// </summary>
    public class PerimeterConstraints {

        /// <summary>
        /// Anchor values (8 to 10) and alignment values (12 to 19) do not overlap.
        /// </summary>
        public const int OUTER = 8;
        public const int INNER = 9;
        public const int CENTER = 10;

        public const int NORTH = 12;
        public const int EAST = 13;
        public const int SOUTH = 14;
        public const int WEST = 15;
        public const int NORTHEAST = 16;
        public const int SOUTHEAST = 17;
        public const int SOUTHWEST = 18;
        public const int NORTHWEST = 19;

        /// <summary>
        /// The shape must stretch along the alignment.
        /// If the alignment is SOUTH or NORTH - the shape will 
        /// be streched horizontally. If the alignment is EAST
        /// or WEST then the shape would be straeched vertically.
        /// </summary>
        public const int WIDTH = Int32.MaxValue;

        private int alignment = PerimeterConstraints.NORTH;
        private int anchor = PerimeterConstraints.CENTER;

        /// <summary>
        /// A null indent places no limit on that side. WIDTH (Int32.MaxValue) is replaced by the
        /// container width in the layout. An indent of Int32.MinValue makes Math.Abs throw
        /// OverflowException there.
        /// </summary>
        private int? leftIndent = null;
        private int? rightIndent = null;

        private int? topIndent = null;
        private int? bottomIndent = null;

        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public PerimeterConstraints() { }

        /// <summary>
        /// Constructor for stetting the shape's aligment and anchor.
        /// </summary>
        /// <param name="alingment">The default alignment option</param>
        /// <param name="anchor">The default anchor option</param>
        public PerimeterConstraints(int alingment, int anchor) 
            : this()
        {
            // Values are stored as given, without checking that they belong to the alignment or
            // anchor sets.
            this.alignment = alingment;
            this.anchor = anchor;
        }

        /// <summary>
        /// Constructor for setting the shapes anchor, alignment and
        /// indent constraints.
        /// </summary>
        /// <param name="alingment">The default alignment option</param>
        /// <param name="anchor">The default anchor option</param>
        /// <param name="leftIndent">
        /// The default left indent size in pixels.
        /// <code>
        /// - if less than 0 - inside the container.
        /// - if more than 0 - outside the container.
        /// </code>
        /// </param>
        /// <param name="rightIndent">
        /// The default right indent size in pixels.
        /// <code>
        /// - if less than 0 - inside the container.
        /// - if more than 0 - outside the container.
        /// </code>
        /// </param>
        /// <param name="topIndent">
        /// The default top indent size in pixels.
        /// <code>
        /// - if less than 0 - inside the container.
        /// - if more than 0 - outside the container.
        /// </code>
        /// </param>
        /// <param name="bottomIndent">
        /// The default bottom indent size in pixels.
        /// <code>
        /// - if less than 0 - inside the container.
        /// - if more than 0 - outside the container.
        /// </code>
        /// </param>
        public PerimeterConstraints(int alingment, int anchor, int? leftIndent, int? rightIndent, int? topIndent, int? bottomIndent)
            : this(alingment, anchor) 
        {
            this.leftIndent = leftIndent;
            this.rightIndent = rightIndent;
            
            this.topIndent = topIndent;
            this.bottomIndent = bottomIndent;
        }

        /// <summary>
        /// Gets the alignment value of the constraints.
        /// </summary>
        public int Alingment
        {
            get
            {
                return this.alignment;
            }

        }
        
        /// <summary>
        /// Gets the anchor value of the constraints.
        /// </summary>
        public int Anchor
        {
            get
            {
                return this.anchor;
            }
        }

        /// <summary>
        /// Gets the left indet value of the constraints.
        /// </summary>
        public int? LeftIndent
        {
            get
            {
                return this.leftIndent;
            }
        }
        
        /// <summary>
        /// Gets the right indet value of the constraints.
        /// </summary>
        public int? RightIndent
        {
            get
            {
                return this.rightIndent;
            }
        }

        /// <summary>
        /// Gets the top indet value of the constraints.
        /// </summary>
        public int? TopIndent
        {
            get
            {
                return this.topIndent;
            }
        }

        /// <summary>
        /// Gets the bottom indet value of the constraints.
        /// </summary>
        public int? BottomIndent
        {
            get
            {
                return this.bottomIndent;
            }
        }
        
    }

    /// <summary>
    /// Extension of the perimeter layout. Positions shapes
    /// on the border of the container. The perimeter constraint
    /// has the opportunity to constrain the position of the
    /// shape with indent parameters: top, bottom, left, right.
    /// 
    /// Example of constraint: NORTH, INNER, l = 50, r = null, t = 50, b = null.
    /// 
    /// Layout:
    /// 
    /// @ - container border
    /// C - the shape
    /// 
    /// @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
    /// @|---------------------------------|@
    /// @| |---50--|C---WIDTH or preferred |@
    /// @| |       |                       |@
    /// @| |       |                       |@
    /// @| |- 50 --|                       |@
    /// @|                                 |@
    /// @|                                 |@
    /// @|                                 |@    
    /// @|                                 |@
    /// @|                                 |@
    /// @|---------------------------------|@
    /// @@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@
    /// </summary>
    public class FixedPerimeterLayout : IShapeLayout
    {
        // default constraints
        private PerimeterConstraints defaultConstraints = new PerimeterConstraints();
        
        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public FixedPerimeterLayout() {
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
        
        /// <summary>
        /// Size.Empty means this layout offers no minimum or preferred hint; the maximum below is
        /// unbounded.
        /// </summary>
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
            ////////////////////////////////////////////////
            //	A value of null or Size.Empty indicates that 
            //	the layout manager does not want to calculate this 
            // hint on its own.
            ////////////////////////////////////////////////
            return Size.Empty;
        }
        
        //	Documentation is in the IShapeLayout interface.
        public virtual void layout(IShapeCollection container) {
            // no shapes - nothing to layout
            if (container.IsEmpty) {
                return;
            }

            // layout bounds
            Rectangle bounds = container.getBounds();

            // perimeter layout
            foreach(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape in container.Shapes)
            {
                // Hidden shapes keep their previous location and size.
                if (shape.Visible) {
                    PerimeterConstraints pc = 
                        GetFixedPerimeterConstraints(shape);
                    // The defaults apply when a shape has no constraints.
                    performLayout(shape, bounds, pc);
                }
            }
        }

        /// <summary>
        /// Performs the layout for the shapes.
        /// </summary>
        /// <param name="shape">The shape to be layouted</param>
        /// <param name="containerBounds">The rectangle of the container</param>
        /// <param name="pc">The constraints for the shape</param>
        private void performLayout(Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape, Rectangle containerBounds, PerimeterConstraints pc)
        {
            // Each shape starts at its preferred size for the container size; only the left and
            // right indents together can narrow it.
            Size shapePredefSize = shape.getPreferredSize(containerBounds.Size);
            Rectangle shapeBounds = new Rectangle(Point.Empty, shapePredefSize);

            // Alignments not listed here, including EAST, WEST and CENTER, leave the
            // shape at (0,0) with its preferred size.
            switch(pc.Alingment) {
                case PerimeterConstraints.NORTH:
                case PerimeterConstraints.SOUTH:
                    // Centred horizontally: container X=100, W=200 and shape W=50 give 100+100-25
                    // = 175. Integer division drops half pixels, so W=51 also subtracts 25.
                    shapeBounds.X = containerBounds.X + (containerBounds.Width / 2) - (shapeBounds.Width / 2);
                    // rightIndent & leftIndent
                    shapeBounds = this.adjustX(shapeBounds, containerBounds, pc);
                    // X is adjusted first; adjustX may narrow the width, while adjustY reads only
                    // the height.
                    shapeBounds = this.adjustY(shapeBounds, containerBounds, pc);
                    break;
                // ===========
                case PerimeterConstraints.NORTHEAST:
                case PerimeterConstraints.SOUTHEAST:
                    // The shape's centre sits on the container's right edge: Right=300 and W=50
                    // give X=275.
                    shapeBounds.X = containerBounds.Right - (shapeBounds.Width / 2);
                    // rightIndent & leftIndent
                    shapeBounds = this.adjustX(shapeBounds, containerBounds, pc);
                    shapeBounds = this.adjustY(shapeBounds, containerBounds, pc);

                    break;
                // ===========
                case PerimeterConstraints.SOUTHWEST:
                case PerimeterConstraints.NORTHWEST:
                    // The shape's centre sits on the container's left edge.
                    shapeBounds.X = containerBounds.Left - (shapeBounds.Width / 2);
                    // rightIndent & leftIndent
                    shapeBounds = this.adjustX(shapeBounds, containerBounds, pc);
                    shapeBounds = this.adjustY(shapeBounds, containerBounds, pc);
                    break;
            }
                    
            // 'move' the shape to its position
            shape.Location = shapeBounds.Location;
            shape.Size = shapeBounds.Size;
            
        }

        /// <summary>
        /// Adjust the X shape's position.
        /// </summary>
        /// <param name="shapeBounds">Shape rectangle.</param>
        /// <param name="containerBounds">Container rectangle.</param>
        /// <param name="pc">The perimeter constraint.</param>
        private Rectangle adjustX(Rectangle shapeBounds, Rectangle containerBounds, PerimeterConstraints pc)
        {
            // Rectangle is a struct, so this is a copy. The caller must use the returned value.
            Rectangle shape = shapeBounds;
            switch(pc.Alingment) {
                case PerimeterConstraints.NORTH:
                case PerimeterConstraints.SOUTH:
                case PerimeterConstraints.NORTHEAST:
                case PerimeterConstraints.SOUTHEAST:
                case PerimeterConstraints.SOUTHWEST:
                case PerimeterConstraints.NORTHWEST:
                    int leftIndent, rightIndent, right;
                    // The right indent only pushes the shape left, never right. Example: Right=300
                    // and indent 20 give a limit of 280, so a 50-wide shape ending at 290 moves to
                    // X=230.
                    if (pc.RightIndent != null)
                    {
                        rightIndent = (int)pc.RightIndent;
                        // WIDTH, or its negative, becomes the container width, so the limit
                        // becomes the container's left edge.
                        if (Int32.MaxValue == Math.Abs(rightIndent))
                        {
                            rightIndent = containerBounds.Width;
                        }
                        
                        right = containerBounds.Right - rightIndent;
                        if (shape.Right > right)
                        {
                            shape.X = right - shape.Width;
                        }
                    }

                    // The left indent is applied after the right one and wins if they conflict. It
                    // only pushes the shape right, to Left + leftIndent.
                    if (pc.LeftIndent != null)
                    {
                        leftIndent = (int)pc.LeftIndent;
                        if (Int32.MaxValue == Math.Abs(leftIndent))
                        {
                            leftIndent = containerBounds.Width;
                        }

                        if (shape.X < containerBounds.Left + leftIndent)
                        {
                            shape.X = containerBounds.Left + leftIndent;
                            // Narrowing happens only when the left indent moved the shape.
                            // Example: container W=200, left 30, right 20 gives width 150. Indents
                            // adding up to the container width or more give a width of zero or
                            // less.
                            if (pc.RightIndent != null)
                            {
                                rightIndent = (int)pc.RightIndent;
                                if (Int32.MaxValue == Math.Abs(rightIndent))
                                {
                                    rightIndent = containerBounds.Width;
                                }

                                if (shape.Right > (containerBounds.Right - rightIndent))
                                {
                                    shape.Width = containerBounds.Width - rightIndent - leftIndent;
                                }
                            }
                        }
                    }
                    break;
            }
            return shape;
        }

        /// <summary>
        /// Adjust the Y shape's position.
        /// </summary>
        /// <param name="shapeBounds">The shape's rectangle.</param>
        /// <param name="containerBounds">The container's rectangle.</param>
        /// <param name="pc">The perimeter constraint.</param>
        private Rectangle adjustY(Rectangle shapeBounds, Rectangle containerBounds, PerimeterConstraints pc)
        {
            // Rectangle is a struct; the caller must use the returned copy.
            Rectangle shape = shapeBounds;
            int position = pc.Alingment;
            switch(position) {
                case PerimeterConstraints.NORTH:
                case PerimeterConstraints.NORTHEAST:
                case PerimeterConstraints.NORTHWEST:
                    // Container Y=100 and shape H=20 give INNER 100, OUTER 80 (above) and CENTER
                    // 90 (straddling the top edge). Any other anchor leaves Y at 0.
                    int constraint = pc.Anchor;
                    switch (constraint)
                    {
                        case PerimeterConstraints.INNER:
                            shape.Y = containerBounds.Y;
                            break;
                        case PerimeterConstraints.OUTER:
                            shape.Y = containerBounds.Y - shape.Height;
                            break;
                        case PerimeterConstraints.CENTER:
                            shape.Y = containerBounds.Y - (shape.Height / 2);
                            break;
                    }
                    break;
                case PerimeterConstraints.SOUTH:
                case PerimeterConstraints.SOUTHEAST:
                case PerimeterConstraints.SOUTHWEST:
                    // Container Bottom=300 and shape H=20 give INNER 280, OUTER 300 (below) and
                    // CENTER 290. Any other anchor leaves Y at 0.
                    switch (pc.Anchor)
                    {
                        case PerimeterConstraints.INNER:
                            shape.Y = containerBounds.Bottom - shape.Height;
                            break;
                        case PerimeterConstraints.OUTER:
                            shape.Y = containerBounds.Bottom;
                            break;
                        case PerimeterConstraints.CENTER:
                            shape.Y = containerBounds.Bottom - (shape.Height / 2);
                            break;
                    }
                    break;
            }
            return shape;
        }
        
        private PerimeterConstraints GetFixedPerimeterConstraints(IShape currShape) {
            // Constraints of any other type throw InvalidCastException here. Null gets the
            // layout's single default instance, shared by all such shapes.
            PerimeterConstraints pc =
                (PerimeterConstraints)currShape.Constraints;

            if (pc == null) {
                pc = this.defaultConstraints;
            }

            return pc;
        }
    }
}
