/*
 * Shared logic for creating, updating and removing diagram elements from model references, with
 * subclasses choosing how elements enter and leave containers. Creation resolves the container and
 * shape through viewmaps, then registers the element with layout flags and recursively fills it
 * from its references. Removal works in the opposite direction and then unregisters the element.
 * All of these steps record their results in the shared update delta and queue links with
 * DiagramUpdater, so they must run while an update is in progress.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.OpenAPI3.Model.Utils;
using System.Collections;
using System;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.IDECore.Progress;

namespace Elrevia.Together.Diagram.Core.Update
{
	internal abstract class ElementUpdater
	{
		internal abstract void updateElement(IDiagramElement diagel);

		/// <summary>
		/// Returns the new element, or null when there is no viewmap, no container, no parent
		/// element on the diagram, or the shape view is "Nothing". Failures are traced and null is
		/// returned.
		/// </summary>
		public static IDiagramElement addNewElement(Elrevia.Together.OpenAPI3.Model.Elements.Reference reference)
		{
			Diagram diagram = DiagramUpdater.Instance.Delta.internalGetDiagram();
			IDiagramElement diagramElement = null;
			try
			{
				IViewmap viewmap = getViewmap(reference);
				IViewmap parentViewmap = null;
				if (viewmap != null)
				{
					Elrevia.Together.OpenAPI3.Model.Elements.Reference container = viewmap.resolveContainer(reference, diagram);
					if (container != null)
					{
						IDiagramElement parent = container == diagram.DiagramReference ? diagram.RootDiagramNode : diagram.getDiagramElement(container.getUniqueName().getID());
						if (parent != null)
						{
							// The root node always gets the "Top" shape view; any other parent's
							// viewmap picks one, and "Nothing" means that parent shows no child
							// for this reference.
							string childShapeView = "Nothing";
							if (parent == diagram.RootDiagramNode)
							{
								childShapeView = "Top";
							}
							else
							{
								parentViewmap = getViewmap(container);
								if (parentViewmap != null)
								{
									childShapeView = parentViewmap.getChildShapeView(parent, reference);
								}
							}
							if (childShapeView != "Nothing")
							{
								diagramElement = viewmap.createDiagramElement(reference, parent, childShapeView);
							}
						}
					}
				}
				if (diagramElement != null)
				{
					// Events on both the new element and its parent stay locked while the element
					// is filled; the parent is only unlocked and notified if it was unlocked
					// before.
					bool eventsLocked = diagramElement.Parent.EventsLocked;
					diagramElement.Parent.EventsLocked = true;
					diagramElement.EventsLocked = true;
					// The parent's updater decides the container; for the root this is
					// DiagramUpdater, which accepts the null parentViewmap.
					UpdaterAccess.Instance.getUpdater(diagramElement.Parent).addToContainerAndRegister(diagramElement, diagram, parentViewmap);
					DiagramUpdater.Instance.Delta.addAddedDiagramElement(diagramElement);
					ElementUpdater elementUpdater = UpdaterAccess.Instance.getUpdater(diagramElement);
					elementUpdater.updatePropertyReferences(diagramElement, updateProgressIndicator: false);
					elementUpdater.updateReferences(diagramElement, updateProgressIndicator: false);
					elementUpdater.updateViewmap(diagramElement, recursive: false, initial: true);
					// In an incremental update, links attached to the new element are queued so
					// they can be reconnected; a total update walks all references anyway.
					if (!DiagramUpdater.Instance.Delta.IsTotalUpdate)
					{
						IIdEnumerator linkReferencesByParticipant = diagram.DiagramReference.getLinkReferencesByParticipant(reference.getUniqueName().getID());
						while (linkReferencesByParticipant.MoveNext())
						{
							Elrevia.Together.OpenAPI3.Model.Elements.Reference linkReference = ModelAccess.getInstance().findElement(linkReferencesByParticipant.CurrentId) as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
							if (linkReference != null)
							{
								DiagramUpdater.Instance.PendingLinks.Add(linkReference);
							}
						}
					}
					diagramElement.EventsLocked = false;
					diagramElement.changed();
					if (!eventsLocked)
					{
						diagramElement.Parent.EventsLocked = false;
						diagramElement.Parent.changed();
					}
				}
			}
			catch (Exception e)
			{
				DebugMonitor.TraceException("ElementUpdater", e);
			}
			return diagramElement;
		}

		/// <summary>
		/// Removal is depth-first: elements for the property references and references, then child
		/// elements, each go before this one. The finally block removes and unregisters the element
		/// and records it as deleted even if an earlier step throws.
		/// </summary>
		internal void removeElement(IDiagramElement diagel)
		{
			Diagram diagram = diagel.Diagram as Diagram;
			try
			{
				if (diagel.Selected)
				{
					diagel.Selected = false;
				}
				diagel.willChange();
				diagel.EventsLocked = true;
				if (diagel.ElementReference.IsInitialized)
				{
					ReferenceEnumeration propertyReferences = diagel.ElementReference.propertyReferences();
					while (propertyReferences.hasMoreElements())
					{
						Elrevia.Together.OpenAPI3.Model.Elements.Reference propertyReference = propertyReferences.next();
						removeReferencedElement(propertyReference);
					}
					ReferenceEnumeration references = diagel.ElementReference.references();
					while (references.hasMoreElements())
					{
						Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = references.next();
						removeReferencedElement(reference);
					}
					if (diagel.ElementContainer != null)
					{
						foreach (IDiagramElement diagramElement in diagel.ElementContainer.getDiagramElements())
						{
							UpdaterAccess.Instance.getUpdater(diagel).removeElement(diagramElement);
						}
					}
				}
			}
			finally
			{
				removeFromContainerAndUnregister(diagel, diagram);
				DiagramUpdater.Instance.Delta.addDeletedDiagramElement(diagel);
			}
		}

		private void removeReferencedElement(Elrevia.Together.OpenAPI3.Model.Elements.Reference reference)
		{
			int id = reference.getUniqueName().getID();
			IDiagramElement diagramElement = DiagramUpdater.Instance.Delta.internalGetDiagram().getDiagramElement(id);
			if (diagramElement != null)
			{
				UpdaterAccess.Instance.getUpdater(diagramElement.Parent).removeElement(diagramElement);
			}
		}

		internal void updateReferences(IDiagramElement diagel, bool updateProgressIndicator)
		{
			updateSubelements(diagel, diagel.ElementReference.references(), updateProgressIndicator);
		}

		internal void updatePropertyReferences(IDiagramElement diagel, bool updateProgressIndicator)
		{
			updateSubelements(diagel, diagel.ElementReference.propertyReferences(), updateProgressIndicator);
		}

		/// <summary>
		/// Progress runs evenly from the diagram's start percentage to its end percentage. Example:
		/// start 10, end 50 and 4 references give a step of 10, reporting 20, 30, 40, 50. Skipped
		/// references do not advance it, so with one skipped the last report is 40.
		/// </summary>
		protected void updateSubelements(IDiagramElement diagel, ReferenceEnumeration refEnum, bool updateProgressIndicator)
		{
			if (refEnum == null || !refEnum.hasMoreElements())
			{
				return;
			}
			Diagram diagram = diagel.Diagram as Diagram;
			IIdeProgress ideProgress = null;
			double progressStep = 0.0;
			double progress = diagram.getStartPercentage();
			if (updateProgressIndicator)
			{
				ideProgress = PIHelper.getInstance().ProgressIndicator;
				progressStep = (double)(diagram.getEndPercentage() - diagram.getStartPercentage()) / refEnum.getCount();
			}
			ArrayList deletedElements = new ArrayList();
			while (refEnum.hasMoreElements())
			{
				Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = refEnum.next();
				if (reference.getEntity() == null || reference.isDeleted() || reference.getObjectPropertyValue("$autohidden") != null)
				{
					continue;
				}
				// Links, but not property references, are queued for DiagramUpdater instead of
				// being created here.
				if (LinkHelper.IsLink(reference) && !reference.hasProperty("referenced_property"))
				{
					DiagramUpdater.Instance.PendingLinks.Add(reference);
					continue;
				}
				int id = reference.getUniqueName().getID();
				IDiagramElement diagramElement = diagram.getDiagramElement(id);
				// Elements whose entity is deleted are collected and removed after the loop, so
				// nothing is removed while references are still being walked.
				if (reference.getEntity().isDeleted())
				{
					if (diagramElement != null)
					{
						deletedElements.Add(diagramElement);
					}
					continue;
				}
				try
				{
					if (diagramElement == null)
					{
						diagramElement = addNewElement(reference);
					}
					else
					{
						ElementUpdater elementUpdater = UpdaterAccess.Instance.getUpdater(diagramElement);
						elementUpdater.updateElement(diagramElement);
						elementUpdater.updateViewmap(diagramElement, recursive: false, initial: false);
					}
				}
				catch (Exception e)
				{
					DebugMonitor.TraceException(this, e);
				}
				finally
				{
					progress += progressStep;
					if (ideProgress != null)
					{
						ideProgress.SetProgress(Convert.ToInt32(progress), null);
					}
				}
			}
			foreach (IDiagramElement item in deletedElements)
			{
				removeElement(item);
			}
		}

		/// <summary>
		/// Bounds are loaded from stored design properties before registration. A hidden element,
		/// an externally laid out container, or neither one selects the layout flags, and whether
		/// the container needs bounds to be applied makes the difference. If choosing flags throws,
		/// registration still happens with the flags chosen so far.
		/// </summary>
		protected virtual bool addToContainerAndRegister(IDiagramElement diagel, Diagram diagram, IViewmap parentViewmap)
		{
			bool added = addElementToContainer(diagel, diagram, parentViewmap);
			if (added)
			{
				bool boundsLoaded = loadBounds(diagel);
				int layoutFlags = 0;
				try
				{
					ILayoutableDiagramElementContainer layoutableDiagramElementContainer = diagel.Parent.ElementContainer.getDiagramElementContainer(diagel);
					if (diagel.Hidden)
					{
						layoutFlags = 131072;
					}
					else if (layoutableDiagramElementContainer != null && layoutableDiagramElementContainer.LayoutableExternally)
					{
						if (!boundsLoaded || layoutableDiagramElementContainer.EnforceChildrenLayout)
						{
							layoutFlags = 32768;
						}
						else
						{
							layoutFlags = 8192;
						}
					}
				}
				catch (Exception e)
				{
					DebugMonitor.TraceException(this, e);
				}
				diagram.registerDiagramElement(diagel, layoutFlags);
			}
			return added;
		}

		protected virtual bool addElementToContainer(IDiagramElement diagel, Diagram diagram, IViewmap parentViewmap)
		{
			return parentViewmap.addChildElement(diagel.Parent, diagel);
		}

		protected virtual bool removeFromContainerAndUnregister(IDiagramElement diagel, Diagram diagram)
		{
			bool removed = removeElementFromContainer(diagel, diagram);
			if (removed)
			{
				diagram.unregisterDiagramElement(diagel);
			}
			return removed;
		}

		/// <summary>
		/// Returns false when the parent has no viewmap; the element then stays registered.
		/// </summary>
		protected virtual bool removeElementFromContainer(IDiagramElement diagel, Diagram diagram)
		{
			IViewmap viewmap = getViewmap(diagel.Parent.ElementReference);
			diagel.willChange();
			return viewmap != null && viewmap.removeChildElement(diagel.Parent, diagel);
		}

		protected virtual bool loadBounds(IDiagramElement diagel)
		{
			return DesignPropUtil.Load(diagel);
		}

		/// <summary>
		/// Bounds are reloaded only when not initial, because new elements load them during
		/// registration. Initial calls take decorators from the registry, and later calls reuse the
		/// element's own. Events are unlocked briefly so visibility changes are announced, and the
		/// caller's lock state is restored at the end.
		/// </summary>
		protected internal virtual void updateViewmap(IDiagramElement diagel, bool recursive, bool initial)
		{
			diagel.willChange();
			bool eventsLocked = diagel.EventsLocked;
			diagel.EventsLocked = true;
			if (!initial)
			{
				loadBounds(diagel);
			}
			diagel.updateView();
			ICollection decs = initial ? Registry.getDecorators(diagel) : diagel.getDecorators();
			updateDecorators(diagel, decs);
			diagel.EventsLocked = false;
			processVisibility(diagel);
			diagel.EventsLocked = true;
			if (recursive && diagel.ElementContainer != null)
			{
				ICollection diagramElements = diagel.ElementContainer.getDiagramElements();
				foreach (IDiagramElement item in diagramElements)
				{
					updateViewmap(item, recursive: true, initial);
				}
			}
			diagel.EventsLocked = eventsLocked;
			diagel.changed();
			DiagramUpdater.Instance.Delta.addChangedDiagramElement(diagel);
		}

		protected static IViewmap getViewmap(Elrevia.Together.OpenAPI3.Model.Elements.Reference reference)
		{
			return Registry.getViewmap(reference);
		}

		protected static IDiagramElement findElement(Element participant, IDiagramDrawing diagram)
		{
			if (participant == null)
			{
				return null;
			}
			return diagram.getDiagramElement(participant.getUniqueName().getID());
		}

		/// <summary>
		/// Decorators that report an applicability other than Yes or No keep their current state.
		/// </summary>
		public void updateDecorators(IDiagramElement diagel, ICollection decs)
		{
			if (decs == null)
			{
				return;
			}
			foreach (IDiagramElementDecorator dec in decs)
			{
				DecoratorApplicability decoratorApplicability = dec.isApplicable(diagel);
				if (DecoratorApplicability.Yes == decoratorApplicability)
				{
					diagel.enableDecorator(dec, true);
				}
				else if (DecoratorApplicability.No == decoratorApplicability)
				{
					diagel.enableDecorator(dec, false);
				}
			}
		}

		protected void processVisibility(IDiagramElement diagel)
		{
			// Reads the hidden flag from design properties, then updates the element's visibility
			// on the diagram.
			bool hidden = DesignPropUtil.IsReferenceHidden(diagel.ElementReference);
			((Diagram)diagel.Diagram).markElementAsHidden(diagel, hidden);
			((Diagram)diagel.Diagram).updateVisibility(diagel);
		}

		public static DiagramRegistry Registry => ((DiagramManager)DiagramDrawingManagerAccess.Manager)._getRegistry();
	}
}
