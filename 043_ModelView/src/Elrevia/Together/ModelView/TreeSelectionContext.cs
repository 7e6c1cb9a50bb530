/*
 * A selection context that is also its own selection. It holds the ids of the elements picked in
 * the model tree. SelectElements replaces the stored ids, and each read of SelectedElementIds
 * wraps them in a new IdCollection.
 */
namespace Elrevia.Together.ModelView
{
  using System.Collections;

  // Public Interface API Usings

  using Elrevia.Together.OpenAPI3.Selection;
  using Elrevia.Together.OpenAPI3.Model.Enums;

  internal class TreeSelectionContext : OpenAPI3.Selection.AbstractSelectionContext, ISelection
  {
    /// <summary>
    /// Starts empty and is replaced as a whole by SelectElements, never edited in place.
    /// </summary>
    IIdCollection selectedElementIds = new IdCollection(new ArrayList());
 
    //
    // Constructors
    //
    internal TreeSelectionContext()
    {
    }

    //
    // Public inherited from Elrevia.Together.OpenAPI3.Selection.ISelectionContext
    //

    public override ISelection Selection
    {
      get
      {
        // The context itself acts as the selection.
        return this;
      }
    }

    //
    // Public inherited from Elrevia.Together.OpenAPI3.Selection.ISelection
    //

    public override void EnableSelection()
    { 
    }

    public override void DisableSelection()
    {
    }

    public IIdCollection SelectedElementIds
    {
      get
      {
        // Each read wraps the stored ids in a new IdCollection.
        return new IdCollection(selectedElementIds);
      }
    }

    internal void SelectElements(IIdCollection selectedElementIds)
    {
      // Only stores the ids and raises no SelectionChanged event.
      this.selectedElementIds = new IdCollection(selectedElementIds);
    }
  }
}
