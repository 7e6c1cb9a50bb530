/*
 * Removes the subselected bend points from a link drawn on the current diagram. IsApplicable finds
 * the drawn link for a link-category subject and requires at least one subselected point. Apply
 * looks up the same link again, rebuilds its point list and hands it to setPoints.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  /// <summary>
  /// Action for deleting the subselected points of a connector.
  /// </summary>
  public class DeleteLinkPointAction : BaseDiagramAction
  {
    /// <summary>
    /// 
    /// </summary>
    public DeleteLinkPointAction(ActionInitializer initializer)
      : base(initializer)
    {
    }

    #region IAction
    public override bool IsApplicable(IActionContext context)
    {
      bool applicable = false;

      if (base.IsApplicable(context) && context.SubjectCount > 0)
      {
        Element subject = context.Subject;
        if (subject.getMetaInfo().TheMetaCategory == "Category_Link")
        {
          ReferenceCollection collection = context.Diagram;
          IDiagramDrawing diagramElement = Elrevia.Together.Diagram.Basics.Diagram.DiagramDrawingManagerAccess.Manager.getDiagram(collection);
          // The cast assumes that the drawn element for a link-category subject implements
          // IDiagramLink.
          IDiagramLink link = (IDiagramLink)diagramElement.getDiagramElement(subject.getUniqueName().getID());
          applicable = link.SubSelectedPointIndices.Count > 0;
        }
      }
      return applicable;
    }

    public override bool CanApply(IActionContext context)
    {
      // Always true, because the checks are made in IsApplicable.
      bool canApply = true;
      return canApply;
    }

    public override bool Apply(IActionContext context)
    {
      Element subject = context.Subject;
      ReferenceCollection collection = context.Diagram;
      IDiagramDrawing diagramElement = Elrevia.Together.Diagram.Basics.Diagram.DiagramDrawingManagerAccess.Manager.getDiagram(collection);
      IDiagramLink link = (IDiagramLink)diagramElement.getDiagramElement(subject.getUniqueName().getID());
      ArrayList pointsToDelete = new ArrayList(link.SubSelectedPointIndices);
      
      ArrayList pointsToSet = new ArrayList();
      pointsToSet.Add(link.LinkShape.getPointAt(0));
      // The first and last points are always kept. Of the inner points, only those whose index is
      // not subselected survive. For five points 0 to 4 with 1 and 3 subselected, the new shape
      // has points 0, 2 and 4.
      for (int i = 1; i < link.LinkShape.PointCount - 1; i++)
      {
        if (!pointsToDelete.Contains(i))
        {
          pointsToSet.Add(link.LinkShape.getPointAt(i));
        }
      }
      pointsToSet.Add(link.LinkShape.getPointAt(link.LinkShape.PointCount - 1));
      link.LinkShape.setPoints(pointsToSet);

      return true;
    }
    #endregion
  }
}
