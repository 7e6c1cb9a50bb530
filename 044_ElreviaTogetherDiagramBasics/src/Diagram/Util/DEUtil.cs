/*
 * Created on Aug 2, 2003
 *
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// Static helpers for finding diagram elements related to a given element through its parent,
	/// its property references or its place in the hierarchy.
	/// </summary>
	public class DEUtil
	{
		/// <summary>
		/// Returns null when the reference is deleted, has no "referenced_property" property, has
		/// no parent reference, or the parent is not on this diagram.
		/// </summary>
		public static IDiagramElement GetParentOfReferencedPropertyElement(IDiagramElement diagelReferencedProperty)
		{
			Reference propertyChildReference = diagelReferencedProperty.ElementReference;
			// The deleted check comes first so that a deleted reference is never cast and queried
			// for its properties.
			if (!propertyChildReference.isDeleted() && ((PropertyMap) diagelReferencedProperty.ElementReference).hasProperty("referenced_property"))
			{
				Reference propertyParentReference = diagelReferencedProperty.
					ElementReference.getParentReference();
				if (propertyParentReference != null)
				{
					return diagelReferencedProperty.Diagram.
						getDiagramElement((propertyParentReference).getUniqueName().
						getID());
				}
			}

			return null;
		}

		/// <summary>
		/// Collects the diagram elements of every outgoing property reference; references whose
		/// target is not on this diagram are skipped, so the result may be empty.
		/// </summary>
		public static ICollection GetReferencedPropertyElements(IDiagramElement diagel)
		{
			ArrayList collReferencedDEs = new ArrayList();

			// Filter to ALL! outgoing property references
			ReferenceEnumeration enuAllOutRefs = diagel.ElementReference.propertyReferences();
			while (enuAllOutRefs.hasMoreElements())
			{
				int elemId = ((Element) enuAllOutRefs.next()).getUniqueName().getID();
				IDiagramElement refDE = diagel.Diagram.getDiagramElement(elemId);

				if (refDE != null)
				{
					collReferencedDEs.Add(refDE);
				}
			}

			return collReferencedDEs;
		}

		/// <summary>
		/// Returns the first referenced element whose "referenced_property" value equals
		/// propertyName, or null when none matches or the match is not on the diagram.
		/// </summary>
		public static IDiagramElement GetReferencedPropertyElement(IDiagramElement diagel, string propertyName)
		{
			IDiagramElement reffedDE = null;
			// Filter to ALL outgoing property references
			ReferenceEnumeration enuAllOutRefs = diagel.ElementReference.propertyReferences();
			while (enuAllOutRefs.hasMoreElements())
			{
				Reference refRef = enuAllOutRefs.next() as Reference;
				string reffedPropertyName = ((PropertyMap) refRef).getPropertyValue("referenced_property");

				if ((reffedPropertyName != null) && (propertyName == reffedPropertyName))
				{
					reffedDE = diagel.Diagram.getDiagramElement(refRef.getUniqueName().getID());
					// Only the first match is used; later references with the same property name
					// are ignored.
					break;
				}
			}

			return reffedDE;
		}

		/// <summary>
		/// Scans the given DiagramElement for inner DiagramNodes
		/// </summary>
		/// <param name="diagel">
		/// The given DiagramElement to scan
		/// </param>
		/// <param name="recursive">
		/// Performs a recursive scan if true
		/// </param>
		/// <returns>
		/// The DiagramNodes (possibly empty) found
		/// </returns>
		public static ICollection GetDiagramNodes(IDiagramElement diagel, bool recursive)
		{
			ArrayList diags = new ArrayList();
			if (diagel.ElementContainer != null)
			{
				ICollection diagramElements = diagel.ElementContainer.getDiagramElements();
				foreach (IDiagramElement tmpdgel in diagramElements)
				{
					// Non-node elements are skipped, and so is everything nested inside them.
					if (tmpdgel is IDiagramNode)
					{
						if (recursive)
						{
							// Descendants are added before their container, so a deeper node
							// always comes earlier in the result than the node that holds it.
							diags.AddRange(GetDiagramNodes(tmpdgel, recursive));
						}
						diags.Add(tmpdgel);
					}
				}
			}

			return diags;
		}

		/// <summary>
		/// Determines if the given DiagramElement is a top level DiagramElement
		/// </summary>
		/// <param name="diagElem">
		/// The given DiagramElement
		/// </param>
		/// <returns>
		/// True, if given DiagramElement is directly located under the root DiagramElement
		/// </returns>
		public static bool IsTopLevelElement(IDiagramElement diagElem)
		{
			// Assumes the element has a parent; the root has a null parent, so its direct children
			// are the top level.
			return (diagElem.Parent.Parent == null);
		}

		/// <summary>
		/// True only when the diagram's lookup by Id returns this very instance, not merely an
		/// element with the same Id.
		/// </summary>
		public static bool IsElementOnDiagram(IDiagramElement diagel)
		{
			IDiagramElement existingDiagel = diagel.Diagram.getDiagramElement(diagel.Id);
			bool elementExists = (existingDiagel != null)
				&& object.ReferenceEquals(diagel, existingDiagel);

			return elementExists;
		}

		public static bool IsLink(Reference reference)
		{
			return LinkHelper.IsLink(reference.getEntity());
		}

		/// <summary>
		/// Returns true as soon as one PropertyChanged detail for the element names propName; other
		/// detail types and other elements are ignored.
		/// </summary>
		public static bool CheckForElementPropertyChanged(ModelDelta delta, int changedElementId, string propName)
		{
			bool retval = false;

			ElementDeltaDetailEnumeration deltaEnum = delta.getChangedElementsDetail();
			while (deltaEnum.hasMoreElements())
			{
				ElementDeltaDetail elemDetail = deltaEnum.next();
				if ((elemDetail.ElementId == changedElementId)
					&& (elemDetail.DetailType == ElementDeltaDetailType.PropertyChanged)
					&& ((elemDetail.Detail as PropertyChangedDetail).PropertyName == propName)
					)
				{
					retval = true;
					break;
				}
			}

			return retval;
		}

		/// <summary>Returns the Entity associated with the element
		/// </summary>
		/// <param name="element">  The element the Entity is obtained from
		/// </param>
		/// <returns>  The entity of the element.
		/// </returns>
		public static Entity GetEntity(Element element)
		{
			if (element == null)
			{
				return null;
			}
			else if (element is Reference)
				return ((Reference) element).getEntity();
			else
				return element as Entity;
		}

		/// <summary>
		/// Adds the event items of a category to elements, keyed by element id; an id already
		/// present keeps its first entry, and a null item array leaves the table unchanged.
		/// </summary>
		public static void ExtractDiagramElements(IDiagramEventGroup diagEventGroup, int category, LinkedHashtable elements, bool parentalSort)
		{
			IDiagramEventItem[]  items = (IDiagramEventItem[]) diagEventGroup.getEventItems(category, parentalSort);
			if (items == null)
			{
				return ;
			}
			for (int i = 0; i < items.Length; i++)
			{
				IDiagramEventItem item = items[i];
				// Hashtable.Add throws on a duplicate key, so the key is checked first.
				if (!elements.ContainsKey(item.ElementId))
				{
					((System.Collections.Hashtable) elements).Add(item.ElementId, item.DiagramElement);
				}
			}
		}

		/// <summary>
		/// Returns the DiagramElement with specified parent by climbing up
		/// the hierarchical structure starting from <code>climbFromDiagel</code>.
		/// </summary>
		/// <param name="climbFromDiagel">
		/// the DiagramElement for ascending search
		/// </param>
		/// <param name="parent">
		/// parent to search for
		/// </param>
		/// <returns>
		/// the found DiagramElement
		/// </returns>
		public static IDiagramElement GetElementWithParent(IDiagramElement climbFromDiagel, IDiagramElement parent)
		{
			// Returns null when the climb passes the root without meeting the requested parent.
			if (climbFromDiagel == null)
			{
				return null;
			}
			// Compares by identity; the climb stops at the ancestor whose direct parent is the
			// given element.
			if (!object.ReferenceEquals(climbFromDiagel.Parent, parent))
			{
				return GetElementWithParent(climbFromDiagel.Parent, parent);
			}
			else
			{
				return climbFromDiagel;
			}
		}
	}
}
