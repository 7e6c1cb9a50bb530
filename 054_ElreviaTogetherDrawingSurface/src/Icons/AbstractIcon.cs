using System.Drawing;


namespace Elrevia.Together.DrawingSurface.Icons
{
	/// <summary>
	/// Abstract Class for an IIcon implementation with base functionailty
	/// 
	/// Constant values:
	/// - LEFT
	/// - TOP
	/// - RIGHT
	/// - BOTTOM
	/// </summary>
	public abstract class AbstractIcon : IIcon
	{
		//combinable constants
		public const int LEFT = 1;
		public const int TOP = 2;
		public const int RIGHT = 4;
		public const int BOTTOM = 8;

		protected PointF myRelLocation = PointF.Empty;
		/// <summary>
		/// PointF.Empty doubles as "not set": while it is empty, the position comes from the
		/// anchor. An absolute location of exactly (0,0) therefore also counts as unset.
		/// </summary>
		protected PointF myAbsLocation = PointF.Empty;
		/// <summary>
		/// 0 means no anchor. getAbsLocation then uses the shape's top-left corner and ignores
		/// myRelLocation.
		/// </summary>
		protected int myAnchor = 0;
		protected SizeF mySize;

		/// <summary>
		/// To implement by subclasses
		/// </summary>
		/// <param name="g"></param>
		/// <param name="shapeBounds"></param>
		public abstract void paint(IDrawingGraphics g, System.Drawing.Rectangle shapeBounds);

        /// <summary>
        /// Create a new Icon at a fixed absolute location.
        /// </summary>
        /// <param name="rx">Absolute horizontal location</param>
        /// <param name="ry">Absolute vertical location</param>
        public AbstractIcon(float rx, float ry)
        {
            AbsLocation = new PointF(rx, ry);
        }

        /// <summary>
        /// Create a new Icon with defined anchor but unknown parent bounds.
        /// The absolute location is computed from the enclosing bounds when they are known.
        /// 
        /// <see cref="Anchor"/>
        /// </summary>
        /// <param name="rx">Relative horizontal distance from anchor</param>
        /// <param name="ry">Relative vertical distance from slected anchor</param>
        /// <param name="anchor">AbstractIcon.LEFT/TOP/RIGHT/BOTTOM</param>
        public AbstractIcon(float rx, float ry, int anchor)
        {
            Anchor = anchor;
            myRelLocation = new PointF(rx, ry);
        }

        /// <summary>
        /// Returns the abolute location to the anchor point and the size of this image defined as a rectangle.
        /// The location is the left top corner of the icon.
        /// </summary>
        /// <param name="shapeBounds"></param>
        /// <returns></returns>
        public virtual RectangleF getBounds(Rectangle shapeBounds)
        {
            // The rectangle is in the same coordinate space as shapeBounds.
            return new RectangleF(getAbsLocation(shapeBounds), this.Size);
        }

        /// <summary>
        /// Returns the size of this icon.
        /// </summary>
        public virtual SizeF Size
        {
            get
            {
                return mySize;
            }
        }

        /// <summary>
        /// Sets the relative location from the anchor.
        /// </summary>
        public virtual PointF RelLocation
        {
            set { myRelLocation = value; }
        }

        /// <summary>
        /// Sets the absolute location to the left top corner.
        /// </summary>
        public virtual PointF AbsLocation
        {
            set { myAbsLocation = value; }
        }

        /// <summary>
        /// Sets the anchor value, defining this icon's relative position to the
        /// shape's bounds.
        /// Declared values in AbstractIcon:
        /// <code>LEFT/TOP/RIGHT/BOTTOM</code>, combinable except opposite sides.
        /// </summary>
        public virtual int Anchor
        {
            set
            {
                // LEFT with RIGHT, or TOP with BOTTOM, names two opposite edges for one axis and
                // is rejected. One flag per axis may be combined, e.g. RIGHT | BOTTOM.
                if (
                    ((value & TOP) != 0 && ((value & BOTTOM) != 0)) ||
                    (((value & LEFT) != 0 && (value & RIGHT) != 0)))
                {
                    // An invalid value clears any earlier anchor before throwing, so after the
                    // exception the icon has no anchor.
                    myAnchor = 0;
                    throw new System.ArgumentException("Invalid anchor value");
                }
                else myAnchor = value;
            }
        }

        /// <summary>
        /// Transforms the icon's relative location to an absolute one.
        /// 
        /// <see cref="Anchor"/>
        /// </summary>
        /// <param name="shapeBounds"></param>
        /// <returns></returns>
        protected PointF getAbsLocation(Rectangle shapeBounds)
        {
            if (!myAbsLocation.IsEmpty)
                return myAbsLocation;

            // Each axis is resolved on its own. An axis without a flag keeps the shape's X or Y
            // and drops the relative offset. Example: bounds 10,20,100,50, anchor RIGHT | BOTTOM,
            // offset -16,-16 gives 94,54.
            float absX = shapeBounds.X, absY = shapeBounds.Y;
            //left
            if ((this.myAnchor & LEFT) != 0)
                absX = shapeBounds.Left + myRelLocation.X;
            //right
            else if ((this.myAnchor & RIGHT) != 0)
                absX = shapeBounds.Right + myRelLocation.X;

            //top
            if ((this.myAnchor & TOP) != 0)
                absY = shapeBounds.Top + myRelLocation.Y;
            //bottom
            else if ((this.myAnchor & BOTTOM) != 0)
                absY = shapeBounds.Bottom + myRelLocation.Y;

            return new PointF(absX, absY);
        }

    }
}
