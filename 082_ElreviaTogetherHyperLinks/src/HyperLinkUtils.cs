using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

namespace Elrevia.Together.HyperLinks {
	/// <summary>
	/// Common utility methods to deal with hyperlinks.
	/// </summary>
	public class HyperLinkUtils {
		/// <summary>
		/// Returns all URL properties of an element that link to an existing element.
		/// Properties linking to non-existing elements will be reset.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public static ElementEnumeration GetHyperlinks(Element element) {
			// hyperlinks are established by the url property
			element = FromThere(element);
			ArrayList elements = new ArrayList();
			// prune properties

			ArrayList prunedProperties = new ArrayList();
			PropertyEnumeration propertyEnum = element.properties("@url");
			// An element that no "@url" performer serves has no properties of the name (null), and
			// no links: 082's pre-delete performer asks every deleted element.
			while (propertyEnum != null && propertyEnum.hasMoreElements()) {
				Property property = propertyEnum.next();
				// Stored values are translated back to a UIN before lookup, because the property
				// holds the external URL form written by AddHyperlink.
				String uin = UrlTranslator.internalizeReference(property.getValue());
				Element hlElement = ModelAccess.getInstance().findElement(uin);
				// A missing target and a target marked deleted are treated alike, and both are
				// pruned.
				if (hlElement != null && !hlElement.isDeleted()) {
					elements.Add(hlElement);
				} else {
					prunedProperties.Add(property);
				}
			}
			// Pruning is done after the loop so the property enumeration is not altered while it
			// is being walked.
			for (int i = 0; i < prunedProperties.Count; i++) {
				Property prop = (prunedProperties[i] as Property);
				// Setting the value to null is how a link is cleared in this code; the property
				// itself is not removed.
				prop.setValue(null);
			}
			return EnumerationConverter.CreateElementEnumeration(elements);
		}

