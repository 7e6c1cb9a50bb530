/*
 * Defines how three kinds of activity action are created and handled on a diagram. Each viewmap
 * decides which view a child gets (Top under a Top parent, otherwise Nothing), builds the matching
 * top shape, and forwards child add and remove requests to that shape. The accept event and accept
 * time event shapes keep a separate container for pin children, recognised by metaclass, and place
 * pins relative to the shape's own location. Every other child goes to the base container. Two
 * figure classes supply outlines as point lists: a rectangle with a notch on its left side, and an
 * hourglass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
    /// <summary>
    /// Viewmap for accept event actions. The shape it creates is the type its add and remove
    /// methods later cast the parent to.
    /// </summary>
    public class AcceptEventActionViewmap : MutableNodeViewmap
    {
        public AcceptEventActionViewmap()
        {
        }

        /// <summary>
        /// A child gets the Top view only when the parent itself is shown as Top. Under any other
        /// parent view, including a null one, the child gets Nothing.
        /// </summary>
        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            if ("Top" == parent.ShapeView)
            {
                return "Top";
            }

            return "Nothing";
        }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.AcceptEventActionShape20(reference, parent);
        }

        /// <summary>
        /// The parent must be the AcceptEventActionShape20 built by createTopShape; any other
        /// parent type makes the cast throw InvalidCastException.
        /// </summary>
        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((AcceptEventActionShape20)parent).addDiagramElement(child);
        }

        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((AcceptEventActionShape20)parent).removeDiagramElement(child);
        }

    }

    /// <summary>
    /// Accept event action node that keeps pins in its own container, shows the partitions the
    /// action belongs to, and highlights their names while it is selected.
    /// </summary>
    public class AcceptEventActionShape20 : LayoutableContainerTopShape
    {
        /// <summary>
        /// Holds the indexes returned by the last highlight call, so that deselection removes
        /// exactly the highlighting that selection added.
        /// </summary>
        private List<int> lastHighlightedLinkIndexList = new List<int>();
        private MultiTextShape mts;
        private LayoutableShapeContainer lsc;

        public AcceptEventActionShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            // The pin container is added as a shape container and registered as a diagram element
            // container before any children arrive. addDiagramElement relies on lsc already being
            // set.
            lsc = new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
            this.addShapeContainer(lsc);
            this.registerDiagramElementContainer(lsc);

            // Centered, word-wrapped text in stereotype style that shows the associated
            // partitions. Its text is filled in by doSpecificUpdate, not here. It is added to the
            // default container ahead of the stereotype and name labels.
            mts = new MultiTextShape();
            mts.Style = StyleFactory.Instance.createStereotypeStyle();
            mts.Alignment = TextShape.CENTER_ALIGNMENT;
            mts.WordWrap = true;
            this.DefaultContainer.add(mts);
            this.DefaultContainer.add(this.StereotypeShape);
            this.DefaultContainer.add(this.NameLabelShape);
        }

        protected override AbstractFigure createFigure()
        {
            return new AcceptEventFigure();
        }

        /// <summary>
        /// Rebuilds the partition text on each specific update, so the label follows changes to the
        /// action's partitions instead of keeping a value fixed at construction.
        /// </summary>
        protected override void doSpecificUpdate()
        {
            mts.Text = ActivityUtils.Diagram.BuildAssociatedPartitionsText(this);
        }

        /// <summary>
        /// Pins are positioned relative to this shape's Location instead of the base offset. For
        /// example, with the shape at (40, 60) an InputPin20 child gets offset (40, 60), while any
        /// other metaclass gets whatever the base class computes.
        /// </summary>
        public override Point getChildOffset(Reference child)
        {
            Point offset = Point.Empty;

            string metaclass = child.getUniqueName().getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                         "InputPin20".Equals(metaclass) ||
                         "ValuePin20".Equals(metaclass))
            {
                offset = this.Location;
            }
            else
            {
                offset = base.getChildOffset(child);
            }

            return offset;
        }

        /// <summary>
        /// Pin metaclasses go straight into lsc and always report success. Every other element is
        /// handed to the base class, and its result is returned.
        /// </summary>
        public override bool addDiagramElement(IDiagramElement diagElem)
        {
            bool result = false;

            string metaclass = diagElem.getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                         "InputPin20".Equals(metaclass) ||
                         "ValuePin20".Equals(metaclass))
            {
                lsc.add(diagElem);
                result = true;
            }
            else
            {
                result = base.addDiagramElement(diagElem);
            }

            return result;
        }

        /// <summary>
        /// For pin metaclasses, removal tries the pin container first. If that returns false, or
        /// the element is not a pin, the base class gets a chance, so an element stored in either
        /// place can still be removed.
        /// </summary>
        public override bool removeDiagramElement(IDiagramElement diagElem)
        {
            bool result = false;

            string metaclass = diagElem.getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                         "InputPin20".Equals(metaclass) ||
                         "ValuePin20".Equals(metaclass))
            {
                result = lsc.remove(diagElem);
            }

            if (result == false)
            {
                result = base.removeDiagramElement(diagElem);
            }

            return result;
        }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }
            set
            {
	            // The old state is read before the base setter runs, so highlighting changes only
	            // on a real transition. Setting true twice does not replace the stored index list,
	            // and setting false twice does not remove the highlighting again.
	            bool wasSelected = this.Selected;
                base.Selected = value;
                if (wasSelected != value)
                {
                    if (value)
                    {
                        // Looks up the partition references linked to this element in the model
                        // and highlights their names on the diagram, keeping the returned indexes
                        // for removal on deselection.
                        lastHighlightedLinkIndexList = ActivityUtils.Diagram.AddPartitionNameHighlighting(ActivityUtils.Model.FindAssociatedPartitionsReferences(this.ElementReference),this.Diagram);
                    }
                    else
                    {
                        ActivityUtils.Diagram.RemovePartitionNameHighlighting(lastHighlightedLinkIndexList, this.Diagram);
                    }
                }
            }

        }

    }

    /// <summary>
    /// Outline of an accept event action: a rectangle whose left side is pushed in to a point 10
    /// units right of the edge at mid height.
    /// </summary>
    public class AcceptEventFigure : Elrevia.Together.DrawingSurface.Shapes.Figure.AbstractFigure
    {
        public override Insets correctInsets(Insets oldInsets, Size size, bool outContainer)
        {
            // Adds 10 to the left inset so that content starts clear of the notch drawn by
            // createPoints. The top, bottom and right insets are passed through unchanged.
            return new Insets(oldInsets.top, oldInsets.left + 10, oldInsets.bottom, oldInsets.right);
        }

        /// <summary>
        /// For bounds at (0, 0) sized 100 by 40, the points are (0, 0), (100, 0), (100, 40), (0,
        /// 40) and (10, 20). When the outline joins back to the first point, that last point turns
        /// the left side into a notch rather than a straight edge.
        /// </summary>
        private static PointF[] createPoints(Rectangle bounds)
        {
            PointF[] points = new PointF[5];
            points[0] = new PointF(bounds.Left, bounds.Top);
            points[1] = new PointF(bounds.Right, bounds.Top);
            points[2] = new PointF(bounds.Right, bounds.Bottom);
            points[3] = new PointF(bounds.Left, bounds.Bottom);
            points[4] = new PointF(bounds.Left + 10, bounds.Top + bounds.Height / 2f);

            return points;
        }

        protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
        {
            pathContainer.addPoints(createPoints(bounds));
        }

        /// <summary>
        /// Returns a fresh figure. The class has no fields, so a new instance carries everything a
        /// copy would.
        /// </summary>
        protected override AbstractFigure cloneFigure()
        {
            return new AcceptEventFigure();
        }
    }

    public class AcceptTimeEventActionViewmap : MutableNodeViewmap
    {
        public AcceptTimeEventActionViewmap()
        {
        }

        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            if ("Top" == parent.ShapeView)
            {
                return "Top";
            }

            return "Nothing";
        }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new AcceptTimeEventActionShape20(reference, parent);
        }

        /// <summary>
        /// Same cast precondition as the accept event viewmap: the parent must be an
        /// AcceptTimeEventActionShape20.
        /// </summary>
        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((AcceptTimeEventActionShape20)parent).addDiagramElement(child);
        }

        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((AcceptTimeEventActionShape20)parent).removeDiagramElement(child);
        }

    }

    /// <summary>
    /// Routes pins and computes their offsets the same way as AcceptEventActionShape20, but has no
    /// partition text label and no selection highlighting.
    /// </summary>
    public class AcceptTimeEventActionShape20 : LayoutableContainerTopShape
    {
        private LayoutableShapeContainer lsc;

        public AcceptTimeEventActionShape20(Reference reference, IDiagramElement parent)
            : base(reference, parent)
        {
            lsc = new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
            this.addShapeContainer(lsc);
            this.registerDiagramElementContainer(lsc);
        }

        protected override AbstractFigure createFigure()
        {
            return new AcceptTimeEventActionFigure();
        }

        public override Point getChildOffset(Reference child)
        {
            Point offset = Point.Empty;

            string metaclass = child.getUniqueName().getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                "InputPin20".Equals(metaclass) ||
                "ValuePin20".Equals(metaclass))
            {
                offset = this.Location;
            }
            else
            {
                offset = base.getChildOffset(child);
            }

            return offset;
        }

        public override bool addDiagramElement(IDiagramElement diagElem)
        {
            bool result = false;

            string metaclass = diagElem.getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                "InputPin20".Equals(metaclass) ||
                "ValuePin20".Equals(metaclass))
            {
                lsc.add(diagElem);
                result = true;
            }
            else
            {
                result = base.addDiagramElement(diagElem);
            }

            return result;
        }

        public override bool removeDiagramElement(IDiagramElement diagElem)
        {
            bool result = false;

            string metaclass = diagElem.getMetaclass();
            if ("OutputPin20".Equals(metaclass) ||
                "InputPin20".Equals(metaclass) ||
                "ValuePin20".Equals(metaclass))
            {
                result = lsc.remove(diagElem);
            }

            if (result == false)
            {
                result = base.removeDiagramElement(diagElem);
            }

            return result;
        }

    }

    public class AcceptTimeEventActionFigure : Elrevia.Together.DrawingSurface.Shapes.Figure.AbstractFigure
    {
        /// <summary>
        /// Points are ordered top-left, top-right, bottom-left, bottom-right, so the edge from
        /// top-right to bottom-left and the closing edge from bottom-right back to top-left cross
        /// at the center, giving an hourglass. For bounds at (0, 0) sized 20 by 30, the points are
        /// (0, 0), (20, 0), (0, 30) and (20, 30).
        /// </summary>
        private static PointF[] createPoints(Rectangle bounds)
        {
            PointF[] points = new PointF[4];
            points[0] = new PointF(bounds.Left, bounds.Top);
            points[1] = new PointF(bounds.Right, bounds.Top);
            points[2] = new PointF(bounds.Left, bounds.Bottom);
            points[3] = new PointF(bounds.Right, bounds.Bottom);

            return points;
        }

        protected override void fillPath(Rectangle bounds, PathContainer pathContainer, IDrawingGraphics g)
        {
            pathContainer.addPoints(createPoints(bounds));
        }

        protected override AbstractFigure cloneFigure()
        {
            return new AcceptTimeEventActionFigure();
        }
    }

    /// <summary>
    /// Viewmap for plain actions. It follows the same view and routing rules as the accept viewmaps
    /// above, with ActionShape20 as the shape it creates and casts to.
    /// </summary>
    public class ActionViewmap : MutableNodeViewmap
    {
        public ActionViewmap()
        {
        }

        public override string getChildShapeView(IDiagramElement parent, Reference reference)
        {
            if ("Top" == parent.ShapeView)
            {
                return "Top";
            }

            return "Nothing";
        }

        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
        {
            return new ActionShape20(reference, parent);
        }

        public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
        {
            // The parent must be an ActionShape20; otherwise the cast throws.
            return ((ActionShape20)parent).addDiagramElement(child);
        }

        public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
        {
            return ((ActionShape20)parent).removeDiagramElement(child);
        }
    }
}
