/*
 * Brings a diagram in line with its model, either by rebuilding it fully or by applying only the
 * model's recorded deletions, additions, moves and changes. Each run sets a fresh delta that the
 * other updaters write to as they add, change or remove elements. Link references are queued in
 * the pending-links table while their ends may not exist yet, and are placed at the end of a run.
 * A caller reads the returned delta and then calls finishUpdate, which disposes the deleted
 * elements and clears both the delta and the queue.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using System;
using System.Collections;

namespace Elrevia.Together.Diagram.Core.Update
{
	/// <summary>
	/// Handles the root node of a diagram, whose children sit in the diagram's own container rather
	/// than under a parent viewmap.
	/// </summary>
	internal class DiagramUpdater : NodeUpdater
	{
		/// <summary>
		/// Set at the start of updateDiagram or updateDiagramViewmap and reset to null by
		/// finishUpdate; element updaters read it through Delta during an update.
		/// </summary>
		private DiagramUpdateDelta delta;

		private static DiagramUpdater instance;

		/// <summary>
		/// Holds link references waiting to be placed once their ends exist; filled by
		/// addElementById, updateChangedElementById and ElementUpdater, and emptied by
		/// processPendingLinks and finishUpdate.
		/// </summary>
		private LinkedHashtable pendingLinks = new LinkedHashtable();

		/// <summary>
		/// Hides NodeUpdater.Instance, so the root node gets this subclass; it is created lazily on
		/// first access.
		/// </summary>
		internal static new DiagramUpdater Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new DiagramUpdater();
				}
				return instance;
			}
		}

		internal DiagramUpdateDelta Delta
		{
			get
			{
				return delta;
			}
		}

		internal LinkedHashtable PendingLinks
		{
			get
			{
				return pendingLinks;
			}
		}

		/// <summary>
		/// Deleted elements are disposed here rather than at removal, so the delta can still report
		/// them to the caller until this runs.
		/// </summary>
		internal void finishUpdate()
		{
			if (delta != null)
			{
				foreach (IDiagramElement deletedDiagramElement in delta.DeletedDiagramElements)
				{
					deletedDiagramElement.dispose();
				}
				delta.clear();
				delta = null;
			}
			pendingLinks.Clear();
		}

		/// <summary>
		/// The parent viewmap is ignored here: elements whose parent is the root node go straight
		/// into the diagram container. This is why addNewElement can pass a null parent viewmap for
		/// top-level elements.
		/// </summary>
		protected override bool addElementToContainer(IDiagramElement diagel, Diagram diagram, IViewmap parentViewmap)
		{
			return diagram.Container.addDiagramElement(diagel);
		}

		protected override bool removeElementFromContainer(IDiagramElement diagel, Diagram diagram)
		{
			return diagram.Container.removeDiagramElement(diagel);
		}

		/// <summary>
		/// The delta is created as a total update, so addNewElement does not queue links by
		/// participant during this refresh.
		/// </summary>
		internal DiagramUpdateDelta updateDiagramViewmap(Diagram d, bool recursive, bool initial)
		{
			delta = new DiagramUpdateDelta(d, true);
			updateViewmap(d.RootDiagramNode, recursive, initial);
			return delta;
		}

		/// <summary>
		/// Only the root's direct children are refreshed, each through the updater matching its
		/// kind; the root node itself gets no view update here.
		/// </summary>
		protected internal override void updateViewmap(IDiagramElement diagel, bool recursive, bool initial)
		{
			foreach (IDiagramElement diagramElement in diagel.ElementContainer.getDiagramElements())
			{
				UpdaterAccess.Instance.getUpdater(diagramElement).updateViewmap(diagramElement, recursive, initial);
			}
		}

		/// <summary>
		/// Walks only the root's references, not its property references, and reports progress
		/// between the diagram's start and end percentages.
		/// </summary>
		internal override void updateElement(IDiagramElement diagel)
		{
			updateReferences(diagel, updateProgressIndicator: true);
		}

		/// <summary>
		/// A full rebuild runs when the caller asks to ignore the delta or when the model delta
		/// says that incremental updating is not enough; otherwise only the recorded changes are
		/// applied.
		/// </summary>
		internal DiagramUpdateDelta updateDiagram(Diagram d, bool ignoreDelta)
		{
			delta = new DiagramUpdateDelta(d, ignoreDelta);
			if (ignoreDelta || ModelAccess.getInstance().getModelDelta().isTotalUpdateRequired())
			{
				updateAll(d);
			}
			else
			{
				updateIncrementally(d);
			}
			return delta;
		}

		private void updateAll(Diagram d)
		{
			// Links found while walking the tree are only queued, so they are placed afterwards,
			// once all nodes exist.
			updateElement(d.RootDiagramNode);
			processPendingLinks();
		}

		/// <summary>
		/// The order is fixed: deletions first, then new elements, then moves (remove, reconnect
		/// affected links, re-add), then changes, then pending links. Parents and removed elements
		/// are collected in a set and refreshed once at the end.
		/// </summary>
		private void updateIncrementally(Diagram d)
		{
			ModelDelta modelDelta = ModelAccess.getInstance().getModelDelta();
			ElementDelta referenceCollectionDelta = modelDelta.getReferenceCollectionDelta(d.DiagramReference.getUniqueName().getID());
			Hashset elementsToRefresh = new Hashset();
			IDiagramElement diagramElement = null;
			IIdEnumerator deletedElements = referenceCollectionDelta.getDeletedElements();
			while (deletedElements.MoveNext())
			{
				diagramElement = removeElementById(deletedElements.CurrentId);
				elementsToRefresh.Add(diagramElement);
			}
			IIdEnumerator newElements = referenceCollectionDelta.getNewElements();
			while (newElements.MoveNext())
			{
				diagramElement = addElementById(newElements.CurrentId);
				if (diagramElement != null)
				{
					// The parent is refreshed rather than the new element, because the new element
					// already got its view in addNewElement.
					elementsToRefresh.Add(diagramElement.Parent);
				}
			}
			Hashset movedDiagramElements = new Hashset();
			IIdEnumerator movedElements = referenceCollectionDelta.getMovedElements();
			while (movedElements.MoveNext())
			{
				// The element is looked up before removal so that links touching it can be found
				// afterwards.
				diagramElement = d.getDiagramElement(movedElements.CurrentId);
				movedDiagramElements.Add(diagramElement);
				diagramElement = removeElementById(movedElements.CurrentId);
				elementsToRefresh.Add(diagramElement);
			}
			if (movedDiagramElements.Count > 0)
			{
				// A link whose source or destination moved is removed and re-added; a re-added
				// link is queued in the pending links and placed later.
				foreach (IDiagramElement allDiagramElement in d.getDiagramElements())
				{
					if (allDiagramElement is IDiagramLink)
					{
						IDiagramLink diagramLink = allDiagramElement as IDiagramLink;
						if (movedDiagramElements.Contains(diagramLink.Source) || movedDiagramElements.Contains(diagramLink.Destination))
						{
							removeElementById(diagramLink.Id);
							elementsToRefresh.Add(diagramLink);
							addElementById(diagramLink.Id);
						}
					}
				}
			}
			// A second enumerator is fetched, because the first one was already used up by the
			// removal pass.
			IIdEnumerator movedElementsToAdd = referenceCollectionDelta.getMovedElements();
			while (movedElementsToAdd.MoveNext())
			{
				diagramElement = addElementById(movedElementsToAdd.CurrentId);
				if (diagramElement != null)
				{
					elementsToRefresh.Add(diagramElement.Parent);
				}
			}
			IIdEnumerator changedElements = referenceCollectionDelta.getChangedElements();
			while (changedElements.MoveNext())
			{
				diagramElement = updateChangedElementById(changedElements.CurrentId);
				if (diagramElement != null)
				{
					// A changed element already had its own view updated, so only its parent stays
					// in the set to refresh.
					if (elementsToRefresh.Contains(diagramElement))
					{
						elementsToRefresh.Remove(diagramElement);
					}
					elementsToRefresh.Add(diagramElement.Parent);
				}
			}
			processPendingLinks();
			foreach (IDiagramElement item in elementsToRefresh)
			{
				// Items no longer on the diagram, such as removed elements, are skipped; events
				// are locked during updateView so that only the single changed() call after it
				// notifies listeners.
				if (d.getDiagramElement(item.Id) != null)
				{
					item.EventsLocked = true;
					item.updateView();
					item.EventsLocked = false;
					item.changed();
				}
			}
		}

		/// <summary>
		/// Returns the element whose view should be refreshed: the removed element's parent, or the
		/// parent of the rebuilt ancestor. It returns null when the id is not on the diagram or is
		/// the root node. Failures are traced and not rethrown.
		/// </summary>
		private IDiagramElement removeElementById(int entityID)
		{
			Diagram diagram = Delta.internalGetDiagram();
			IDiagramElement diagramElement = null;
			try
			{
				IDiagramElement removedElement = diagram.getDiagramElement(entityID);
				if (removedElement != null && removedElement != diagram.RootDiagramNode)
				{
					IDiagramElement parentToRebuild = findParentToRebuild(removedElement);
					if (parentToRebuild == null)
					{
						diagramElement = removedElement.Parent;
						UpdaterAccess.Instance.getUpdater(diagramElement).removeElement(removedElement);
					}
					else
					{
						// Instead of removing just the child, the whole rebuilt ancestor is
						// removed and recreated from the model, which no longer holds the child.
						diagramElement = parentToRebuild.Parent;
						removeElementById(parentToRebuild.Id);
						addElementById(parentToRebuild.Id);
					}
				}
			}
			catch (Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			return diagramElement;
		}

		/// <summary>
		/// Walks up while each parent's viewmap requires a rebuild when a child is removed, and
		/// returns the topmost such parent. Example: for C under B under A, if B's viewmap needs a
		/// rebuild when C goes and A's viewmap needs one when B goes, but the rule stops above A,
		/// the result is A.
		/// </summary>
		private IDiagramElement findParentToRebuild(IDiagramElement removedSubelement)
		{
			IDiagramElement result = null;
			IViewmap viewmap = getViewmap(removedSubelement.Parent.ElementReference);
			if (viewmap != null && viewmap.doesParentHaveToBeRebuiltOnChildRemove(removedSubelement.Parent, removedSubelement))
			{
				result = findParentToRebuild(removedSubelement.Parent);
				if (result == null)
				{
					result = removedSubelement.Parent;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null, adding nothing, for non-references, reference collections, deleted or
		/// auto-hidden references, references already on the diagram, and property references whose
		/// parent is not on the diagram. Links are queued instead of added.
		/// </summary>
		private IDiagramElement addElementById(int entityID)
		{
			Diagram diagram = Delta.internalGetDiagram();
			IDiagramElement diagramElement = null;
			try
			{
				Element element = ModelAccess.getInstance().findElement(entityID);
				if (!(element is Elrevia.Together.OpenAPI3.Model.Elements.Reference) || element is ReferenceCollection)
				{
					return null;
				}
				Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = element as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
				bool isReferencedProperty = reference.hasProperty("referenced_property");
				if (reference.isDeleted() || (isReferencedProperty && diagram.getDiagramElement(reference.getParentReference().getUniqueName().getID()) == null) || reference.getObjectPropertyValue("$autohidden") != null)
				{
					return null;
				}
				if (diagram.getDiagramElement(reference.getUniqueName().getID()) != null)
				{
					return null;
				}
				if (LinkHelper.IsLink(reference) && !isReferencedProperty)
				{
					PendingLinks.Add(reference);
					return null;
				}
				diagramElement = ElementUpdater.addNewElement(reference);
			}
			catch (Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			return diagramElement;
		}

		/// <summary>
		/// Applies one changed model element. It removes the element when it is gone from the model
		/// or became auto-hidden, and adds it when it became visible. Links are queued, and the
		/// element is either rebuilt or has its view updated in place. It returns the updated
		/// element only in the last two cases.
		/// </summary>
		private IDiagramElement updateChangedElementById(int entityID)
		{
			Diagram diagram = Delta.internalGetDiagram();
			IDiagramElement diagramElement = null;
			try
			{
				Element element = ModelAccess.getInstance().findElement(entityID);
				diagramElement = diagram.getDiagramElement(entityID);
				if (element == null && diagramElement != null)
				{
					removeElementById(entityID);
				}
				if (!(element is Elrevia.Together.OpenAPI3.Model.Elements.Reference) || element is ReferenceCollection)
				{
					return null;
				}
				// Elements that exist but are not currently on the diagram are left unchanged.
				if (diagramElement != null && !DEUtil.IsElementOnDiagram(diagramElement))
				{
					return null;
				}
				if (element.getObjectPropertyValue("$autohidden") == null)
				{
					if (diagramElement == null)
					{
						addElementById(entityID);
						return null;
					}
				}
				else if (diagramElement != null)
				{
					removeElementById(entityID);
					return null;
				}
				if (diagramElement == null)
				{
					return null;
				}
				if (diagramElement is IDiagramLink)
				{
					PendingLinks.Add(element);
					return null;
				}
				IViewmap viewmap = ElementUpdater.getViewmap((Elrevia.Together.OpenAPI3.Model.Elements.Reference)element);
				// A rebuild loses the element's selection, so the selection is read before removal
				// and restored for the same id afterwards.
				if (viewmap.doesElementHaveToBeRebuiltOnModify(diagramElement))
				{
					bool wasSelected = diagram.DiagramSelection.isSelected(entityID);
					removeElementById(entityID);
					diagramElement = addElementById(entityID);
					if (wasSelected)
					{
						diagram.DiagramSelection.addSelection(entityID);
					}
				}
				else
				{
					UpdaterAccess.Instance.getUpdater(diagramElement).updateViewmap(diagramElement, recursive: false, initial: false);
				}
			}
			catch (Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			return diagramElement;
		}

		/// <summary>
		/// Places queued links in repeated passes, because a link's end may itself be a queued link
		/// that gets placed in a later pass. The loop stops when the queue is empty or after 49
		/// passes; whatever is still queued is then dropped.
		/// </summary>
		private void processPendingLinks()
		{
			if (pendingLinks.Count == 0)
			{
				return;
			}
			Diagram diagram = Delta.internalGetDiagram();
			int passes = 0;
			while (pendingLinks.Count > 0 && ++passes < 50)
			{
				// Keys are copied so entries can be removed from the table while it is being
				// walked.
				ArrayList pendingKeys = new ArrayList(pendingLinks.Keys);
				IEnumerator enumerator = pendingKeys.GetEnumerator();
				while (enumerator.MoveNext())
				{
					try
					{
						Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = enumerator.Current as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
						IDiagramElement diagramElement = diagram.getDiagramElement(reference.getUniqueName().getID());
						if (diagramElement == null)
						{
							diagramElement = ElementUpdater.addNewElement(reference);
							if (diagramElement != null)
							{
								pendingLinks.Remove(reference);
								continue;
							}
							Elrevia.Together.OpenAPI3.Model.Elements.Element source = (reference as Link).Source;
							Elrevia.Together.OpenAPI3.Model.Elements.Element destination = (reference as Link).Destination;
							// A link that could not be placed is dropped if an end is neither on
							// the diagram nor queued; otherwise it stays for the next pass.
							if ((ElementUpdater.findElement(source, diagram) == null && !pendingLinks.Contains(source)) || (ElementUpdater.findElement(destination, diagram) == null && !pendingLinks.Contains(destination)))
							{
								pendingLinks.Remove(reference);
							}
							continue;
						}
						// An existing link is refreshed in place rather than recreated.
						LinkUpdater.getInstance().updateElement(diagramElement);
						pendingLinks.Remove(reference);
					}
					catch (Exception e)
					{
						// A failing entry stays queued and is retried in later passes until the
						// pass limit is reached.
						DebugMonitor.TraceException(this, e);
					}
				}
			}
			pendingLinks.Clear();
		}
	}
}
