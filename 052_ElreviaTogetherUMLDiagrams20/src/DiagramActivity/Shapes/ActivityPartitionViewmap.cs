/*
 * Builds and manages the diagram shapes for activity partitions. getChildShapeView gives a child
 * the "Top" view only under a "Top" parent. createTopShape makes a PartitionShape20 unless the
 * reference carries the "$annotation_view" property. Adding or removing a child is handed to the
 * parent partition shape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
  public class ActivityPartitionViewmap : MutableNodeViewmap
  {
    public ActivityPartitionViewmap() : base()
    {
    }



    #region DiagramElementFactory

    /// <summary>
    /// Any parent view other than "Top", null included, yields "Nothing".
    /// </summary>
    public override string getChildShapeView(IDiagramElement parent, Reference reference)
    {
      
      string result = "Nothing";
      if ("Top" == parent.ShapeView)
        result = "Top";

      return result;
    }

    protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent)
    {
      IDiagramElement result = null;
      Reference partitionParent = ActivityUtils.Model.GetParentActivityReference(reference);
          // When "$annotation_view" is present no shape is made and null is returned.
          bool showPartition = !reference.hasProperty("$annotation_view");
          if (showPartition)
          {
              result = new PartitionShape20(reference, parent);
          }

      return result;
    }


    /// <summary>
    /// The parent must be a PartitionShape20, otherwise the cast throws InvalidCastException; the
    /// same holds for removeChildElement.
    /// </summary>
    public override bool addChildElement(IDiagramElement parent, IDiagramElement child)
    {
      return ((PartitionShape20)parent).addDiagramElement(child);
    }


    public override bool removeChildElement(IDiagramElement parent, IDiagramElement child)
    {
      return ((PartitionShape20)parent).removeDiagramElement(child);
    }

    #endregion DiagramElementFactory

  }
}
