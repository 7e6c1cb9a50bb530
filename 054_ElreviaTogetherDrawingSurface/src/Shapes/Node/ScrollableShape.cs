using System.Drawing;
using System.Collections;
namespace Elrevia.Together.DrawingSurface.Shapes.Node {
    /// <summary>
    /// <p>ContainerNodeShape that has scroll bars for vertical direction. It supports offset to it's
    /// content shape. It can be used to create a list of another shapes. This shape supports XY
    /// positioning for the <see cref="ContentContainer"/>.</p>
    /// </summary>
    public class ScrollableShape : ContainerNodeShape {
        /// <summary>
        /// <p>A ContainerNodeShape that is the content shape.</p>
        /// </summary>
        private ContainerNodeShape contentShape;
        /// <summary>
        /// <p>A int to hold scroll Offset.</p>
        /// </summary>
        private int offset;
        /// <summary>
        /// <p>A ScrollHandle.</p>
        /// </summary>
        private ScrollHandle scrollHandle;
        /// <summary>
        /// <p>A bool indicates if scroll bar should be visible.
        /// It turns true if content is bigger than size component.</p>
        /// </summary>
        private bool visible;
        /// <summary>
        /// <p>A rectangle which indicates visible bouds.</p>
        /// </summary>
        private Rectangle visibleBounds;
        /// <summary>
        /// <p>Whether the scroll bar may be shown at all.</p>
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// <p>Constructs a new <see url="ScrollableShape">ScrollableShape</see> with
        /// an empty content bounds and no visible scroll bar.</p>
        /// </summary>
        public ScrollableShape() {
            Style =
                    StyleFactory.Instance.createInnerNodeStyle();
            contentShape = new ContainerNodeShape();
            contentShape.Style =
                    StyleFactory.Instance.createInnerNodeStyle();
            // The content shape is the only child of the default container; the real content goes
            // into the content shape's own container.
            DefaultContainer.add(contentShape);

            MinimumSize = Size.Empty;
        }

        /// <summary>
        /// Returns the container used to hold the content of the shape - the shape has a vertical scroll bar.
        /// The shape is placed in the same way as it is for regular non-scrollable shapes in the diagram graphics space.
        ///
        /// </summary>
        /// <returns>A <see url="ILayoutableShapeContainer">container</see>.</returns>
        public ILayoutableShapeContainer ContentContainer {
            get {
                return contentShape.DefaultContainer;
            }
        }

        /// <summary>
        /// <p>A content container is empty only if it contains no shapes.</p>
        /// </summary>
        /// <returns>true is content container is empty otherwise false.</returns>
        public bool IsContentEmpty {
            get {
                return ContentContainer.IsEmpty;
            }
        }

        protected override ICollection getSelfHandles() {
            IList handlesSet = new ArrayList();
            if (scrollHandle != null)
                handlesSet.Add(scrollHandle);
            return handlesSet;
        }

        protected override Rectangle getBoundsForContainer(ILayoutableShapeContainer container,
                                                           Rectangle bounds) {
            // When the scroll bar shows, the content gets 10 pixels less width, matching the
            // scroll bar width.
            Rectangle recToUse = ScrollVisible ? new Rectangle(bounds.Location,
                                                               new Size(bounds.Width - 10, bounds.Height)) : bounds;
            return base.getBoundsForContainer(container, recToUse);
        }

        public override Size getMinimumSize(Size size) {
            Size s = base.getMinimumSize(size);
            // A minimum height of zero lets the shape shrink below its content, which is what
            // makes scrolling needed.
            s.Height = 0;
            return s;
        }

        protected override void putChildren(ILayerSet ls, IDrawingGraphics g, int parentLayer) {
            // The clip is set before the children are painted and restored after, so the content
            // is clipped to the visible area while the scroll bar paints outside it.
            ls.put(new Paint(paintNodeBack), getPaintLayer(parentLayer));
            base.putChildren(ls, g, parentLayer);
            ls.put(new Paint(paintNodeFront), getPaintLayer(parentLayer));
        }

        /// <summary>
        /// <p>Stores old clip and set new clip.</p>
        /// </summary>
        /// <param name="g">the graphics used for painting.</param>
        private void paintNodeBack(IDrawingGraphics g) {
            visibleBounds = g.GetClip();
            g.IntersectClip(getVisibleBounds(DefaultContainer));
        }

        /// <summary>
        /// <p>Restores old clip and paints scroll handle.</p>
        /// </summary>
        /// <param name="g">the graphics used for painting.</param>
        private void paintNodeFront(IDrawingGraphics g) {
            g.SetClip(visibleBounds);
            if (scrollHandle != null) {
                scrollHandle.paint(g);
            }
        }

        /// <summary>
        /// <p>A bool indicates if scroll bar should be visible.</p>
        /// </summary>
        /// <returns>true is component is visible otherwise false.</returns>
        public bool ScrollVisible {
            get {
                // The bar shows only when the content overflows, the content is not empty and
                // showing is allowed.
                return visible && !IsContentEmpty && ShowScroll;
            }
        }

