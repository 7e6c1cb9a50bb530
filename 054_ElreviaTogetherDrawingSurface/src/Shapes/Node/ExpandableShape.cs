using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	/// <summary>
	///	This shape represents the shape, which could be expandable when
	/// necessary, i.e. if there is something inside of it.
	/// </summary>
	public class ExpandableShape : ContainerNodeShape
	{
		private ILayoutableShapeContainer myContainer;
		private ExpandableHeader myHeader;
		private bool myUsingScroll;
		private ScrollableShape myScroll;
		private bool mySelected;

		/// <summary>
		///	True means that the shape has been expanded and contents is visible.
		/// </summary>
		private bool expanded = false;

		/// <summary>
		///	True means that the shape will be automatically expanded when something 
		/// is added.
		/// </summary>
		private bool autoExpand = true;

		/// <summary>
		///	True means that expand handle will be put on shape automaticaly
		/// </summary>
		private bool autoVisible = false;

        /// <summary>
		///	True means that the shape may been painted as line after collapsing.
		/// </summary>
		/// <remarks> 
		/// False value does NOT mean <code>AsLine(IDrawingGraphics)</code> to false
		/// </remarks>
    	private bool mayBeAsLine = true;
		
		/// <summary>
		///	True if need to paint emtpy line
		/// </summary>
		private bool emptyLine = false;


		/// <copydoc cref="Elrevia.Together.DrawingSurface.Shapes.Node.ExpandableShape#ExpandableShape(bool, bool, bool)"/>
		public ExpandableShape():this(true, true, false)
		{
		}
		
		/// <copydoc cref="Elrevia.Together.DrawingSurface.Shapes.Node.ExpandableShape#ExpandableShape(bool, bool, bool)"/>
		public ExpandableShape(bool mbAsLine):this(true, mbAsLine, false)
		{
		}
		
		/// <copydoc cref="Elrevia.Together.DrawingSurface.Shapes.Node.ExpandableShape#ExpandableShape(bool, bool, bool)"/>
		public ExpandableShape(bool mbAsLine, bool emptyLine):this(true, mbAsLine, emptyLine)
		{
		}


        /// <summary>
        ///	Creates a new expandable shape with empty container.
        ///
        /// <p>
        /// Creates header shape, creates scroll if pUseScroll and container as container's 
        /// children.
        /// Sets expanded to false.
        /// </p>
        /// </summary>
        /// <param name="pUseScroll">true means will be using scrollable shape as container, 
        /// else will be using container of node shape</param>
        /// <param name="mbAsLine">value for <code>MayBeAsLine</code></param>
        /// <param name="emptyLine">value for <code>AsEmptyLine</code></param>
		public ExpandableShape(bool pUseScroll, bool mbAsLine, bool emptyLine)
			:base()
		{
			// The outer default container gets no padding, so the header and the content sit flush
			// against the shape's edges.
			this.DefaultContainer.Insets = new Insets(0, 0, 0, 0);
			this.Style = StyleFactory.Instance.createInnerNodeStyle();
            
			// The header is built before the content so that it is added first and sits above the
			// content in the default container.
			myHeader = new ExpandableHeader(this);
			myHeader.UsePreferredHeightAsMinimum = true;
			myHeader.UsePreferredWidthAsMinimum = true;
			// The handle is always shown, but it only becomes enabled once the content container
			// receives a shape.
			myHeader.Handle.Visible = true;
			
			this.DefaultContainer.add(myHeader);

			myUsingScroll = pUseScroll;
			ContainerNodeShape temp = null;
			if(myUsingScroll)
			{
				myScroll = new ScrollableShape();
				temp = myScroll;
				// With scrolling, children go into the scroll shape's inner container, not into
				// the scroll shape itself.
				myContainer = myScroll.ContentContainer;
				
				// These insets are set on the scroll's content container, because ContentContainer
				// already returns myContainer here.
				this.ContentContainer.Insets = new Insets(1, 2, 1, 0);
			}
			else
			{
				temp = new ContainerNodeShape();
				myContainer = temp.DefaultContainer;
			}

			// Subscribing here lets adding or removing children drive the expand state and the
			// handle's enabled flag.
			myContainer.ContainerChanged += new ContainerEventHandler(this.containerChanged);

			DefaultContainer.add(temp);
			
			this.MayBeAsLine = mbAsLine;
			this.emptyLine = emptyLine;
		}

        /// <summary>
        ///	Container to be shown or hidden with expand/collapse operations.
        /// </summary>		
		public ILayoutableShapeContainer ContentContainer
		{
			get
			{
				return myContainer;
			}
		}
		
		/// <summary>
		/// Enables the expand handle and expands the shape when something is added;
		/// disables the handle and collapses the shape when the container becomes empty.
		/// </summary>
		private void containerChanged(ContainerEventType type, IShapeContainer container, IShape shape)
		{
			// BEFORE_SHAPE_REMOVED and other event types are ignored.
			switch (type)
			{
				case ContainerEventType.SHAPE_ADDED:
				{
					this.myHeader.Handle.Enabled = true;
					// canBeExpanded lets subclasses veto auto-expansion; the handle is still
					// enabled either way.
					if (this.AutoExpand && canBeExpanded()) {
						expand();
					}
					break;
				}
				case ContainerEventType.SHAPE_REMOVED:
					// The shape collapses only when the last child is removed. setExpanded fires
					// no change events, so listeners are not told about this collapse.
					if (container.IsEmpty)
					{
						this.myHeader.Handle.Enabled = false;
						this.setExpanded(false);
					}
					break;

			}
		}
		
		protected virtual bool canBeExpanded() {
			return true;
		}
		
        /// <summary>
        /// If <code>doExpand()</code> succeeds, fires <code>willChange()</code> 
        /// and <code>changed()</code>
        /// </summary>
		public virtual void expand() 
		{
			// willChange and changed run after the state flip, and only when it actually changed,
			// so a repeated call fires nothing.
			if (doExpand())
			{
				willChange();

				changed();
			}
		}
		
        /// <summary>
        /// If <code>doCollapse()</code> succeeds, fires <code>willChange()</code> 
        /// and <code>changed()</code>
        /// </summary>
		public virtual void collapse()
		{
			if (doCollapse())
			{
				willChange();

				changed();
			}
		}

        /// <summary>
        /// Makes contents visible. If this is expanded or the content container is empty,
        /// does nothing. Invokes <code>setExpanded(true)</code>, calls 
        /// <code>updateEventCategory(EventCategory.LOCATION)</code>.
        /// </summary>
        /// <returns>true, if it was expanded now</returns>
		protected bool doExpand()
		{
			// An empty container cannot be expanded, so expand() on an empty shape is a no-op that
			// returns false.
			if(!Expanded && !ContentContainer.IsEmpty)
			{                                          
				setExpanded(true);
				// The location-changed category is queued because a change in height moves the
				// shapes below this one.
				updateEventCategory(EventCategory.LOCATION);
				
				return true;
			}
			return false;
		}
		
        /// <returns>false, if it was not expanded</returns>
		protected bool doCollapse()
		{
				if (Expanded)
				{	
					setExpanded(false);

					updateEventCategory(EventCategory.LOCATION);

					return true;
				}
				return false;
		}


        /// <summary>Switch state from <code>expand()</code> to <code>collapse()</code> 
        /// and back.</summary>
		public void turn()
		{
			if (Expanded)
			{
				collapse();
			}
			else
			{
				expand();
			}
		}


        /// <summary>Returns the expand handle of the header.</summary>
		protected override ICollection getSelfHandles()
		{
			// Only the header's handle is exposed; the content's handles are not collected here.
			IList result = new ArrayList();
			
			result.Add(myHeader.Handle);
			
			return result;
		}

        /// <summary>
        /// If this is not in an expanded state or content container is empty, returns 
        /// the preferred size of the header.
        ///	<br>
        ///	Otherwise delegates <code>size</code> to super.
        /// </br>
        /// </summary>
		protected override Size getOptimizedPreferredSize(Size size)
		{
			// A collapsed or empty shape takes up only the header's size, so the content does not
			// reserve any space.
			if(!Expanded || ContentContainer.IsEmpty)
			{
				return myHeader.getPreferredSize(size);
			}
			return base.getOptimizedPreferredSize(size);
		}
					
        /// <summary>Returns the minimum size of the header.</summary>
		public override Size getMinimumSize(Size size)
		{
			// The minimum is always the header's, even when expanded, so the shape can shrink down
			// to the header row.
			return myHeader.getMinimumSize(size);
		}

        /// <summary>
        /// If collapsed or empty, the maximum width with the minimum height; otherwise
        /// delegates to super.
        /// </summary>
		public override Size getMaximumSize(Size size)
		{
			if(!Expanded || ContentContainer.IsEmpty)
			{
				// Collapsed, the shape may stretch to any width but is locked to the header's
				// minimum height.
				return new Size(ViewConstants.MAX_SIZE_W, getMinimumSize(size).Height);
			}
			else
			{
				return base.getMaximumSize(size);
			}
		}

        /// <summary>Sets collecting paints for background.</summary>
		protected override void putBackground(ILayerSet ls, IDrawingGraphics g, int parentLayer) 
		{
			ls.put(new Paint(paintBackground), getPaintLayer(parentLayer));
			// The dotted guide line is queued on the same layer as the background, after it, so it
			// is drawn over the fill.
			ls.put(new Paint(paintBackgroundAdditional), getPaintLayer(parentLayer));
		}

        /// <summary>
        /// Paints a dotted line from the header down to the bottom of the expanded shape.
        /// </summary>
        /// <param name="g">Canvas - location, where shape is painted</param>
		private void paintBackgroundAdditional(IDrawingGraphics g) 
		{
			if(Expanded && !AsLine(g))
			{
				Rectangle db = DisplayBox;
                Color myNewColor = Style.ForegroundColor;
                // A 1 px pen of the foreground colour at alpha 100 of 255, about 40 percent,
                // whatever the style's own opacity.
                Pen myPen = new Pen(Color.FromArgb(100,
                    myNewColor.R,
                    myNewColor.G,
                    myNewColor.B), 1f);
				myPen.DashStyle = DashStyle.Dot;
			
				Rectangle exp = myHeader.Handle.DisplayBox;
				// The line starts one pixel right of the handle's left edge. With an 8 px handle
				// it then turns right for 4 px at the bottom.
				int midx = exp.X + 1;
				Point[] points = new Point[]
				{
					new Point(midx, myHeader.DisplayBox.Bottom),
					new Point(midx , db.Bottom),
					new Point(midx + exp.Width / 2, db.Bottom),
				};
				
				g.DrawLines(myPen, points);
			}
		}

        /// <value>
        ///	true means that this shape is selected.
        /// </value>
		public bool Selected
		{
			get
			{
				return mySelected;
			}
			set
			{
				mySelected = value;
				// Only scroll-based shapes show scroll bars, and they do so only while selected.
				if (myScroll != null)
				{
					myScroll.ShowScroll = value;
				}
			}
		}


		public TextShape LabelShape
		{
			get
			{
				return myHeader;
			}
		}
		
 
        /// <summary>
        ///	if <code>Expanded</code> is false, shape will be automatically expanded if
        ///	<code>AutoExpand</code> is true and something is added to it.
        /// </summary>
		public virtual bool AutoExpand
		{
			get
			{
				return autoExpand;
			}
			set
			{
				autoExpand = value; 
			}
		}
		
        /// <summary>
        ///	if is true, the expand handle will be put on shape automaticaly
        /// </summary>
		public bool AutoVisible
		{
			get
			{
				return autoVisible;
			}
			set
			{
				autoVisible = value;
			}
		}

        /// <summary>Returns true, if the shape is to be painted as a line.</summary>
		public bool AsLine(IDrawingGraphics g)
		{
			// Mode bit 128 draws the shape as a line only when it is not selected; bit 256 draws
			// it as a line regardless. Both need mayBeAsLine.
			return mayBeAsLine
				&& (!Selected && ((g.Mode & 128) != 0)
				|| ((g.Mode & 256) != 0));
		}
		
		/// <summary>
        /// true means that the shape may been painted as line after collapsing.
        ///
        ///	<p>
        ///	False value do not mean <code>AsLine(IDrawingGraphics)</code> to false
        ///	</p>
        /// </summary>
		public bool MayBeAsLine
		{
			get
			{
				return mayBeAsLine;
			}
			set
			{
				mayBeAsLine = value;
			}
		}

		/// <summary>
		/// true means that the shape as line must be empty.
		/// </summary>
		public bool AsEmptyLine
		{
			get
			{
				return emptyLine;
			}
		}
	

        /// <value><code>true</code> if node is expanded.</value>
		public bool Expanded
		{
			get
			{
				return expanded;
			}
		}

        /// <summary>
        ///	<p>
        ///	Sets expanded property.
        ///	This method does not any graphic events.
        ///	</p>
        /// 
        ///	<p>
        ///	If you need to change Expanded state
        ///	from derived classes, use doExpand() and doCollapse() methods.
        ///	</p>
        /// 
        ///	<p>
        ///	If you need the changes to be fired, use the methods expand() and collapse().
        ///	</p>
        /// </summary>
		private void setExpanded(bool expanded)
		{
			// Sets the raw flag only: no layout or change events are fired.
			this.expanded = expanded;
		}
		
		/// <summary>
		///	Expands the shape.
		/// </summary>
		/// <param name="reqSource">Who made the request</param>
		/// <param name="reqDispatcher"></param>
		protected override void centreShape(IShape reqSource, IShape reqDispatcher) 
		{
			// Centring on this shape is handled by expanding it, so the requested child becomes
			// visible.
			expand();
		}
		
		/// <summary>
		///	visibleBounds - header's height
		/// </summary>
		/// <seealso cref="Elrevia.Together.DrawingSurface.Shapes.Node.NodeShape#getVisibleBounds(ILayoutableShapeContainer)"/>
		public override Rectangle getVisibleBounds(ILayoutableShapeContainer container)
		{			
			// The header row is cut from the top, so children are never considered visible behind
			// the header.
			Rectangle r = base.getVisibleBounds(container);
			int tp = myHeader.Size.Height;
			r.Y += tp;
			r.Height -= tp;
			
			return r;			
		}

		protected override bool RestrictVisibleBounds
		{
			get
			{
				return true;
			}
		}
	}
}
