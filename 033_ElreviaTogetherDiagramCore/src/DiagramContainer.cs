/*
 * Keeps a diagram's elements in paint order, tracks which screen area needs repainting, and
 * reports that area through ContentChanged. Each element added is subscribed to the shared
 * signalDamageChanged handler, so its WILL_CHANGE and CHANGED events grow the damaged rectangle,
 * and fireDamageChanged hands the rectangle to listeners and then resets it. notificationMap links
 * each paint predecessor to the elements that named it, so bringing a predecessor to the front
 * also brings those elements forward. Whether ordinary changes are reported right away depends on
 * the event mode: only PASS_THROUGH reports them, while a full-damage call is reported in any
 * mode.
 */
using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Diagram.Core {

    public class DiagramContainer: IDiagramElementContainerSet, ILayoutableDiagramElementContainer, IShapeCollection {
        // TYPES
        public event ContentChangedHandler ContentChanged;

        // CONSTRUCTORS
        public DiagramContainer() {
            // The handler is stored once so that the same delegate instance can later be detached
            // with -= in unsubscribeShape.
            signalDamageChanged = new ShapeChangeHandler(signalDamageChange);
        }

        // ACCESSORS
        public virtual ILayoutableShapeContainer ShapeContainer {
            get { return null; }
        }

        // IDiagramElementContainerSet ACCESSORS
        public ICollection getDiagramElements() {
            // Copies the keys into a new ArrayList, so callers get a list in paint order that they
            // can change freely.
            return new ArrayList(Shapes);
        }

        // ILayoutableDiagramElementContainer ACCESSORS
        public bool LayoutableExternally {
            get { return true; }
        }
        public bool EnforceChildrenLayout {
            get { return false; }
        }

        // ILayoutableDiagramElementContainer METHODS
        public ICollection getDiagramElementContainers() {
            ArrayList result = new ArrayList();
            // This container is the only container it reports; it does not look into nested
            // containers.
            result.Add(this);
            return result;
        }

        public ILayoutableDiagramElementContainer getDiagramElementContainer(IDiagramElement diagel) {
            if (shapes.Contains(diagel)) {
                return this;
            } else {
                return null;
            }
        }


        public bool contains(IDiagramElement diagel) {
            return containsShape(diagel);
        }

        public int getIndexOf(IShape shape) {
            if (shapes == null) return -1;
            return shapes.IndexOf(shape);
        }

        public IShape getShapeAt(int index) {
            if (shapes == null) return null;
            return (IShape)shapes.ObjectAt(index);
        }

        public void moveElementToFront(IDiagramElement shape) {
            if (shapes.Contains(shape)) {
                // Moving the key to position Count puts the shape last in paint order, so it is
                // drawn on top.
                shapes.MoveKey(shape, shapes.Count);
                // Elements that listed this shape as a paint predecessor are moved forward after
                // it, so they still paint above it; willChange lets each of them report its area
                // as damaged.
                foreach (IDiagramElement el in notificationMap.getValueCollection(shape)) {
                    this.moveElementToFront(el);
                    el.willChange();
                }
            }
        }

        public void moveElementToBack(IDiagramElement shape) {
            if (shapes.Contains(shape)) {
                // Position 0 paints first, so the shape ends up beneath all others; dependent
                // elements are left where they are.
                shapes.MoveKey(shape, 0);
            }
        }
        //  METHODS
        #region IShapeCollection Members

        public ICollection Shapes {
            get {
                return shapes.Keys;
            }
        }

        public bool containsShape(IShape shape) {
            return shapes.Contains(shape);
        }

        public object getConstraints(IShape shape) {
            return null;
        }

        public int ShapeCount {
            get { return shapes.Count; }
        }

        public bool IsEmpty {
            get { return ShapeCount == 0; }
        }

        public Rectangle getVisibleBounds() {
            return Rectangle.Empty;
        }

        public Rectangle getBounds() {
            return Rectangle.Empty;
        }

        
        public bool addDiagramElement(IDiagramElement shape) {
            // The element is the key and the value stays null; the table serves as an ordered set
            // whose insertion order is the paint order.
            shapes.Add(shape, null);
			try {
				// fill up cache for get getPaintPredecessors
				foreach (IDiagramElement item in shape.getPaintPredecessors()) {
					// The map is keyed by the predecessor, so moveElementToFront can find every
					// element that depends on it.
					notificationMap.addValue(item, shape);
				}
			} catch (Exception) {
			}
		    // A failure while reading predecessors is ignored, so the element is still subscribed
		    // and added, just without dependency links.
		    shape.ShapeChanged += this.signalDamageChanged;
            return true;
        }

        public bool removeDiagramElement(IDiagramElement shape) {
            // The old visible area is recorded before removal, because the element can no longer
            // report it once it is gone.
            updateDamage(shape.getVisibleRect(VisibleRequest.Paint));
            shapes.Remove(shape);
            // Both directions are dropped: the list of elements that depend on this one, and this
            // one's entries in other elements' lists.
            notificationMap.removeKey(shape);
            notificationMap.removeValues(shape);
            unsubscribeShape(shape);
            // Not a full-damage call, so nothing is reported unless the mode is PASS_THROUGH.
            fireDamageChanged(false);
            return true;
        }

        private void unsubscribeShape(IDiagramElement c) {
            c.ShapeChanged -= this.signalDamageChanged;
        }

        //----------------------------------------------        
        internal void clear() {
            foreach (IDiagramElement elem in shapes.Keys)
            {
                unsubscribeShape(elem);
            }
            shapes.Clear();
            // Damage is reset without firing ContentChanged, so listeners get no repaint request
            // for the cleared elements.
            damaged = Rectangle.Empty;
            notificationMap.Clear();
        }
        internal void clear2() {
            clear();
            // A fresh delegate is created, and elements added later subscribe to it; any element
            // still attached to the old delegate cannot be detached through unsubscribeShape.
            signalDamageChanged = new ShapeChangeHandler(signalDamageChange);
        }

        public int ElementShapeCount {
            get { return shapes.Count; }
        }
        #endregion
        //----------------------------------------
        private void signalDamageChange(ShapeEventType type, IShape where, int cause) {
            switch (type) {
                // The area before a change only grows the damage; it is reported with the area
                // after the change or the next flush.
                case ShapeEventType.WILL_CHANGE:
                    updateDamage(where.getVisibleRect(VisibleRequest.Paint));
                    break;
                case ShapeEventType.CHANGED:
                case ShapeEventType.SUB_CHANGED:
                    // The area after the change is merged with any area recorded at WILL_CHANGE,
                    // so a move from (0,0,10,10) to (50,0,10,10) yields damage (0,0,60,10).
                    updateDamage(where.getVisibleRect(VisibleRequest.Paint));
                    fireDamageChanged(false);
                    break;
                default:
                    // we do not care about other things 
                    break;
            }
        }
        //----------------------------------------
        protected void updateDamage(Rectangle rect) {
                // Rectangle.Union with Rectangle.Empty would stretch the result to the origin; for
                // (20,20,5,5) it would give (0,0,25,25), so an empty damage area is replaced
                // instead of unioned.
                if (damaged.IsEmpty) {
                    damaged = rect;
                    return;
                }
                damaged = Rectangle.Union(damaged, rect);
        }
        protected internal void fireDamageChanged(bool damagedAll) {
            // A full-damage request fires in any mode; otherwise the mode must be PASS_THROUGH and
            // some damage must be pending.
            if (damagedAll || ((internalClassifierDiagramEventMode_ == DiagramEventMode.PASS_THROUGH) && (damaged.IsEmpty == false))) {
				if (ContentChanged != null) {
					ContentChanged(damaged, damagedAll);
					// Damage is reset only after a listener was called, so while nobody is
					// subscribed it keeps growing and is delivered to the first listener.
					damaged = Rectangle.Empty;
				}
			}
        }
        //-----------------------------------eventMode propery--------------------------------
        internal int internalClassifierDiagramEventMode() {
            return (internalClassifierDiagramEventMode_);
        }
        internal void internalClassifierDiagramEventMode(int diagramEventMode) {
            this.internalClassifierDiagramEventMode_ = diagramEventMode;
            // Switching the mode flushes damage that built up meanwhile if the new mode is
            // PASS_THROUGH.
            this.fireDamageChanged(false);
        }
        //----------------------------------------------        
        private LinkedHashtable shapes = new LinkedHashtable();
        private ShapeChangeHandler signalDamageChanged;

        private IComparer layerComparer = new ShapeLevelComparer();
        // we need to keep track of damage,
        // the renderers will clip anyway
        private Rectangle damaged = Rectangle.Empty;
        private int internalClassifierDiagramEventMode_;

        // ..... Diagram elements
        private MultivalueHashtable notificationMap = new MultivalueHashtable();
    }
}