		/// <summary>
		/// Removes the hyperlink connection of two elements.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		public static void RemoveHyperlink(Element from, Element to) {
			RemoveHyperlink(from, to, true);
		}

		/// <summary>
		/// Removes the hyperlink connection of two elements.
		/// </summary>
		/// <param name="objFrom">source element to remove hyperlink from.</param>
		/// <param name="objTo">target element to remove the hyperlink from.</param>
		/// <param name="matchProperty">if <code>false</code> doesnt matter that the hyperlink are symmetrical and matches exactly that of the given <code>objTo</code>,
		///								if <code>true</code> the hyperlink target of the <code>objFrom</code> element hyperlinks back to the given <code>objTo</code></param>
		private static void RemoveHyperlink(Element objFrom, Element objTo, bool matchProperty) {
			// The caller's element is kept because FromThere may swap a package for its package
			// diagram, and the reverse removal and cache clearing must use the original element.
			Element objBackup = objFrom;
			objFrom = FromThere(objFrom);
			Property propToRemove = null;
			String uin = objTo.getUniqueName().getUin();
			PropertyEnumeration propEnum = objFrom.properties("@url");
			while (propEnum.hasMoreElements()) {
				Property prop = propEnum.next();
				String externalUin = UrlTranslator.internalizeReference(prop.getValue());
				if (uin.Equals(externalUin)) {
					propToRemove = prop;
					// With matchProperty false only this side is cleared, which stops the reverse
					// call from recursing back again.
					if (!matchProperty) {
						break;
					} else {
						// link hyperlinked backwards
						Element translate = ModelAccess.getInstance().findElement(externalUin);
						if (translate != null) {
							// The reverse side is removed before this side is cleared.
							RemoveHyperlink(objTo, objBackup, false);
						}
					}
					break;
				}
			}
			// When no property pointed at the target, nothing is changed and the cache is left
			// alone.
			if (propToRemove != null) {
				propToRemove.setValue(null);
				ClearCache(objBackup);
			}
		}

		/// <summary>
		/// Adds a hyperlink connection between two elements.
		/// </summary>
		/// <param name="from"></param>
		/// <param name="to"></param>
		public static void AddHyperlink(Element from, Element to) {
			Element objBackupFrom = from;
			Element objBackupTo = to;
			String uinFrom = from.getUniqueName().getUin();
			String uinTo = to.getUniqueName().getUin();
			// GetHyperlinks also clears dangling links on both elements before the containment
			// checks.
			ElementEnumeration elemsFrom = HyperLinkUtils.GetHyperlinks(from);
			ElementEnumeration elemsTo = HyperLinkUtils.GetHyperlinks(to);
			// check if from already contains to in hyperlinks
			bool containsTo = Contains(elemsFrom, to);
			// check if to already contains from in hyperlinks
			bool containsFrom = Contains(elemsTo, from);
			// An existing forward link still lets the reverse link be added, even if
			// canAddProperty would refuse a duplicate.
			if (containsTo || from.canAddProperty("@url", UrlTranslator.externalizeReference(to))) {
				// add a property
				Property pFrom = null;
				if (!containsTo) {
					from = FromThere(from);
					pFrom = from.addProperty("@url", UrlTranslator.externalizeReference(to));
					ClearCache(objBackupFrom);
				}
				// test if property was added
				if (pFrom != null || containsTo) {
					if (containsFrom) {
						// dont create new property
					} else if (to.canAddProperty("@url", UrlTranslator.externalizeReference(objBackupFrom))) {
						// link it on the "other" side
						if (!containsFrom) {
							to = FromThere(to);
							pFrom = to.addProperty("@url", UrlTranslator.externalizeReference(objBackupFrom));
							ClearCache(objBackupTo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Find the first parent that is an instance of the given metaclass.
		/// </summary>
		/// <param name="element">The element to get the parent of.</param>
		/// <param name="metaclass">The name of the metaclass to search for.</param>
		/// <returns>The first parent that is an instance of the given metaclass, <code>null</code> if there is no such parent. </returns>
		public static Element findParentElement(Element element, String metaclass) {
			// The walk up the parents ends with null once getParent runs out of parents.
			if (element == null || metaclass == null)
				return null;
			String eMeta = element.getUniqueName().getMetaclass();
			if (metaclass.Equals(eMeta))
				return element;
			return findParentElement(element.getParent(), metaclass);
		}

		/// <summary>
		/// Returns the first package-diagram of the given element.
		/// </summary>
		/// <param name="element">The entity to get the package-diagram of.</param>
		/// <returns>The first package-diagram of the given element, or <code>null</code> if there is none.</returns>
		public static Entity getDefaultReferenceCollection(Entity element) {
			ReferenceCollectionEnumeration renc = element.childReferenceCollections();
			while (renc.hasMoreElements()) {
				ReferenceCollection reference = renc.next();
				String metaclass = reference.getUniqueName().getMetaclass();
				// programm diagrams and static diagrams are both of kind package-diagram
				if ("Package Diagram".Equals(metaclass)) {
					return reference; //return the first package-diagram
				}
			}
			return null; // if there is no package-diagram that can be returned.
		}

		/// <summary>
		/// Tests wether a given <code>element</code> is contained in an enumeration of elements.
		/// </summary>
		/// <param name="enumeration">an enumeration to check for the containment of <code>element</code></param>
		/// <param name="element">the element that will be checked for beeing contained in the <code>enumeration</code> or not</param>
		/// <returns></returns>
		private static bool Contains(ElementEnumeration enumeration, Element element) {
			bool containsTo = false;
			String uinTo = element.getUniqueName().getUin();
			// This consumes the enumeration passed in, so each one can only be checked once.
			while (enumeration.hasMoreElements()) {
				Element anElement = enumeration.next();
				if (uinTo.Equals(anElement.getUniqueName().getUin())) {
					containsTo = true;
					break;
				}
			}
			return containsTo;
		}

		/// <summary>
		/// Links of a package are stored on its first package diagram; a package without one keeps
		/// them itself.
		/// </summary>
		private static Element FromThere(Element element) {
			Element ret = element;
			if ("Package".Equals(element.getUniqueName().getMetaclass()) && element is Entity) {
				Element rd = getDefaultReferenceCollection(element as Entity);
				if (rd != null)
					ret = rd;
			}
			return ret;
		}

		/// <summary>
		/// Clears the cached properties and fire the resynch
		/// </summary>
		/// <param name="element"></param>
		private static void ClearCache(Element element) {
			// Only packages are handled here, to match FromThere, which moves their links onto
			// another element.
			if ("Package".Equals(element.getUniqueName().getMetaclass())) {
				((PropertyCache)element).ClearPropertyCache("@url");
				int uid = element.getUniqueName().getID();
				Model m = ModelAccess.getInstance();
				if (m != null)
					m.ProcessExternalPropertyChange(uid, "@url", "");
			}
		}

		private HyperLinkUtils() {
		}
	}
}
