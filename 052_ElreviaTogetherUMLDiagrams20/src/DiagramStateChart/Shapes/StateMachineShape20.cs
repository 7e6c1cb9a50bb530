/*
 * Draws a state machine as a rounded rectangle whose body stacks the stereotype, the name label, a
 * separator line and a slider stack of regions that takes extra space. Child diagram elements are
 * routed by metaclass. Region20 goes into the slider stack, entry and exit PseudoState20 nodes and
 * TransitionLink20 links go into their own layoutable containers, and other metaclasses go to the
 * base class. getChildOffset reports matching origins for those children, and doSpecificUpdate
 * re-sorts the regions by position.
 */
using System;
using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using static Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout;
using Elrevia.Together.DrawingSurface.Util;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes{
  /// <summary>
  /// Code implementation of the "StateMachine" shape view
  /// </summary>
  public class StateMachineShape20 : CompartmentContainerTopShape {

    /// <summary>
    /// Region container
    /// </summary>
    private SliderStackContainerShape regionContainer;

    /// <summary>
    /// Holds entry and exit point pseudostates, which addDiagramElement places here instead of in
    /// the regions.
    /// </summary>
    private LayoutableShapeContainer pseudostateContainer;

    /// <summary>
    /// Holds TransitionLink20 elements added directly to the state machine.
    /// </summary>
    private LayoutableShapeContainer transitionContainer;

    /// <summary>
    /// Sits in the stack between the name label and the region stack.
    /// </summary>
    private LineSeparatorShape separatorShape;

    public StateMachineShape20(Reference reference, IDiagramElement parent) : base(reference,parent) {

      separatorShape = new LineSeparatorShape();
      // Preferred size is 300 wide by 150 high.
      this.PreferredSize = new Size(300, 150);
      regionContainer = new SliderStackContainerShape(true, true, true);
      // Each slider the region stack creates is given the Resize_Element type.
      regionContainer.SliderCreated += delegate(SliderHandle slider) {
        slider.Type = "Resize_Element";
      };
      // When the split between two neighbouring shapes moves, both get UserSize set to true.
      regionContainer.SplitedChanged += delegate(INodeShape shape1, INodeShape shape2) {
        ((IDiagramElement)shape1).UserSize = true;
        ((IDiagramElement)shape2).UserSize = true;
      };

      // Regions are added to the stack's DefaultContainer, so that inner container is the one
      // registered, not the stack itself.
      registerDiagramElementContainer(regionContainer.DefaultContainer);

      // The pseudostate and transition containers are added to the shape and registered as element
      // containers, but they are not part of the DefaultContainer stack.
      pseudostateContainer = new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
      this.addShapeContainer(pseudostateContainer);
      this.registerDiagramElementContainer(pseudostateContainer);

      transitionContainer = new SimpleLayoutableShapeContainer(this, null, false, true, false, true);
      this.addShapeContainer(transitionContainer);
      this.registerDiagramElementContainer(transitionContainer);

      // The add order fixes the stack order: stereotype, name, separator, regions; only the region
      // stack carries USEEXTRASPACE, so it alone takes leftover space.
      this.DefaultContainer.add(this.StereotypeShape);
      this.DefaultContainer.add(this.NameLabelShape);

      this.DefaultContainer.add(separatorShape);
      this.DefaultContainer.add(regionContainer, new Constraints(DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));
    }

    protected override AbstractFigure createFigure() {
      return new RoundRectFigure();
    }

    /// <summary>
    /// Regions are offset by the region stack's location, and entry or exit points by this shape's
    /// own location; other children use the base offset. For example, a PseudoState20 whose @$kind
    /// is choice falls through to the base.
    /// </summary>
    public override Point getChildOffset(Reference child) {
      string metaclassName = child.getUniqueName().getMetaclass();

      if ("Region20".Equals(metaclassName)) {
        return regionContainer.Location;
      } 
    
      if ("PseudoState20".Equals(metaclassName)) {
        // The cast requires the child's entity to be a PropertyMap; any other entity type throws
        // InvalidCastException.
        String kind = ((PropertyMap)child.getEntity()).getPropertyValue("@$kind");
        if ("entryPoint".Equals(kind) || "exitPoint".Equals(kind)) {
          return this.Location;
        }
      }
      return base.getChildOffset(child);
    }

    /// <summary>
    /// Returns whether the element was placed. A PseudoState20 whose @$kind is neither entryPoint
    /// nor exitPoint returns false and is not passed to the base.
    /// </summary>
    public override bool addDiagramElement(IDiagramElement diagel) {
      bool added = false;
      string metaclassName = diagel.getMetaclass();

      switch (metaclassName) {
        case "Region20":
          regionContainer.DefaultContainer.add(diagel, new Constraints(DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));
          added = true;
          break;
        case "PseudoState20":
          String kind = ((PropertyMap)diagel.ElementEntity).getPropertyValue("@$kind");
          if ("entryPoint".Equals(kind) || "exitPoint".Equals(kind)) {
            pseudostateContainer.add(diagel);
            added = true;
          }
          break;
        case "TransitionLink20":
          transitionContainer.add(diagel);
          added = true;
          break;

        default:
          added = base.addDiagramElement(diagel);
          break;
      }
      return added;
    }

    /// <summary>
    /// Tries the container for the metaclass first, without checking @$kind, and falls back to the
    /// base when that container did not remove the element or the metaclass is not listed.
    /// </summary>
    public override bool removeDiagramElement(IDiagramElement diagel) {
      bool removed = false;
      string metaclassName = diagel.getMetaclass();

      switch (metaclassName) {
        case "Region20":
          removed = regionContainer.DefaultContainer.remove(diagel);
          break;
        case "PseudoState20":
          removed = pseudostateContainer.remove(diagel);
          break;
        case "TransitionLink20":
          removed = transitionContainer.remove(diagel);
          break;
      }
      if (!removed)
        removed = base.removeDiagramElement(diagel);

      return removed;
    }

    protected override void doSpecificUpdate() {
      // Reorders regions with ShapeYXPositionComparer so that their stack order follows their
      // positions.
      regionContainer.DefaultContainer.sort(ShapeYXPositionComparer.Instance);
    }

    /// <summary>
    /// Gets or sets the selection flag for this shape. When a shape is selected the drawing
    /// surface will show selection handles for it.
    /// </summary>
    public override bool Selected{
      get{
        return base.Selected;
      }
      set{
        base.Selected = value;
      }
    }
  }
}
