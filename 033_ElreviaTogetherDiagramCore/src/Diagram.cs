/*
 * Holds the in-memory drawing of one model diagram. It keeps a registry of diagram elements by id
 * under a synthetic root node, an ordered selection, visibility driven by filters and explicit
 * hiding, z-order moves, layout calls and hit testing. Shape changes reported by elements go
 * through shapeChanged into an accumulated DiagramEvent. execute wraps work in a nesting batch
 * that keeps accumulation on, and when the outermost batch ends fireActEvent hands the collected
 * event to the layouter and to DiagramEvent listeners. Opening and refreshing run DiagramUpdater
 * inside a model batch and a diagram batch, reporting progress in two phases. initAttributes must
 * run before any element is registered, since it creates the container, root node, change handler,
 * layouter and pending event.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using Elrevia.Together.Diagram;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.Diagram.Core.Update;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Util;
using IDiagramLayout = Elrevia.Together.Diagram.Basics.Diagram.IDiagramLayout;

namespace Elrevia.Together.Diagram.Core
{
	/// <summary>
	/// Implements the drawing-surface and diagram interfaces on one object; DiagramSelection and
	/// DiagramVisibility both return this same instance.
	/// </summary>
	internal class Diagram : Elrevia.Together.DrawingSurface.Drawing.Drawing, IDiagramDrawing, IDiagramSelection, IDiagramVisibility, IDiagram
	{
        #region Private members  
        /// <summary>
        /// Raised by fireActEvent with the merged change event when a batch or a pass-through
        /// change is flushed, and only when the notify mode shares a bit with 6.
        /// </summary>
        internal event DiagramEventHandler DiagramEvent;
        /// <summary>
        /// Raised after selection changes with the diagram id and the ids whose selected state
        /// changed; clearSelection and setSelection(int) raise it even when that id set is empty.
        /// </summary>
        internal event SelectionEventHandler DiagramSelectionEvent; 
        /// <summary>
        /// Raised by preupdateDiagram with the delta returned by DiagramUpdater.
        /// </summary>
        internal event DiagramUpdateHandler DiagramUpdateEvent;

        /// <summary>
        /// Progress window for the current update phase: update sets the start to 50, and
        /// batchupdate moves the window from 50–500 to 500–900.
        /// </summary>
        private int startPercentage;
        private int endPercentage;
        /// <summary>
        /// step and current track the progress position while processDiagReference walks the
        /// diagram's references; a step of 0 means the next callback must compute the increment.
        /// </summary>
        private double step;
        private double current;
        
        // cache for drawing options and any diagram related data
        private Hashtable options = new Hashtable(); 
        /// <summary>
        /// The top-level container; it is both the shape collection drawn by the base Drawing and
        /// the child container of rootNode.
        /// </summary>
        private DiagramContainer elements;
        private RootNode rootNode;
        /// <summary>
        /// Source of the diagram's id, metaclass, registration class, view type and file name. It
        /// is set before initAttributes because the root node and the first DiagramEvent take their
        /// id from it.
        /// </summary>
        private ReferenceCollection diagramReference;
        /// <summary>
        /// Set when a filter category is switched on or off, so the next updateVisibility() runs
        /// even when no category is left enabled and formerly filtered elements get their Hidden
        /// state recomputed.
        /// </summary>
        private bool filterValuesChanged = false;
        /// <summary>
        /// Filled only by registerDiagramElement and emptied by unregisterDiagramElement and
        /// dispose; the root node is not stored here, and getDiagramElement answers its id
        /// separately.
        /// </summary>
        private Hashtable ids = new Hashtable(); // key: int:id; value: IDiagramElement
        /// <summary>
        /// Used by findElement to rank hit candidates.
        /// </summary>
        private IComparer zOrderComparer = new ShapeLevelComparer();
        /// <summary>
        /// A category is a key here only while it is enabled; its inner table, used as a set with
        /// null values, lists elements that IsElementFiltered found hidden by a filter of that
        /// category.
        /// </summary>
        private Hashtable orderedFilters = new Hashtable(); // key: Category; value:Hashtable
        /// <summary>
        /// Holds elements hidden through markElementAsHidden, independent of any filter.
        /// </summary>
        private Hashtable hiddenElementTable = new Hashtable(); // key: IDiagramElement; value: null
        /// <summary>
        /// Built lazily by IsElementFiltered and holds, per registration class, only the filters
        /// whose category was enabled when the entry was built; updateVisibility() clears it so it
        /// is rebuilt against the current categories.
        /// </summary>
        private Hashtable typeHiddenFilters = new Hashtable(); // key: regclass of element ; value: Hashtable : key: IDiagramFilter ; value : null
        /// <summary>
        /// Keys are element ids and values the elements, kept in insertion order so
        /// FirstSelectedElement and LastSelectedElement can read the two ends by position.
        /// </summary>
        private LinkedHashtable selectedHashtable = new LinkedHashtable();
        private bool selectionEnabled = true;

        /// <summary>
        /// Obtained from the registry in initAttributes; it receives layout requests and, through
        /// fireActEvent, the accumulated change events.
        /// </summary>
        private IDiagramLayout layouter;

        /// <summary>
        /// One shared delegate to shapeChanged, subscribed to every element registered with a
        /// positive creation flag, so unsubscribing removes the same delegate that was added.
        /// </summary>
        private ShapeChangeHandler shapeChangeHandler;
        /// <summary>
        /// Pending event that collects elements and their change masks through modelize;
        /// fireActEvent swaps it for a fresh one each time it flushes.
        /// </summary>
        private DiagramEvent actEvent;
        /// <summary>
        /// While ACCOMULATE, fireActEvent returns without sending, so changes pile up in actEvent;
        /// PASS_THROUGH lets them go out. Every change of mode is also passed to the container.
        /// </summary>
        private int shapeModificationMode = DiagramEventMode.PASS_THROUGH;
        /// <summary>
        /// Nesting depth of execute calls; the accumulated events are flushed only when it drops
        /// back to zero.
        /// </summary>
        private int batchLevel = 0;
        /// <summary>
        /// True only while dispose is disposing elements, so shapeChanged ignores any change those
        /// disposals report.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Guards update against re-entry while an update is running.
        /// </summary>
        private bool opening;
        /// <summary>
        /// Set from outside through setOpen; update does nothing for a diagram that is not open.
        /// </summary>
        private bool open = false;
        #endregion


        /// <summary>
        /// The reference is stored before initAttributes because createActEvent, called there,
        /// reads the diagram id through the root node.
        /// </summary>
        internal Diagram(ReferenceCollection refCollection)
        {
            diagramReference = refCollection;
            initAttributes();
        }

        /// <summary>
        /// Clears the container, then disposes each registered element with its change handler
        /// detached, swallowing failures both per element and for the whole loop, and finally drops
        /// every table, the selection, the layouter and the pending event. It is also the first
        /// step of initAttributes, so the same Diagram can be reset and filled again. On a fresh
        /// instance the container is null and ids is empty, so only the clearing steps do anything.
        /// </summary>
        public void dispose()
        {
            try
            {
                if (elements != null)
                {
                    elements.clear();
                }
                this.disposed = true;
                // disposed is raised around this loop so that any shape change an element reports
                // while it is being disposed returns early in shapeChanged instead of being
                // recorded in actEvent.
                foreach (IDiagramElement de in ids.Values)
                {
                    unregisterShapeChangeHandler(de);
                    try
                    {
                        de.dispose();
                    }
                    catch
                    {
                    }
                }
                this.disposed = false;
            }
            catch
            {
            }
            elements = null;
            setShapeCollection(null);
            rootNode = null;
            ids.Clear();
            typeHiddenFilters.Clear();
            hiddenElementTable.Clear();
            orderedFilters.Clear();
            selectedHashtable.Clear();
            shapeChangeHandler = null;
            actEvent = null;
            layouter = null;
        }

        /// <summary>
        /// The order matters: the root node wraps the new container, the change handler must exist
        /// before any element registers, and createActEvent needs the root node to read the diagram
        /// id.
        /// </summary>
        internal void initAttributes()
        {   
            dispose();            
            elements = new DiagramContainer();
            setShapeCollection(elements);
            rootNode = new RootNode(this, elements);          
            
            shapeChangeHandler = new ShapeChangeHandler(shapeChanged);
       
            // The registry is reached through the global DiagramDrawingManagerAccess manager,
            // which is cast to DiagramManager.
            layouter = getRegistry().getDiagramLayout(this);

            createActEvent();

            resetStyle();
        }

        #region Painting

        /// <summary>
        /// Shape changes made while the base class paints are only accumulated. Nothing is flushed
        /// here, so they go out with the next fireActEvent that runs in pass-through mode.
        /// </summary>
        public override void paint(System.Drawing.Graphics g, PaintOptions paintOptions, ILayerUpdater layerUpdater) 
        {
            setShapeModificationMode(DiagramEventMode.ACCOMULATE);
            base.paint(g, paintOptions, layerUpdater);
            setShapeModificationMode(DiagramEventMode.PASS_THROUGH);
        }      
        #endregion

        #region Diagram registry & persistence

        public ReferenceCollection DiagramReference { get { return diagramReference; } }

        public string DiagramMetaclass { get { return diagramReference.getUniqueName().getMetaclass(); } }

        public string DiagramRegclass { get { return diagramReference.getPropertyValue("$registrationClass"); } }

        public string DiagramViewtype { get { return diagramReference.getPropertyValue("@ViewType"); } }

        public int DiagramId { get { return diagramReference.getUniqueName().getID(); } }

        public IDiagramSelection DiagramSelection { get { return this; } }

        public IDiagramVisibility DiagramVisibility { get { return this; } }

        internal DiagramContainer Container { get { return elements; } }

        internal IDiagramLayout Layouter { get { return layouter; } }
        
        public string FileName
        {
            get { return diagramReference.getPropertyValue("$file"); }
        }

        /// <summary>
        /// Used to build the title of the progress indicator shown by a full update.
        /// </summary>
        internal string getRelativeDiagramName()
        {
            return Elrevia.Together.InternalAPI.Util.ProjectUtils.GetRelativeDiagramName(diagramReference);
        }

        #endregion


        #region Refreshing content        

        /// <summary>
        /// Reapplies the model to the diagram. The model transaction helper runs batchrefresh as a
        /// model batch, which runs executeRefresh inside a diagram batch, so all resulting element
        /// changes are accumulated and flushed once with notify mode 3. finishUpdate runs in the
        /// finally block so DiagramUpdater releases its caches even when the batch throws.
        /// </summary>
        public void refresh()
        {
            try
            {
                ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess
                    (new ModelBatch(batchrefresh), null);
            }
            finally
            { 
                DiagramUpdater.Instance.finishUpdate(); //clean up
            }       
        }


        private object batchrefresh(params object[] parameters)
        {         
            // The null argument reaches executeRefresh as its parameter array, which it does not
            // read.
            execute(new DiagramBatch(executeRefresh), null);            
            return null;
        }

        private void executeRefresh(params object[] parameters)
        {            
            try
            {         
                // Unlike preupdateDiagram, this always passes true and raises no
                // DiagramUpdateEvent; exceptions are traced and swallowed so the enclosing batches
                // still finish.
                DiagramUpdater.Instance.updateDiagram(this, true);
            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
        }

        /// <summary>
        /// Full, non-delta update with notify mode 3, which in fireActEvent both informs the
        /// layouter (3 &amp; 1 is 1) and raises DiagramEvent (3 &amp; 6 is 2).
        /// </summary>
        public void update()
        {
            update(false, 3);
        }

        /// <summary>
        /// Does nothing when the diagram is closed or another update is already running. A full
        /// update shows a progress indicator scaled to 1000 and starts it at 50, and the model
        /// batch then runs batchupdate with isDelta and notifyMode as its parameters. Whatever
        /// happens, finishUpdate releases DiagramUpdater caches, opening is reset and any progress
        /// indicator is stopped and disposed.
        /// </summary>
        public void update(bool isDelta, int notifyMode)
        {
            if (opening || !isOpen())
                return;
            opening = true;
            IIdeProgress progress = null;
            try
            {
                if (!isDelta)
                {
                    progress = PIHelper.getInstance().InitializeProgressIndicator(1000, ResourcesAccess.ResManager.CallerResourceProvider().GetString("Open Diagram") + "  \"" + this.getRelativeDiagramName() + "\"  {3}%", true);
                    progress.SetProgress(50, null);
                }
                // Set for delta updates as well, so the first progress window always begins at 50.
                startPercentage = 50;

                ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess
                    (new ModelBatch(batchupdate), isDelta, notifyMode);

            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
            finally
            {
                //release caches
                DiagramUpdater.Instance.finishUpdate();
                opening = false;
                if (progress != null)
                {
                    progress.Stop();
                    PIHelper.getInstance().DisposeProgressIndicator();
                }
            }
        }    
 
        /// <summary>
        /// These expose the current phase window: 50–500 while references are counted, and 500–900
        /// while the diagram is updated.
        /// </summary>
        internal int getStartPercentage()
        {
            return startPercentage;
        }

        internal int getEndPercentage()
        {
            return endPercentage;
        }

        
        /// <summary>
        /// Two phases over the same parameters. The counting phase advances progress from 50 to
        /// 500, then the update phase gets the window 500 to 900. The array is read with isDelta at
        /// index 0 and the notify mode at index 1.
        /// </summary>
        private object batchupdate(params object[] parameters)
        {
            this.endPercentage = 500;
            batchprepareDeltaComputation(parameters);
            this.startPercentage = 500;
            this.endPercentage = 900;
            batchupdateDiagram(parameters);
            return null;
        }

        /// <summary>
        /// Only for full updates. It walks the diagram reference's entries through
        /// processDiagReference to advance the progress bar, then sets the bar to the end of the
        /// window, 500. Exceptions are traced rather than thrown, so the update phase still runs.
        /// </summary>
        private object batchprepareDeltaComputation(params object[] parameters)
        {
            bool isDelta = (bool)parameters[0];
            try
            {
                if (!isDelta)
                {                   
                    IIdeProgress progressIndicator = PIHelper.getInstance().ProgressIndicator;

                    // Resetting step to 0 makes the first callback compute the increment from the
                    // count it is given.
                    step = 0.0d;
                    current = 0.0d;
                    // count the diagram elements
                    diagramReference.references(new RCEventHandler (processDiagReference));
                    progressIndicator.SetProgress(this.getEndPercentage(), null);
                }
            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
            return null;
        }

        /// <summary>
        /// Each callback advances progress by an equal share of the current window. With the window
        /// 50–500 and a count of 90, step is 450 / 90 = 5 and current starts at 50. The first call
        /// reports 55 and the 90th reaches 500.
        /// </summary>
        private void processDiagReference(Reference re, int count)
        {
            if (step == 0.0)
            {
                step = ((double)(getEndPercentage() - getStartPercentage())) / count;
                current = getStartPercentage();
            }

            current += step;

            // Update progress
            IIdeProgress progressIndicator = PIHelper.getInstance().ProgressIndicator;
            if (progressIndicator != null)
            {
                // Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
                // even value, so fractional steps still move the indicator.
                progressIndicator.SetProgress(Convert.ToInt32(current), null);
            }
        }


        /// <summary>
        /// Runs preupdateDiagram inside a diagram batch with the caller's notify mode, so element
        /// changes made by the update accumulate and are flushed once, with that mode, when the
        /// batch ends.
        /// </summary>
        private object batchupdateDiagram(params object[] parameters)
        {
            try
            {
                bool isDelta = (bool)parameters[0];
                int updateMode = (int)parameters[1];

                // The whole parameter array is passed as the params argument, so preupdateDiagram
                // receives the same array with isDelta at index 0.
                execute(updateMode,new DiagramBatch(preupdateDiagram), parameters);
            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
            return null;
        }
       
        /// <summary>
        /// Passes the negation of isDelta to DiagramUpdater and forwards the returned delta to
        /// DiagramUpdateEvent listeners. A failure is traced and no event is raised.
        /// </summary>
        private void preupdateDiagram(params object[] parameters)
        {
            bool isDelta = (bool)parameters[0];
            try
            {
                DiagramUpdateDelta delta = DiagramUpdater.Instance.updateDiagram(this, !isDelta);

                fireOnUpdate(delta);
            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
        }

        private void fireOnUpdate(IDiagramUpdateDelta delta)
        {
            if (DiagramUpdateEvent != null)
            {
                DiagramUpdateEvent(delta);
            }            
        }

        #endregion


        #region Selection

        /// <summary>
        /// Gets the number of selected diagram elements
        /// </summary>
        public int SelectedCount
        {
            // Counts ids in the selection table.
            get
            {
                return selectedHashtable.Count;
            }
        }

        /// <summary>
        /// Adds the element identified by a specific id to the selection.
        /// Precondition - element identified by 'id' must be present in the diagram.
        ///              - selection is enabled
        /// Postcondition - depending on the checkers fired only the specified in them elements are
        ///                 added to the selection
        /// </summary>        
        public void addSelection(int id)
        {
            // Fires only when the element was actually added. An id that is unknown, invisible,
            // unselectable, hidden, filtered or already selected changes nothing and raises no
            // event.
            if (doSelect(id))
            {
                fireOnDiagramSelection(new IdCollection(id));
            }
        }

        /// <summary>
        /// Adds the elements pointed to by 'toSelect' to the selection .
        /// Precondition - 'toSelect' can be non-ImmutableHashset or ImmutableHashset with references that are pointed
        ///              - selection is enabled
        /// Postcondition - each element pointed to by an element of collection 'toSelect' is added to the selection depending
        ///                 on the collection of checkers
        /// </summary>        
        public void addSelection(ICollection toSelect, params ApplicableShape[] checkers)
        {
            // The event lists only the ids newly selected by this call; none is raised when
            // nothing passed the checkers and doSelect.
            Hashset actSelected = doSelect(toSelect, checkers);

            if (actSelected.Count > 0)
            {
                fireOnDiagramSelection(new IdCollection(actSelected));
            }
        }


        /// <summary>
        /// Sets the selection to be the element identified by a specific id .(clears all elements selected before)
        /// Precondition - selection is enabled
        ///                element identified by 'id' must be present in the diagram
        /// Postcondition - depending on the checkers fired only the specified in them elements are added to the selection
        /// </summary>     
        /// <param name="id"></param>
        public void setSelection(int id)
        {
            // The event reports the previously selected ids and the new one, so listeners see
            // every element whose state changed. If nothing was selected before and the id cannot
            // be selected, an event with an empty id set is still fired.
            Hashset changed = clearDoSelection();

            if (doSelect(id))
            {
                if (!changed.Contains(id))
                    changed.Add(id);
            }
            fireOnDiagramSelection(new IdCollection(changed));
        }

        /// <summary>
        /// Sets the selection to be the elements pointed to by the references in 'toSelect'. (clears all elements selected before)
        /// Precondition - selection is enabled
        ///                'toSelect' can be non-ImmutableHashset or ImmutableHashset containing pointed to rererences
        /// Postcondition - depending on the checkers fired only the specified in them elements are added to the selection'
        /// </summary> 
        /// <param name="toSelect"></param>        
        public void setSelection(ICollection toSelect, params ApplicableShape[] checkers)
        {
            // A null or empty collection returns before clearing, so the current selection is left
            // in place and no event is raised.
            if (toSelect == null || toSelect.Count == 0)
                return;
            
            Hashset changed = clearDoSelection();

            changed.AddRange(doSelect(toSelect, checkers));
            fireOnDiagramSelection(new IdCollection(changed));
        }

        /// <summary>
        /// Clears the selection
        /// PreCondition: selection enabled
        /// PostCondition: the diagram has no selected elements
        /// </summary>
        public void clearSelection()
        {            
            // Fires even when nothing was selected, with an empty id set.
            fireOnDiagramSelection(new IdCollection(clearDoSelection()));
        }

        /// <summary>
        /// Removes an element form the selected ones. Nothing happens if the element
        /// is not selected.
        /// PreCondition: selection enabled; item enabled
        /// PostCondition: the element is not selected
        /// </summary>
        /// <param name="id"> element id</param>
        public void removeSelection(int id)
        {
            // The element is looked up through ids, so this must run before the id is removed from
            // ids, as unregisterDiagramElement does.
            if (isSelected(id))
            {
                IDiagramElement diagelem = this.getDiagramElement(id);
                diagelem.Selected = false;                
                selectedHashtable.Remove(id);                
                fireOnDiagramSelection(new IdCollection(id));
            }
        }
 
        /// <summary>
        /// Select all elements of the diagram (respecting checkers)
        /// PreCondition: selection enabled; item enabled
        /// PostCondition: all elements are selected 
        /// </summary>
        public void selectAll(params ApplicableShape[] checkers) 
        {  
            // Goes through setSelection, so the previous selection is cleared and the single event
            // lists both the deselected ids and the newly selected ones.
            setSelection(((RootNode)this.RootDiagramNode).ElementContainer.getDiagramElements(), checkers);            
        }

        /// <summary>
        /// Determine if a specific element is selected.
        /// PreCondition: none
        /// PostCondition: 
        /// </summary>
        /// <param name="id"> id of the element to check</param>
        /// <returns></returns>
        public bool isSelected(int id)
        {
            // Checks only the id key in the selection table, not the element's own Selected flag.
            return selectedHashtable.Contains(id);
        }

        /// <summary>
        /// Gets the list of selected elements.
        /// If a selected element is deleted it is removed from the list.
        /// </summary>
        public ICollection SelectedDiagramElements
        {
            get
            {                
                return  selectedHashtable.Values;                
            }
        }

        /// <summary>
        /// Get ids of the selected elements.
        /// </summary>
        public IIdCollection SelectedIds
        {
            get
            {
                return new IdCollection(selectedHashtable.Keys);
            }
        }

        /// <summary>
        /// Gets the first selected element (the selection order is maintained)
        /// null is returned if no element is selected
        /// </summary>
        public IDiagramElement FirstSelectedElement
        {
            get
            {
                IDiagramElement first = null;
                if (selectedHashtable.Count > 0)
                {
                    // The value at position 0 is cast to an int id, the earliest one selected, and
                    // the element is then looked up again through ids.
                    int firstId = (int)selectedHashtable.ObjectAt(0);
                    first = getDiagramElement(firstId);
                }
                return first;
            }
        }

        /// <summary>
        /// Gets the last selected element (the selection order is maintained)
        /// null is returned if no element is selected
        /// </summary>
        public IDiagramElement LastSelectedElement
        {
            get
            {
                IDiagramElement last = null;
                if (selectedHashtable.Count > 0)
                {
                    // Count - 1 is the position of the most recently added id.
                    int lastId = (int)selectedHashtable.ObjectAt(selectedHashtable.Count - 1);
                    last = getDiagramElement(lastId);
                }
                return last;
            }
        }


        /// <summary>
        /// Gets/Sets whether single element selection is enabled (possible), which is default.
        /// If a diagram is set with SelectionEnabled == false, no element selection events will be filtered through.
        /// Handling selector element in BN is a typical case when this flag is used.
        /// External API users most likely do not need neither setting nor querrying it
        /// </summary>
        public bool SelectionEnabled
        {
            // Changing the flag only repaints the current selection. Selected elements get
            // Selected set to the new value but stay in the selection table, so switching back on
            // restores their highlight. Setting the same value does nothing.
            set
            {
                // change selected visual state accordingly
                if (this.selectionEnabled != value)
                {
                    this.selectionEnabled = value;
                    foreach (IDiagramElement diagel in SelectedDiagramElements)
                    {
                        diagel.Selected = selectionEnabled;
                    }
                }

            }
            get { return this.selectionEnabled; }
        }

        private bool doSelect(int id)
        {
            IDiagramElement diagel = getDiagramElement(id);

            return doSelect(diagel);
        }

        /// <summary>
        /// The element must exist, be visible and selectable, not already be selected, and be
        /// neither hidden through markElementAsHidden nor filtered. Selecting also brings the
        /// element to the front, and for a link its end nodes as well. IsElementFiltered may fill
        /// its filter caches as a side effect.
        /// </summary>
        private bool doSelect(IDiagramElement diagel)
        {
            bool retval = false;
            if (diagel != null &&
                diagel.Visible &&
                diagel.Selectable &&
                !isSelected(diagel.Id) &&
                !IsElementHidden(diagel) &&
                !IsElementFiltered(diagel))
            {
                diagel.Selected = true;
                this.moveElementToFront(diagel);
                this.selectedHashtable.Add(diagel.Id, diagel);

                retval = true;
            }
            return retval;
        }

        /// <summary>
        /// Checkers run before doSelect, so an element rejected by a checker is never brought to
        /// the front. The returned set holds only the ids selected by this call.
        /// </summary>
        private Hashset doSelect(ICollection toSelect, params ApplicableShape[] checkers)
        {

            Hashset actSelected = new Hashset();//different selected elements

            foreach (IDiagramElement diagel in toSelect)
            {
                if (fitsCriteria(diagel, checkers) && doSelect(diagel))
                {
                    actSelected.Add(diagel.Id);
                }
            }

            return actSelected;
        }

        //deselect selected
        private Hashset clearDoSelection()
        {
            // Unmarks every selected element and collects its id before the table is emptied, so
            // callers can report all of them in one selection event.
            Hashset changed = new Hashset();
            IEnumerator enumerator = SelectedDiagramElements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                IDiagramElement diagelem = (IDiagramElement)enumerator.Current;
                diagelem.Selected = false;
                changed.Add(diagelem.Id);
            }
            this.selectedHashtable.Clear();
            return changed;
        }

        /// <summary>
        /// The id sent is read from the reference, which is the same value as DiagramId.
        /// </summary>
        private void fireOnDiagramSelection(IIdCollection actSelection)
        {
            if (DiagramSelectionEvent != null)
            {
                DiagramSelectionEvent(this.DiagramReference.getUniqueName().getID(), actSelection);
            }
        }

        #endregion


        #region Printing

        public override SizeF getPageSize(IDrawingGraphics g)
        {
            return PrintOptionsHelper.getPageSize(this,g);
        }

        /// <summary>
        /// The selected elements are the shapes the base drawing gives outer handles.
        /// </summary>
        protected override ICollection getShapesWithOuterHandles() 
        {
            return DiagramSelection.SelectedDiagramElements;
        }
        #endregion


        #region Searching for elements

        /// <summary>
        /// Hit-tests only the elements directly in the top containers, without descending into
        /// nodes. findVisibleChild lists hits in reverse list order, and the first one accepted by
        /// every checker is returned, or null when none is.
        /// </summary>
        public IDiagramElement findTopLevelElement(int x, int y, params ApplicableShape[] checkers)
        {
            IDiagramElement best = null;

            ICollection topShapes = findVisibleChild(elements, x, y);

            foreach (IDiagramElement ielem in topShapes)
            {
                if (fitsCriteria(ielem, checkers))
                {
                    best = ielem;
                    break;
                }
            }

            return best;
        }

        /// <summary>
        /// Hit testing for the base drawing goes through the recursive findElement, so a point
        /// resolves to the deepest element that passes the checkers.
        /// </summary>
        override public IShape findShape(int x, int y, params ApplicableShape[] checkers)
        {
            return findElement(x, y, checkers);
        }
        #endregion


        #region Helper methods

        public IDiagramElement findElement(int x, int y, params ApplicableShape[] checkers)
        {
            return findElement(null, x, y, checkers);
        }

        /// <summary>
        /// With no start node the search begins at the root node; otherwise it begins at the start
        /// node's hit children. Each start element resolves to its deepest hit descendant that
        /// passes the checkers, or to itself when it passes and no descendant does. The candidates
        /// are ranked by zOrderComparer and the first is taken. Because the root accepts any point,
        /// a call with no checkers returns the root when no element is hit.
        /// </summary>
        public IDiagramElement findElement(IDiagramElement startNode, int x, int y, params ApplicableShape[] checkers)
        {
            IDiagramElement best = null;
            ArrayList candidates = new ArrayList();
            ArrayList startArray = null;
            if (startNode == null)
            {
                startArray = new ArrayList();
                startArray.Add(RootDiagramNode);
            }
            ICollection startContainers = (startNode == null) ? startArray : findVisibleChild(startNode.ElementContainer, x, y);
            foreach (IDiagramElement ielem in startContainers)
            {
                IDiagramElement temp = recursiveFindElement(ielem, x, y, checkers);
                if (temp != null)
                {
                    candidates.Add(temp);
                }
            }
            if (candidates.Count > 0)
            {

                // StableSort keeps the reverse list order from findVisibleChild among candidates
                // the comparer ranks equally, so ties go to the one listed first.
                SortUtil.StableSort(candidates, zOrderComparer);
                best = (IDiagramElement)candidates[0];
            }
            return best;
        }

        /// <summary>
        /// Calls back into findElement with the parent as start node, so the two methods recurse
        /// down the tree one level per call until no child is hit.
        /// </summary>
        private IDiagramElement recursiveFindElement(IDiagramElement parent, int x, int y, params ApplicableShape[] checkers)
        {
            IDiagramElement retVal = parent;
            IDiagramElement child = findElement(retVal, x, y, checkers);
            if (child != null)
            {
                retVal = child;
            }
            // A hit descendant has already passed the checkers in the deeper call, so this test in
            // effect only decides whether the parent itself may be returned.
            if (!fitsCriteria(retVal, checkers))
            {
                retVal = null;
            }
            return retVal;
        }
        
        /// <summary>
        /// Collects the hit elements of every container in the set, walking containers and their
        /// elements in reverse list order. A container whose shape's visible bounds do not include
        /// the point is skipped whole, so children clipped away inside a compartment are not hit. A
        /// null set yields an empty list.
        /// </summary>
        private ICollection findVisibleChild(IDiagramElementContainerSet container, int x, int y)
        {
            ArrayList collectedChildren = new ArrayList();

            if (container == null)
                return collectedChildren;

            // iterate over additional containers - for instance body compartments that contain child nodes
            // and have visible bounds (hence contain only *some of* the elements in the main collection
            IEnumerator outerReversedIterator = new ReverseListEnumerator(container.getDiagramElementContainers());
            while (outerReversedIterator.MoveNext())
            {
                ILayoutableDiagramElementContainer extraContainer = outerReversedIterator.Current as ILayoutableDiagramElementContainer;
                // A container without a shape of its own is always searched.
                if (extraContainer.ShapeContainer != null && !extraContainer.ShapeContainer.getVisibleBounds().Contains(x, y))
                    continue;

                // now iterate over the extra container and preserve Z order
                IEnumerator innerReversedIterator = new ReverseListEnumerator(extraContainer.getDiagramElements());
                while (innerReversedIterator.MoveNext())
                {
                    IDiagramElement diagramelem = innerReversedIterator.Current as IDiagramElement;                    
                    if (diagramelem.containsPoint(x, y, 8, true))
                    {
                        collectedChildren.Add(diagramelem);
                    }
                }
            }

            return collectedChildren;
        }

        public ICollection findElements(int x, int y, params ApplicableShape[] checkers)
        {
            return findElements(RootDiagramNode, x, y, checkers);
        }

        /// <summary>
        /// Collects every hit element below the start node that passes the checkers, each parent
        /// before its children, into one list. A null start node means the root.
        /// </summary>
        public ICollection findElements(IDiagramElement startNode, int x, int y, params ApplicableShape[] checkers)
        {
            ArrayList stack = new ArrayList();
            findElements(startNode, x, y, stack, checkers);
            return stack;
        }

        private void findElements(IDiagramElement startNode, int x, int y, ArrayList stack, params ApplicableShape[] checkers)
        {
            IDiagramElement diagModelNodes = (startNode == null) ? RootDiagramNode : startNode;

            ICollection containedElems = findVisibleChild(diagModelNodes.ElementContainer, x, y);
            foreach (IDiagramElement diagel in containedElems)
            {
                if (this.fitsCriteria(diagel, checkers))
                {
                    stack.Add(diagel);
                }
                // Recursion also continues into elements rejected by the checkers, so their
                // matching children are still collected.
                findElements(diagel, x, y, stack, checkers);
            }
        }

        //return true if 'diagel' fits ALL specified critera or default true, where no criteria are specified
        private bool fitsCriteria(IDiagramElement diagel, params ApplicableShape[] checkers)
        {
            // The loop stops at the first checker that returns false, so later checkers are not
            // called for that element.
            bool retVal = true;
            for (int i = 0; ((checkers != null) && (i < checkers.Length) && (retVal != false)); i++)
            {
                ApplicableShape check = checkers[i];
                retVal = check(diagel);
            }
            return retVal;
        }

        #endregion


        #region Z-order related
        /// <summary>
        /// This is the private to the package version of moveShapeToFront()
        /// It manipulates the DiagramElementContainer objects directly so that external listeners will not
        /// receive notifications when a line is moved, etc.
        /// </summary>
        public virtual void moveElementToFront(IDiagramElement diagel)
        {
            
            // A link first brings its source and destination nodes to the front, each with its
            // ancestors and attached links, and then itself within its own container, so it ends
            // up in front of both ends.
            if (diagel is IDiagramLink)
            {                
                IDiagramLink link = (IDiagramLink)diagel;               
                moveElementToFront(link.Source);
                moveElementToFront(link.Destination);
                link.Parent.ElementContainer.getDiagramElementContainer(link).moveElementToFront(
                    link);
                link.willChange();
            }
            else if (diagel is IDiagramNode)
            {
                moveNodeToFront((IDiagramNode)diagel);
            }
        }

        /// <summary>
        /// This is the private to the package version of moveShapeToFront()
        /// It manipulates the DiagramElementContainer objects directly so that external listeners will not
        /// receive notifications when a line is moved, etc.
        /// </summary>
        public virtual void moveNodeToFront(IDiagramNode diagNode)
        {
            // Stops at null, at any node without a parent (the root node reports null), and at
            // nodes that are not movable, which also ends the upward walk. Otherwise the node
            // moves to the front of its own container, then each ancestor in turn through
            // moveElementToFront, and last the links attached to it and to its nested elements, so
            // these links stay in front of the nodes they join.
            if (diagNode == null || (diagNode.Parent == null) || !diagNode.Movable)
                return;
            
            //changing the z-order	
            diagNode.Parent.ElementContainer.getDiagramElementContainer(diagNode).moveElementToFront(diagNode);
            diagNode.willChange();

            //handle diagram elements changes triggered by change of z-position of diagNode			

            //parent
            this.moveElementToFront(diagNode.Parent);

            //respective links
            moveConnectedLinksToFront(diagNode);
        }

        private void moveConnectedLinksToFront(IDiagramElement diagNode)
        {

            // Link ids come from the root's reference collection by participant id; ids with no
            // registered diagram element are skipped.
            IIdEnumerator links = ((ReferenceCollection)((RootNode)this.RootDiagramNode).ElementReference).getLinkReferencesByParticipant(diagNode.Id);
            while (links.MoveNext())
            {//foreach link
                int linkrefId = links.CurrentId;
                IDiagramElement linkdiagel = this.getDiagramElement(linkrefId);
                if (linkdiagel != null)
                {
                    linkdiagel.Parent.ElementContainer.getDiagramElementContainer(linkdiagel).moveElementToFront(linkdiagel);
                    linkdiagel.willChange();
                }
            }
            //only elements within bodies!
            if (diagNode.ElementContainer != null)
            {
                ICollection innerEls = diagNode.ElementContainer.getDiagramElements();
                if (innerEls != null)
                {
                    foreach (IDiagramElement innerDiagNode in innerEls)
                    {
                        moveConnectedLinksToFront(innerDiagNode);
                    }
                }
            }
        }
        #endregion


        #region Optimize size

        /// <summary>
        /// Runs in one diagram batch over the top-level elements, so every size change is flushed
        /// once at the end.
        /// </summary>
        public void optimizeAllShapeSizes()
        {
            execute(new DiagramBatch(processShapeSizes), new object[] { ((RootNode)this.RootDiagramNode).ElementContainer.getDiagramElements() });
        }

        /// <summary>
        /// Works depth first. A resizable element loses its user size, then its children are
        /// processed, and only then does a resizable node take its preferred size, which is
        /// therefore computed after its children were resized. An element that is not resizable
        /// keeps its user size, but its children are still visited.
        /// </summary>
        private void processShapeSizes(params object[] parameters)
        {
            ICollection collDiagElm = parameters[0] as ICollection;
            if (collDiagElm == null)
                return;

            foreach (IDiagramElement diagel in collDiagElm)
            {
                if (diagel.Resizable)
                {
                    diagel.UserSize = false;
                }
                if (diagel.ElementContainer != null)
                {
                    processShapeSizes(new object[] { diagel.ElementContainer.getDiagramElements() });
                }
                if ((diagel.Resizable) && (diagel is IDiagramNode))
                {
                    ((IDiagramNode)diagel).NodeShape.setToPreferredSize();
                }
            }
        }

        /// <summary>
        /// Optimizes each selected element together with its subtree inside the batch started by
        /// optimizeSelectedShapeSizes.
        /// </summary>
        private void executeOptimizeSelectedShapes(params object[] parameters)
        {
            foreach (IDiagramElement sel in this.DiagramSelection.SelectedDiagramElements)
            {
                optimizeShape(sel);
            }
        }


        /// <summary>
        /// Unlike processShapeSizes, this clears the user size without checking Resizable. A node's
        /// events are locked while its children are resized and unlocked before its own
        /// setToPreferredSize call. Links and other non-node elements only lose their user size.
        /// </summary>
        private void optimizeShape(IDiagramElement diagel)
        {
            diagel.UserSize = false;
            if (diagel is IDiagramNode)
            {
                IDiagramNode node = (IDiagramNode)diagel;

                node.EventsLocked = true;
                if (node.ElementContainer != null)
                {
                    ICollection children = node.ElementContainer.getDiagramElements();
                    if (children != null)
                    {
                        foreach (IDiagramElement child in children)
                        {
                            optimizeShape(child);
                        }
                    }
                }
                node.EventsLocked = false;
                node.NodeShape.setToPreferredSize();
            }
        }

        public void optimizeSelectedShapeSizes()
        {           
            execute(new DiagramBatch(executeOptimizeSelectedShapes), null);
        }

        #endregion

        #region IDiagramRegistrate

        public IDiagramNode RootDiagramNode
        {
            get
            {
                return this.rootNode;
            }
        }

        #endregion

        #region DiagramElement values support

        /// <summary>
        /// The diagram's own id maps to the root node, which is never stored in ids; an unknown id
        /// gives null.
        /// </summary>
        public IDiagramElement getDiagramElement(int refId)
        {
            if (refId == this.DiagramId)
                return this.RootDiagramNode;

            return (IDiagramElement)this.ids[refId];
        }


        /// <summary>
        /// Returns a new list, so callers may register or unregister elements while iterating it,
        /// unlike Elements, whose enumeration throws if the table changes meanwhile.
        /// </summary>
        internal ICollection getDiagramElements()
        {
            return new ArrayList(this.ids.Values);
        }       
            
        internal bool isOpen()
        {
            return this.open;
        }

        internal void setOpen(bool open)
        {
            this.open = open;
        }

        private DiagramRegistry getRegistry()
        {
            return ((DiagramManager)DiagramDrawingManagerAccess.Manager)._getRegistry();
        }

        /// <summary>
        /// Hashtable.Add throws for an id that is already registered. With a creation flag of zero
        /// or less the element is only stored: no change is recorded in actEvent and its shape
        /// changes are not listened to.
        /// </summary>
        internal void registerDiagramElement(IDiagramElement diagel, int creationFlag)
        {
            //putting the element into the registry
            ids.Add(diagel.Id, diagel);

            //registering shape change handler -see Node and Link
            if (creationFlag > 0)
            {
                modelize(diagel, creationFlag);
                registerShapeChangeHandler(diagel);
            }
        }

        /// <summary>
        /// The order matters: removeSelection looks the element up through ids, so it must run
        /// before the id is removed. The removal is recorded in actEvent and goes out with the next
        /// flush.
        /// </summary>
        public void unregisterDiagramElement(IDiagramElement diagel)
        {                        
            // listening to shape changes
            unregisterShapeChangeHandler(diagel);

            // remove from selected objects
            DiagramSelection.removeSelection(diagel.Id);

            // remove element from visibility datastructures
            removeFromVisibilityStructures(diagel);

            modelize(diagel, 16384);

            // remove element
            ids.Remove(diagel.Id);
        }

        private void registerShapeChangeHandler(IDiagramElement elem)
        {
            elem.ShapeChanged += shapeChangeHandler;
        }

        private void unregisterShapeChangeHandler(IDiagramElement elem)
        {
            elem.ShapeChanged -= shapeChangeHandler;
        }

        /// <summary>
        /// Live values of the id table, root node excluded.
        /// </summary>
        public ICollection Elements
        {
            get
            {
                return this.ids.Values;
            }
        }
        #endregion

        #region IDiagramLayout

        /// <summary>
        /// Does the fullLayout.
        /// Precondition: none; 
        /// Postcondition: each diagram element has a calculated position
        /// </summary>
        public void layout(bool forPrinting)
        {
            // Every registered element loses its user location, so the layouter may place all of
            // them.
            setShapeModificationMode(DiagramEventMode.ACCOMULATE);

            foreach (IDiagramElement diagel in Elements)
            {
                diagel.UserLocation = false;
            }
            Layouter.doLayout(forPrinting);
            setShapeModificationMode(DiagramEventMode.PASS_THROUGH);

            // Mode 2 skips the layouter notification, since 2 & 1 is 0, but still raises
            // DiagramEvent, since 2 & 6 is 2.
            fireActEvent(2);
        }

        /// <summary>
        /// Does partial layout of the diagram.
        /// Partial layout only places the nodes whose ids are specified as parameter.
        /// Links automatically are placed so they do not intersect the rest of the diagram.
        /// Precondition: array length > 0
        /// Postcondition: certain diagram element(s) have a calculated position
        /// </summary>
        /// <param name="elements"> ICollection consisting of IDiagramElements </param>        
        public void partialLayout(ICollection elements)
        {

            // Besides each given element, the property elements it references lose their user
            // location, and for a node so do every connected link and that link's property
            // elements.
            setShapeModificationMode(DiagramEventMode.ACCOMULATE);

            foreach (IDiagramElement diagel in elements)
            {//first, disable user placement
                diagel.UserLocation = false;

                ICollection propelems = Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetReferencedPropertyElements(diagel);
                foreach (IDiagramElement diagelGraphProp in propelems)
                {
                    diagelGraphProp.UserLocation = false;
                }
                if (diagel is IDiagramNode)
                {
                    // getConnectedLinks scans every registered element, so this costs one full
                    // pass per node.
                    ICollection links = getConnectedLinks(diagel);
                    foreach (IDiagramElement diagelLink in links)
                    {
                        diagelLink.UserLocation = false;
                        propelems = Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetReferencedPropertyElements(diagelLink);
                        foreach (IDiagramElement diagelGraphPropl in propelems)
                        {
                            diagelGraphPropl.UserLocation = false;
                        }
                    }
                }
            }

            Layouter.doPartialLayout(elements);
            setShapeModificationMode(DiagramEventMode.PASS_THROUGH);

            fireActEvent(2);
        }

        /// <summary>
        /// A non-null collection is looked up id by id; each element and its property elements lose
        /// their user location, and the list is passed to the layouter. A null collection releases
        /// every registered link and lets the layouter route them all.
        /// </summary>
        public void routeLinks(ICollection linkIds)
        {
            setShapeModificationMode(DiagramEventMode.ACCOMULATE);

            if (linkIds != null)
            {
                IList links = new ArrayList();
                // Each item is unboxed as an int, so the collection must hold ids, not elements.
                foreach (int id in linkIds)
                {
                    IDiagramElement diagel = this.getDiagramElement(id);
                    diagel.UserLocation = false;

                    ICollection propelems = Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetReferencedPropertyElements(diagel);
                    foreach (IDiagramElement diagelGraphProp in propelems)
                    {
                        diagelGraphProp.UserLocation = false;
                    }
                    links.Add(diagel);
                }
                Layouter.routeLinks(links);
            }
            else
            {
                //first, disable user placement
                foreach (IDiagramElement diagel in this.Elements)
                {
                    if (diagel is IDiagramLink)
                    {
                        diagel.UserLocation = false;

                        ICollection propelems = Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetReferencedPropertyElements(diagel);
                        foreach (IDiagramElement diagelGraphProp in propelems)
                        {
                            diagelGraphProp.UserLocation = false;
                        }
                    }
                }
                Layouter.routeLinks(null);
            }
            setShapeModificationMode(DiagramEventMode.PASS_THROUGH);

            fireActEvent(2);
        }

        /// <summary>
        /// Delegates to the layouter, which predicts the position of an affixed child of the node
        /// for the given point.
        /// </summary>
        public Point adjustAffixedChildPosition(IDiagramNode node, Point pt)
        {
            return layouter.predictAffixedChild(node, pt);
        }

        public void setInheritanceLinksHierarchical(bool hierarchical)
        {
            Layouter.setInheritanceLinksRectilinearRepresentation(hierarchical);
        }
        /// <summary>
        /// Only the descendants lose their user location; the node itself keeps its own position.
        /// </summary>
        public void layoutInnerSubstructure(IDiagramNode diagnode)
        {
            //first, disable user placement
            ICollection sublayingNodes = this.getSublayingElements(diagnode);
            foreach (IDiagramElement diagel in sublayingNodes)
            {
                diagel.UserLocation = false;
            }
            this.Layouter.layoutInnerSubstructure(diagnode);
        }

        #endregion

        #region Link calculation

        /// <summary>
        /// Passed straight to the layouter, which returns the link's points for the given point,
        /// segment number and change type.
        /// </summary>
        public Point[] calculateLink(IDiagramLink link,
                                 Point actPoint,
                                 int segNo,
                                 int changeType,
                                 bool applyDefaultBody)
        {
            return this.Layouter.calculateLink(link, actPoint, segNo,
                            changeType, applyDefaultBody);
        }
        #endregion

        #region Get linked/sublaying elements

        /// <summary>
        /// Compares source and destination by reference while scanning all registered elements, so
        /// each call is linear in the element count.
        /// </summary>
        public ICollection getConnectedLinks(IDiagramElement element)
        {
            ArrayList retVal = new ArrayList();

            foreach (IDiagramElement elem in this.Elements)
            {
                if (elem is IDiagramLink)
                {
                    IDiagramLink link = (IDiagramLink)elem;
                    if ((link.Source == element) ||
                        (link.Destination == element))
                    {
                        retVal.Add(link);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns every descendant across all of the element's containers, each followed directly
        /// by its own descendants. The element itself is not included, and one without a container
        /// gives an empty list.
        /// </summary>
        public ICollection getSublayingElements(IDiagramElement diagel)
        {
            ArrayList sublayingNodes = new ArrayList();
            if (diagel.ElementContainer != null)
            {
                //all nodes layout nodes in all containers
                foreach (ILayoutableDiagramElementContainer cont in diagel.ElementContainer.getDiagramElementContainers())
                {
                    foreach (IDiagramElement elem in cont.getDiagramElements())
                    {
                        sublayingNodes.Add(elem);
                        sublayingNodes.AddRange(getSublayingElements(elem)); 
                    }
                }
            }
            return sublayingNodes;
        }
        #endregion


        #region Diagram events       
        private int getShapeModificationMode()
        {            
            return shapeModificationMode;
        }

        /// <summary>
        /// The container receives every mode change as well.
        /// </summary>
        private void setShapeModificationMode(int flag)
        {            
            shapeModificationMode = flag;
            elements.internalClassifierDiagramEventMode(flag);
            
        }

        /// <summary>
        /// The event is tied to the root node's id, which is the diagram id.
        /// </summary>
        private void createActEvent()
        {
            actEvent = new DiagramEvent(((RootNode)this.RootDiagramNode).Id);
        }       

        /// <summary>
        /// General purpose function that executes a batch identified by id
        /// passed as parameter. It wraps the execution of the batch inside
        /// try-catch statement and accomulates the diagram events.
        /// </summary>
        /// <param name="batch"></param>
        /// <param name="data"></param>
        public void execute(DiagramBatch batch, params object[] data)
        {
            // Default notify mode 3 both informs the layouter and raises DiagramEvent.
            execute(3, batch, data);
        }
       
        /// <summary>
        /// batchLevel counts nested execute calls. Accumulation is turned on at entry, and only the
        /// outermost call, when the level is back to 0, switches back to pass-through and flushes
        /// with its own notify mode; inner calls' notify modes are not used. An exception from the
        /// batch is traced and swallowed. A level above 15 after the decrement also forces the
        /// flush and resets the count.
        /// </summary>
        public void execute(int notifyMode, DiagramBatch batch, params object[] data)
        {
            setShapeModificationMode(DiagramEventMode.ACCOMULATE);
            try
            {
                batchLevel++;
                batch(data);                
            }
            catch (Exception e)
            {
                DebugMonitor.TraceException(this, e);
            }
            finally
            {
                batchLevel--;
                if ((batchLevel <= 0) || (batchLevel > 15))
                {
                    setShapeModificationMode(DiagramEventMode.PASS_THROUGH);
                    fireActEvent(notifyMode);
                    batchLevel = 0;
                }
            }
        }


        /// <summary>
        /// Ignores everything except CHANGED events, shapes that are not diagram elements, and
        /// elements whose reference is deleted. The mask is recorded first, then its bits pick the
        /// notify flag: overlap with 200707 adds 1, with 4099 adds 2 and with 1024 adds 4, so a
        /// mask overlapping all three gives 7. Outside a batch this flushes at once; inside one,
        /// fireActEvent returns and the change waits in actEvent.
        /// </summary>
        private void shapeChanged(ShapeEventType shapeEventType, IShape iShape, int dataMask)
        {
            if (disposed)
                return;
            if (shapeEventType == ShapeEventType.CHANGED)
            {   
                IDiagramElement elem = iShape as IDiagramElement;

                // if the diagram element is a deleted reference, no action is needed
                if (elem != null && !elem.ElementReference.isDeleted())
                { 
                    int eventFlag = 0;
                    if (contains(dataMask, 200707))
                    {
                        eventFlag = 1;
                    }
                    if (contains(dataMask, 4099))
                    {
                        eventFlag = eventFlag + 2;
                    }
                    if (contains(dataMask, 1024))
                    {
                        eventFlag = eventFlag + 4;
                    }

                    modelize(elem, dataMask);
                    fireActEvent(eventFlag);
                }
            }
        }

        private void modelize(IDiagramElement diagel, int eventMask)
        {            
            actEvent.add(diagel, eventMask);
        }

        /// <summary>
        /// True when the two masks share at least one bit, not only when every bit of what is
        /// present. For example 3 &amp; 6 is 2, so notify mode 3 counts as containing 6.
        /// </summary>
        private bool contains(int dataMask, int what)
        {
            return (dataMask & what) > 0;
        }

        /// <summary>
        /// Nothing is sent while accumulating or when no change is pending. The pending event is
        /// detached and a fresh one started before any receiver runs. For bit 1 the layouter sees
        /// the first set of changes, and what it changes in turn is merged into the same event,
        /// which listeners get when notifyMode shares a bit with 6. The finally block always leaves
        /// a new, empty pending event.
        /// </summary>
        private void fireActEvent(int notifyMode)
        {

            if (getShapeModificationMode() == DiagramEventMode.ACCOMULATE || (actEvent.isEmpty()))
                return;

            try
            {
                DiagramEvent copyOfActEvent = actEvent;
                createActEvent();

                // Bit 1 of notifyMode sends the event to the diagram's layout. Accumulation stays on
                // during that call so that shape changes it causes are collected and not fired
                // again.
                if (contains(notifyMode, 1))
                {
                    if (layouter != null)
                    {
                        int actMode = getShapeModificationMode();
                        setShapeModificationMode(DiagramEventMode.ACCOMULATE);
                        layouter.elementsChanged(copyOfActEvent);
                        setShapeModificationMode(actMode);
                    }
                }

                copyOfActEvent.addAll(this.actEvent);
                createActEvent();

                if (contains(notifyMode, 6))
                {
                    if (DiagramEvent != null)
                    {
                        DiagramEvent(copyOfActEvent);
                    }
                }
            }
            finally
            {
                createActEvent();
            }
        }
        #endregion


        #region Visibility and filtering        

        /// <summary>
        /// Enabling adds an empty table for the category; disabling drops the category along with
        /// its recorded elements. Either change only affects elements at the next
        /// updateVisibility(), which the changed flag forces to run even when no category is left.
        /// </summary>
        public void enableFilter(string category, bool enable)
        {
            if (enable == true)
            {
                //check whether is not yet enabled
                if (!orderedFilters.ContainsKey(category))
                {
                    getHashTable(orderedFilters, category, true);
                    filterValuesChanged = true;
                }
            }
            else
            {
                if (orderedFilters.ContainsKey(category))
                {
                    orderedFilters.Remove(category);
                    filterValuesChanged = true;
                }
            }            
        }
        
        /// <summary>
        /// Recomputes one element's Hidden state inside a diagram batch, without touching its
        /// children or the filter cache.
        /// </summary>
        public void updateVisibility(IDiagramElement diagel)
        {
            execute(new DiagramBatch(executeUpdateElementVisibility), diagel);
        }

        private void executeUpdateElementVisibility(params object[] parameters)
        {
            IDiagramElement diagel = (IDiagramElement)parameters[0];
            if (diagel != null)
            {
                diagel.Hidden = IsElementFiltered(diagel) || IsElementHidden(diagel);
            }
        }

        /// <summary>
        /// Skips work only when no filter is enabled and none has been switched since the last run.
        /// The filter cache is cleared so IsElementFiltered rebuilds it from the current
        /// categories. Every element below the root is then updated recursively in one batch, so
        /// all Hidden changes are flushed together.
        /// </summary>
        public void updateVisibility()
        {
            if (orderedFilters.Count == 0 && !filterValuesChanged)
                return;

            filterValuesChanged = false;

            // clear filtered data
            typeHiddenFilters.Clear();

            execute(new DiagramBatch(executeUpdateVisibility), null);            
        }

        private void updateVisibility(IDiagramElement diagel, bool updateChilds)
        {
            if (diagel != null)
            {
                // The element's lock is held while Hidden and the children change and is then
                // restored to its earlier value. changed() is called once afterwards, and only
                // when the element was unlocked before.
                bool eventsLocked = diagel.EventsLocked;
                diagel.EventsLocked = true;

                diagel.Hidden = IsElementFiltered(diagel) || IsElementHidden(diagel);

                // recursively update visibility state of children
                if (updateChilds && (diagel.ElementContainer != null))
                {
                    ICollection chds = diagel.ElementContainer.getDiagramElements();
                    if (chds != null)
                    {
                        foreach (IDiagramElement child in chds)
                        {
                            updateVisibility(child, updateChilds);
                        }
                    }
                }

                // force shape update 
                diagel.EventsLocked = eventsLocked;
                if (!eventsLocked)
                    diagel.changed();
            }
        }
        
        private void executeUpdateVisibility(params object[] parameters)
        {            
            // do full update of all diagram elements
            foreach (IDiagramElement diagel in this.RootDiagramNode.ElementContainer.getDiagramElements())
            {
                updateVisibility(diagel,true);             
            }               
        }

        /// <summary>
        /// Only records the flag; the element's Hidden state changes when updateVisibility next
        /// runs for it. Hashtable accepts a null value, so the table serves as a set.
        /// </summary>
        public void markElementAsHidden(IDiagramElement diagel, bool hidden)
        {
            if (hidden)
            {
                hiddenElementTable[diagel] = null;
            }
            else
            {
                hiddenElementTable.Remove(diagel);
            }
        }

        /// <summary>
        /// Lists the elements IsElementFiltered has recorded under the category; an unknown or
        /// disabled category gives an empty array.
        /// </summary>
        public IDiagramElement[] filteredElements(string category)
        {
            Hashtable elements = getHashTable(orderedFilters, category, false);
            int count = (elements != null) ? elements.Count : 0;
            IDiagramElement[] result = new IDiagramElement[count];
            if (count > 0)
            {
                elements.Keys.CopyTo(result, 0);
            }
            return result;
        }

        /// <summary>
        /// Returns a new array of the elements marked hidden, empty when there are none.
        /// </summary>
        public IDiagramElement[] hiddenElements()
        {
            IDiagramElement[] result = new IDiagramElement[hiddenElementTable.Count];
            if (hiddenElementTable.Count > 0)
            {
                hiddenElementTable.Keys.CopyTo(result, 0);
            }
            return result;
        }

        public bool IsElementHidden(IDiagramElement diagel)
        {
            return hiddenElementTable.ContainsKey(diagel);
        }

        /// <summary>
        /// The first call for a registration class asks the registry for that class's filters and
        /// caches those whose category is enabled; later calls reuse that cache. The element counts
        /// as filtered if any cached filter hides it, and every such filter records the element
        /// under its category, which filteredElements reports. All cached filters are asked; the
        /// loop does not stop at the first hit.
        /// </summary>
        public bool IsElementFiltered(IDiagramElement diagel)
        {
            Hashtable typeHiddenFilter = getHashTable(typeHiddenFilters, diagel.getRegistrationClass(), false);
            if (typeHiddenFilter == null)
            {
                ICollection filters = ((DiagramManager)DiagramDrawingManagerAccess.Manager)._getRegistry().getFilters(diagel);
                // An entry is stored even when no filter qualifies, so classes without enabled
                // filters skip the registry on later calls.
                typeHiddenFilter = getHashTable(typeHiddenFilters, diagel.getRegistrationClass(), true);
                foreach (IDiagramFilter f in filters)
                {
                    if (orderedFilters.ContainsKey(f.Category) && !typeHiddenFilter.ContainsKey(f))
                    {
                        typeHiddenFilter.Add(f, null);
                    }
                }
            }

            bool retVal = false;
            if (typeHiddenFilter.Count > 0)
            {
                // has filters
                foreach (IDiagramFilter f in typeHiddenFilter.Keys)
                {
                    if (f.isToHide(diagel))
                    {
                        retVal = true;
                        // update cache
                        Hashtable hitems = getHashTable(orderedFilters, f.Category, true);
                        if (!hitems.ContainsKey(diagel))
                        {
                            hitems.Add(diagel, null);
                        }
                    }
                }
            }
                        
            return retVal;
        }

        /// <summary>
        /// Drops the element from the hidden set and from every category's recorded list, so
        /// neither hiddenElements nor filteredElements reports it after it is unregistered.
        /// </summary>
        private void removeFromVisibilityStructures(IDiagramElement elem)
        {
            if (hiddenElementTable.ContainsKey(elem))
            {
                hiddenElementTable.Remove(elem);
            }
            foreach (string cat in orderedFilters.Keys)
            {
                // Every key of orderedFilters maps to a table, so this lookup without create does
                // not return null here.
                Hashtable filtered = getHashTable(orderedFilters, cat, false);
                if (filtered.ContainsKey(elem))
                {
                    filtered.Remove(elem);
                }
            }
        }

        /// <summary>
        /// Returns the table stored under the key. On a miss it creates and stores an empty one
        /// when create is true, and otherwise returns null.
        /// </summary>
        private Hashtable getHashTable(Hashtable hTable, string key, bool create)
        {
            Hashtable retval = (Hashtable)hTable[key];
            if (retval == null)
            {
                if (create)
                {
                    retval = new Hashtable();
                    hTable[key] = retval;
                }
            }
            return retval;
        }
        #endregion


        #region Options
        /// <summary>
        /// A null name or value is ignored, so an option cannot be removed by setting it to null;
        /// an option never set reads as null.
        /// </summary>
        public void setOption(string opName, object opValue)
        {
            if (opName != null && opValue != null)
            {
                options[opName] = opValue;
            }
        }

        public object getOption(string opName)
        {
            return options[opName];
        }
        #endregion
        

        #region Inner classes 
        /// <summary>
        /// Synthetic top node that stands for the diagram itself: its id, reference, metaclass,
        /// registration class and style all come from the owning Diagram, and its children are the
        /// diagram's top container. It is never selected, hidden or selectable and has no parent.
        /// It accepts every point in hit testing, so searches that start from it always descend
        /// into the diagram's elements.
        /// </summary>
        private class RootNode : NodeShape, IDiagramNode
		{
           
        private ElementViewChangedHandler ElementViewChanged;

        private DiagramContainer elements;
        private Diagram diagram;        
        
            internal RootNode(Diagram diagram, DiagramContainer elements)
            {
                this.diagram = diagram;
                this.elements = elements;
            }

            #region Painting
            public ICollection getPaintPredecessors()
            {
                return EMPTY_COLLECTION;
            }
           
            public int getPaintLayer()
            {
                return 0;
            }

            public string ShapeView
            {
                get
                {
                    return "Top";
                }
            }

            public string ShapePosition
            {
                get { return "Absolute"; }
            }
            #endregion

            #region IDiagramElement
                 
            public INodeShape NodeShape
            {
                get
                {
                    return this;
                }
            }
                        
            /// <summary>
            /// The diagram's reference serves as both reference and entity, which lets
            /// moveConnectedLinksToFront read link references from the root.
            /// </summary>
            public Reference ElementReference
            {
                get
                {
                    return diagram.DiagramReference;
                }
            }

            public Entity ElementEntity
            {
                get
                {
                    return diagram.DiagramReference;
                }
            }

            /// <summary>
            /// This null parent is what ends upward walks such as moveNodeToFront.
            /// </summary>
            public IDiagramElement Parent
            {
                get
                {
                    return null;
                }
            }

            public string getMetaclass()
            {
                return diagram.DiagramMetaclass;
            }

            public string getRegistrationClass()
            {
                return diagram.DiagramRegclass;
            }

            public int Id
            {
                get
                {
                    return diagram.DiagramId;
                }
            }

            public IDiagramElementContainerSet ElementContainer
            {
                get
                {
                    return elements;
                }
            }

            /// <summary>
            /// Ordering requests are ignored for the top container.
            /// </summary>
            public void setContainerOrdered(IDiagramElement oneOfContainedElements, bool value)
            { 
            }

            public IDiagramDrawing Diagram
            {
                get
                {
                    return diagram;
                }
            }

            public virtual Point getChildOffset(Reference child)
            {
                return Point.Empty;
            }

            /// <summary>
            /// The style follows the diagram's style; assignments are ignored.
            /// </summary>
            public override ShapeStyle Style
            {
                get
                {
                    return diagram.Style;
                }
                set
                {
                }
            }
           
            public void pointTouched(Point p, bool ctrl)
            {
            }

            public bool Selected
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

            public bool Hidden
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

            public void parentHiddenChanged(bool hidden)
            { 
            }
            
            public bool Selectable
            {
                get
                {
                    return false;
                }
            }

            public override bool UserSize
            {
                get
                {
                    return false;
                }
                set
                {
                }
            }

            public virtual bool IsBoundsPersistent
            {
                get
                {
                    return false;
                }
            }

            public override bool Visible
            {
                get
                {
                    return true;
                }
                set
                { 
                }
            }

            /// <summary>
            /// Accepting every point lets findElement and findElements always start from the root,
            /// whatever the coordinates.
            /// </summary>
            protected override bool containsPointSelf(int x, int y, int visibleRequest) 
            {
                return true; 
            }

            public event ElementViewChangedHandler ViewChanged
            {
                add
                {
                    ElementViewChanged += value;
                }
                remove
                {
                    ElementViewChanged -= value;
                }
            }
            #endregion


            #region ICommonIDElement

            public StringCollection getLabelCollection()
            {
                return new StringCollection();
            }
            #endregion


            #region IDiagramView
            public void updateView()
            {
            }
            #endregion


            #region IDiagramModel
            /// <summary>
            /// Clears the diagram's top container through clear2.
            /// </summary>
            public void reset()
            {
                elements.clear2();
            }
            #endregion


            #region IDiagramElementToolkit deletion
            public IShapeInplace BaseShapeInplace
            {
                get
                {
                    return null;
                }
            }

            public IShapeInplace getShapeInplace(Point p)
            {
                return null;
            }
            #endregion


            #region ILayoutable            
            /// <summary>
            /// The root has no layout item, just as it has no in-place editors and an empty label
            /// collection.
            /// </summary>
            public ILayoutItem LayoutItem
            {
                get
                {
                    return null;
                }
            }
            #endregion
        }

        #endregion
    }
}
