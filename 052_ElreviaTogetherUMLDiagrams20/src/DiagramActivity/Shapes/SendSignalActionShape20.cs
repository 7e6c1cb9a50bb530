/*
 * Draws a send-signal action with a signal-send figure, a partitions text line, and stereotype and
 * name labels. Output, input and value pins go into their own shape container and are positioned
 * from the action's location. Other children go through the base container. On each update the top
 * text line is rebuilt from the associated partitions. Selection toggles highlighting of those
 * partitions' names and keeps the returned ids for un-highlighting.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Figure;
using System;
using System.Drawing;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;
using Elrevia.Together.DrawingSurface.Shapes;
using System.Collections.Generic;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  public class SendSignalActionShape20 : LayoutableContainerTopShape
  {
    private readonly LayoutableShapeContainer shpContainer = null;

    private readonly MultiTextShape stereotatypes = null;
    private List<int> associatedPartitionIds = new List<int>();
    public SendSignalActionShape20(Reference reference, IDiagramElement parent) : base(reference, parent)
    {      
      // addDiagramElement puts pins into this container; it is added and registered here so that
      // pin diagram elements can live in it.
      this.shpContainer = new SimpleLayoutableShapeContainer(this, null,
                          true, true, true, true);
      base.addShapeContainer(this.shpContainer);
      this.registerDiagramElementContainer(this.shpContainer);

      this.stereotatypes = new MultiTextShape();

      this.stereotatypes.Style = StyleFactory.Instance.createStereotypeStyle();
      this.stereotatypes.Alignment = TextShape.CENTER_ALIGNMENT;
      this.stereotatypes.WordWrap = true;

      this.DefaultContainer.add(this.stereotatypes);
      this.DefaultContainer.add(this.StereotypeShape);
      this.DefaultContainer.add(this.NameLabelShape);

    }
    
    /// <summary>
    /// It creates and returns a signal send figure
    /// </summary>
    /// <returns>A SignalSendFigure</returns>
    protected override AbstractFigure createFigure()
    {
      return new SignalSendFigure();
    }

    protected override void doSpecificUpdate()
    {
      ((MultiTextShape)this.stereotatypes).Text = ActivityUtils.Diagram.BuildAssociatedPartitionsText(this);
    }

    public override Point getChildOffset(Reference child)
    {
      Point result = Point.Empty;

      String metaclass = child.getUniqueName().getMetaclass();

      // Pin children are placed relative to the action's own location; children of other
      // metaclasses use the base offset.
      if (metaclass == "OutputPin20" || metaclass == "InputPin20" ||
          metaclass == "ValuePin20")
      {
        result = this.Location;
      }
      else
      {
        result = base.getChildOffset(child);
      }

      return result;
    }

    public override bool addDiagramElement(IDiagramElement diagElem)
    {
      bool result = false;

      String metaclass = diagElem.getMetaclass();

      // A pin always goes into the pin container and reports success.
      if(metaclass == "OutputPin20" || metaclass == "InputPin20" ||
          metaclass == "ValuePin20")
      {
            shpContainer.add(diagElem);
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

      String metaclass = diagElem.getMetaclass();

      if (metaclass == "OutputPin20" || metaclass == "InputPin20" ||
          metaclass == "ValuePin20")
      {
         result = shpContainer.remove(diagElem);
      }

      // Non-pins, and pins not found in the pin container, are then tried against the base
      // container.
      if(!result)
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
        bool preSelected = this.Selected;
        base.Selected = value;

        // Runs only on a real change of state, so setting the same value again neither highlights
        // again nor loses the stored ids.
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
            // Uses the ids stored when the shape was selected, not a fresh lookup.
            ActivityUtils.Diagram.RemovePartitionNameHighlighting(this.associatedPartitionIds, this.Diagram);
          }
        }
      }
    }
  }
}
