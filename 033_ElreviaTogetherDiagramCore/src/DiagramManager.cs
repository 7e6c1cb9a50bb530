/*
 * Keeps a table of diagram documents keyed by reference collection id, plus a table of package
 * documents keyed by package id, and turns IDE notifications into work on them. A document is made
 * and registered by getDocument with create set; later lookups such as getDiagram only read the
 * table and ask the document for its drawing surface. Opening and closing go through IdeService by
 * file name, and a document leaves the table when its Closed event reaches docClosedHandler.
 * Window focus events set _activeDiagRefCollId, which ActiveDiagram and ActiveDiagramView read.
 * Model and config events rebuild drawings or re-apply configured options through the setters and
 * handlers supplied by the registry.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface.Drawing;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using IDiagramFacilities = Elrevia.Together.Diagram.Basics.Diagram.IDiagramFacilities;
using IDiagramView = Elrevia.Together.Diagram.Basics.Diagram.IDiagramView;

namespace Elrevia.Together.Diagram.Core {


    /// <summary>
    /// Several manager interfaces share one instance; the explicit IDiagramManager members below
    /// return the same drawings cast to IDiagram.
    /// </summary>
    public class DiagramManager : IDiagramDrawingManager, IDiagramDocumentManager  ,IDiagramManager  , INotificationListener 
    {
        /// <summary>
        /// Stored in _activeDiagRefCollId while no diagram is active; ActiveDiagram then looks this
        /// id up in the model like any other id.
        /// </summary>
        public const int BADREFCOLID = Int32.MinValue;
        /// <summary>
        /// Passed as the state argument to CreateAskDiagram each time getDiagram hands out a
        /// registered drawing.
        /// </summary>
        private const int OPENED_STATE = 1;
        /// <summary>
        /// Passed to update and updateDiagram whenever a drawing is rebuilt after an explicit
        /// request, a model change or a total update.
        /// </summary>
        private const int REBUILD_STATE = 3;
        /// <summary>
        /// Supplies option setters, option handlers and diagram handlers by option name; Facilities
        /// exposes it to outside callers.
        /// </summary>
        private DiagramRegistry registry;
        private InplaceEditorManager _inplaceEditorManager;
        /// <summary>
        /// File names that IsDiagramAllowedToOpen refuses; each stored entry refuses one open and
        /// is then removed.
        /// </summary>
        private System.Collections.ArrayList _diagramsToClose = new System.Collections.ArrayList();
      
        /// <summary>
        /// Reference collection id (int) to DiagramDocument; filled by registerDocument, emptied
        /// per entry by docClosedHandler and wholly by closeAllDiagrams and AfterProjectAdded.
        /// </summary>
        private Hashtable _refCollDocuments = new Hashtable();
        /// <summary>
        /// Package document table; entries are stored under the document's Uin and dropped by
        /// closedHandler when the package document closes.
        /// </summary>
        private Hashtable _packageDocuments = new Hashtable();
        /// <summary>
        /// Id of the diagram whose window last got focus; reset to BADREFCOLID when that document
        /// closes.
        /// </summary>
        private int _activeDiagRefCollId = BADREFCOLID;

        /// <summary>
        /// Subscribes before the registry exists, so any notification delivered during construction
        /// would see a null registry. Notify has no case for text editor events, so those are
        /// received and ignored.
        /// </summary>
        public DiagramManager() {
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Model, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Config, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_License, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_TextEditor, this);
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Window, this);
            registry = new DiagramRegistry();
            _inplaceEditorManager = new InplaceEditorManager(this);
        }
         
        /// <summary>
        /// Builds a new Diagram on every call; it is not put in _refCollDocuments, so getDiagram
        /// and ActiveDiagram do not find it. getDiagrams uses this for scopes 1 and 3.
        /// </summary>
        public IDiagramDrawing createDiagram(ReferenceCollection refColl) {
            Diagram diag = new Diagram(refColl);
            diag.setOpen(true);
            setDiagramState(diag, 1);
            return diag;
        }
		/// <summary>
		/// Sets every configured option first (null handler set, so no option handlers run), then
		/// tells each registered diagram handler the diagram is Open, then updates it with the
		/// given state.
		/// </summary>
		internal void setDiagramState(Diagram diagram, int state) {
            setDiagramOptionsAndNotifyHandlers(diagram, null);
            silentDiagramState(diagram, DiagramState.Open);
            diagram.update(false, state);
        }

        // implementing IDiagramManager
        IDiagram IDiagramManager.getDiagram(Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection refColl)
        {
            // The as-cast gives null when the drawing does not implement IDiagram, as well as when
            // no drawing is registered.
            return getDiagram(refColl) as IDiagram;
        }


        // implementing IDiagramManager
        IDiagram IDiagramManager.getActivatedDiagram(Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection refColl)
        {
            return getActivatedDiagram(refColl) as IDiagram;
        }

        // implementing IDiagramManager
        IDiagram IDiagramManager.openDiagram(Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection refColl)
        {
            return openDiagram(refColl) as IDiagram;
        }


        // implementing IDiagramManager
        IDiagram IDiagramManager.ActiveDiagram {
            get {
                return ActiveDiagram as IDiagram;
            }
        }

        /// <summary>
        /// The registry itself, typed as the public facilities interface.
        /// </summary>
        public IDiagramFacilities Facilities
        {
          get
          {
            return registry;
          }
        }

        /// <summary>
        /// Same object as Facilities, but typed as the concrete class for internal callers.
        /// </summary>
        internal DiagramRegistry _getRegistry()
        {
          return registry;
        }

        public IInplaceEditorManager InplaceEditorManager
        {
          get
          {
            return _inplaceEditorManager;
          }
        }
        

        #region IDiagramDocumentManager

        /// <summary>
        /// Tries the model first: a reference collection for the file yields a DiagramDocument.
        /// Only if none is found does it search the design storage packages, yielding a
        /// PackageDocument. With create false, unregistered matches return null; with neither match
        /// the result is null whatever create says.
        /// </summary>
        public IDiagramDocument getDocument(string fileName, bool create) 
        {
            IDiagramDocument retArgument = null;
            ReferenceCollection coll = findReferenceCollection(fileName);
            if (coll != null)
            {
                retArgument = getDocument(coll, create);
            }
            else
            {
                // No design model loaded means no package search at all.
                IDSPackage dspckg = DesignModelAccess.Model == null ? null : findPackageByDataFile(DesignModelAccess.Model.GetRoots(), fileName);
                if (dspckg != null)
                {
                    retArgument = getDocument(dspckg, create);
                }
            }
            return retArgument;
        }

        /// <summary>
        /// The package of the design storage, under the given elements, whose data file is fileName.
        /// </summary>
        private static IDSPackage findPackageByDataFile(System.Collections.IEnumerable elements, string fileName)
        {
            foreach (object element in elements)
            {
                IDSPackage package = element as IDSPackage;
                if (package == null)
                    continue;
                if (string.Equals(package.GetDataFile(), fileName, StringComparison.OrdinalIgnoreCase))
                    return package;
                IDSPackage found = findPackageByDataFile(package.GetChildElements(), fileName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The config option is looked up by the diagram file name; no default config or no such
        /// item gives false, and the item's Value must be a boolean or the cast throws.
        /// </summary>
        private bool checkAllowToOpen(string diagramFileName)
        {
            IDesignerConfigItem item = getOption(diagramFileName);
            return item != null && (bool)item.Value;
        }

        private IDesignerConfigItem getOption(string optionName)
        {
            // Config items are read from the default config only, not from a per-diagram config.
            IDesignerConfig defcfg = TogetherConfigManagerAccess.Instance.GetDefaultConfig(); ;
            if (defcfg != null)
                return defcfg.Items[optionName];
            else
                return null;
        }

        /// <summary>
        /// A one-time veto: the first check for a listed name returns false and removes that entry,
        /// so the next check returns true. ArrayList.Remove drops only the first copy, so a name
        /// listed twice is refused twice. Matching is case-sensitive string equality.
        /// </summary>
        public bool IsDiagramAllowedToOpen(string fileName)
        {
            if (_diagramsToClose.Contains(fileName))
            {
                _diagramsToClose.Remove(fileName);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Asks the IDE to open the diagram by its "$file" property, then returns the registered
        /// drawing. getDiagram does not create documents, so the result is null unless a document
        /// for this collection was registered, for example by getDocument(fileName, true) during
        /// the IDE open.
        /// </summary>
        public IDiagramDrawing openDiagram(ReferenceCollection refColl)
        {
            if (refColl != null)
            {
                string diaFile = refColl.getPropertyValue("$file");
                if (diaFile != null)
                    IdeService.Instance.OpenDiagram(diaFile);
                else
                    DebugMonitor.Trace(this, DebugMonitor.TraceCategory.GUI, "DIAGRAM FILE NAME == NULL", "id=" + refColl.getUniqueName().getID());
                return getDiagram(refColl);
            }
            else
                return null;
        }

        /// <summary>
        /// Closes without saving; a collection with no registered document is ignored.
        /// </summary>
        public void closeDiagram(ReferenceCollection refColl)
        {
            closeDiagram(getDocument(refColl, false), SaveChanges.SaveChangesNo);
        }

        public void closeDiagram(ReferenceCollection refColl, SaveChanges option)
        {
            closeDiagram(getDocument(refColl, false), option);
        }

        /// <summary>
        /// Closing is requested from the IDE by file name; the table entry goes away later, when
        /// the document raises Closed and docClosedHandler runs.
        /// </summary>
        private void closeDiagram(IDiagramDocument doc, SaveChanges saveChanges) {
            if (doc != null)
                IdeService.Instance.CloseDiagram(doc.FileName, saveChanges);
        }


         /// <summary>
         /// Finds the document by the drawing's DiagramReference; drawings not backed by a
         /// registered document, such as those from createDiagram, are not rebuilt.
         /// </summary>
         public void rebuildDiagram(IDiagramDrawing diagram) {
             DiagramDocument doc = getDocument(diagram.DiagramReference, false);
             if (doc != null)
                doc.updateDiagram(REBUILD_STATE);
        }
         public void rebuildDiagram(IDiagram diagram) {
             rebuildDiagram(diagram as IDiagramDrawing);
        }

        /// <summary>
        /// Resolves the id in the model first; ids that are not reference collections give null.
        /// ActiveDiagram uses this with _activeDiagRefCollId.
        /// </summary>
        private IDiagramDrawing getDiagram(int refColId) {
            IDiagramDrawing retVal = null;
            ReferenceCollection coll = ModelAccess.getInstance().findElement(refColId) as ReferenceCollection;
            if (coll != null) {
                    retVal = getDiagram(coll);
            }
            return retVal;
        }
        /// <summary>
        /// Only registered documents give a drawing. CreateAskDiagram(OPENED_STATE) runs on every
        /// call before MyDrawingSurface is read, so the surface is prepared on demand.
        /// </summary>
        public IDiagramDrawing getDiagram(ReferenceCollection refColl) {
            IDiagramDrawing retVal = null;
            DiagramDocument doc = getDocument(refColl,false);
            if (doc != null) {
                doc.CreateAskDiagram(OPENED_STATE);
                retVal = doc.MyDrawingSurface;
            }
            return retVal;
        }
        /// <summary>
        /// Lookup is by the collection's unique id. A new document is registered and its Closed
        /// event is hooked here; that hook is what later removes the entry in docClosedHandler.
        /// With create false a missing entry returns null.
        /// </summary>
        private DiagramDocument getDocument(ReferenceCollection refColl, bool create) {
            DiagramDocument res  = null;
            if (refColl != null) {
                int refCollId = refColl.getUniqueName().getID();
                res = _getDocument(refCollId);
                if (res == null) {
                    if (create) {
                        res = new DiagramDocument(refColl);
                        registerDocument(res);
                        res.Closed += new InternalDiagramDocumentEventHandler(docClosedHandler);
                    }
                }
            }
            return res;
        }

        private void docOpenedHandler(DiagramDocument sender) {
        }
        
         /// <summary>
         /// Tells every diagram handler the drawing is closing; a failure there is traced so the
         /// unhook, active-id reset and table removal below still run. Also called from
         /// dispatchModelDeltaEvents for deleted collections.
         /// </summary>
         private void  docClosedHandler(DiagramDocument sender) {
            if (sender == null) {
                return;
            }
            try {
                silentDiagramState(sender.MyDrawingSurface, DiagramState.Close);
                silentDiagramState(sender.MyDrawingSurface, DiagramState.Close);
            } catch (Exception e) {
                DebugMonitor.TraceException(this, e);
            }
            
            // Removing a fresh delegate works because delegates compare equal by target object and
            // method.
            sender.Closed -= new InternalDiagramDocumentEventHandler(docClosedHandler);
            if(sender.ModelReferenceId == _activeDiagRefCollId) {
                _activeDiagRefCollId = BADREFCOLID;
            }
            _refCollDocuments.Remove(sender.ModelReferenceId);
        }

        /// <summary>
        /// Records the focused document's collection id as the active diagram; called from Notify
        /// on window focus.
        /// </summary>
        private void  diagramActivatedHandler(DiagramDocument sender) {
            _activeDiagRefCollId = sender.ModelReferenceId;
        }
        
         private void  diagramDeactivatedHandler(DiagramDocument sender) {
        }

        /// <summary>
        /// Walks element id to Reference, to its collection, to the registered drawing, to the
        /// drawn element; any missing step returns null, including when the diagram has no
        /// registered document.
        /// </summary>
        public IDiagramElement findElementById(int refId) {
            IDiagramElement res = null;
            Reference node = ModelAccess.getInstance().findElement(refId) as Reference;
            if (node == null)
            {
                return null;
            }
            ReferenceCollection refColl = node.getReferenceCollection();
            if (refColl == null)
            {
                return null;
            }
            IDiagramDrawing drawing = getDiagram(refColl);
            if (drawing == null)
            {
                return null;
            }
            res = drawing.getDiagramElement(refId);
            return res;
        }

       
        
        /// <summary>
        /// Copies the values first because closing can raise Closed and remove entries, and a
        /// Hashtable may not change while it is enumerated. Each close is tried separately; the
        /// final Clear drops any document that did not close.
        /// </summary>
        public void closeAllDiagrams() {
            ArrayList array = new ArrayList(_refCollDocuments.Values);
            foreach (DiagramDocument doc in array) {
                try {
                    closeDiagram(doc, SaveChanges.SaveChangesNo);
                } catch (Exception e) {
                    DebugMonitor.TraceException(this, e);
                }
            }
            _refCollDocuments.Clear();
        }
        
        /// <summary>
        /// Goes through the model on each read, so it is null when no diagram is active or the
        /// active one is no longer registered; each read also calls CreateAskDiagram.
        /// </summary>
        public IDiagramDrawing ActiveDiagram {
            get {
                return getDiagram(_activeDiagRefCollId);
            }
        }

        public IDiagramView ActiveDiagramView {
            get {
                return getDiagramView(_activeDiagRefCollId);
            }
        }

        /// <summary>
        /// Returns a drawing only for a registered document whose Activated flag is set.
        /// </summary>
        public IDiagramDrawing getActivatedDiagram(ReferenceCollection refColl) {
            return _getActivatedDiagram(refColl.getUniqueName().getID());
        }

        /// <summary>
        /// Shared by getActivatedDiagram and dispatchModelDeltaEvents; registered but not activated
        /// documents count as absent.
        /// </summary>
        private DiagramDocument getActivatedDiagramDocument(int refCollId)
        {
            DiagramDocument doc = _refCollDocuments[refCollId] as DiagramDocument;
            if (doc != null && doc.Activated) {
              return doc;
            }
            else {
                return null;
            }
        }

        private IDiagramDrawing _getActivatedDiagram(int refCollid) {
            DiagramDocument doc = getActivatedDiagramDocument(refCollid);
            if (doc != null) {
                return doc.MyDrawingSurface;
            }
            return null;
        }

        /// <summary>
        /// Returns the document's view; no registered document gives null.
        /// </summary>
        public IDiagramView getDiagramView(ReferenceCollection refColl) {
            return getDiagramView(refColl.getUniqueName().getID()  );
        }

        public IDiagramView getDiagramView(int refCollId) {
            IDiagramView retVal = null;
            DiagramDocument doc = _getDocument(refCollId);
            if (doc != null) {
                retVal = doc.DiagramView;
            }
            return retVal;
        }

		/// <summary>
		/// Scope 0: the active drawing, if any. Scope 2: the drawing of each registered, activated
		/// document. Scope 3: a new drawing for every reference collection found recursively in the
		/// model. Scope 1: new drawings for the direct child collections of the active diagram's
		/// parent when that parent is a Package, Model or Project. Any other value gives an empty
		/// array.
		/// </summary>
		public IDiagramDrawing[] getDiagrams(int scope) {
            IList list = new System.Collections.ArrayList();
            switch (scope) {
                case 0:
                    if (ActiveDiagram != null) {
                        list.Add(ActiveDiagram);
                    }
                    break;
                case 2:
                    foreach (DiagramDocument doc in _refCollDocuments.Values) {
                        if (doc.Activated) {
                            list.Add(doc.MyDrawingSurface);
                        }
                    }
                    break;
                case 3:
                    ReferenceCollection[] refs = getAllModelReferences();
                    list = getDiagrams(refs);
                    break;
                case 1:
                    if (ActiveDiagram != null) {
                        Entity parent = ActiveDiagram.DiagramReference.getParent() as Entity;
                        string metaclass = parent.getUniqueName().getMetaclass();
                        // Only these three container metaclasses give sibling diagrams; any other
                        // parent leaves the list empty.
                        if ("Package".Equals(metaclass) || "Model".Equals(metaclass)
                            || "Project".Equals(metaclass)) {
                            // Non-recursive: only collections directly under the parent, not those
                            // of nested packages.
                            ReferenceCollection[] refsSiblings = this.getReferenceCollections(parent, false);

                            list = getDiagrams(refsSiblings);
                        }
                    }
                    break;
            }
            
            // Copies the untyped list into a typed array; every entry was added as an
            // IDiagramDrawing, so the cast holds.
            IDiagramDrawing[] diags = new IDiagramDrawing[list.Count];
            for (int i = 0; i < list.Count; i++) {
                diags[i] = (IDiagramDrawing) list[i];
            }
            return diags;
        }

        /// <summary>
        /// A copy, so callers can iterate while documents open or close.
        /// </summary>
        public ICollection RegisteredDocuments {
            get{
                return new Hashset(_refCollDocuments.Values);
            }
        }

        /// <summary>
        /// Drawing surfaces, not documents, of the registered documents whose Activated flag is
        /// set; a fresh list on each read.
        /// </summary>
        public ICollection ActivatedDiagrams {
            get {
                ArrayList list = new System.Collections.ArrayList();
                foreach (DiagramDocument doc in _refCollDocuments.Values) {
                    if (doc.Activated) {
                        list.Add(doc.MyDrawingSurface);
                    }
                }
                return list;
            }
        }

        private DiagramDocument _getDocument(int refCollId) {
            return _refCollDocuments[refCollId] as DiagramDocument;
        }

        /// <summary>
        /// Linear scan with case-insensitive comparison; documents without a file name are skipped
        /// and the first match wins. Notify uses this to map window events to documents.
        /// </summary>
        private DiagramDocument _getDocument(string fileName) {
            DiagramDocument retVal = null;
            foreach (DiagramDocument doc in _refCollDocuments.Values) {
                string dFile = doc.FileName;
                if (dFile != null ) {
				if (String.Compare(dFile, fileName, true) == 0) {
                        retVal = doc;
                        break;
                    }
                }
            }
            return retVal;
        }



		/// <summary>
		/// The document's control, or null when no document is registered under the id.
		/// </summary>
		public Control getDiagramViewControl(int refColId) {
            Control retVal = null;
            DiagramDocument doc = _refCollDocuments[refColId] as DiagramDocument;
            if (doc != null) {
                retVal = doc.GetControl();
            }
            return retVal;
        }

		/// <summary>
		/// Handles one model change in two phases. Deleted collections: an activated document that
		/// is no longer opened is dropped through docClosedHandler. Then either every registered
		/// drawing is rebuilt (total update), or each modified collection with an activated
		/// document is rebuilt. All errors are traced so one bad change does not reach the
		/// dispatcher.
		/// </summary>
		private void  dispatchModelDeltaEvents() {
            try {
                ModelDelta delta = ModelAccess.getInstance().getModelDelta();

                
                IIdEnumerator mods = delta.getDeletedReferenceCollections();
                while (mods.MoveNext()) {
                    int id = mods.CurrentId;
                        DiagramDocument doc = getActivatedDiagramDocument(id);
                        if (doc != null) {
                              // Deleted collections whose documents are still opened keep their
                              // entries here.
                              if (!doc.IsOpened)
                                docClosedHandler(doc);
                        }
                }
                
                if (delta.isTotalUpdateRequired()) {
                    // Deletions above call docClosedHandler directly rather than while enumerating
                    // the table, so this loop sees the table after those removals.
                    foreach (DiagramDocument doc in _refCollDocuments.Values) {
                        doc.MyDrawingSurface.update(true, REBUILD_STATE);
                    }
                }
                else {
                    bool breakNotifyProc =false;
                    IIdEnumerator mods2 = delta.getModifiedReferenceCollections();
                    while (mods2.MoveNext()) {
                        int id = mods2.CurrentId;
                        DiagramDocument doc = getActivatedDiagramDocument(id);
                        if (doc != null) {
                            // A "$rebuild_shape" property on the diagram's reference asks for a
                            // document-level rebuild instead of a surface update.
                            if (doc.MyDrawingSurface.DiagramReference.getObjectPropertyValue("$rebuild_shape")!=null )
                            {
                                // Cleared before rebuilding so the request is acted on once; the
                                // next model change sees no flag.
                                doc.MyDrawingSurface.DiagramReference.setObjectPropertyValue("$rebuild_shape",null);
                                doc.updateDiagram(REBUILD_STATE); 
                                breakNotifyProc = true;
                                // Leaves the loop, so modified collections after this one get no
                                // update from this notification.
                                break;

                            }
                            doc.MyDrawingSurface.update(true, REBUILD_STATE);
                        }
                    }
                    if (breakNotifyProc) return;
                }
            } catch (Exception e) {
                DebugMonitor.TraceException(this, e);
            }
        }

        /// <summary>
        /// Looks up by the package's Uid but stores under the new document's Uin;
        /// AttachClosingEvent makes closedHandler remove the entry when the package document
        /// closes.
        /// </summary>
        private PackageDocument getDocument(IDSPackage pckg, bool create) {
            PackageDocument res = _getPackageDocument(pckg.Uid);
            if (res == null)
            {
                if (create)
                {
                    res = new PackageDocument(pckg);
                    _packageDocuments[res.Uin] = res;
                    res.AttachClosingEvent(new InternalPackageDocumentEventHandler(closedHandler));
                }
            }
            return res;
        }

        private PackageDocument _getPackageDocument(string pckgUin)
        {
            return _packageDocuments[pckgUin] as PackageDocument;
        }

        private void closedHandler(PackageDocument sender)
        {
            _packageDocuments.Remove(sender.Uin);
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so an id already present keeps its first
        /// document and the new one is not stored.
        /// </summary>
        private void registerDocument(DiagramDocument doc) {
            int refCollId = doc.ModelReferenceId;
            if (!isRegistered(refCollId)) {
                _refCollDocuments.Add(refCollId, doc);
            }
        }

        public bool isRegistered(int refColId) {
            return _refCollDocuments.Contains(refColId);
        }
 
        /// <summary>
        /// Dispatches by category, then by message; messages without a case are ignored.
        /// </summary>
        public void  Notify(NotificationEventArgs Args) {

            switch (Args.Category)
            {
                case EVENT_CATEGORY.EVTCTG_Model:// refreshing with model updates
                    MODEL_EVENTS eoModelEvents = (Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS)Args.Message;
                    switch (eoModelEvents) {
                        case MODEL_EVENTS.MODEL_ModelChanged:
                            dispatchModelDeltaEvents();
                            break;
                    }
                    break;

                case EVENT_CATEGORY.EVTCTG_Config:
                    CONFIG_EVENTS cfgModelEvents = (CONFIG_EVENTS)Args.Message;
                    switch (cfgModelEvents)
                    {
                        // Only the options named in the event are re-applied, then each view is
                        // repainted; a missing info or name list skips the whole step.
                        case CONFIG_EVENTS.CONFIG_PropertiesChanged:
                            ConfigEventInfo cfgEvent = Args.Info as ConfigEventInfo;
                            if (cfgEvent == null || cfgEvent.Names == null)
                                break;

                            foreach (DiagramDocument doc in _refCollDocuments.Values)
                            {
                                showDescriptor(doc.MyDrawingSurface, cfgEvent.Names);
                                doc.DiagramView.repaintAll();
                            }
                            break;
                        // Every option is re-applied and every collected option handler runs; a
                        // document without a view is not repainted.
                        case CONFIG_EVENTS.CONFIG_AllPropertiesChanged:
                            foreach (DiagramDocument doc in _refCollDocuments.Values)
                            {
                                applyLayout(doc.MyDrawingSurface);
                                if (doc.DiagramView != null)
                                    doc.DiagramView.repaintAll();
                            }
                            break;
                    }

                    break;

                case EVENT_CATEGORY.EVTCTG_Support:
                    switch ((Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS)Args.Message)
                    {
                        case SUPPORT_EVENTS.AfterProjectAdded:
                            // Forgets every document without closing it; _activeDiagRefCollId
                            // keeps its value.
                            _refCollDocuments.Clear();
                            break;


                        case SUPPORT_EVENTS.AfterRemoved:
                            SupportEventInfo info = Args.Info as SupportEventInfo;
                            IIdeProject project = info.Project;
                            // Documents under the project's folder are closed with saving only
                            // when support for the project no longer exists.
                            if (!info.SupportExists && project != null)
                                closeDocuments(project.Folder);
                            break;
                    }
                    break;

                case EVENT_CATEGORY.EVTCTG_License:
                    LICENSE_EVENTS lo_ev = (LICENSE_EVENTS)Args.Message;
                    switch (lo_ev)
                    {
                        case LICENSE_EVENTS.LicenseExpired:
                            closeAllDiagrams();
                            break;
                    }
                    break;

                case EVENT_CATEGORY.EVTCTG_Window:

                    WindowEventInfo wndInfo = Args.Info as WindowEventInfo;
                    // Window events without a file name, or for files with no registered document,
                    // are ignored.
                    if (wndInfo.FileName == null)
                    {
                        break;
                    }

                    DiagramDocument wndDoc = _getDocument(wndInfo.FileName);
                    if (wndDoc == null) break;

                    switch ((WINDOW_EVENTS)Args.Message)
                    {
                        case WINDOW_EVENTS.WINDOW_GotFocus:
                            // The document is told first, then recorded as active, then the
                            // toolbox switches to its panel.
                            wndDoc.OnActivate();
                            diagramActivatedHandler(wndDoc);
                            ActionsUtil.SelectToolboxPanel(wndDoc.ModelReferenceId);
                            
                            break;

                        case WINDOW_EVENTS.WINDOW_LostFocus:
                            // Losing focus leaves _activeDiagRefCollId unchanged, so ActiveDiagram
                            // still returns this diagram.
                            wndDoc.OnDeactivate();
                            diagramDeactivatedHandler(wndDoc);
                            break;
                    }

                    break;
            }
        }
        /// <summary>
        /// The listener's id is its full type name.
        /// </summary>
        public string Id {
            get {
                return GetType().FullName;
            }
        }
        /// <summary>
        /// Closes and saves every diagram document and package document whose file name starts with
        /// folderPath, compared in lower case. Values are copied before closing because closing can
        /// remove entries; each close is tried on its own.
        /// </summary>
        public void closeDocuments(String folderPath) {
            ArrayList array = new ArrayList(_refCollDocuments.Values);
            foreach (IDiagramDocument doc in array)
            {
                try
                {
                    if (doc.FileName.ToLower().StartsWith(folderPath.ToLower()))
                    {
                        closeDiagram(doc, SaveChanges.SaveChangesYes);
                    }
                }
                catch (Exception e)
                {
                    DebugMonitor.TraceException(this, e);
                }
            }
            ArrayList array2 = new ArrayList(_packageDocuments.Values);

            foreach (IDiagramDocument doc in array2)
            {
                    try {
                        if (doc.FileName.ToLower().StartsWith(folderPath.ToLower())) {
                            closeDiagram(doc, SaveChanges.SaveChangesYes);
                        }
                    } catch (Exception e) {
                        DebugMonitor.TraceException(this, e);
                    }
            }
        }
        /// <summary>
        /// With a design model, the file maps to a collection uin, which is looked up in the model.
        /// Without one, or when the file is not in it, every reference collection is scanned for a
        /// "$file" equal to fileName, ignoring case.
        /// </summary>
        public ReferenceCollection findReferenceCollection(string fileName) {
            ReferenceCollection res = null;
            string refCollUin = DesignModelAccess.Model == null ? null : DesignModelAccess.Model.GetDiagramUin(fileName);
            if (refCollUin == null) {
                // No design storage, or none of its files: the diagram whose "$file" is this file.
                foreach (ReferenceCollection refColl in getAllModelReferences())
                    if (string.Equals(refColl.getPropertyValue("$file"), fileName, StringComparison.OrdinalIgnoreCase))
                        return refColl;
                return null;
            }
            if (refCollUin != null) { 
                res = ModelAccess.getInstance().findElement(refCollUin) as ReferenceCollection;
            }
            return res;
        }
        /// <summary>
        /// Only ReferenceCollection elements are returned; other elements with this id give null.
        /// </summary>
        private ReferenceCollection findReferenceCollection(int refCollId) {
            ReferenceCollection refColl = null;
            Element e = ModelAccess.getInstance().findElement(refCollId);
            if (e != null && (e is ReferenceCollection)) {
                refColl = (ReferenceCollection) e;
            }
            return refColl;
        }

        /// <summary>
        /// Starts from the model root, so every diagram reachable through packages and projects is
        /// returned.
        /// </summary>
        private ReferenceCollection[] getAllModelReferences() {
            
            Model root = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance();
            return getReferenceCollections(root, true);
        }


        private ReferenceCollection[] getReferenceCollections(Container parent, bool recurse) {
            ArrayList coll = getArrayList(parent,recurse);
            return (ReferenceCollection[])coll.ToArray(typeof(ReferenceCollection));
        }

        /// <summary>
        /// Adds the container's own collections first, then, when recurse is set, those of each
        /// child Package or Project depth-first. Children marked "$libraryImport" are skipped with
        /// everything under them; other metaclasses, Model included, are not entered.
        /// </summary>
        private ArrayList getArrayList(Container parent, bool recurse) {
            ArrayList list = new System.Collections.ArrayList();
            ReferenceCollectionEnumeration enumerator = parent.childReferenceCollections();
            while (enumerator.hasMoreElements()) {
                ReferenceCollection refColl = enumerator.next();
                list.Add(refColl);
            }
            if (recurse) {
                EntityEnumeration nodesEnume = parent.childEntities();
                while (nodesEnume.hasMoreElements()) {
                    Entity child = nodesEnume.next();
                    string metaclass = child.getUniqueName().getMetaclass();
                    if (child.getPropertyValue("$libraryImport")== null)
                    {
                        if ("Package".Equals(metaclass) ||
                            "Project".Equals(metaclass))
                        {
                            IList _list = getArrayList(child, recurse);
                            if (_list != null && _list.Count > 0)
                            {
                                list.AddRange(_list);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// One new, unregistered drawing per collection, in array order, each set up through
        /// createDiagram.
        /// </summary>
        private IList getDiagrams(ReferenceCollection[] refs) {
            ArrayList diagrams = new System.Collections.ArrayList();
            for (int i = 0; i < refs.Length; i++) {
                ReferenceCollection refColl = refs[i];
                IDiagramDrawing diag = createDiagram(refColl);
                diagrams.Add(diag);
            }
            return diagrams;
        }

        /// <summary>
        /// Chooses by element kind: a collection is opened, a reference is shown in its diagram,
        /// and an entity is searched for in the diagrams of its nearest Package ancestor, or else
        /// its Project. Returns whether a diagram showed the element.
        /// </summary>
        public bool showElementOnDiagram(Element element) 
        {
            int id =  element.getUniqueName().getID();
            bool result = false;
            if (element is ReferenceCollection)
            {
                openDiagram((ReferenceCollection)element);
                result = true;
            }
            else if (element is Reference) 
            {
                result = showElementOnDiagram((Reference)element);
            }
            else if (element is Entity)
            {
                Entity ent = element as Entity;            
                Entity parentPackage = ModelSearchHelper.FindParentByMetaclass(ent, "Package"); 
                if (parentPackage == null)
                {
                    parentPackage = ModelSearchHelper.FindParentByMetaclass(ent, "Project"); 
                }
                if (parentPackage != null)
                {                    
                    result = showElementOnDiagram(ent, parentPackage);
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the reference's diagram; if the drawing holds the element it is centred and
        /// selected. If not, the parent reference is tried, so the search climbs until a diagram
        /// shows one, the parent is null, or a reference is its own collection.
        /// </summary>
        private bool showElementOnDiagram(Reference selEl)
        {
            if (selEl == null) return false;
            bool result = false;
            ReferenceCollection coll = selEl.getReferenceCollection();
            if (coll != null && coll != selEl)
            {
                int collId = coll.getUniqueName().getID();
                IDiagramDrawing diagram = openDiagram(coll);
                IDiagramElement elem = diagram.getDiagramElement(selEl.getUniqueName().getID());
                if (elem != null) 
                {
                    IDiagramView view = this.getDiagramView(collId);
                    view.showShapeInCenter(elem);
                    diagram.DiagramSelection.setSelection(selEl.getUniqueName().getID());
                    result = true;
                } else 
                {
                    result = showElementOnDiagram(selEl.getParentReference());
                }
            }
            return result;
        }

        /// <summary>
        /// Looks in each diagram of parentPkg for a reference whose origin is the selected entity
        /// and shows the first that succeeds. The outer loop climbs from the entity toward
        /// parentPkg and stops on success; each pass restarts the enumeration with Reset.
        /// </summary>
        private bool showElementOnDiagram(Entity selectedEntity, Entity parentPkg)
        {
            bool result = false;
            Entity parent = selectedEntity;
            ReferenceCollectionEnumeration enumerator = parentPkg.childReferenceCollections();
            while(!result && parent != null && parent != parentPkg)
            {
                enumerator.Reset();
                while (enumerator.hasMoreElements())
                {
                    ReferenceCollection refColl = enumerator.next();
                    refColl.references();
                    Reference origin = refColl.FindReferenceForOrigin(selectedEntity);
                    if (origin != null )
                    {
                        result = showElementOnDiagram(origin);
                        if (result)
                        {
                            break;
                        }
                    }
                }
                parent = parent.getParent();
            }
            return result; 
        }
        #endregion

        #region IDiagramDrawingManager Members
        /// <summary>
        /// Runs the option update as a batch through the diagram's execute, passing the diagram and
        /// the changed option names.
        /// </summary>
        internal void showDescriptor(Diagram diag, StringCollection cols) {
            if (diag != null )
            {    
                diag.execute(new DiagramBatch(_showDescriptors_internal), diag, cols );
            }
        }

        /// <summary>
        /// Same batching as showDescriptor, but every configured option is re-applied.
        /// </summary>
        internal void applyLayout(Diagram diag)
        {
            if (diag != null)
            {
                diag.execute(new DiagramBatch(_applyLayout_internal), diag);
            }
        }

        /// <summary>
        /// args[0] is the diagram, args[1] the changed names; the config is chosen by the diagram's
        /// uin. Handlers gather in a set, so one shared by several changed options runs once. Any
        /// exception ends the batch with no trace.
        /// </summary>
        private void _showDescriptors_internal(params object[] args)
        {
            try
            {
                Hashset diagramHandlers = new Hashset();
                Diagram diagram = args[0] as Diagram;
                IDesignerConfig cfg = TogetherConfigManagerAccess.Instance.GetConfigForDiagram(diagram.DiagramReference.getUniqueName().getUin());
                StringCollection optionNames = args[1] as StringCollection;
                foreach (string name in optionNames)
                {
                    IDesignerConfigItem item = cfg.Items[name];
                    _applyDiagramOption(diagram, item, diagramHandlers);
                }

                _handleDiagram(diagram, diagramHandlers);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Re-applies all options for the diagram's config, then runs each collected handler once.
        /// </summary>
        private void _applyLayout_internal(params object[] args)
        {
            Hashset diagramHandlers = new Hashset();
            Diagram diagram = args[0] as Diagram;
            setDiagramOptionsAndNotifyHandlers(diagram, diagramHandlers);
            _handleDiagram(diagram, diagramHandlers);
        }

		/// <summary>
		/// A missing item is skipped; an option without a setter is not set. Handlers are collected
		/// only when a set is passed, which setDiagramState does not do. Errors are traced so the
		/// caller's loop goes on.
		/// </summary>
		private void _applyDiagramOption(Diagram diagram, IDesignerConfigItem item, Hashset diagramHandlers) 
        {
            try 
            {
                if (item != null) 
                {
                    IDiagramOptionSetter setter = registry.getOptionSetter(item.Name);
                    if (setter != null)
                        setter.setOption(diagram, item.Name, item.Value);
                    if (diagramHandlers != null) 
                    {
                        IDiagramOptionHandler handler = registry.getOptionHandler(item.Name);
                        diagramHandlers.Add(handler);
                    }
                }
            } catch (Exception e) {
                DebugMonitor.TraceException(this, e);
            }
        }
        
        /// <summary>
        /// Walks every item of the diagram's config; an exception while getting or walking the
        /// config is traced and stops the rest of the options.
        /// </summary>
        private void setDiagramOptionsAndNotifyHandlers(Diagram diagram, Hashset diagramHandlers) {
            try {
                IDesignerConfig cfg = TogetherConfigManagerAccess.Instance.GetConfigForDiagram(diagram.DiagramReference.getUniqueName().getUin());
                foreach (IDesignerConfigItem item in cfg) {
                    _applyDiagramOption(diagram, item, diagramHandlers);
                }
            } catch (Exception e) {
                DebugMonitor.TraceException(this, e);
            }
        }

        /// <summary>
        /// Each handler in the set runs once; one that throws is traced and the rest still run.
        /// </summary>
        private void _handleDiagram(Diagram diagram, Hashset diagramHandlers)
        {
            IEnumerator enumer = diagramHandlers.GetEnumerator();
            while (enumer.MoveNext())
            {
                try
                {
                    IDiagramOptionHandler handler = enumer.Current as IDiagramOptionHandler;
                    handler.handle(diagram);
                }
                catch (Exception e)
                {
                    DebugMonitor.TraceException(this, e);
                }
            }
        }

        #endregion

        /// <summary>
        /// Tells every registered diagram handler about the state change; a null diagram is
        /// ignored, and one failing handler does not stop the others.
        /// </summary>
        private void silentDiagramState(Diagram diagram, DiagramState state)
        {
            if (diagram == null)
            {
                return;
            }
            foreach (IDiagramHandler handler in registry.getDiagramHandlers())
            {
                try
                {
                    handler.handle(diagram, state);
                }
                catch (Exception e)
                {
                    DebugMonitor.TraceException(this, e);
                }
            }
        }

        /// <summary>
        /// Same as silentDiagramState for view handlers; a null view, or one without a diagram, is
        /// ignored.
        /// </summary>
        private void handleViewState(DiagramView view, DiagramState state)
        {
            if (view == null || view.Diagram == null)
            {
                return;
            }
            foreach (IDiagramViewHandler handler in registry.getDiagramViewHandlers())
            {
                try
                {
                    handler.handle(view, state);
                }
                catch (Exception e)
                {
                    DebugMonitor.TraceException(this, e);
                }
            }
        }
    }  //end of class DiagramManager
}   //end of namespace Elrevia.Together.Diagram.Core