        /// <summary>
        /// <p>A bool indicates if the scrollbar should be shown or not.</p>
        /// </summary>
        /// <returns>true is component is visible otherwise false.</returns>
        public bool ShowScroll {
            get {
                return isVisible;
            }
            set {
                this.isVisible = value;
                // The handle is recreated right away, so toggling takes effect without a layout.
                createScrollHandle(ScrollVisible);
            }
        }

        public override void layout() {
            // Events are locked during the resize steps and the previous lock state is restored at
            // the end, so nested layouts keep the caller's setting.
            bool eL = EventsLocked;
            EventsLocked = true;
            visible = false;
            Size mySize = getSizeForContainer(DefaultContainer, Size);
            int height;
            height = ContentShape.getPreferredSize(mySize).Height;
            // When the content is taller than the shape and the scroll bar shows, its height is
            // measured again with 10 pixels less width, since the scroll bar then takes that room.
            if (Size.Height < height) {
                visible = true;
                if (ScrollVisible) {
                    mySize.Width -= 10;
                    height = ContentShape.getPreferredSize(mySize).Height;
                }
            } else {
                // Short content is stretched to the full shape height, so it fills the shape.
                if (Size.Height > height) height = Size.Height;
            }
            createScrollHandle(ScrollVisible);
            mySize.Height = height;


            ContentShape.Size = mySize;
            // Setting the offset again clamps it to the new content height and moves the content.
            Offset = offset;
            ContentShape.layout();
            EventsLocked = eL;
            updateEventCategory(256);
        }

        /// <summary>
        /// <p>A int represents Offset of content shape in respect to scrollable shape. It's
        /// measure in pixels. Values out of range are clamped.</p>
        /// <p>When Offset is changed a change notification is sent to all listeners.</p>
        /// </summary>
        /// <returns>a int which is value of Offset .</returns>
        public virtual int Offset {
            get {
                return offset;
            }
            set {
                int tmpOffset = value;
                // The offset stays between 0 and the content height minus the shape height; for
                // example, 300 content in 100 shape allows 0 to 200, and content that fits always
                // gives 0.
                if (tmpOffset < 0 ||
                    Size.Height >= ContentShape.Size.Height) {
                    tmpOffset = 0;
                } else if (tmpOffset > ContentShape.Size.Height - Size.Height) {
                    tmpOffset = ContentShape.Size.Height - Size.Height;
                }
                offset = tmpOffset;
                EventsLocked = true;
                // The content is moved up by the offset relative to this shape's top.
                ContentShape.Location = new Point(ContentShape.Location.X, Location.Y - offset);
                EventsLocked = false;
                // create a ModelEvent and dispatch it to listeners
                ShapeEventCategory = 4;
                changed();
            }
        }

        /// <summary>
        /// <p>Bounds rectangle of content container.</p>
        /// </summary>
        /// <returns>bounds of content container.</returns>
        public Rectangle ContentBox {
            get {
                return ContentShape.DisplayBox;
            }
        }

        /// <summary>
        /// <p>Scrolls to specified shape.</p>
        /// </summary>
        /// <param name="shape">a shape to be visible. It should be contained in content container.</param>
        public virtual void scrollToShape(IShape shape) {
            // use displayBox to count visible shapes
            Rectangle requestorBounds = shape.DisplayBox;
            // use visibleBounds to count space available to display shapes
            Rectangle visibleBounds = getVisibleBounds(ContentContainer);
            // The offset is shifted so the centre of the shape lines up with the centre of the
            // visible area, and the setter then clamps it.
            Offset = requestorBounds.Y + requestorBounds.Height / 2
                     - visibleBounds.Y - visibleBounds.Height / 2 + offset;
        }

        protected override void centreShape(IShape reqSource, IShape reqDispatcher) {
            scrollToShape(reqSource);
        }

        /// <summary>
        /// <p>A accessor to content shape.</p>
        /// </summary>
        /// <returns>a content shape.</returns>
        protected ContainerNodeShape ContentShape {
            get {
                return contentShape;
            }
        }

        protected override bool RestrictVisibleBounds {
            get {
                return true;
            }
        }

        /// <summary>
        /// Creates a new scroll handle for this shape if the first argument is {@code true}.
        /// </summary>
        /// <param name="scrollbarShown">if {@code true} a scroll handle will be created, otherwise not</param>
        private void createScrollHandle(bool scrollbarShown) {
            if (scrollbarShown) {
                // A new handle is created on each call, so its drag state does not survive a
                // relayout or a change of ShowScroll.
                scrollHandle = new ScrollHandle(this);
                scrollHandle.Visible = true;
                scrollHandle.Enabled = true;
            } else {
                scrollHandle = null;
            }
        }
    }
}
