/*
 * Gives a shape its own location and size, and hands its outline painting, visible region and
 * connection points to a geometric figure, RectangleFigure unless another is set. A new size is
 * clamped between getMinimumSize and getMaximumSize before it is stored. A new location calls
 * afterMove with the offset before the change is reported, so subclasses can move dependent
 * shapes. Painting is queued on a layer set as separate callbacks for shadow, background, border,
 * decorators and highlight, the highlight one layer higher. For request 4, shadow, applied
 * decorators and highlight are exposed as lightweight visible objects.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface.Shapes.Figure;

namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
    /// <summary>
    /// The NodeShape class represents any shape that has DisplayBox and Location parameters.
    /// Mention that this is a geometrical shape so its position is irrelevant to the other figures and positioning of its parent.
    /// It is the base class for all shapes that have simple geometrical figure. The simplest and most used node shape is RectangleShape, which has simple rectangle shape.
    /// The paint, dimension calculation is redirected to the contained AbstractFigure.
    /// </summary>
    public class NodeShape : Shape, INodeShape
    {
        /// <summary>
        /// These flags record that a limit was set explicitly; of the three, only _maximumSet
        /// changes behaviour here, in getMaximumSize, and the others are exposed to subclasses.
        /// </summary>
        private bool _minimumSet = false;
        private bool _maximumSet = false;
        private bool _preferredSet = false;
        /// <summary>
        /// Only stored and returned through UserLocation; nothing in this class reads it otherwise.
        /// </summary>
        private bool _userLocation = false;
        private AbstractFigure _figure = null;
        /// <summary>
        /// Empty by default, so getMinimumSize returns Empty and getSize skips the minimum clamp.
        /// </summary>
        private Size _minimumSize = Size.Empty;
        /// <summary>
        /// Acts as a per-dimension floor for the computed preferred size, not as a fixed value.
        /// </summary>
        private Size _preferredSize = Size.Empty;
        private Size _maximumSize = Size.Empty;
        /// <summary>
        /// _size and _location together make up DisplayBox and LinkAttachBox.
        /// </summary>
        private Size _size = Size.Empty;
        private Point _location = Point.Empty;
        private bool _transparent = false;

        public NodeShape()
            : base()
        {
            // Set through the property, so the figure gets this shape as Owner and changed(3) is
            // reported.
            GeomFigure = new RectangleFigure();
        }

        public override void dispose()
        {
            // The figure is disposed and dropped before the base is disposed.
            _figure.dispose();
            _figure = null;
            base.dispose();
        }

        #region IVisibleObject Members

        protected override Rectangle getVisibleRectSelf(int visibleRequest)
        {
            return DisplayBox;
        }

        /// <summary>
        /// An empty size gives an empty region. Otherwise the region is built from the figure's
        /// path before Widen changes that path, then the widened outline is unioned in. A new
        /// Region is returned on each call.
        /// </summary>
        protected override Region getVisibleRegionSelf(int visibleRequest)
        {
            if (Size.IsEmpty)
            {
                Region r = new Region();
                r.MakeEmpty();
                return r;
            }

            GraphicsPath gp = GeomFigure.getGraphicsPath();
            if (gp.PointCount > 0)
            {
                Region region = new Region(gp);
                // outline enlargement for safe highlighted area:
				gp.Widen(new Pen(Style.ForegroundColor, Style.LineWidth));
                region.Union(new Region(gp));
                return region;
            }
            Region r2 = new Region();
            r2.MakeEmpty();
            return r2;
        }

        /// <summary>
        /// Tests against the rectangle, not the figure's region, so points in the corners of a
        /// non-rectangular figure still count as hits.
        /// </summary>
        protected override bool containsPointSelf(int x, int y, int visibleRequest)
        {
            return getVisibleRectSelf(visibleRequest).Contains(x, y);
        }

        /// <summary>
        /// Only request 4 yields objects here. The shadow condition matches paintShadow's, and only
        /// decorators whose dictionary value is true are included.
        /// </summary>
        protected override ICollection getChildVisibleObjects(int visibleRequest, bool scanChildShapes)
        {
            ArrayList childrenVO = new ArrayList();
            switch (visibleRequest)
            {
                case 4:
                    if (!Transparent && Style.NeedDropShadow)
                    {
                        childrenVO.Add(new ShadowVisibleObject(this));
                    }
                    if (Decorators != null)
                    {
                        IDictionaryEnumerator idctEnum = Decorators.GetEnumerator();
                        while (idctEnum.MoveNext())
                        {
                            bool applied = (bool)idctEnum.Value;
                            if (applied)
                            {
                                childrenVO.Add(new DecoratorVisibleObject(idctEnum.Key as IShapeDecorator, this));
                            }
                        }
                    }
                    if (Highlighted)
                    {
                        childrenVO.Add(new HighlightVisibleObject(this));
                    }
                    break;
            }
            return childrenVO;
        }

        #endregion IVisibleObject Members

        #region INodeShape Members

        public override Size Size
        {
            get
            {
                return _size;
            }
            set
            {
                // The raw value is compared before clamping; with a minimum of 20x20, setting 5x5
                // on a 100x40 shape stores 20x20.
                if (!_size.Equals(value))
                {
                    willChange();
                    _size = getSize(value);
                    changed(2);
                }
            }
        }

        public override Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (!_location.Equals(value))
                {
                    // The offset runs from the old location to the new one: moving from (10,10) to
                    // (25,5) calls afterMove with (15,-5).
                    Point oldLocation = _location;
                    willChange();
                    _location = value;
                    afterMove(new Point(_location.X - oldLocation.X, _location.Y - oldLocation.Y));
                    changed(1);
                }
            }
        }

        public override Rectangle DisplayBox
        {
            get
            {
                return new Rectangle(Location, Size);
            }
            set
            {
                willChange();

                // Events are locked around the two setters and restored to their prior state, then
                // a single changed() is reported for the whole box.
                bool old = EventsLocked;
                EventsLocked = true;
                Location = value.Location;
                Size = value.Size;
                EventsLocked = old;

                changed();
            }
        }

        /// <summary>
        /// Called after _location is updated and before changed(1); ContainerNodeShape uses it to
        /// move its children.
        /// </summary>
        protected virtual void afterMove(Point offset)
        {
        }

        public virtual Rectangle LinkAttachBox
        {
            get
            {
                return new Rectangle(Location, Size);
            }
        }

        /// <summary>
        /// The minimum is applied before the maximum, so the maximum wins when they conflict.
        /// Example: a minimum of 50x50, a maximum of 40x100 and a request of 10x10 give 50x50 and
        /// then 40x50. Empty limits are skipped.
        /// </summary>
        private Size getSize(Size preferred)
        {
            Size ps = preferred;
            Size minSize = getMinimumSize(preferred);
            if (!minSize.IsEmpty)
            {
                if (ps.Width < minSize.Width)
                {
                    ps.Width = minSize.Width;
                }
                if (ps.Height < minSize.Height)
                {
                    ps.Height = minSize.Height;
                }
            }

            Size maxSize = getMaximumSize(preferred);
            if (!maxSize.IsEmpty)
            {
                if (ps.Width > maxSize.Width)
                {
                    ps.Width = maxSize.Width;
                }
                if (ps.Height > maxSize.Height)
                {
                    ps.Height = maxSize.Height;
                }
            }
            return ps;
        }

        public override bool UserSize
        {
            get
            {
                return base.UserSize;
            }
            set
            {
                base.UserSize = value;
            }
        }

        public override bool UserLocation
        {
            get
            {
                return this._userLocation;
            }
            set
            {
                this._userLocation = value;
            }
        }

        public virtual Size MinimumSize
        {
            get
            {
                // The current size is passed only when UserSize is set; otherwise Empty is passed.
                Size ps = Size.Empty;
                if (UserSize)
                {
                    ps = Size;
                }
                return getMinimumSize(ps);
            }
            set
            {
                // The stored size is not clamped here; changed(2) is reported only when the
                // current size is below the new minimum.
                _minimumSize = value;
                _minimumSet = true;

                Size size = Size;
                if ((size.Width < _minimumSize.Width) || (Size.Height < _minimumSize.Height))
                {
                    changed(2);
                }
            }
        }

        public virtual Size getMinimumSize(Size size)
        {
            return _minimumSize;
        }

        public Size MaximumSize
        {
            get
            {
                Size ps = Size.Empty;
                if (UserSize)
                {
                    ps = Size;
                }
                return getMaximumSize(ps);
            }
            set
            {
                _maximumSize = value;
                _maximumSet = true;
                Size size = Size;
                if ((size.Width > _maximumSize.Width) || (Size.Height > _maximumSize.Height))
                {
                    changed(2);
                }
            }
        }

        public virtual Size getMaximumSize(Size size)
        {
            // Until a maximum is set, ViewConstants.MAX_SIZE_W and MAX_SIZE_H apply; setting
            // Size.Empty explicitly disables the maximum clamp in getSize.
            if (!_maximumSet)
            {
                return new Size(ViewConstants.MAX_SIZE_W, ViewConstants.MAX_SIZE_H);
            }
            return _maximumSize;
        }

        public virtual Size PreferredSize
        {
            get
            {
                Size ps = Size.Empty;
                return getPreferredSize(ps);
            }
            set
            {
                // Always reports changed(2) but leaves the current size as it is;
                // setToPreferredSize applies it.
                _preferredSize = value;
                _preferredSet = true;

                changed(2);
            }
        }

        public virtual Size getPreferredSize(Size size)
        {
            return getPreferredSize(size, true);
        }

        /// <summary>
        /// Under UserSize the current size is returned, clamped. Otherwise the optimized size is
        /// raised per dimension to _preferredSize and then clamped if checkMinMax is set: optimized
        /// 60x30 with a preferred size of 80x20 gives 80x30.
        /// </summary>
        protected virtual Size getPreferredSize(Size size, bool checkMinMax)
        {
            if (UserSize)
            {
                return getSize(Size);
            }

            Size _ps = getOptimizedPreferredSize(size);
            if (_ps.Width < _preferredSize.Width)
            {
                _ps.Width = _preferredSize.Width;
            }
            if (_ps.Height < _preferredSize.Height)
            {
                _ps.Height = _preferredSize.Height;
            }

            if (checkMinMax)
            {
                _ps = getSize(_ps);
            }
            return _ps;
        }

        protected virtual Size getOptimizedPreferredSize(Size size)
        {
            return Size.Empty;
        }

        /// <summary>
        /// Returns whether the shape was actually resized.
        /// </summary>
        public virtual bool setToPreferredSize()
        {
            Size pSize = PreferredSize;
            if (!Size.Equals(pSize))
            {
                Size = pSize;
                return true;
            }
            return false;
        }

        public override void putPaint(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            putShadow(ls, g, parentLayer);
            putBackground(ls, g, parentLayer);
            putBorder(ls, g, parentLayer);
            putDecorators(ls, g, parentLayer);
            putHighlight(ls, g, parentLayer);
        }

        protected virtual void putShadow(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            // Only a delegate is queued here; paintShadow runs later, when the layer set is drawn.
            ls.put(new Paint(paintShadow), getPaintLayer(parentLayer));
        }

        protected virtual void paintShadow(IDrawingGraphics g)
        {
            // Skipped for a transparent shape, when the style asks for no shadow, or when the
            // graphics mode has 2048 set.
            if (!Transparent && Style.NeedDropShadow && (g.Mode & 2048) == 0)
            {
                GeomFigure.paint(g, 1);
            }
        }

        protected virtual void putBackground(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            ls.put(new Paint(paintBackground), getPaintLayer(parentLayer));
        }

        protected virtual void paintBackground(IDrawingGraphics g)
        {
            if (!Transparent)
            {
                GeomFigure.paint(g, 2);
            }
        }

        protected virtual void putBorder(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            ls.put(new Paint(paintBorder), getPaintLayer(parentLayer));
        }

        protected virtual void paintBorder(IDrawingGraphics g)
        {
            if (Style.NeedDrawBorder)
            {
                GeomFigure.paint(g, 3);
            }
        }

        protected virtual void putDecorators(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            ls.put(new Paint(paintDecorators), getPaintLayer(parentLayer));
        }

        protected virtual void paintDecorators(IDrawingGraphics g)
        {
            // A null Decorators table means there is nothing to paint.
            if (Decorators == null)
            {
                return;
            }
            IDictionaryEnumerator idictEnum = Decorators.GetEnumerator();
            while (idictEnum.MoveNext())
            {
                bool applied = (bool)idictEnum.Value;
                if (applied)
                {
                    IShapeDecorator decorator = idictEnum.Key as IShapeDecorator;
                    decorator.paint(this, g);
                }
            }
        }

        protected virtual void putHighlight(ILayerSet ls, IDrawingGraphics g, int parentLayer)
        {
            // One layer above the other parts, so the highlight is drawn over them.
            ls.put(new Paint(paintHighlight), getPaintLayer(parentLayer) + 1);
        }

        private Rectangle getHighlightRect()
        {
            Rectangle rect = DisplayBox;
            // With a border pen 1 wide and a highlight pen 2 wide, dW is 1 + 2 + 2 = 5, so the box
            // (10,10,100,50) becomes (5,5,110,60); pen widths are truncated to int.
            int dW = (int)GeomFigure.BorderPen.Width + 2 + (int)HighlightPen.Width;
            return new Rectangle(rect.X - dW, rect.Y - dW, rect.Width + 2 * dW, rect.Height + 2 * dW);
        }

        protected void paintHighlight(IDrawingGraphics g)
        {
            if (Highlighted)
            {
                GeomFigure.paintHighlightBorder(g, getHighlightRect(), HighlightPen);
            }
        }

        public override Point getConnectionPoint(Point fromPoint)
        {
            // LinkAttachBox equals DisplayBox unless a subclass overrides it.
            return _figure.getConnectionPoint(fromPoint, LinkAttachBox);
        }

        public virtual AbstractFigure GeomFigure
        {
            get
            {
                return _figure;
            }
            set
            {
                // A null figure and the current figure are both ignored; otherwise the old figure
                // is disposed before the new one takes ownership and changed(3) is reported.
                if ((value != null) && !value.Equals(_figure))
                {
                    if (_figure != null)
                    {
                        _figure.dispose();
                    }
                    _figure = value;
                    _figure.Owner = this;
                    changed(3);
                }
            }
        }

        /// <summary>
        /// Setting this reports no change, though it controls shadow and background painting and
        /// the shadow visible object.
        /// </summary>
        public virtual bool Transparent
        {
            get
            {
                return this._transparent;
            }
            set
            {
                this._transparent = value;
            }
        }

        #endregion INodeShape Members

        protected bool PreferredSet
        {
            get
            {
                return _preferredSet;
            }
        }

        protected bool MinimumSet
        {
            get
            {
                return _minimumSet;
            }
        }

        protected bool MaximumSet
        {
            get
            {
                return _maximumSet;
            }
        }

        /// <summary>
        /// Reports the area the highlight covers, so it can be invalidated without painting.
        /// </summary>
        private class HighlightVisibleObject : Shape.DummyVisibleObject
        {
            private NodeShape _node;

            public HighlightVisibleObject(NodeShape s)
            {
                _node = s;
            }

            public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes)
            {
                Rectangle r = _node.getHighlightRect();
                r.Inflate((int)_node.HighlightPen.Width, (int)_node.HighlightPen.Width); // double size for safe enlargement
                return r;
            }
        }

        /// <summary>
        /// Reports the bounds the decorator gives for this node.
        /// </summary>
        private class DecoratorVisibleObject : Shape.DummyVisibleObject
        {
            private IShapeDecorator _dec;
            private NodeShape _node;

            public DecoratorVisibleObject(IShapeDecorator d, NodeShape s)
            {
                _dec = d;
                _node = s;
            }

            public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes)
            {
                return _dec.getBounds(_node);
            }
        }

        /// <summary>
        /// Shifts the node's own rectangle and region by ShadowDistance on both axes; the region is
        /// a new one from getVisibleRegionSelf, transformed in place.
        /// </summary>
        private class ShadowVisibleObject : Shape.DummyVisibleObject
        {
            private NodeShape _node;

            public ShadowVisibleObject(NodeShape s)
            {
                _node = s;
            }

            public override Rectangle getVisibleRect(int visibleRequest, bool scanChildShapes)
            {
                Rectangle r = _node.getVisibleRectSelf(visibleRequest);
                r.Offset(_node.Style.ShadowDistance, _node.Style.ShadowDistance);
                return r;
            }

            public override Region getVisibleRegion(int visibleRequest, bool scanChildShapes)
            {
                Region sr = _node.getVisibleRegionSelf(visibleRequest);
                Matrix m = new Matrix();
                m.Translate(
                    _node.Style.ShadowDistance,
                    _node.Style.ShadowDistance);
                sr.Transform(m);
                return sr;
            }
        }
    }
}
