using System;
using System.Collections;
using System.Drawing;

using Elrevia.Together.DesignModel.DSModel;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class PastePerformer : BasicPastePerformer
	{
		#region overrides
		
		/// <summary>
		/// Checks if a set of elements is a valid move operation.
		/// Moving an element is basically a 'check' if the element can be moved, 
		/// then 'mark' the element and the destination is bracket with Perform(IClipboardOperator.PasteStart), and Perform(IClipboardOperator.PasteEnd).
		/// Then a call to Paste, for moving means, move the marked element from the to the end of the bracket.
		/// </summary>
		/// <param name="elements">the elements that should be checked/moved over</param>
		/// <param name="container">the parent entity</param>
		/// <param name="template">if used, the visual representation (diagram)</param>
		protected override bool CanMove(Element[] elements, Entity container, Entity template)
		{
			bool ret = false;
			// Null or empty input, or a missing container, means the move is refused.
			if(elements != null && container != null && elements.Length > 0)
			{
				if (template != null)
				{
					Reference pRef = template.getObjectPropertyValue("ParentReference") as Reference;
					// A template whose parent reference is a plain reference pointing at a
					// collection cannot take a move, and the whole set is refused before any
					// element is checked.
					if (pRef != null && !(pRef is ReferenceCollection) && pRef.getEntity() is ReferenceCollection)
					{
						return false;
					}
				}
				ret = true;
				// Stops at the first element that cannot move. A veto leaves ret unchanged, so a
				// vetoed element does not block the move on its own.
				for (int i = 0; i < elements.Length && ret != false; i++)
				{
					try
					{
						ret = ModelAccess.getInstance().getCopyHelper().CanMoveTo(elements[i], container, template);
					}
					catch (VetoException e)
					{
					}
				}
			}
			return ret;
		}


		/// <summary>
		/// Moves the marked element from the location of the PasteStart and PasteEnd bracket to the location after PasteEnd.
		/// Is also used to move an entity in a diagram.
		/// </summary>
		protected override bool Move(Element[] elements, Entity container, Entity template)
		{
			if(elements == null || container == null || elements.Length == 0)
			{
				return false;
			}
			
			// Reorders the array so source-code elements come first; later steps see this expanded
			// order.
			ExpandElements(ref elements);
			
			// When the template has SkipLocation set to true, or a subclass asks to skip, the
			// elements keep their positions and no new locations or link points are computed.
			bool bIsDiagramOperation = (template != null) && bool.TrueString.Equals(template.getObjectPropertyValue("SkipLocation"));
			bIsDiagramOperation = bIsDiagramOperation || SkipSetLocation(elements);
			// The base point is taken before any move, while elements are still at their old
			// locations; multi-element moves then keep their relative offsets around it.
			Point basePoint = DMPerformerUtil.CalculateBasePoint(elements);
			
			ArrayList topRefs = new ArrayList();
			
			// Top-layer links of source-code elements are moved onto the target package's class
			// diagram before the elements themselves move.
			AddTopLayerElements(elements, container);

			Reference newRef;
			for (int i = 0; i < elements.Length; i++)
			{
				try
				{
					newRef = ModelAccess.getInstance().getCopyHelper().MoveTo(elements[i], container, template) as Reference;
					
					if (newRef != null)
					{
						if (!bIsDiagramOperation)
						{
							topRefs.Add(newRef);
							// A single element is placed at the template's location; several
							// elements are placed relative to the shared base point.
							if (elements.Length == 1)
							{
								DMPerformerUtil.SetElementLocation(newRef, template);
							}
							else
							{
								DMPerformerUtil.SetElementLocation(newRef, template, basePoint);
							}
						}
					}
					// Clears stale bounds in the moved tree so paste can compute them again; this
					// runs for diagram operations too.
					if (newRef != null)
						RemovePropertyvalues(newRef);
				}
				catch (Exception e)
				{
					GlobalLog.Instance.TraceException("ModelBasics", this, e);
				}
			}
			
			if (!bIsDiagramOperation)
			{
				// Link bend points are shifted only after every element has moved, because a link
				// is adjusted only when both of its ends are in the moved set.
				AdjustBoundsPoints(topRefs, template, basePoint);
			}

			return true;
		}
		
		/// <summary>
		/// Checks if a set of elements is a valid copy operation.
		/// Copy is used for 'copy and paste' and also for 'drag&drop + control'
		/// </summary>
		/// <param name="elements">the elements that should be checked/moved over</param>
		/// <param name="container">the parent entity</param>
		/// <param name="buffer">the clipboard buffer (i.e. this will be set after a call to Copy)</param>
		/// <param name="template">if used, the visual representation (diagram)</param>
		protected override bool CanCopy(Element[] elements, Entity container, IClipboardBuffer buffer, Entity template)
		{
			bool ret = false;
			if(elements != null && container != null && elements.Length > 0)
			{
				ret = true;
				// Same rule as CanMove: stops at the first refusal, and a veto leaves the previous
				// result in place.
				for (int i = 0; i < elements.Length && ret != false; i++)
				{
					try
					{
						ret = ModelAccess.getInstance().getCopyHelper().CanCopyTo(elements[i], container, buffer, template);
					}
					catch (VetoException e)
					{
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Copy an element to another element. Is also used to copy an entity in a diagram. In this case the template is a diagram element.
		/// </summary>
		protected override bool Copy(Element[] elements, Entity container, IClipboardBuffer buffer, Entity template)
		{
			bool ret = true;
			if(elements == null || container == null || elements.Length == 0)
			{
				return false;
			}
			
			ExpandElements(ref elements);
			
			bool bIsDiagramOperation = (template != null) && bool.TrueString.Equals(template.getObjectPropertyValue("SkipLocation"));
			bIsDiagramOperation = bIsDiagramOperation || SkipSetLocation(elements);
			Point basePoint = DMPerformerUtil.CalculateBasePoint(elements);
			
			for (int i = 0; i < elements.Length; i++)
			{
				try
				{
					Entity entity = ModelSearchHelper.GetEntity(elements[i]);
					if (LinkHelper.IsLink(entity))
					{
						// Links are recorded by their old ID so their participants can be
						// re-pointed after every copy exists.
						buffer.addOutgoingLink(entity.getUniqueName().getID());
					}
					if (template != null)
						template.setObjectPropertyValue("parent_was_copied", bool.TrueString);
					Reference newRef = ModelAccess.getInstance().getCopyHelper().CopyTo(elements[i], container, buffer, template) as Reference;
					
					if (newRef != null)
					{
						if (!bIsDiagramOperation)
						{
							if (elements.Length == 1)
							{
								DMPerformerUtil.SetElementLocation(newRef, template);
							}
							else
							{
								DMPerformerUtil.SetElementLocation(newRef, template, basePoint);
							}
						}
					}
				}
				catch (Exception e)
				{
					GlobalLog.Instance.TraceException("ModelBasics", this, e);
				}
			}
			
			// Participants and shortcuts can only be resolved after the loop, once the buffer maps
			// every old ID to a created ID. The result comes from the links alone.
			ret = ProcessOutgoingLinks(buffer);
			ProcessShortcuts(buffer);
			
			return ret;
		}
		
		#endregion
		
		#region paste helper methods 
		
		protected virtual bool ProcessOutgoingLinks(IClipboardBuffer buffer)
		{
			bool ret = true;
			// Only the last link's result is returned; an earlier failure is overwritten by a
			// later success.
			for (int i = 0 ; i < buffer.OutgoingLinkCount; ++i)
			{
				int oldLinkID = buffer.getOutgoingLinkAt(i);
				int newLinkID = buffer.getCreatedId(oldLinkID);
				
				Entity oldLink = ModelSearchHelper.GetEntity(ModelAccess.getInstance().findElement(oldLinkID));
				Entity newLink = ModelSearchHelper.GetEntity(ModelAccess.getInstance().findElement(newLinkID));
				ret = SetParticipant(oldLink, newLink, buffer);
			}	
			
			return ret;
		}

		protected virtual void ProcessShortcuts(IClipboardBuffer buffer)
		{
			for (int i = 0 ; i < buffer.ShortcutCount; ++i)
			{
				int refId = buffer.getShortcutAt(i);
				
				Reference shortcut = ModelAccess.getInstance().findElement(refId) as Reference;
				int oldId = shortcut.getEntity().getUniqueName().getID();
				int newEntityID = buffer.getCreatedId(oldId);
				
				// A negative created ID means the shortcut's target was not copied, so the
				// shortcut is left as it is.
				if (newEntityID > -1)
				{
					ReplaceEntityAsShortcut(shortcut, newEntityID, buffer);				
				}
			}
		}

		protected virtual void AdjustBoundsPoints(ArrayList topRefs, Entity template, Point basePoint) 
		{			
			Hashset alllinks = new Hashset();
			Hashset allrefs = new Hashset();
			foreach(Reference rootRef in topRefs)
			{
				CollectElements(rootRef, alllinks, allrefs);
			}
			foreach(Reference link in alllinks)
			{
				// Only links whose source and destination were both moved get their points
				// shifted; links that leave the moved set stay as they are.
				if (allrefs.Contains(link.Source) && allrefs.Contains(link.Destination))
				{
					DMPerformerUtil.AdjustLinkPoints(link, template, basePoint);
				}
			}
		}

		/// <summary>
		/// Hook for subclasses to suppress location handling for the given elements; the default
		/// returns false.
		/// </summary>
		protected virtual bool SkipSetLocation(Element[] elements)
		{
			return false;
		}

		#endregion


		#region helpers for removing property values
		/// <summary>
		/// Removes property values that should be set again later pasting an element.
		/// </summary>
		/// <remarks>
		/// For example the 'bounds' should be removed. In Together 10.6 and later
		/// the bounds value is calculated during paste and should not be in the
		/// way.
		/// </remarks>
		private void RemovePropertyvalues(Reference reference)
		{
			// remove property values from the element
			ReferenceEnumeration properties = reference.propertyReferences();
			Reference property;
			while(properties.hasMoreElements())
			{
				property = properties.next();
				// Clears bounds on every property reference, then recurses into child references,
				// so the whole moved subtree loses its old bounds.
				property.setPropertyValue("bounds", null);
			}
			// remove property values from linked elements
			ReferenceEnumeration refEnum = reference.references();
			while(refEnum.hasMoreElements())
			{
				RemovePropertyvalues( refEnum.next() );
			}
		}
		#endregion

		#region referenceTree helpers

		/// <summary>
		/// Collect elements (entities) and links that are part of this top ref 
		/// and do a recuresive search for children.
		/// </summary>
		private void CollectElements(Reference reference, Hashset links, Hashset allrefs)
		{
			allrefs.Add(reference);
			if (LinkHelper.IsLink(reference))
			{
				links.Add(reference);
			}
			// Children are only visited for initialized references, so the walk does not load
			// uninitialized parts of the tree.
			if (reference.IsInitialized)
			{
				ReferenceEnumeration refEnum = reference.references();
				while (refEnum.hasMoreElements())
				{
					Reference r = refEnum.next();
					CollectElements(r, links, allrefs);
				}
			}
		}
		#endregion

		#region link helpers

		protected virtual bool SetParticipant(Entity oldLink, Entity newLink, IClipboardBuffer buffer)
		{
			bool ret = true;
			if (oldLink == null || newLink == null)
			{
				return false;
			}

			// The new link's parent ID lets the old participants be resolved relative to where the
			// copy now lives.
			int parentID = newLink.getParent().getUniqueName().getID();

			int oldclientId = -1;
			int oldsupplierId = -1;

			int newClientID = -1;
			int newSupplierID = -1;

			DMPerformerUtil.ResolveLinkParticipants(oldLink, parentID, ref oldclientId, ref oldsupplierId, buffer);
			ResolveLinkParticipants(newLink, ref newClientID, ref newSupplierID);

			// Participants are reset only when the copy's ends differ from the resolved originals.
			// A veto leaves the copy's ends unchanged, and true is still returned.
			if (newClientID != oldclientId || newSupplierID != oldsupplierId)
			{
				Entity client = ModelAccess.getInstance().findElement(oldclientId) as Entity;
				Entity supplier = ModelAccess.getInstance().findElement(oldsupplierId) as Entity;

				try
				{
					newLink.setParticipants(client, supplier);
				}
				catch (VetoException e)
				{
				}
			}
			return ret;
		}

		#endregion

		#region xmi2 support (copy only)
		/// <summary>
		/// Resolve the client and the supplier of a link.
		/// In almost all cases this information is stored under the caption Participant
		/// and this is resolved by the function that call this function. If there
		/// is another storage convention this method can handle the deviation.
		/// </summary>
		protected virtual void ResolveLinkParticipants(Entity link, ref int clientId, ref int supplierId)
		{
			// Default storage reads the ends from Source and Destination; subclasses override this
			// for other conventions.
			clientId = link.Source.getUniqueName().getID();
			supplierId = link.Destination.getUniqueName().getID();
		}
		#endregion

		#region shortcut support
		
		private void ReplaceEntityAsShortcut(Reference shortcut, int newEntityID, IClipboardBuffer buffer)
		{
			Entity newEntity = ModelAccess.getInstance().findElement(newEntityID) as Entity;
			if (newEntity == null)
				return;
			
			// The new shortcut goes into the same collection as the old one, takes its design
			// properties and children, and only then is the old one deleted.
			ReferenceCollection targetCollection = shortcut.getParentReference() as ReferenceCollection;
			
			Reference newRef = DMPerformerUtil.AddShortcut(targetCollection, newEntity);

			CopyDesignProperies(newRef, shortcut, buffer);
			shortcut.delete();
		}
		
		#endregion
		
		#region source code support
		
		/// <summary>
		/// Moves the top layer links of source code elements to the default class diagram
		/// of the target package.
		/// </summary>
		private void AddTopLayerElements(Element[] elements, Entity entity)
		{
			// Falls back to the project when there is no enclosing package; with neither, or
			// without a default class diagram, nothing is moved.
			Entity targetPackage = ModelSearchHelper.FindParentByMetaclass(entity, "Package", true);
			if (targetPackage == null)
			{
				targetPackage = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			}
			if (targetPackage == null)
			{
				return;
			}
			
			ReferenceCollection targetDiagram = ModelSearchHelper.FindDefaultClassDiagram(targetPackage);
			if (targetDiagram == null)
			{
				return;
			}
			
			ArrayList links = new ArrayList();
			
			foreach (Element element in elements)
			{
				Entity child = ModelSearchHelper.GetEntity(element);
				
				if (!bool.TrueString.Equals(child.getPropertyValue("$isSourceCode")))
				{
					continue;
				}
				
				Entity oldDiagram = ModelSearchHelper.FindDiagramForEntity(child);
				IDSDiagram oldDSDiagram = DMPerformerUtil.FindDSElement(oldDiagram) as IDSDiagram;
				if (oldDSDiagram != null)
				{
					foreach (IDSDiagramElement e in oldDSDiagram.GetChildElements())
					{
						if (e.IsLink)
						{
							// Only top-layer links count: their parent is the diagram itself or
							// they have no parent.
							if (e.Parent == oldDSDiagram || e.Parent == null)
							{
								// is link on top layer
								string source = e.getSource();
								if (source == child.getUniqueName().getUin())
								{
									links.Add(e);
								}
								else
								{
									Element sourceElement = ModelAccess.getInstance().findElement(source);
									if (sourceElement != null)
									{
										
										// Walks up from the link's source; the link is taken when
										// the source is nested anywhere inside the child.
										for (Entity entity1 = sourceElement.getParent(); entity1 != null; entity1 = entity1.getParent())
										{
											if (child.getUniqueName().getID() == entity1.getUniqueName().getID())
											{
												links.Add(e);
												break;
											}
										}
										
									}
								}
							}
						}
					}
				}
			}
			
			IDSDiagram targetDSDiagram = DMPerformerUtil.FindDSElement(targetDiagram) as IDSDiagram;
			if (targetDSDiagram != null)
			{
			
				foreach (IDSDiagramElement element in links)
				{
					// Links already on the target diagram are skipped, so the same link is not
					// moved twice.
					if (element.Parent != targetDSDiagram)
					{
						Elrevia.Together.DesignModel.DSModel.DSUtils.Move.MoveElement(element, targetDSDiagram, null, null, false);
					}
				}
			}
		}
		
		#endregion
		
		#region copy/paste/move helpers
		
		private void ExpandElements(ref Element[] elements)
		{
			ArrayList topLayer = new ArrayList();
			ArrayList all = new ArrayList();
			for (int i = 0; i < elements.Length; i++)
			{
				Entity entity = ModelSearchHelper.GetEntity(elements[i]);
				// Association class link aspects and elements without $isSourceCode keep their
				// original order; all others are sorted by position and put in front.
				if ("AssociationClassLinkAspect".Equals(entity.getUniqueName().getMetaclass())
					|| !entity.hasProperty("$isSourceCode"))
				{
					all.Add(elements[i]);
				}
				else
				{
					// source code elements come first
					topLayer.Add(elements[i]);
				}
			}
			
			topLayer.Sort(new PositionComparer());

			all.InsertRange(0, topLayer);
			elements = (Element[])all.ToArray(typeof (Element));
		}

		static public void CopyDesignProperies(Reference newRef, Reference oldRef, IClipboardBuffer buffer)
		{
			if (newRef == null || oldRef == null)
			{
				return;
			}

			// copy property values and names
			PropertyEnumeration pEnum = oldRef.properties();
			Property prop;
			while (pEnum.hasMoreElements())
			{
				prop = pEnum.next();
				try
				{
					// Properties are copied one at a time; a vetoed property is skipped and the
					// rest are still copied.
					newRef.setPropertyValue(prop.getName(), prop.getValue());
				}
				catch (VetoException e)
				{
				}
			}

			// copy children
			ReferenceEnumeration rEnum = oldRef.references();
			while (rEnum.hasMoreElements())
			{
				Reference oldChild = rEnum.next();
				int oldChildID = oldChild.getEntity().getUniqueName().getID();
				// Only children whose entities were copied are recreated, and each child is filled
				// in recursively with the same buffer.
				int newChildID = buffer.getCreatedId(oldChildID);
				if (newChildID > -1)
				{
					Entity newEntity = ModelAccess.getInstance().findElement(newChildID) as Entity;
					if (newEntity != null)
					{
						try
						{
							Reference newChild = newRef.addReference(newEntity, null);
							CopyDesignProperies(newChild, oldChild, buffer);
						}
						catch (VetoException e)
						{
						}
					}
				}
			}
		}

		#endregion

	}
}
