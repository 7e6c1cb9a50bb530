/*
 * Drags the selected diagram elements, and on drop either reorders them, moves them by position,
 * moves them to a new parent node in the model or copies them there. setData must run first: it
 * records the elements, the display boxes of the nodes among them (drawn as XOR outlines) and the
 * current parent, and prepares the ordering helper. During the drag, the topmost visible non-link
 * node that the model copy helper accepts becomes the highlighted target. Ctrl means copy, and a
 * different target means cut-and-paste.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Tools
{
    using System;
    using System.Collections;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Enums;
    using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.Diagram.Basics.Util;
    using Elrevia.Together.DrawingSurface.Util;
    using System.Collections.Generic;
    using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
    using System.Drawing;
    using System.Windows.Forms;
    using Elrevia.Together.InternalAPI.Util;
    using Elrevia.Together.DesignModel;
    using Elrevia.Together.DrawingSurface;
    using Elrevia.Together.DrawingSurface.Tools;
    using Elrevia.Together.InternalAPI.Diagnostics;

    public class NodeDragTool : BaseDragTool
    {
        /// <summary>
        /// Display boxes of the dragged nodes only; links get no outline. The entries are shifted
        /// in place as outlines are drawn, so they hold the last drawn position.
        /// </summary>
        private IList shapesRects;
        private IList elements;
        private IDiagramElement futureParentNode;
        private IDiagramElement currentParentNode;
        private IDiagramElement highlightedNode;
        /// <summary>
        /// Templates are created lazily and reused; every hover check and every drop overwrites
        /// their Location and ParentReference values.
        /// </summary>
        private Entity cutAndPasteTemplate;
        private Entity copyAndPasteTemplate;
        /// <summary>
        /// Offset from the first node's top-left corner to the grab point, set in getInitPoint and
        /// used to snap that corner instead of the pointer.
        /// </summary>
        protected Point myDeltaPoint = Point.Empty;
        private ManualOrderingHelper orderer = new ManualOrderingHelper();
        
        public NodeDragTool()
        {
        }

        public override void setData(params object[] data)
        {
            this.shapesRects = new ArrayList();
            this.Elements = new ArrayList();
            // A collection fills Elements and takes CurrentParent from the first element. A single
            // element only adds an outline, so Elements stays empty and manual sorting cannot turn
            // on.
            if (data[0] is ICollection)
            {
                IEnumerator enumer = ((ICollection)data[0]).GetEnumerator();

                while (enumer.MoveNext())
                {
                    IDiagramElement element = enumer.Current as IDiagramElement;

                    this.Elements.Add(element);

                    if (element is IDiagramNode)
                    {
                        this.shapesRects.Add(element.DisplayBox);
                    }
                }

                if (this.Elements.Count > 0)
                {
                    IDiagramElement e = this.Elements[0] as IDiagramElement;

                    this.CurrentParent = e.Parent;
                }
            }
            else if (data[0] is IDiagramElement)
            {
                IDiagramElement element = (IDiagramElement)(data[0]);
                this.shapesRects.Add(element.DisplayBox);
            }

            // Runs after Elements is filled, because the helper works out the common container
            // from this list.
            this.orderer.init(this.Diagram, DrawingView, this.Elements);
        }

        protected override Point getInitPoint(int x, int y)
        {
            if (shapesRects.Count > 0)
            {
                Rectangle rec = (Rectangle)shapesRects[0];
                // Example: a node corner at (13,27) grabbed at (20,30) gives a delta of (7,3). If
                // the nearest grid point is (10,30), the outlines shift by (-3,3) and the start
                // point becomes (17,33), which keeps the grab offset.
                myDeltaPoint = new Point(x - rec.X, y - rec.Y);

                if (this.Diagram.SnapToGrid)
                {
                    Point point = this.Diagram.getNearestGridPoint(rec.X, rec.Y);
                    this.adjustRects(point.X - rec.X, point.Y - rec.Y);

                    return new Point(point.X + myDeltaPoint.X, point.Y + myDeltaPoint.Y);
                }
            }

            // With no node outlines, or without snapping, the base class decides the start point.
            return base.getInitPoint(x, y);
        }

        protected override Point adjustPoint(int x, int y)
        {
            if (this.Diagram.SnapToGrid)
            {
                // Snaps the node corner rather than the pointer: (55,42) minus (7,3) is (48,39);
                // if that snaps to (50,40), the result is (57,43).
                Point p = this.Diagram.getNearestGridPoint(x - this.myDeltaPoint.X, y - this.myDeltaPoint.Y);
                return new Point(p.X + this.myDeltaPoint.X, p.Y + this.myDeltaPoint.Y);
            }
            return base.adjustPoint(x, y);
        }

        /**
         * Overriden to find the new parent node and highlight it
         */
        protected override void findAndHighlightParentNode(int x, int y)
        {
            try
            {
                IDiagramElement newFutureParent = this.findSuitableParentNode(x, y);

                // Hovering over the current parent without Ctrl means no reparenting, so no target
                // is kept and the highlight is removed. With Ctrl, or over another node or no
                // node, the found node (possibly null) becomes the target. ModifierKeys must equal
                // Ctrl exactly, so Ctrl together with Shift counts as no Ctrl.
                if (newFutureParent != null && newFutureParent == this.CurrentParent &&
                    Control.ModifierKeys != Keys.Control)
                {
                    this.FutureParent = null;
                    this.highlightOnCurrentParentFound(x, y);
                    this.DrawingView.Cursor = Cursors.SizeAll;
                }
                else
                {
                    this.FutureParent = newFutureParent;
                    this.highlightOnFutureParentFound(x, y);
                }
            }
            catch (Exception ex)
            {
                // Errors during the search are logged and swallowed, so they do not propagate out
                // of the drag.
                GlobalLog.Instance.TraceException("DiagramBasics", this, ex);
            }
        }

        /**
         * Removes HighLight if current Parent is foundParent
         */
        protected virtual void highlightOnCurrentParentFound(int x, int y)
        {
            HighlightUtil.removeHighlidht(DrawingView as IDiagramView, this.HighlightedNode);
            this.HighlightedNode = null;
        }

        /**
         * Highlight new parent node
         */
        protected virtual void highlightOnFutureParentFound(int x, int y)
        {
            // The old highlight is passed along and the new target is then remembered; it is null
            // when nothing suitable was found.
            HighlightUtil.highlightNode(DrawingView as IDiagramView, this.FutureParent, this.HighlightedNode);
            this.HighlightedNode = this.FutureParent;
        }

        /**
         * Finds the topmost node at position x,y, which is not a link and can accept the dragged elements
         */
        protected virtual IDiagramElement findSuitableParentNode(int x, int y)
        {
            IDiagramElement node = this.Diagram.findElement(x, y, SkipLink.Checker, new ApplicableShape(this.canCreateNode));

            return node;
        }

        protected virtual bool canCreateNode(IShape shape)
        {
            IDiagramElement element = shape as IDiagramElement;

            // Hidden shapes, and shapes whose reference carries referenced_property, are never
            // targets.
            if (!element.Visible || element.ElementReference.hasProperty("referenced_property"))
            {
                return false;
            }

            Entity entity = element.ElementEntity;
            Reference r = element.ElementReference;
            int entityID = entity.getUniqueName().getID();
            // The current parent is always accepted, so the elements can be dropped back where
            // they were; a shape that is one of the dragged elements is always rejected.
            if (currentParentNode != null && entityID == currentParentNode.ElementEntity.getUniqueName().getID())
                return true;
            foreach (IDiagramElement child in this.elements)
                if (entityID == child.ElementEntity.getUniqueName().getID())
                    return false;

            ArrayList references = new ArrayList();
            // Dragged elements whose reference carries referenced_property are left out of the
            // copy-helper check.
            foreach (IDiagramElement child in this.elements)
                if (!child.ElementReference.hasProperty("referenced_property"))
                    references.Add(child.ElementReference);

            Element[] elementsArray = new Element[references.Count];
            references.CopyTo(elementsArray);

            bool canCreate = false;

            ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
            try
            {
                // With Ctrl the copy rules apply, otherwise the move rules. The template gets the
                // last click and the candidate's reference as parent, and a veto just leaves the
                // shape unaccepted.
                if (Control.ModifierKeys == Keys.Control)
                {
                    this.CopyAndPasteTemplate.setObjectPropertyValue("Location", this.DrawingView.LastClick);
                    this.CopyAndPasteTemplate.setObjectPropertyValue("ParentReference", r);

                    canCreate = copyHelper.CanCopyTo(elementsArray, entity, this.CopyAndPasteTemplate);
                }
                else
                {
                    this.CutAndPasteTemplate.setObjectPropertyValue("Location", this.DrawingView.LastClick);
                    this.CutAndPasteTemplate.setObjectPropertyValue("ParentReference", r);
                    this.CutAndPasteTemplate.setObjectPropertyValue("SkipLocation", bool.TrueString);

                    canCreate = copyHelper.CanMoveTo(elementsArray, entity, this.CutAndPasteTemplate);
                }
            }
            catch (VetoException)
            {
            }

            return canCreate;
        }

        protected override void moveElements(object[] data)
        {
            // When the ordering helper has reordered the elements, their positions stay as they
            // are. Otherwise each movable element is marked as user-placed and shifted by the
            // delta, and non-movable elements stay put.
            if(!this.orderer.doManualSort())
            {
            Point delta = (Point)data[0];

            foreach (IDiagramElement element in this.Elements)
            {
                if (element.Movable)
                {
                    element.UserLocation = true;
                    element.moveBy(delta);
                }
            }
            }
        }

        protected override bool isDoCutAndPaste()
        {
            // True only when a target exists and either there is no current parent or the target's
            // entity ID differs from the current parent's.
            return this.FutureParent != null &&
                (this.CurrentParent == null ||
                !(this.FutureParent.ElementEntity.getUniqueName().getID() == this.CurrentParent.ElementEntity.getUniqueName().getID()));
        }

        protected override bool isDoCopyAndPaste()
        {
            return Control.ModifierKeys == Keys.Control;
        }

        protected Entity CutAndPasteTemplate
        {
            get
            {
                if (this.cutAndPasteTemplate == null)
                {
                    this.cutAndPasteTemplate = ModelAccess.getInstance().createEntityTemplate();
                }

                return this.cutAndPasteTemplate;
            }
        }

        protected Entity CopyAndPasteTemplate
        {
            get
            {
                if (this.copyAndPasteTemplate == null)
                {
                    this.copyAndPasteTemplate = ModelAccess.getInstance().createEntityTemplate();
                }

                return this.copyAndPasteTemplate;
            }
        }

        protected override void cutAndPasteElements(object[] data)
        {
            // isDoCutAndPaste is true only when FutureParent is set, and this method reads
            // FutureParent for every dragged node.
            Point delta = (Point)data[0];
            Entity parentEntity = null;
            Reference parentReference = null;            
            ArrayList references = new ArrayList();
            for (int i = 0; i < this.Elements.Count; i++)
            {
                IDiagramElement element = this.Elements[i] as IDiagramElement;
                if (element is IDiagramNode)
                {
                    // Clears the saved order numbers of all dragged elements, not only this node.
                    DesignPropUtil.ClearReferencesOrderNumber(this.Elements);
                    references.Add(element.ElementReference);

                    if (parentEntity == null)
                    {
                        parentEntity = this.futureParentNode.ElementEntity;
                        parentReference = this.futureParentNode.ElementReference;
                    }

                    Point location = element.Location;
                    location.Offset(delta.X, delta.Y);

                    // Inside a nested target the location becomes relative: (100,50) plus a delta
                    // of (20,10) is (120,60), and a child offset of (80,40) turns it into (40,20).
                    if (this.futureParentNode.Parent != null)
                    {
                        Point offset = this.futureParentNode.getChildOffset(element.ElementReference);
                        location = new Point(location.X - offset.X, location.Y - offset.Y);
                    }

                    DesignPropUtil.SaveNodeLocation(element as IDiagramNode, location);
                }
            }
            // Links whose source and destination both lie in the dragged subtrees are shifted by
            // the same delta. This happens even when no node is moved.
            Hashset siblings = new Hashset();
            Hashset links = new Hashset();
            foreach (IDiagramElement diagramElement in this.Elements)
            {
                Reference elemRef = diagramElement.ElementReference;
                if (elemRef != null)
                {
                    collectSubTreeReferences(elemRef, siblings, links);
                }
            }
            foreach (Link link in links)
            {
                if (siblings.Contains(link.Source) && siblings.Contains(link.Destination))
                {
                    IDiagramLink diaLink = this.Diagram.getDiagramElement(((Element)link).getUniqueName().getID()) as IDiagramLink;
                    if (diaLink != null)
                    {
                        this.relocateLink(diaLink, delta);
                    }
                }
            }
            // Without nodes there is nothing to pass to the model move.
            if (references.Count == 0)
            {
                return;
            }
            Element[] elementsArray = new Element[references.Count];
            references.CopyTo(elementsArray);

            // Refills the shared template, overwriting what the last canCreateNode check left in
            // it.
            this.CutAndPasteTemplate.setObjectPropertyValue("Location", this.DrawingView.LastClick);
            this.CutAndPasteTemplate.setObjectPropertyValue("SkipLocation", bool.TrueString);
            this.CutAndPasteTemplate.setObjectPropertyValue("ParentReference", parentReference);

            ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
            try
            {
                // A model veto cancels the move silently.
                copyHelper.MoveTo(elementsArray, parentEntity, this.CutAndPasteTemplate);
            }
            catch (VetoException)
            {
            }
        }

        private void relocateLink(IDiagramLink diagramLink, Point delta)
        {
            Point[] diaLinkPoints = diagramLink.LinkShape.getPointArray();
            for (int i = 0; i < diaLinkPoints.Length; i++)
            {
                // Points are value types, so the offsets change only the array; setPoints writes
                // them back.
                diaLinkPoints[i].Offset(delta.X, delta.Y);
            }
            diagramLink.LinkShape.setPoints(diaLinkPoints);
        }

        private void collectSubTreeReferences(Reference reference, Hashset visitedReferences, Hashset links)
        {
            // Walks the reference tree depth first, adding every reference to the visited set and
            // each link reference to links as well; the caller uses the set to test link ends.
            visitedReferences.Add(reference);
            if (LinkHelper.IsLink(reference))
            {
                links.Add(reference);
            }
            ReferenceEnumeration references = reference.references();
            while(references.hasMoreElements())
            {
                Reference embeddedRef = references.next();
                collectSubTreeReferences(embeddedRef, visitedReferences, links);                
            }
        }

        protected override void copyAndPasteElements(object[] data)
        {
            Entity parentEntity = null;
            Reference parentReference = null;
            // Here data[0] is the drop offset, which is added to the top-left corner of the
            // dragged nodes.
            Point location = (Point)data[0];
            ArrayList references = new ArrayList();
            int lastY = 0;
            int lastX = 0;
            bool isFirst = true;
            for (int i = 0; i < this.Elements.Count; i++)
            {
                IDiagramElement element = this.Elements[i] as IDiagramElement;
                if (element is IDiagramNode)
                {
                    references.Add(element.ElementReference);

                    if (parentEntity == null)
                    {
                        parentEntity = this.futureParentNode.ElementEntity;
                        parentReference = this.futureParentNode.ElementReference;
                    }

                    // Tracks the smallest X and Y separately: nodes at (40,90) and (60,70) give
                    // (40,70), and an offset of (15,5) turns that into (55,75).
                    if (isFirst)
                    {
                        lastX = element.Location.X;
                        lastY = element.Location.Y;
                        isFirst = false;
                    }
                    else
                    {
                        if (lastX > element.Location.X)
                        {
                            lastX = element.Location.X;
                        }

                        if (lastY > element.Location.Y)
                        {
                            lastY = element.Location.Y;
                        }
                    }
                }
            }
            if (references.Count == 0)
            {
                return;
            }

            Element[] elementsArray = new Element[references.Count];
            references.CopyTo(elementsArray);
            Point newLocation = new Point(lastX, lastY);
            newLocation.Offset(location.X, location.Y);

            // Unlike the move, the copy passes the group corner as Location instead of the last
            // click.
            this.CopyAndPasteTemplate.setObjectPropertyValue("ParentReference", parentReference);
            this.CopyAndPasteTemplate.setObjectPropertyValue("Location", newLocation);

            ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
            try
            {
                copyHelper.CopyTo(elementsArray, parentEntity, this.CopyAndPasteTemplate);
            }
            catch (VetoException)
            {
            }
        }

        public override void deactivate()
        {
            base.deactivate();
            // Removes any target highlight still shown when the tool is switched off.
            HighlightUtil.removeHighlidht(DrawingView as IDiagramView, this.HighlightedNode);
        }

        /**
         * Calculate each shape's new bounding Rectangle using deltaX and deltaY
         */
        protected virtual void adjustRects(int deltaX, int deltaY)
        {
            // Shifts the stored rectangles without drawing them, so the first outline starts at
            // the snapped position.
            for (int i = 0; i < this.shapesRects.Count; i++)
            {
                Rectangle rect = (Rectangle)this.shapesRects[i];
                rect = new Rectangle(new Point(rect.X + deltaX, rect.Y + deltaY), rect.Size);
                this.shapesRects[i] = rect;
            }
        }

        protected override void drawOutlines(Point delta)
        {
            // The shifted rectangles replace the stored ones, so each delta counts from the last
            // drawn position, not from the start.
            for (int i = 0; i < this.shapesRects.Count; i++)
            {
                Rectangle rect = (Rectangle)this.shapesRects[i];
                rect = new Rectangle(new Point(rect.X + delta.X, rect.Y + delta.Y), rect.Size);
                drawRectangle(rect);
                this.shapesRects[i] = rect;
            }
            IsOutlinesDrawn = true;
        }

        protected override void clearOutlines()
        {
            // Drawing the same XOR rectangles again erases them; the flag stops a second clear
            // from drawing them back.
            if (this.IsOutlinesDrawn)
            {
                for (int i = 0; i < this.shapesRects.Count; i++)
                {
                    this.drawRectangle((Rectangle)this.shapesRects[i]);
                }
                this.IsOutlinesDrawn = false;
            }
        }

        private void drawRectangle(Rectangle rect)
        {
            DrawingView.getViewGraphics().DrawXORRectangle(
                MovedPen, rect);
        }

        protected override void drawAdditions(Point delta)
        {
            // The ordering line appears only while no new parent is targeted.
            if (this.futureParentNode == null)
            {
                this.orderer.showManualSortLine(this.LastActualPoint);
            }
        }

        protected override void clearAdditions()
        {
            this.orderer.clearManualSortLine();
        }

        protected IDiagramElement CurrentParent
        {
            get
            {
                return this.currentParentNode;
            }
            set
            {
                this.currentParentNode = value;
            }
        }

        protected IDiagramElement FutureParent
        {
            get
            {
                return this.futureParentNode;
            }
            set
            {
                this.futureParentNode = value;
            }
        }

        protected IDiagramElement HighlightedNode
        {
            get
            {
                return this.highlightedNode;
            }
            set
            {
                this.highlightedNode = value;
            }
        }

        protected IList Elements
        {
            get
            {
                return this.elements;
            }
            set
            {
                this.elements = value;
            }
        }
    }
}
