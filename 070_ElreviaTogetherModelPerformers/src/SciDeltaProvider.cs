using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using SciEnumerator = System.Collections.IEnumerator; // another version's name of the delta's enumerator
namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Implementation of the DeltaProvider interface based on SCI model changes.
	/// </summary>
	public class SciDeltaProvider : DeltaProvider
	{
		/// <summary>
		/// Handler for the SCI Changed event.
		/// </summary>
		private SciChangeHandler scihandler;
		/// <summary>
		/// Delta used to hold information regarding changed elements.
		/// <p>Related to method <b>save()</b>.</p>
		/// </summary>
		private SciDeltaImpl sciDelta;
		/// <summary>
		/// Flag used by {@link #processSciChange(IEnumerable)} to determine <br></br>
		/// wether to process the changes signaled by SCI.
		/// </summary>
		private bool atached = false;
	
		/// <summary>
		/// Simple constructor.
		/// </summary>
		public SciDeltaProvider()
		{
			// initial status of the sciDelta
			sciDelta = new SciDeltaImpl();
			// A new delta starts frozen, so the first startSavingChanges or SCI change resets it
			// before anything is recorded.
			sciDelta.freeze();
		}
	
		/// <summary>
		/// Attaches the SCI Change handler to the SCI Model.
		/// </summary>
		public void attach()
		{
			registerChangeHandler();
			atached = true;
			// Freezing here makes the first change after attaching start from a reset delta.
			sciDelta.freeze();
		}

		/// <summary>
		/// Removes the handler from SCI's event list.
		/// <p>Related to method <b>saveAs()</b>.</p>
		/// </summary>
		public void release()
		{
			if (SciModelAccess.Model != null)
			{
				// Unsubscribing first keeps the change event fired next from reaching
				// processSciChange.
				SciModelAccess.Model.Changed -= scihandler;

				// otherwise the delta will contain all elements of the SCI model
				SciModelAccess.Model.FireChangeEvent();
			}
			
			// Reset and clear together leave an empty, unfrozen delta; clear also empties
			// UinTable.
			sciDelta.reset();
			sciDelta.clear();

			// The project UIN and autodependency caches are dropped with the delta so stale unique
			// names do not carry into the next attach.
			ProjectUinCache.clearProjectUins();
			AutodependencyCache.clearAll();
					
			scihandler = null;
			// With atached false, any change that still arrives only notifies the designer and
			// records nothing.
			atached = false;
		}

		/// <summary>
		/// Clears the SciDelta.<br></br>
		/// The delta should be cleared when the <code>reload()</code> operations from
		/// the diagram is called, since all diagram elements are reloaded.
		/// </summary>
		public void clear()
		{
			sciDelta.clear();
		}

		/// <summary>
		/// Returns the active delta that gathers the UIN's.<br></br>
		/// If the delta is null it is created.<br></br>
		/// If the delta is frozen it is initialized 
		/// with {@link SCIDeltaImpl#reset()}, {@link SCIDeltaImpl#clear()}.<br></br>
		/// A frozen delta means that a Save() was
		/// processed before and we want to start a new save process which
		/// means to have a new and clean delta.<br></br>
		/// This is usually the case of successive Save operations.
		/// </summary>
		public ExternalDelta startSavingChanges()
		{
			if (sciDelta == null)
			{
				sciDelta = new SciDeltaImpl();
			}
			// A frozen delta holds the result of an earlier save, so it is emptied before it
			// gathers the next one.
			if (sciDelta.isFrozen())
			{
				sciDelta.reset();
				sciDelta.clear();
			}
			return sciDelta;
		}

		/// <summary>
		/// Freezes the SciDeltaImpl object resulted after a successful changed
		/// elements detection in {@link #processSciChange(IEnumerable)}.<br></br>
		/// The delta is returned to the storage which will use
		/// the delta to determine which elements to store.
		/// </summary>
		/// <param name="delta"></param>
		public void finishSavingChanges(ExternalDelta delta)
		{
			if (isActive())
			{
				// Firing the change event first flushes pending SCI changes into the delta before
				// it is frozen and handed to storage.
				SciModelAccess.Model.FireChangeEvent();
				((SciDeltaImpl) delta).freeze();
			}
		}

		/// <summary>
		/// Registers the SCI Change handler if an SCI model exists.
		/// </summary>
		private void registerChangeHandler()
		{
            GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this, "Registering SciChangeHandler", "Registering SciChangeHandler");
            if (SciModelAccess.Model != null)
            {
                scihandler = new SciChangeHandler(processSciChange);
                SciModelAccess.Model.Changed += scihandler;
                GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this, "SciChangeHandler registered succesfully");
            }
            else
            {
                GlobalLog.Instance.Trace(80, "Logic error", "SciDeltaProvider", this,
                    "Failed to register SciChangeHandler", "No SCI Model found, failed to register");
            }
		}
		
		/// <summary>
		/// Returns the atached field that specifies wether the provider is
		/// currently registered as a handler for SCI ChangedModel events.
		/// </summary>
		/// <returns>true if the handler is currently registered, false otherwise.</returns>
		private bool isActive()
		{
			return atached;
		}
	
		/// <summary>
		/// The handler method for the SCI ChangedModel event.
		/// </summary>
		/// <param name="projects"></param>
		private void processSciChange(IEnumerable projects)
		{
			GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this,
				"SciChangeModelHandler: Enter",
				" (IEnumerable) projects = " + projects);
			// While detached, changes are not tracked, but the designer is still told that storage
			// files changed.
			if (isActive() == false)
			{
				notifyDesigner();
				return;
			}

            try
            {
                // If the delta was previously processed we need a new delta
                if (sciDelta.isFrozen())
                {
                    lock (sciDelta)
                    {
                        sciDelta.reset();
                    }
                }
				// see if StorageFileDetected event is needed
                bool reloadRequested = false;

				try
				{
                    IEnumerator enumerator = null;
                    if (projects != null)
                    {
                        enumerator = projects.GetEnumerator();
                    }
                    else
                    {
                        GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this,
                            "SciChangeModelHandler: (IEnumerable) projects==null");
                        // This return still passes through the outer finally, so the delta is
                        // frozen even when no projects are given.
                        return;
                    }
					
                    if (enumerator == null)
                    {
                        GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this,
                            "SciChangeModelHandler: projects.GetEnumerator() returned null");
                        return;
                    }

                    while (enumerator.MoveNext())
					{
						SciProjectChange change = (SciProjectChange) enumerator.Current;

						switch (change.Kind)
						{
                            case SciChangeKind.Loaded:
                            case SciChangeKind.AddedIntoModel:
                            case SciChangeKind.Changed:
                            case SciChangeKind.ReloadedWithModify:
                                if (change.Delta != null)
                                {
                                    // Changes with an SCI delta are tracked per element; those
                                    // without one are tracked per project.
                                    processChange(change.Delta, change.Project);
                                }
                                else
                                {
                                    processChange(change);
                                }
                                break;
                            case SciChangeKind.Removed:
                                // A removed project is not recorded in the delta; the designer is
                                // told to reload once, after the whole batch.
                                reloadRequested = true;
                                break;
						}
					}
				} finally {
					// The notification is sent in the finally block, so it also goes out when a
					// later change throws.
					if (reloadRequested) {
						notifyDesigner();
					}
				}
				// after processing, the delta is frozen; means that it may be used

			}
			finally
			{
				// Freezing on every exit marks the batch as finished, and the next batch or save
				// starts from a reset delta.
				sciDelta.freeze();
			}
			
			GlobalLog.Instance.Trace(5, "Info", "SciDeltaProvider", this,
				"SciDeltaProvider processed the change, ok; see details.", sciDelta.toString());
		}
		
		private void notifyDesigner()
		{
			NotificationDispatcher.Instance.SendNotification(new NotificationEventArgs(EVENT_CATEGORY.EVTCTG_Model, MODEL_EVENTS.STORAGE_FILE_DETECTED, null));
		}

		/// <summary>
		/// Method that sets the UIN's of the project affected by the last change in SCI.<br></br>
		/// This processChange method is used when the change carries no SCI delta.
		/// </summary>
		/// <param name="projectChange"></param>
		private void processChange(SciProjectChange projectChange)
		{
			string UIN;
			switch (projectChange.Kind)
			{
				case SciChangeKind.AddedIntoModel:
                    
                    UIN = SciHelperAccess.SciHelper.getUin(projectChange.Project.RootNamespace);
                    // A project added again after removal must not stay listed as deleted, so the
                    // deletion is cancelled before it is marked added.
                    sciDelta.removeDeleted(UIN);
                    sciDelta.addUin(UIN);

                    if (projectChange.Project.Kind == SciProjectKind.FILE_PROJECT)
                    {
                        // A file project has been opened.
                        // Create a new package in the Design Model with the desired qualified name
                        if (DesignModelAccess.Model.FindByUid(UIN) == null)
                        {
                            DesignModelAccess.Model.CreatePackage(
                                null,
                                projectChange.Project.Name,
                                UIN,
                                projectChange.Project.Name,
                                true);
                        }
                    }

                    break;
				case SciChangeKind.Loaded:
                       //a search for unique names, existing in the designer elements
                        // is performed and the resulted PUIN is modified into a UIN.
                        // to be used in Delta   
                        string projectHash = UniqueNameUtil.buildProjectPUIN(projectChange.Project);
                        Element elem = null;
                        try
                        {
                            // The enable and disable calls surround the lookup in try/finally, so disable runs even
                            // when findElement throws.
                            FindSciProjectPerformer.GenerateMetadataEnable();
                            elem = ModelAccess.getInstance().findElement(projectHash);
                        }
                        finally
                        {
                            FindSciProjectPerformer.GenerateMetadataDisable();
                        }

                        if (elem != null)
                        {
                            string uin = SciHelperAccess.SciHelper.getUin(projectChange.Project.RootNamespace);
                            // A project added during this session is not reported as deleted by a
                            // later load.
                            if (!sciDelta.isAdded(uin))
                            {
                                sciDelta.deleteUin(uin);
						    }
                        }
						else
						{
                            string uin = null;
                            // With no matching element, the UIN to delete is built from the
                            // project name, in the library or source form depending on the project
                            // kind.
                            if (projectChange.Project.Kind == SciProjectKind.LIBRARY_PROJECT)
                            {
                                uin = UniqueNameUtil.buildProjectPUIN_Library(projectChange.Project.Name);
                            }
                            else
                            {
                                uin = UniqueNameUtil.buildProjectPUIN_Source(projectChange.Project.Name);
                            }
                            if (!sciDelta.isAdded(uin))
                            {
                                sciDelta.deleteUin(uin);
                            }
                        }

						break;                                
				case SciChangeKind.Changed:
                        sciDelta.changeContainer(projectChange.Delta, projectChange.Project.RootNamespace);
						break;
                case SciChangeKind.ReloadedWithModify:
                    {
                        //the project's UIN is taken from the cache
                        //and reported as changed.
                        string projectUIN = ProjectUinCache.returnProjectUin(projectChange.Project, projectChange.Project.Kind);
                        //remove the cached unique names of the project
                        ProjectUinCache.removeProjectUin(projectChange.Project, projectChange.Project.Kind);
                        sciDelta.changeUin(projectUIN);
                        break;
                    }
			}
		}

		/// <summary>
		/// This method is used to extract data from SCI delta when 
		/// a project was changed.<br></br>
		/// Contains a list of all elements added,changed or deleted.
		/// </summary>
		private void processChange(SciDelta delta, SciProject project)
		{
			SciEnumerator enumerator = delta.Changed(SciDeltaObjectKind.Elements).GetEnumerator();
			while (enumerator.MoveNext()) 
			{
				try
				{
					SciElement sciElement = (SciElement) enumerator.Current;
					// Deleted elements are skipped here and handled in the deleted pass below.
					if (sciElement.Deleted) continue;

					// Parameters have no model element of their own, so their owner is reported
					// instead; a parameter without an SciElement owner is skipped.
					if (sciElement is SciParameter)
					{
						// this is a kind of element that doesn't exist in the model - its owner
						// is reported instead
						sciElement = ((SciParameter) sciElement).Owner as SciElement;
						if (sciElement == null)
							continue;
					}
                    string oldName = delta.GetOldQualifiedName(sciElement);
                    sciDelta.changeContainer(delta, sciElement);

					if (sciElement is SciMember)
					{
						// it is enough to report the containing class
						sciDelta.changeContainer(delta, ((SciMember) sciElement).ContainingClass);
					}
					else if (sciElement is SciClass)
					{
						SciClass containingClass = ((SciClass) sciElement).ContainingClass;
						if (containingClass != null)
						{
							// it is enough to report the containing class
							sciDelta.changeContainer(delta, containingClass);
						}
                        bool isSciAssociation = SciUtils.IsAssociationClass((SciClass)sciElement);
                        bool isModelAssociationClass = false;
                        
                        Entity roleSpecEnt = 
                            SciHelperAccess.SciHelper.FindModelNode((SciObject)sciElement) 
                            as Entity;
                        if (roleSpecEnt != null)
                        {
                            isModelAssociationClass = "AssociationClass" ==
                                (roleSpecEnt.getUniqueName().getMetaclass());
                        }
                        // cases for association class {fields implicitly renamed}
                        if (isSciAssociation && !isModelAssociationClass)
                        {
                            // The sci version of clas is association class
                            // The model class is not association class.
                            // Rebinding is necessary.
                            sciDelta.deleteElement(sciElement);
                            sciDelta.addElement(sciElement);
                            continue;
                        }
                        if (!isSciAssociation &&  isModelAssociationClass)
                        {
                            // The sci version of clas is not association class
                            // The model class is association class.
                            // Rebinding is necessary.
                            sciDelta.deleteElement(sciElement);
                            ((SciHelperEx) SciHelperAccess.SciHelper).setLinkedDescriptor(sciElement, null);
                            
                            SciHelperAccess.SciHelper.BindSciObject(sciElement, -1);
                            sciDelta.addElement(sciElement);
                            continue;
                        }
                        // else continue with simple rename
					}
					else if (sciElement is SciInheritance)
					{
						// it is enough to report the inheritor
						sciDelta.changeContainer(delta, ((SciInheritance) sciElement).Inheritor);
					}
				}
				catch (Exception e)
				{
                    GlobalLog.Instance.TraceException("SciDeltaProvider", this, e);
				}
			}
			
			enumerator = delta.Added(SciDeltaObjectKind.Elements).GetEnumerator();
			while (enumerator.MoveNext()) 
			{
				try
				{
					SciElement sciElement = (SciElement) enumerator.Current;
					if (sciElement.Deleted) continue;

					switch (sciElement.Kind)
					{
						case SciElementKind.ClassMember:
						case SciElementKind.CompoundMember:
						case SciElementKind.GenericMember:
						case SciElementKind.MethodMember:
						case SciElementKind.PropertyMember:
						case SciElementKind.GarletorDccReuseComment:
						case SciElementKind.GarletorDccReuseMember:
						case SciElementKind.GarletorSignalMember:
                            sciDelta.addElement(sciElement);
							// force is true because the containing class must be written even when
							// it was itself added in this save.
							sciDelta.changeContainer(delta, ((SciMember) sciElement).ContainingClass, true);
							break;
						case SciElementKind.Inheritance:
                            sciDelta.addElement(sciElement);
                            sciDelta.changeContainer(delta, ((SciInheritance) sciElement).Inheritor);
							break;
							// All of the element bellow are containers; the model acts
							// in the same way for containers and the members
						case SciElementKind.Class:
						case SciElementKind.Diagram:
						case SciElementKind.File:
						case SciElementKind.FormalParameter:
						case SciElementKind.GarletorDccReuseItem:
						case SciElementKind.GarletorDiagramItem:
						case SciElementKind.Namespace:
						case SciElementKind.Interface:
						case SciElementKind.Enum:
						case SciElementKind.Delegate:
						{
							// search for the contanining class or namespace
							SciElement containingObject = null;
							int modelNodeId = -1;
							// The loop walks up through containing classes and namespaces until it
							// finds an ancestor that is bound to a model node.
							while (modelNodeId < 0 && sciElement != null)
							{
								if (sciElement is SciClass)
								{
									containingObject = ((SciClass) sciElement).ContainingClass;
									if (containingObject == null) containingObject = ((SciClass) sciElement).ContainingNamespace;
								}
								else if (sciElement is SciNamespace)
								{
									containingObject = ((SciNamespace) sciElement).ParentNamespace();
									// A namespace without a parent is resolved through its
									// project's model entity.
									if (containingObject == null)
									{
										// this should not happen - except those files that have been opened without a project!!!
										SciProject rootProject = ((SciObject) (SciNamespace) sciElement).Project;
										modelNodeId = getModelNodeId(rootProject);
										containingObject = null;
									}
								}
								if (containingObject != null) modelNodeId = getModelNodeId(containingObject);
								if (modelNodeId < 0)
								{
									sciElement = containingObject;
								}
							}
							// When no bound ancestor is found, nothing is recorded for the added
							// element.
							if (modelNodeId != -1)
							{
								// sciElement now refers to the last element visited in the walk,
								// not necessarily the element that was added.
								sciDelta.addElement(sciElement);					
							}
							break;
						}
					}
				}
				catch (Exception e)
				{
                    GlobalLog.Instance.TraceException("SciDeltaProvider", this, e);
				}
			}

			enumerator = delta.Deleted(SciDeltaObjectKind.Elements).GetEnumerator();
			while (enumerator.MoveNext()) 
			{
				try
				{
					SciElement sciElement = (SciElement) enumerator.Current;
					// the sciElement.Deleted property is always false

					SciElement sciParentElement = getParent(sciElement);
					// if the container is deleted, then nothing else interesting
					if ((sciParentElement != null) && (!sciParentElement.Deleted)) {
						// the container for the eventual aggregation link must be modified
						// or deleted, if its last member was deleted
						sciDelta.addElement(sciParentElement);
					}

					sciDelta.deleteElement(sciElement);
					if (sciElement is SciMember || sciElement is SciCompoundMember)
					{
						// the container for the eventual aggregation link must be modified
						// or deleted, if its last member was deleted
						Element modelElement = SciHelperAccess.SciHelper.FindModelNode(sciElement);
						if (modelElement != null)
						{
							Element modelParent = modelElement.getParent();
							sciDelta.changeUin(modelParent.getUniqueName().getUin());
						}
					}
						// for classes
					else if (sciElement is SciClass)
					{
						string fqn = sciElement.QualifiedName;
						string parentQualifiedName = "";
						// The parent namespace is the qualified name up to the last dot; "A.B.C"
						// gives "A.B", and a name without a dot gives "".
						int lastDot = fqn.LastIndexOf(".");
						if (lastDot > 0) parentQualifiedName = fqn.Substring(0, lastDot);

						SciNamespace sciParent = project.FindNamespace(parentQualifiedName);
						sciDelta.changeContainer(delta, sciParent);
						
					}
				}
				catch (Exception e)
				{
                    GlobalLog.Instance.TraceException("SciDeltaProvider", this, e);
				}
			}

		}

		/// <summary>
		/// Returns the element of the project that has the same qualified name
		/// as the given member or class.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private SciElement getParent(SciElement element)
		{
			SciElement parentElement = null;
			if (element is SciMember || element is SciCompoundMember)
			{
				parentElement = (SciElement) element.Project.FindMember(element.QualifiedName);
			}
			else if (element is SciClass)
			{
				parentElement = (SciElement) element.Project.FindClass(element.QualifiedName);
			}
			return parentElement;
		}

		/// <summary>
		/// Returns the id of the model node bound to the SCI object.
		/// </summary>
		/// <param name="scio"></param>
		/// <returns></returns>
		private int getModelNodeId(SciObject scio)
		{
			return ((SciHelperEx) SciHelperAccess.SciHelper).getModelNodeId(scio as SciElement);
		}

        /// <summary>
        /// Returns the id of the model link bound to the SCI object.
        /// </summary>
        /// <param name="scio"></param>
        /// <returns></returns>
        private int getModelLinkId(SciObject scio)
        {
            return ((SciHelperEx)SciHelperAccess.SciHelper).getModelLinkId(scio as SciElement);
        }
		/// <summary>
		/// Returns the id of the model entity that corresponds to the project.
		/// </summary>
		/// <param name="scio"></param>
		/// <returns>The id, or -1 if no entity was found.</returns>
		private int getModelNodeId(SciProject scio)
		{
            EntityEnumeration children = ModelAccess.getInstance().childEntities();

            // This is a linear scan of the top-level entities, matching on the identity object
            // stored under "sci_o".
            while (children.hasMoreElements())
            {
                Entity child = (Entity)children.next();
                if (child.getUniqueName().getIdentityObject("sci_o") == scio)
                {
                    return child.getUniqueName().getID();
                }
            }

			return -1;
		}

	}
}
