/*
 * Makes a node shape own one or more layout containers of child shapes, and folds those children
 * into its sizing, painting, hit testing, traversal and event flow. Each container registered
 * through addShapeContainer is subscribed to, so a child added to it is hooked to this shape's
 * change and request handlers, and a removed child is unhooked. Minimum, maximum and preferred
 * sizes ask every container not marked LayoutableOutsideOwnerBounds for a layout size, add its
 * insets back and keep the largest width and height. Child changes bubble up through
 * shapeChangedImpl: a LayoutRoot node lays itself out again, while other nodes OR category 32 into
 * their own category and pass the change up. Moving the node moves every child by the same offset,
 * with events locked.
 */
using System.Collections;
using System.Drawing;

using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    public class ContainerNodeShape : NodeShape, IContainerShape
    {
        /// <summary>
        /// The default container, created lazily by DefaultContainer with a StackLayout; it is also
        /// held in _containers, so its shapes count, paint and lay out like those of any other
        /// container.
        /// </summary>
        private ILayoutableShapeContainer _layout = null;
        /// <summary>
        /// Created lazily with capacity 1 through ContainerList; its order is the order used for
        /// painting, layout, handles and traversal.
        /// </summary>
        private ArrayList _containers = null;
        /// <summary>
        /// Shapes from addExternalShape; they sit in no container, so they are only reported as
        /// visible children and are not painted, laid out, counted or traversed here.
        /// </summary>
        private ArrayList _additionalShapes = null;
        /// <summary>
        /// Built once in the constructor, so the same delegate instances are attached on
        /// SHAPE_ADDED and detached on SHAPE_REMOVED.
        /// </summary>
        private ShapeChangeHandler shapeChangedHandler;
        private ShapeRequestHandler shapeRequestHandler;

        public ContainerNodeShape()
            : base()
        {
            shapeChangedHandler = new ShapeChangeHandler(shapeChangedImpl);
            shapeRequestHandler = new ShapeRequestHandler(processRequestImpl);
        }

        /// <summary>
        /// Chains to this() so both handlers exist before the container is registered and can
        /// report added shapes.
        /// </summary>
        public ContainerNodeShape(ILayoutableShapeContainer container)
            : this()
        {
            DefaultContainer = container;
        }

        #region IContainerShape Members

        public virtual ILayoutableShapeContainer DefaultContainer
        {
            get
            {

                // The first read creates a stack-layout container and goes through the setter, so
                // it is registered and subscribed like any other container.
                if (_layout == null)
                {
                    DefaultContainer = new SimpleLayoutableShapeContainer(this, new StackLayout());
                }
                return _layout;
            }
            set
            {
                // The old default is unregistered before it is replaced; assigning null leaves no
                // default, because addShapeContainer ignores null, and the next read creates a
                // fresh one.
                if (_layout != null)
                {
                    this.removeShapeContainer(_layout);
                }
                _layout = value;
                addShapeContainer(value);
            }
        }

        protected IList ContainerList
        {
            get
            {
                if (_containers == null)
                {
                    _containers = new ArrayList(1);
                }
                return _containers;
            }
        }

        /// <summary>
        /// ArrayList accepts duplicates, so adding the same container twice counts, paints and lays
        /// out its shapes twice and subscribes containerChanged twice.
        /// </summary>
        public void addShapeContainer(ILayoutableShapeContainer lsc)
        {
            if (lsc != null)
            {
                ContainerList.Add(lsc);
                lsc.ContainerChanged += new ContainerEventHandler(containerChanged);
            }
        }

        /// <summary>
        /// ArrayList.Remove drops only the first matching entry and does nothing if the container
        /// is absent.
        /// </summary>
        public void removeShapeContainer(ILayoutableShapeContainer lsc)
        {
            ContainerList.Remove(lsc);
            lsc.ContainerChanged -= new ContainerEventHandler(containerChanged);
        }

        /// <summary>
        /// Wires or unwires the child's change and request events, then reports category 8 for an
        /// added shape or category 16 for a removed one; any other event type is ignored.
        /// </summary>
        private void containerChanged(ContainerEventType type, IShapeContainer cont, IShape shape)
        {
            switch (type)
            {
                case ContainerEventType.SHAPE_ADDED:
                    shape.ShapeChanged += shapeChangedHandler;
                    shape.ShapeRequested += shapeRequestHandler;
                    changed(8);
                    break;
                case ContainerEventType.SHAPE_REMOVED:
                    shape.ShapeChanged -= shapeChangedHandler;
                    shape.ShapeRequested -= shapeRequestHandler;
                    changed(16);
                    break;
            }
        }

        public virtual bool IsEmpty
        {
            get
            {
                return ShapeCount == 0;
            }
        }

        /// <summary>
        /// Sums the shapes of all containers; shapes from addExternalShape are not included.
        /// </summary>
        public virtual int ShapeCount
        {
            get
            {
                int cnt = 0;
                foreach (ILayoutableShapeContainer lc in ContainerList)
                {
                    cnt += lc.ShapeCount;
                }
                return cnt;
            }
        }

        /// <summary>
        /// Events are locked so that each child's move does not come back up as a separate change;
        /// the prior lock state is restored rather than cleared, which keeps an outer lock intact.
        /// Nothing happens for a zero offset or when there are no children.
        /// </summary>
        protected virtual void childrenMoveBy(Point offset)
        {
            if (!offset.IsEmpty && !IsEmpty)
            {
                bool old = EventsLocked;
                EventsLocked = true;
                foreach (ILayoutableShapeContainer lc in ContainerList)
                {
                    foreach (IShape shape in lc.Shapes)
                    {
                        shape.moveBy(offset);
                    }
                }
                EventsLocked = old;
            }
        }

        /// <summary>
        /// NodeShape's Location setter calls this after the new location is stored and before
        /// changed(1), so the children have already moved when the change is reported.
        /// </summary>
        protected override void afterMove(Point offset)
        {
            childrenMoveBy(offset);
            resetSubshapeEventCategory();
        }

        /// <summary>
        /// With RestrictVisibleBounds this is the container's inner rectangle (DisplayBox minus
        /// insets); otherwise it is the union of the visible children's rectangles for request 4.
        /// Either way the result is sent up as a "RestrictVisibleBounds" request, so ancestors can
        /// narrow it before it is returned.
        /// </summary>
        public virtual Rectangle getVisibleBounds(ILayoutableShapeContainer container)
        {
            if (!Visible)
            {
                return Rectangle.Empty;
            }
            Rectangle r = Rectangle.Empty;
            if (RestrictVisibleBounds)
            {
                r = getBoundsForContainer(container, DisplayBox);
            }
            else
            {
                foreach (IShape shape in container.Shapes)
                {
                    if ((shape != null) && (shape.Visible))
                    {
                        Rectangle rr = ((IVisibleObject)shape).getVisibleRect(4);
                        // The result is seeded with the first child's rectangle, because
                        // Rectangle.Union with Empty (0,0,0,0) would pull the origin in: the union
                        // of Empty and (20,5,10,10) is (0,0,30,15), not (20,5,10,10).
                        if (r.IsEmpty)
                        {
                            r = rr;
                        }
                        else
                        {
                            r = Rectangle.Union(r, rr);
                        }
                    }
                }
            }
            // The rectangle is boxed so that request handlers up the chain can replace it through
            // ref.
            object obj = r;
            sendRequest("RestrictVisibleBounds", ref obj);
            return (Rectangle)obj;
        }

        public virtual Rectangle getBounds(ILayoutableShapeContainer container)
        {
            return getBoundsForContainer(container, DisplayBox);
        }

        /// <summary>
        /// Insets are corrected against the size of bounds; with bounds (10,20,100,50), left 5, top
        /// 3, width 10 and height 6, the result is (15,23,90,44).
        /// </summary>
        protected virtual Rectangle getBoundsForContainer(ILayoutableShapeContainer container, Rectangle bounds)
        {
            Insets insets = GeomFigure.correctInsets(container.Insets, bounds.Size, false);
            return new Rectangle(
                            bounds.X + insets.left,
                            bounds.Top + insets.top,
                            bounds.Width - insets.width,
                            bounds.Height - insets.height);
        }

        protected virtual Size getSizeForContainer(ILayoutableShapeContainer container, Size size)
        {
            Insets insets = GeomFigure.correctInsets(container.Insets, size, false);
            return new Size(size.Width - insets.width, size.Height - insets.height);
        }

        /// <summary>
        /// For each container inside the owner's bounds, the insets are taken off the requested
        /// size (an empty size is passed through unchanged), the container's minimum layout size is
        /// read, and insets corrected against that result are added back. The largest width and
        /// height are kept, and each is raised to the base minimum. Example: a container minimum of
        /// 80x40 with insets 10 wide and 6 high gives 90x46, and a base minimum of 100x20 turns
        /// that into 100x46.
        /// </summary>
        public override Size getMinimumSize(Size size)
        {
            Size mSize = Size.Empty;
            foreach (ILayoutableShapeContainer sc in ContainerList)
            {
                if (!sc.LayoutableOutsideOwnerBounds)
                {
                    Insets insets = GeomFigure.correctInsets(sc.Insets, size, false);
                    Size ts = size;
                    if (!size.IsEmpty)
                    {
                        ts.Width = size.Width - insets.width;
                        ts.Height = size.Height - insets.height;
                    }
                    Size tmpSize = sc.getMinimumLayoutSize(ts);
                    insets = GeomFigure.correctInsets(sc.Insets, tmpSize, true);
                    tmpSize.Width = tmpSize.Width + insets.width;
                    tmpSize.Height = tmpSize.Height + insets.height;

                    if (tmpSize.Width > mSize.Width)
                    {
                        mSize.Width = tmpSize.Width;
                    }
                    if (tmpSize.Height > mSize.Height)
                    {
                        mSize.Height = tmpSize.Height;
                    }
                }
            }
            Size ms = base.getMinimumSize(size);
            if (mSize.Width < ms.Width)
            {
                mSize.Width = ms.Width;
            }
            if (mSize.Height < ms.Height)
            {
                mSize.Height = ms.Height;
            }
            return mSize;
        }

        /// <summary>
        /// Any non-empty base maximum is returned as it is; the containers are consulted only when
        /// the base returns Size.Empty.
        /// </summary>
        public override Size getMaximumSize(Size size)
        {
            Size bMax = base.getMaximumSize(size);
            if (!bMax.IsEmpty)
            {
                return bMax;
            }

            Size mSize = Size.Empty;
            foreach (ILayoutableShapeContainer sc in ContainerList)
            {
                if (!sc.LayoutableOutsideOwnerBounds)
                {
                    Insets insets = GeomFigure.correctInsets(sc.Insets, size, false);
                    Size ts = size;
                    if (!size.IsEmpty)
                    {
                        ts.Width = size.Width - insets.width;
                        ts.Height = size.Height - insets.height;
                    }
                    Size tmpSize = sc.getMaximumLayoutSize(ts);
                    insets = GeomFigure.correctInsets(sc.Insets, tmpSize, true);
                    tmpSize.Width = tmpSize.Width + insets.width;
                    tmpSize.Height = tmpSize.Height + insets.height;

                    if (tmpSize.Width > mSize.Width)
                    {
                        mSize.Width = tmpSize.Width;
                    }
                    if (tmpSize.Height > mSize.Height)
                    {
                        mSize.Height = tmpSize.Height;
                    }
                }
            }
            return mSize;
        }

        /// <summary>
        /// Starts from the base size and grows each dimension to fit every container's preferred
        /// layout size plus insets, so the result never shrinks below the base.
        /// </summary>
        protected override Size getOptimizedPreferredSize(Size size)
        {
            Size pSize = base.getOptimizedPreferredSize(size);
            foreach (ILayoutableShapeContainer sc in ContainerList)
            {
                if (!sc.LayoutableOutsideOwnerBounds)
                {
                    Insets insets = GeomFigure.correctInsets(sc.Insets, size, false);
                    Size ts = size;
                    if (!size.IsEmpty)
                    {
                        ts.Width = size.Width - insets.width;
                        ts.Height = size.Height - insets.height;
                    }
                    Size tmpSize = sc.getPreferredLayoutSize(ts);
                    insets = GeomFigure.correctInsets(sc.Insets, tmpSize, true);
                    tmpSize.Width = tmpSize.Width + insets.width;
                    tmpSize.Height = tmpSize.Height + insets.height;

                    if (tmpSize.Width > pSize.Width)
                    {
                        pSize.Width = tmpSize.Width;
                    }
                    if (tmpSize.Height > pSize.Height)
                    {
                        pSize.Height = tmpSize.Height;
                    }
                }
            }
            return pSize;
        }

        /// <summary>
        /// Sealed, so subclasses contribute their own handles through getSelfHandles; the handles
        /// of every child in every container are appended after them.
        /// </summary>
        public sealed override ICollection getHandles()
        {
            ArrayList handles = new ArrayList();
            ICollection hs = getSelfHandles();
            if (hs != null)
            {
                handles.AddRange(hs);
            }
            if (!IsEmpty)
            {
                foreach (ILayoutableShapeContainer lsc in ContainerList)
                {
                    foreach (IShape s in lsc.Shapes)
                    {
                        ICollection chcol = s.getHandles();
                        if (chcol != null)
                        {
                            handles.AddRange(chcol);
                        }
                    }
                }
            }
            return handles;
        }

        protected virtual ICollection getSelfHandles()
        {
            return new ArrayList();
        }

        #endregion IContainerShape Members

        #region IVisibleObject Members

        /// <summary>
        /// For requests 4 and 8, container children are added only when RestrictVisibleBounds is
        /// off and scanChildShapes is set, while external shapes are added whenever they are
        /// visible. Other request values return only the base objects.
        /// </summary>
        protected override ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes)
        {
            ArrayList childrenVO = new ArrayList();
            childrenVO.AddRange(base.getChildVisibleObjects(visibleRequest, scanChildShapes));
            switch (visibleRequest)
            {
                case 4:
                case 8:
                    {
                        if (!RestrictVisibleBounds)
                        {
                            if (scanChildShapes)
                            {
                                foreach (ILayoutableShapeContainer lc in ContainerList)
                                {
                                    foreach (IShape shape in lc.Shapes)
                                    {
                                        if (shape.Visible)  // in ContainerNodeShape VisibleRect == DisplayBox
                                        {
                                            childrenVO.Add(shape);
                                        }
                                    }
                                }
                            }
                        }
                        if (_additionalShapes != null)
                        {
                            foreach (IShape shape in _additionalShapes)
                            {
                                if (shape.Visible)  // in ContainerNodeShape VisibleRect == DisplayBox
                                {
                                    childrenVO.Add(shape);
                                }
                            }
                        }
                        break;
                    }
            }
            return childrenVO;
        }
        #endregion IVisibleObject Members

        /// <summary>
        /// There is no matching removal, and these shapes are not subscribed to change or request
        /// events.
        /// </summary>
        protected void addExternalShape(IShape shape)
        {
            if (_additionalShapes == null)
            {
                _additionalShapes = new ArrayList();
            }
            _additionalShapes.Add(shape);
        }

        /// <summary>
        /// Children are painted after the border and before the decorators and highlight, so the
        /// decorators and highlight are drawn over them.
        /// </summary>
        public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            putShadow(ls, g, parentLayer);
            putBackground(ls, g, parentLayer);
            putBorder(ls, g, parentLayer);
            putChildren(ls, g, parentLayer);
            putDecorators(ls, g, parentLayer);
            putHighlight(ls, g, parentLayer);
        }

        protected virtual void putChildren(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            foreach (ILayoutableShapeContainer lc in ContainerList)
            {
                foreach (IShape shape in lc.Shapes)
                {
                    // Hidden children and children with zero width or height are skipped.
                    if (IsChildShapeViewable(lc, shape, g))
                    {
                        // Children are put on the layer that getPaintLayer gives for this shape,
                        // not on parentLayer itself.
                        shape.putPaint(ls, g, getPaintLayer(parentLayer));
                    }
                }
            }
        }

        protected virtual bool IsChildShapeViewable(ILayoutableShapeContainer lc, IShape shape)
        {
            return shape.Visible && shape.Width > 0 && shape.Height > 0;
        }

        protected virtual bool IsChildShapeViewable(ILayoutableShapeContainer lc, IShape shape, IDrawingGraphics g)
        {
            return IsChildShapeViewable(lc, shape);
        }

        /// <summary>
        /// Calls base.changed() rather than this class's override, so a LayoutRoot does not test
        /// for layout demand and run doLayout a second time.
        /// </summary>
        public virtual void layout()
        {
            willChange();
            doLayout();
            base.changed();
        }

        /// <summary>
        /// Events stay locked throughout, so child moves and resizes do not trigger nested
        /// relayouts. A layout root first resizes itself to its preferred size, so that its
        /// containers lay out within the final bounds. Each container is laid out, then each child
        /// container that is not its own layout root is laid out in turn, down the tree. Category
        /// 4352 is recorded afterwards.
        /// </summary>
        protected virtual void doLayout()
        {
            bool old = EventsLocked;
            EventsLocked = true;
            if (this.LayoutRoot)
            {
                setToPreferredSize();
            }
            foreach (ILayoutableShapeContainer lc in ContainerList)
            {
                lc.layout();
                if ((lc.ShapeCount > 0))
                {
                    foreach (IShape shape in lc.Shapes)
                    {
                        IContainerShape cs = shape as IContainerShape;
                        if (cs != null && !cs.LayoutRoot)
                        {
                            cs.layout();
                        }
                    }
                }
            }
            EventsLocked = old;
            updateEventCategory(4352);
        }

        /// <summary>
        /// Decides whether this node lays itself out when a child reports a layout change, or only
        /// marks itself and passes the change up.
        /// </summary>
        bool layoutRoot = false;

        public bool LayoutRoot
        {
            get
            {
                return layoutRoot;
            }
            set
            {
                layoutRoot = value;
            }
        }

        #region IShape Members

        /// <summary>
        /// While events are locked, nothing happens at all, not even base.changed(). A layout root
        /// lays itself out again if its children reported 32 or its own category demands layout;
        /// any other node ORs 32 into its own category so that its parent sees the need.
        /// </summary>
        public override void changed()
        {
            if (EventsLocked)
            {
                return;
            }

            bool subsLayoutChanged = checkCategory(SubShapeEventCategory, 32);

            if (this.LayoutRoot)
            {
                bool layoutDemand = checkForLayoutDemand(ShapeEventCategory);
                if (subsLayoutChanged || layoutDemand)
                {
                    willChange();
                    doLayout();
                }
            }
            else
            {
                if (subsLayoutChanged)
                {
                    ShapeEventCategory |= 32;
                }
            }
            base.changed();
        }

        /// <summary>
        /// Visits this shape first and then its children, with this as their parent; when
        /// checkTraversable is set, a non-traversable child and its whole subtree are skipped.
        /// </summary>
        public override void traverse(IShapeOperator oper, IShape parent, bool checkTraversable)
        {
            base.traverse(oper, parent, checkTraversable);
            if (ShapeCount > 0)
            {
                foreach (ILayoutableShapeContainer lc in ContainerList)
                {
                    foreach (IShape shape in lc.Shapes)
                    {
                        if ((!checkTraversable) || (checkTraversable && shape.IsTraversable))
                        {
                            shape.traverse(oper, this, checkTraversable);
                        }
                    }
                }
            }
        }

        #endregion IShape Members

        /// <summary>
        /// Event types other than WILL_CHANGE, CHANGED and SUB_CHANGED are ignored.
        /// </summary>
        private void shapeChangedImpl(ShapeEventType type, IShape shape, int category)
        {
            switch (type)
            {
                case ShapeEventType.WILL_CHANGE:
                    onChildShapeWillChange(shape, category);
                    break;
                case ShapeEventType.CHANGED:
                    onChildShapeChanged(shape, category);
                    break;
                case ShapeEventType.SUB_CHANGED:
                    onSubShapeChanged(shape, category);
                    break;
            }
        }

        /// <summary>
        /// Any category that demands layout is replaced by 32, so the rest of the chain only has to
        /// test for 32.
        /// </summary>
        protected virtual void onChildShapeChanged(IShape shape, int category)
        {
            int cat = category;
            if (checkForLayoutDemand(category))
            {
                cat = 32;
            }
            onSubShapeChanged(shape, cat);
        }

        protected virtual void onChildShapeWillChange(IShape shape, int category)
        {
            fireShapeWillChange(shape, category);
        }

        /// <summary>
        /// The category is recorded first; a layout root that receives 32 runs changed(), which
        /// lays it out, instead of forwarding. Anything else is forwarded with this shape as the
        /// source.
        /// </summary>
        protected virtual void onSubShapeChanged(IShape shape, int category)
        {
            updateSubShapeEventCategory(category);
            if (LayoutRoot && checkCategory(category, 32))
            {
                changed();
            }
            else
            {
                fireSubShapeChanged(this, category);
            }
        }

        private void processRequestImpl(string request, IShape reqSource, IShape reqDispatcher, ref object result)
        {
            processRequest(request, reqSource, reqDispatcher, ref result);
        }

        /// <summary>
        /// Requests other than "ShowShape" and "RestrictVisibleBounds" stop here and are not
        /// forwarded.
        /// </summary>
        protected virtual void processRequest(string request, IShape reqSource, IShape reqDispatcher, ref object result)
        {
            switch (request)
            {
                case "ShowShape":
                    centreShape(reqSource, reqDispatcher);
                    resendRequest(request, reqSource, reqDispatcher, ref result);
                    break;
                case "RestrictVisibleBounds":
                    if (RestrictVisibleBounds)
                    {
                        // The result must already hold a boxed Rectangle, as getVisibleBounds
                        // supplies it.
                        result = restrictVisibleBounds(reqDispatcher, (Rectangle)result);
                    }
                    else
                    {
                        // Passed on as this shape's request, since an ancestor clips to the
                        // container that holds its own child.
                        resendRequest(request, reqSource, this, ref result);
                    }
                    break;
            }
        }

        /// <summary>
        /// Empty hook; "ShowShape" is forwarded whether or not a subclass centres anything.
        /// </summary>
        protected virtual void centreShape(IShape reqSource, IShape reqDispatcher)
        {
        }

        /// <summary>
        /// The rectangle is intersected with the visible bounds of every container that holds the
        /// dispatcher, and it is returned unchanged if none does. Because getVisibleBounds sends
        /// its own request upward, the clipping chains through the ancestors. Example:
        /// (0,0,200,100) clipped by (10,10,50,50) gives (10,10,50,50), and a disjoint pair gives
        /// Empty.
        /// </summary>
        protected virtual Rectangle restrictVisibleBounds(IShape reqDispatcher, Rectangle result)
        {
            Rectangle rt = result;
            foreach (ILayoutableShapeContainer lsc in ContainerList) {
                if (lsc.containsShape(reqDispatcher)) {
                    Rectangle intersection = getVisibleBounds(lsc);
                    rt.Intersect(intersection);
                }
            }
            return rt;
        }

        /// <summary>
        /// Off by default; a subclass that returns true clips its children to its container areas
        /// and stops listing them as separate visible objects.
        /// </summary>
        protected virtual bool RestrictVisibleBounds
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Any category that checkCategory matches against 250 counts as a layout demand;
        /// subclasses can widen or narrow this.
        /// </summary>
        protected virtual bool checkForLayoutDemand(int category)
        {
            return checkCategory(category, 250);
        }
    }
}
