/*
 * Links a DiagramView to the Diagram it shows and keeps the selection context in step with
 * selected element ids.
 */
using System.Collections;
using Elrevia.Together.Core.Selection;
using Elrevia.Together.DiagramBasics.Shape;

namespace Elrevia.Together.DiagramCore
{
    /// <summary>
    /// Summary description for DiagramControl.
    /// </summary>
    public class DiagramControl
    {
        public DiagramControl(DiagramView view, Diagram diagram)
        {
            myView = view;
            // Goes through the setter, so the view is wired to the diagram at once.
            Diagram = diagram;
        }

        #region DiagramControl Interface
        public Diagram Diagram
        {
            get
            {
                return myDiagram;
            }
            set
            {
                if (myDiagram != null)
                {
                    // Detaches the view from the old container first, so it stops getting repaint
                    // areas from a diagram it no longer shows.
                    myDiagram.ShapeContainer.ContentChanged -= myView.DiagramContentChanged;
                }
                myDiagram = value;
                myView.DiagramService = myDiagram;
                // The new value is dereferenced here, so a null diagram fails.
                myDiagram.ShapeContainer.ContentChanged += myView.DiagramContentChanged;
            }
        }
        public DiagramView DiagramView
        {
            get
            {
                return myView;
            }
        }
        public ISelectionContextProvider SelectionContextProvider
        {
            get { return myContextProvider; }
        }
        public void updateSelectionContext(IEnumerator idEnum)
        {
            myContextProvider.SelectionContext.Reset();
            while (idEnum.MoveNext())
            {
                int id = (int)idEnum.Current;
                // Ids of -1 are skipped.
                if (id != -1)
                {
                    myContextProvider.SelectionContext.AddId(id);
                }
            }

            if (myContextProvider.SelectionContext.getSelectedCount() == 0)
            {
                // When nothing is selected, the diagram's own id becomes the selection, so the
                // context is never left empty.
                myContextProvider.SelectionContext.AddId(myDiagram.DiagramReference.getUniqueName().getID());
            }
        }

        public int RefreshSelectionContext()
        {
            // Returns the first selected id, or -1 when the selection is empty, in which case it
            // is not refreshed.
            int selId = -1;
            SelectionContextImpl selContext = myContextProvider.SelectionContext;
            int count = selContext.getSelectedCount();
            if (count > 0)
            {
                selId = selContext.getSelectedId(0);
                selContext.Refresh();
            }
            return selId;
        }
        #endregion

        #region private members
        private Diagram myDiagram = null;
        private DiagramView myView = null;
        private DiagramSelectionContextProvider myContextProvider = new DiagramSelectionContextProvider();
        #endregion

    }
}
