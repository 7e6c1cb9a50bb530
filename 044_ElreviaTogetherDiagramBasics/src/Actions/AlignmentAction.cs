/*
 * Aligns the selected shapes of a diagram, with each subclass fixing the alignment code. Apply
 * takes the selection view and the drawing of the same diagram and runs execute through the
 * drawing as a batch. It passes the first selected element only when that element is a node, along
 * with the filtered selection and the code. execute unpacks these in that order and calls
 * ShapeAlignUtil.alignShapes.
 */
using System.Collections;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Actions
{
  internal abstract class AlignmentAction : AbstractAction
  {
    /// <summary>
    /// Passed as the first argument of the drawing's execute call for the batch.
    /// </summary>
    private const int ALIGN_SHAPES = 3;

    private int alignType;
    public AlignmentAction(AbstractAction.ActionInitializer initializer, int alignType)
      : base(initializer)
    {
      this.alignType = alignType;
    }

    public override bool Apply(IActionContext objContext)
    {
      IDiagramSelection drawing = DiagramManagerAccess.Manager.getDiagram(objContext.Diagram) as IDiagramSelection;
      IDiagramDrawing doing = DiagramDrawingManagerAccess.Manager.getDiagram(objContext.Diagram);
      // The argument order here must match the p[0], p[1], p[2] unpacking in execute.
      doing.execute(AlignmentAction.ALIGN_SHAPES, new DiagramBatch(execute), drawing.FirstSelectedElement is IDiagramNode ? drawing.FirstSelectedElement : null, AlignmentAction.filterDiagramElements(drawing.SelectedDiagramElements), alignType);
      return true;
    }
    private void execute(params object[] p)
    {
      IDiagramElement firstSelectedDiagramElement = p[0] != null ? p[0] as IDiagramElement : null;
      System.Collections.ICollection selectedDiagramElements = p[1] as ICollection;
      int alignType = (int)p[2];
      ShapeAlignUtil.alignShapes(firstSelectedDiagramElement, selectedDiagramElements, alignType);
    }

    public override bool IsApplicable(IActionContext context)
    {
      bool isApplicable = false;
      if (base.IsApplicable(context))
        isApplicable = context.SubjectCount > 1;
      return isApplicable;
    }

    public override bool CanProcessSeveralSubjects
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Keeps only nodes inside a parent node that is itself top-level, or whose container marks the
    /// element as laid out externally; nodes whose parent is not a node are dropped.
    /// </summary>
    private static System.Collections.ICollection filterDiagramElements(System.Collections.ICollection objElementCollections)
    {
      System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
      foreach (IDiagramElement objElement in objElementCollections)
      {
        if (objElement is IDiagramNode)
        {
          IDiagramNode objParent = objElement.Parent as IDiagramNode;
          if (objParent != null)
          {
            if (objParent.Parent == null || objParent.ElementContainer.getDiagramElementContainer(objElement).LayoutableExternally)
              arrayList.Add(objElement);
          }
        }
      }
      return arrayList;
    }
  }
}
