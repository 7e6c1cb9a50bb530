/*
 * Draws a component node as a container shape. Stereotype, name, a collapsible explanation area
 * and the content area are stacked in the default container, and an extra inner container holds
 * Port20 children. Ports are routed to that inner container on add and remove, and their offset is
 * the component's own location instead of the base offset. Each update shows the explanation area
 * only for a non-empty $explanation, and selecting the shape also selects that area.
 */
using System.Drawing;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
using Elrevia.Together.DrawingSurface.ShapeLayout;
using IShapeInplace = Elrevia.Together.Diagram.Basics.Diagram.IShapeInplace;


namespace Elrevia.Together.UMLDiagrams20.DiagramComponent.Shapes
{
  public class ComponentShape20 : LayoutableContainerTopShape
  {
    /// <summary>
    /// Text shape inside the explanation area; updateExplanation does not clear its text when the
    /// area is hidden.
    /// </summary>
    private MultiTextShape _inplaceShape;
    private ExpandableShape _explanationShape;
    /// <summary>
    /// Inner container registered for diagram elements; addDiagramElement places ports here.
    /// </summary>
    private LayoutableShapeContainer _contentContainer;
    private IShapeInplace _explanationShapeInplace;

    public ComponentShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
    {
      MinimumSize = new Size(40, 40);

      //create inner container for subcomponents
      _contentContainer = new SimpleLayoutableShapeContainer(this, null, true, true, true, true);
      addShapeContainer(_contentContainer);
      registerDiagramElementContainer(_contentContainer);

      _inplaceShape = new MultiTextShape();
      _inplaceShape.Style = StyleFactory.Instance.createMultiTextStyle();
      _explanationShape = new ExpandableShape(true, true);
      _explanationShape.AutoExpand = false;
      // Stays hidden until updateExplanation finds a non-empty value.
      _explanationShape.Visible = false;
      _explanationShape.LabelShape.Style = StyleFactory.Instance.createExplanationStyle();
      _explanationShape.LabelShape.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ComponentShape.Explanation");
      _explanationShape.ContentContainer.add(_inplaceShape);

      DefaultContainer.add(StereotypeShape);
      DefaultContainer.add(NameLabelShape);
      DefaultContainer.add(_explanationShape);
      // Of the four entries, only the content shape gets the USEEXTRASPACE constraint.
      DefaultContainer.add(ContentShape, new Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout.Constraints(Elrevia.Together.DrawingSurface.ShapeLayout.StackLayout.Constraints.USEEXTRASPACE));
      // In-place editor for $explanation as a text area; getShapeInplace returns it for points on
      // the explanation area.
      _explanationShapeInplace = new Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace.PropertyShapeInplace(this, _explanationShape, "TextArea", "$explanation");
    }

    protected override AbstractFigure createFigure()
    {
      return new ComponentFigure();
    }

    public override IShapeInplace getShapeInplace(Point p)
    {
      IShapeInplace inplace = base.getShapeInplace(p);
      // Editors from the base take precedence. The explanation editor is used only when none
      // matched and the explanation area contains the point, with a tolerance argument of 8.
      if(inplace == null && _explanationShape.containsPoint(p.X, p.Y, 8))
      {
        inplace = _explanationShapeInplace;
      }
      return inplace;
    }

    public override Point getChildOffset(Reference child)
    {
      string metaclass = child.getUniqueName().getMetaclass();
      // Ports use the component's location as their offset; for example, a component at (100, 50)
      // gives each port the offset (100, 50).
      if ("Port20".Equals(metaclass))
      {
        return this.Location;
      }
      return base.getChildOffset(child);
    }

    public override bool addDiagramElement(Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagElem)
    {
      // Ports go to the inner container and report success without calling the base method.
      if ("Port20".Equals(diagElem.getMetaclass()))
      {
        _contentContainer.add(diagElem);
        return true;
      }
      return base.addDiagramElement(diagElem);
    }

    public override bool removeDiagramElement(IDiagramElement diagElem)
    {
      bool removed = false;
      if ("Port20".Equals(diagElem.getMetaclass()))
      {
        removed = _contentContainer.remove(diagElem);
      }
      // Falls back to the base when the element is not a port or the inner container did not
      // remove it.
      if (!removed)
      {
        removed = base.removeDiagramElement(diagElem);
      }
      return removed;
    }

    /// <summary>
    /// Updates all specific properties of this shape.
    /// </summary>
    protected override void doSpecificUpdate()
    {
      updateExplanation();
    }

    /// <summary>
    /// Updates the explanation shape.
    /// </summary>
    private void updateExplanation()
    {
      string explanation = ElementEntity.getPropertyValue("$explanation");
      // Null and empty values both hide the area.
      if (explanation != null && explanation.Length != 0)
      {
        _explanationShape.Visible = true;
        _inplaceShape.Text = explanation;
      }
      else
      {
        _explanationShape.Visible = false;
      }
    }

    public override System.Collections.Specialized.StringCollection getLabelCollection()
    {
      System.Collections.Specialized.StringCollection labelCollection = base.getLabelCollection();
      // Adds the explanation text even while the explanation area is hidden.
      labelCollection.Add(_inplaceShape.Text);
      return labelCollection;
    }

    #region Overrides for IShape

    public override bool Selected
    {
      get
      {
        return base.Selected;
      }
      set
      {
        base.Selected = (value);
        // Keeps the explanation area's selection in step with the shape's.
        _explanationShape.Selected = value;
      }
    }
    #endregion
  }
}
