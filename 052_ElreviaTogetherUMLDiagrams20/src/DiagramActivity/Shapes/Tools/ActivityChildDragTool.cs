/*
 * Extends node dragging in activity diagrams so that moved, copied or cut-and-pasted elements are
 * relinked to the partitions the user highlights. The highlighter is built from the dragged
 * elements, and arrow keys or Space cycle the highlighted destination. deactivate saves the
 * highlighted partition ids. After each move or paste, every dragged element's partition links are
 * made to match that saved list. The affected parents then have their property cache cleared and
 * are flagged to rebuild their shapes.
 */
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;

using Elrevia.Together.DrawingSurface;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using System.Collections.Generic;

using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools
{
  /// <summary>
  /// A tool to drag the children of an activity and update
  /// the partitions they are linked to.
  /// </summary>
  public class ActivityChildDragTool : NodeDragTool
  {
    #region Fields
    private ActivityHighlightUtil highlightUtil = null;

    /// <summary>
    /// Partition ids captured in deactivate; changeLinks reads this field, so it must be set before
    /// a move or paste is applied.
    /// </summary>
    private IList partitionListReferences;
    #endregion Fields

    #region Actions

    public override void setData(params object[] data)
    {
      base.setData(data);
      this.highlightUtil = new ActivityHighlightUtil((IDiagramView)this.DrawingView);
      this.highlightUtil.init(this.Elements);
    }

    /// <summary>
    /// Hanldes the KeyDown event
    /// </summary>
    /// <param name="evt">KeyEventArgs</param>
    public override void KeyDown(KeyEventArgs evt)
    {
      if (evt.KeyCode == Keys.Right || evt.KeyCode == Keys.Up || evt.KeyCode == Keys.Space)
      {
        this.highlightUtil.highlightNextDestination(true);
      }
      else if (evt.KeyCode == Keys.Left || evt.KeyCode == Keys.Down)
      {
        this.highlightUtil.highlightNextDestination(false);
      }

      // Outlines are redrawn after any key, whether or not the destination changed.
      this.drawOutlines(Point.Empty);
    }

    /// <summary>
    /// To be called when the tool is completed
    /// </summary>
    public override void deactivate()
    {
      base.deactivate();
      this.partitionListReferences = this.highlightUtil.getHighlightedIds() ;

      this.highlightUtil.removeHighlighting(true);
    }

    protected override void highlightOnCurrentParentFound(int x, int y)
    {
      // Only an Activity20 parent gets the cross cursor and partition highlighting; other parents
      // use the base behaviour.
      if (this.CurrentParent.getRegistrationClass() == "Activity20")
      {
        this.doHighlightOnParentFound(x, y, this.CurrentParent);
      }
      else
      {
        base.highlightOnCurrentParentFound(x, y);
      }
    }

    protected override void moveElements(object[] data)
    {
      base.moveElements(data);
      // A move changes only the current parent, so only that parent is rebuilt.
      IDiagramElement[] changed = new IDiagramElement[1] { this.CurrentParent };
      this.doChangePartitions(changed);
    }

    protected override void highlightOnFutureParentFound(int x, int y)
    {
      if (this.FutureParent == null)
      {
        this.highlightUtil.highlightOnParentFound(x, y, this.FutureParent);
        base.highlightOnFutureParentFound(x, y);
        return;
      }

      if (this.FutureParent.getRegistrationClass() == "Activity20")
      {
        this.doHighlightOnParentFound(x, y, this.FutureParent);
      }
      else
      {
        base.highlightOnFutureParentFound(x, y);
      }
    }

    protected override void copyAndPasteElements(object[] data)
    {
      base.copyAndPasteElements(data);
      // A copy leaves the source untouched, so only the future parent is rebuilt.
      IDiagramElement[] changed = new IDiagramElement[1] { this.FutureParent };
      this.doChangePartitions(changed);
    }

    protected override void cutAndPasteElements(object[] data)
    {
      base.cutAndPasteElements(data);
      // A cut changes both the source parent and the destination parent, so both are rebuilt.
      IDiagramElement[] changed = new IDiagramElement[2] { this.CurrentParent, this.FutureParent };
      this.doChangePartitions(changed);
    }

    private void doHighlightOnParentFound(int x, int y, IDiagramElement parent)
    {
      this.DrawingView.Cursor = Cursors.Cross;
      this.highlightUtil.highlightOnParentFound(x, y, parent);
    }

    private void doChangePartitions(params IDiagramElement[] changedDiagramElements)
    {
      // Each dragged element is relinked first, and the parents are refreshed afterwards.
      foreach (IDiagramNode diagramElement in this.Elements)
      {
        this.changeLinks(diagramElement.ElementReference);
      }

      foreach (IDiagramElement diagramElement in changedDiagramElements)
      {
          PropertyCache cache = ((PropertyCache)diagramElement.ElementReference);
        // Each parent's cache is cleared before "$rebuild_shape" is set on its element.
        cache.ClearPropertyCache(null, true);
        ((Element)diagramElement.ElementReference).setObjectPropertyValue("$rebuild_shape", true);
      }
    }

    /// <summary>
    /// Makes the element's partition links match partitionListReferences and returns whether any
    /// link was added or deleted. Example: an element linked to partitions 5 and 8, with 8 and 9
    /// highlighted, loses its link to 5, keeps 8 and gains a link to 9, and true is returned. When
    /// the two sets are identical it returns false.
    /// </summary>
    private bool changeLinks(Reference reference)
    {
      bool changed = false;
      ArrayList unchanged = new ArrayList();

      // remove links from partitions that are not selected
      Reference[] fromPartitions = ActivityUtils.Model.FindAssociatedPartitionsReferences(reference);

      foreach (Reference partitionReference in fromPartitions)
      {
          // search in partition lists
          int id = partitionReference.getUniqueName().getID();
          // Partitions that are still highlighted are remembered so the second loop does not link
          // them again.
          if (this.partitionListReferences.Contains(id))
          {
              unchanged.Add(id);
              continue;
          }
        Entity entityLink = ActivityUtils.Model.GetLinkFromPartitionToElement(partitionReference.getEntity(), reference.getEntity());
        entityLink.delete();

        changed = true;
      }

      // add links to partitions that are not there
      foreach (int partitionId in this.partitionListReferences)
      {
          // Only highlighted partitions that are not already linked get a new link, found through
          // the model by id.
          if (!unchanged.Contains(partitionId))
          {
              Entity partitionEntity =
                    ((Reference)ModelAccess.getInstance().findElement(partitionId)).getEntity();
              ActivityUtils.Model.LinkPartitionToElement(
                  partitionEntity, reference.getEntity());
              changed = true;
          }
      }

      return changed;
    }

    #endregion Actions
  }
}
