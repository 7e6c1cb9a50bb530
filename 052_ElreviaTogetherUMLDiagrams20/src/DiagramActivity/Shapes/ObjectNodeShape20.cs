/*
 * Draws an object node as a compartment container with a partitions text line, the stereotype and
 * name labels, and a slots compartment. On each update the top text line is rebuilt from the
 * partitions the node is associated with. Selecting the node highlights those partitions' names on
 * the diagram until it is deselected. The ids returned by the highlighting are kept, so the same
 * partitions can be un-highlighted later.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;

using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  /// <summary>
  /// The shape ObjectNode
  /// </summary>
  public class ObjectNodeShape20 : CompartmentContainerTopShape
  {
    /// <summary>
    /// Top text line, filled in doSpecificUpdate with the associated partitions text.
    /// </summary>
    private readonly MultiTextShape stereotatypes = null;

    private readonly CompartmentShape slotsShape = null;

    /// <summary>
    /// Ids returned by AddPartitionNameHighlighting on the last selection, read again when the node
    /// is deselected.
    /// </summary>
    private List<int> associatedPartitionIds = new List<int>();

    public ObjectNodeShape20(Reference reference, IDiagramElement parent)
      : base(reference, parent)
    {
      NameLabelShape.Style = new ISNameLabelStyle();

      this.slotsShape = new CompartmentShape(this, "Slot20");
      this.slotsShape.LabelShape.Text =
        ResourcesAccess.ResManager.CallerResourceProvider().GetString("InstanceSpecificationShape20.Slots");

      // The slots compartment starts hidden; AutoVisible is true, so its later visibility is left
      // to the base compartment logic.
      this.slotsShape.Visible = false;

      this.slotsShape.AutoVisible = true;

      this.stereotatypes = new MultiTextShape();

      this.stereotatypes.Style = StyleFactory.Instance.createStereotypeStyle();
      this.stereotatypes.Alignment = TextShape.CENTER_ALIGNMENT;
      this.stereotatypes.WordWrap = true;

      // The order of these add calls is the order the parts take in the default container.
      this.DefaultContainer.add(this.stereotatypes);
      this.DefaultContainer.add(this.StereotypeShape);
      this.DefaultContainer.add(this.NameLabelShape);

      this.DefaultContainer.add(this.slotsShape);

      this.registerCompartment(this.slotsShape, "Slot20");
    }

    protected override void doSpecificUpdate()
    {
      ((MultiTextShape)this.stereotatypes).Text = ActivityUtils.Diagram.BuildAssociatedPartitionsText(this);
    }

    public override bool Selected
    {
      get
      {
        return base.Selected;
      }

      set
      {
        // Work is done only on a real change of state, so setting the same value twice neither
        // highlights again nor drops the stored ids.
        bool preSelected = this.Selected;
        base.Selected = value;

        if (preSelected != value)
        {
          if (value)
          {
            this.associatedPartitionIds = ActivityUtils.Diagram.
                AddPartitionNameHighlighting(ActivityUtils.Model.FindAssociatedPartitionsReferences(
                this.ElementReference), this.Diagram);
          }
          else
          {
            ActivityUtils.Diagram.RemovePartitionNameHighlighting(this.associatedPartitionIds, this.Diagram);
          }
        }
      }
    }


    class ISNameLabelStyle : DynamicShapeStyle
          {
              /// <summary>
              /// One table is shared by all instances, and getInitialState returns it as is, not a
              /// copy.
              /// </summary>
              static Hashtable template;

              static ISNameLabelStyle()
              {
            template = new Hashtable(6, 1.0f);
            template[ShapeStyleProperties.BackColor] = Color.Transparent;
            template[ShapeStyleProperties.FontStyleBold] = true;
            template[ShapeStyleProperties.FontStyleUnderline] = true;
            template[ShapeStyleProperties.DrawShadow] = false;
            template[ShapeStyleProperties.DrawBorder] = false;
          }

              protected override Hashtable getInitialState()
              {
            return template;
              }
          }
  }
}
