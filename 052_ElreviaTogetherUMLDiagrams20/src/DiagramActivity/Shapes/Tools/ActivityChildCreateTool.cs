/*
 * Extends node creation in activity diagrams so the user can pick which partitions the new element
 * will belong to. While the pointer is over an activity or a partition, destination highlighting
 * is done against the activity. Arrow keys or Space cycle the highlighted destination. When the
 * tool deactivates, the highlighted partition ids are saved and passed on as the
 * "partition_references_ids" context parameter.
 */
using System.Windows.Forms;
using System.Collections;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;
using System.Collections.Generic;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools
{
  /// <summary>
  /// The tool to create a child element in an activity diagram
  /// </summary>
  internal class ActivityChildCreateTool : BaseCreateNodeTool
  {
    #region Fields
    private ActivityHighlightUtil highlightUtil = null;

    /// <summary>
    /// Null until deactivate stores the highlighted ids, so addContextParameters passes null if it
    /// runs before then.
    /// </summary>
    private IList partitionsList;
    #endregion Fields

    #region Actions
    public override void setData(params object[] data)
    {
      base.setData(data);
      this.highlightUtil = new ActivityHighlightUtil((IDiagramView)this.DrawingView);
      // The highlighter is initialised with no elements.
      this.highlightUtil.init(null);
    }

    /// <summary>
    /// Hanldes the KeyDown event
    /// </summary>
    /// <param name="evt">KeyEventArgs</param>
    public override void KeyDown(KeyEventArgs evt)
    {
      // Right, Up and Space move to the next destination, Left and Down move back, and other keys
      // do nothing.
      if (evt.KeyCode == Keys.Right || evt.KeyCode == Keys.Up || evt.KeyCode == Keys.Space)
      {
          this.highlightUtil.highlightNextDestination(true);
      }
      else if (evt.KeyCode == Keys.Left || evt.KeyCode == Keys.Down)
      {
          this.highlightUtil.highlightNextDestination(false);
      }
    }

    /// <summary>
    /// To be called when the tool is completed
    /// </summary>
    public override void deactivate()
    {
      base.deactivate();
        // The ids are read before removeHighlighting runs.
        this.partitionsList = this.highlightUtil.getHighlightedIds();

      this.highlightUtil.removeHighlighting(true);
    }

    protected override void highlightOnParentFound(int x, int y)
    {
      // With no parent the highlighter is still called with null, and then the base highlighting
      // runs.
      if (this.FutureParent == null)
      {
          this.highlightUtil.highlightOnParentFound(x, y, this.FutureParent);
          base.highlightOnParentFound(x, y);
          return;
      }

      if (this.FutureParent.getRegistrationClass() == "Activity20")
      {
        this.DrawingView.Cursor = Cursors.Cross;
          this.highlightUtil.highlightOnParentFound(x, y, this.FutureParent);
          return;
      }

      if (this.FutureParent.getRegistrationClass() == "ActivityPartition")
      {
        // Over a partition, highlighting uses the diagram element of the activity that owns the
        // partition, found by that activity's id.
        Reference partitionActivity = ActivityUtils.Model.GetParentActivityReference(this.FutureParent.ElementReference);
        IDiagramElement diagramActivity = this.Diagram.
            getDiagramElement(partitionActivity.getUniqueName().getID());
        this.DrawingView.Cursor = Cursors.Cross;
        this.highlightUtil.highlightOnParentFound(x, y, diagramActivity);
        return;
      }

      base.highlightOnParentFound(x, y);
    }

    protected override void addContextParameters(Hashtable htData)
    {
      htData["partition_references_ids"] = this.partitionsList;
    }

    #endregion Actions
  }
}
