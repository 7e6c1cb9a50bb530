/*
 * Static lookups over the model tree: references that point to an entity, enclosing packages,
 * diagrams or ancestors of a given metaclass, a package's default class diagram, and children
 * filtered by metaclass. GetReferencesByOrigin first asks the registered ReferenceSearchProvider
 * objects, newest first. If none applies, it walks the whole model through the recursive
 * Substitute. The ancestor lookups climb getParent or getParentReference until a metaclass or type
 * matches, and return null when they reach the top. FindDiagramForEntity combines
 * FindDefaultClassDiagram and FindParentDiagram.
 */
using System;

using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.OpenAPI3.Model.Utils.Enums;



namespace Elrevia.Together.OpenAPI3.Model.Utils {

	/// <summary>

	/// Title: ModelSearchHelper

	/// Description: 通过静态方法进行各种类型的模型搜索

	/// </summary>

	public class ModelSearchHelper {



		/// <summary>
		/// Shared provider list; a later registration overrides an earlier one, as in the link
		/// search helper.
		/// </summary>
		private static System.Collections.IList list = new System.Collections.ArrayList();



		public static ReferenceEnumeration GetReferencesByOrigin(Entity objOrigin) {

			int i;

			ReferenceSearchProvider provider;



			// The first applicable provider, counting from the most recently registered, answers
			// alone and the default search is skipped.
			for (i = list.Count - 1; i >= 0; i--) {

				provider = (ReferenceSearchProvider)list[i];

				if (provider.isApplicable(objOrigin)) {

					return provider.findReferences(objOrigin);

				}

			}

			//默认实现

			System.Collections.ArrayList references = new System.Collections.ArrayList();



			// A null origin gives an empty enumeration, not null, though each provider is still
			// asked isApplicable(null) first.
			if (objOrigin != null) {

				// The walk starts at the model's top-level entities and skips library-imported
				// roots.
				EntityEnumeration children = OpenAPI3.Model.Elements.ModelAccess.getInstance().childEntities();

				while (children.hasMoreElements()) {

					Entity child = children.next();

					if (child.getPropertyValue("$libraryImport") == null) {

						Substitute(objOrigin, child, references);

					}

				}

			}



			return EnumerationConverter.CreateReferenceEnumeration(references);

		}



		private static void Substitute(Entity origin, Element element, System.Collections.ArrayList references) {

			if (null == element) return;



			EntityEnumeration childEntitiesEnumeration = null;

			ReferenceCollectionEnumeration childReferenceCollectionsEnumeration = null;

			ReferenceEnumeration childreferencesEnumeration = null;

			// ReferenceCollection is tested first because it is also treated as a Reference (see
			// the cast below), and that branch would not visit its child entities.
			if (element is ReferenceCollection) {

				childEntitiesEnumeration = (element as ReferenceCollection).childEntities();

				while (childEntitiesEnumeration.hasMoreElements()) {

					Substitute(origin, childEntitiesEnumeration.next(), references);

				}

				childreferencesEnumeration = (((ReferenceCollection)element) as Reference).references();

				while (childreferencesEnumeration.hasMoreElements()) {

					Substitute(origin, childreferencesEnumeration.next(), references);

				}

			} else if (element is Entity) {

				String metaclass = element.getPropertyValue("$metaclass");

				// Only Package and Project entities are descended into; any other entity ends the
				// walk on that branch.
				if ((!"Package".Equals(metaclass)) && (!"Project".Equals(metaclass))) return;

				if (element.getProperty("$libraryImport") != null) return;



				childEntitiesEnumeration = (element as Entity).childEntities();

				while (childEntitiesEnumeration.hasMoreElements()) {

					Substitute(origin, childEntitiesEnumeration.next(), references);

				}

				childReferenceCollectionsEnumeration = ((Entity)element as Entity).childReferenceCollections();

				while (childReferenceCollectionsEnumeration.hasMoreElements()) {

					Substitute(origin, childReferenceCollectionsEnumeration.next(), references);

				}

			} else if (element is Reference) {

				Reference reference = element as Reference;

				Entity entity = reference.getEntity();

				// Matching is by unique-name ID, so several references to the same origin are all
				// collected.
				if ((entity != null) && (entity.getUniqueName().getID() == origin.getUniqueName().getID())) {

					references.Add(reference);

				}

				// Nested references are searched even when this reference matched.
				childreferencesEnumeration = (reference as Reference).references();

				while (childreferencesEnumeration.hasMoreElements()) {

					Substitute(origin, childreferencesEnumeration.next(), references);

				}

			}

		}





		/// <summary>

		/// 返回包含该实体的 Package 或 Project，如果该实体本身是 Package 或 Project 则返回自身

		/// </summary>

		public static Entity FindParentPackage(Entity entity) {

			return FindParentPackage(entity, true);

		}



		/// <summary>

		/// 返回包含该实体的 Package 或 Project，找不到时返回空

		/// </summary>

		/// <param name="entity">实体</param>

		/// <param name="returnSelf">该实体本身是 Package 或 Project 时是否返回自身</param>

		public static Entity FindParentPackage(Entity entity, bool returnSelf) {

			Entity parent = entity;

			// String == compares values in C#, so these metaclass tests are content comparisons.
			string metaclass = parent.getUniqueName().getMetaclass();

			// With returnSelf false, a Package or Project starts the search from its parent; a
			// top-level one gives null.
			if (!returnSelf && ("Package" == metaclass || "Project" == metaclass)) {

				// Skipping the entity itself: if it has no parent, null is returned.
				parent = entity.getParent();

				if (parent == null) {

					return null;

				}

				metaclass = parent.getUniqueName().getMetaclass();

			}

			// The loop stops at the first Package or Project ancestor. If none exists, parent
			// becomes null and null is returned.
			while ("Package" != metaclass && "Project" != metaclass) {

				if ((parent = parent.getParent()) == null) {

					break;

				}

				metaclass = parent.getUniqueName().getMetaclass();

			}

			return parent;

		}



		public static ReferenceCollection FindParentDiagram(Entity entity) {

			// The entity itself is not considered, only its ancestors; the result is null when no
			// ancestor is a ReferenceCollection.
			Entity parent = entity.getParent();

			if (parent != null && !(parent is ReferenceCollection)) {

				parent = FindParentDiagram(parent);

			}

			return parent as ReferenceCollection;

		}



		public static ReferenceCollection FindParentDiagram(Reference reference) {

			// The same climb as the entity overload, but along getParentReference.
			Reference parent = reference.getParentReference();

			if (parent != null && !(parent is ReferenceCollection)) {

				parent = FindParentDiagram(parent);

			}

			return parent as ReferenceCollection;

		}



		public static Entity FindParentByMetaclass(Entity entity, string sParentMetaclass) {

			// Ancestors only; returns the nearest one whose metaclass equals sParentMetaclass, or
			// null.
			Entity parent = entity.getParent();

			if (parent != null && parent.getUniqueName().getMetaclass() != sParentMetaclass) {

				parent = FindParentByMetaclass(parent, sParentMetaclass);

			}

			return parent;

		}







		public static Reference FindParentReferenceByMetaclass(Reference reference, string parentMetaclass, bool checkSelf) {

			// With checkSelf, the reference itself is returned when it already has the metaclass.
			if (checkSelf && reference.getUniqueName().getMetaclass().Equals(parentMetaclass)) {

				return reference;

			}



			return FindParentReferenceByMetaclass(reference, parentMetaclass);

		}



		public static Reference FindParentReferenceByMetaclass(Reference reference, string parentMetaclass) {

			Reference parent = reference.getParentReference();

			if (parent != null && parent.getUniqueName().getMetaclass() != parentMetaclass) {

				parent = FindParentReferenceByMetaclass(parent, parentMetaclass);

			}

			return parent;

		}





		/// <summary>

		/// 查找实体中符合条件的父实体，如果本身符合条件就返回自身

		/// </summary>

		/// <param name="entity">实体</param>

		/// <param name="sParentMetaclass">父实体的 metaclass</param>

		/// <param name="checkSelf">是否检查本身</param>

		public static Entity FindParentByMetaclass(Entity entity, string sParentMetaclass, bool checkSelf) {

			// A null entity gives null instead of an exception.
			if (entity != null) {

				if (checkSelf && entity.getUniqueName().getMetaclass() == sParentMetaclass) {

					return entity;

				} else {

					return FindParentByMetaclass(entity, sParentMetaclass);

				}

			}

			return null;

		}



		/// <summary>

		/// 查找显示某一实体的图。

		/// 源码元素返回其所在 Package 或 Project 的默认类图，否则返回包含该实体的父图。

		/// </summary>

		/// <param name="entity">待查找的子元素</param>

		/// <returns>显示该实体的图，找不到时返回空</returns>

		public static Entity FindDiagramForEntity(Entity entity) {

			Entity diagram = null;

			// Only the presence of "$isSourceCode" is tested, not its value.
			if (entity.hasProperty("$isSourceCode")) {

				diagram = FindDefaultClassDiagram(entity);

			} else {

				diagram = FindParentDiagram(entity);

			}

			return diagram;

		}



		/// <summary>

		/// 查找显示某一实体的图，如果实体本身是图且指定检查自身，则返回自身。

		/// </summary>

		/// <param name="entity">待查找的子元素</param>

		/// <param name="checkSelf">指定是否检查自身</param>

		public static Entity FindDiagramForEntity(Entity entity, bool checkSelf) {

			// A diagram passed with checkSelf is its own answer; otherwise the normal lookup runs.
			if (checkSelf && (entity is ReferenceCollection)) {

				return entity;

			}

			return FindDiagramForEntity(entity);

		}



		/// <summary>

		/// 获取实体，如果不是实体，那么返回实体的引用的对应实体

		/// </summary>

		public static Entity GetEntity(Element element) {

			if (element == null) {

				return null;

			}

			// A ReferenceCollection is not resolved to a target; it comes back as an Entity
			// itself.
			if ((element is Reference) && !(element is ReferenceCollection)) {

				return ((Reference)element).getEntity();

			}

			return element as Entity;

		}



		public static ReferenceCollection FindDefaultClassDiagram(Entity entity) {

			ReferenceCollection diagram = null;

			int entityID = entity.getUniqueName().getID();

			if (entity is ReferenceCollection) {

				// A diagram counts as default only when "$defaultDiagram" equals bool.TrueString
				// ("True"); otherwise null is returned.
				if (bool.TrueString == entity.getPropertyValue("$defaultDiagram"))

					diagram = entity as ReferenceCollection;

			} else {

				Entity pkg = null;

				if ("Package".Equals(entity.getUniqueName().getMetaclass())

					|| "Project".Equals(entity.getUniqueName().getMetaclass())) {

					pkg = entity;

				} else {

					// The whole ancestor chain is searched for a Package before any Project is
					// tried, so a Package wins even when a Project lies closer.
					pkg = FindParentByMetaclass(entity, "Package");

					if (pkg == null) {

						pkg = FindParentByMetaclass(entity, "Project");

					}

				}

				if (pkg != null) {

					// The uin stored on the package is tried first; a stale id, or one naming a
					// non-diagram, gives null through the cast and falls through.
					string idDefDiagram = pkg.getPropertyValue("$defaultdiagram_uin");

					if (idDefDiagram != null) {

						diagram = ModelAccess.getInstance().findElement(idDefDiagram) as ReferenceCollection;

					}

					if (diagram == null) {

						ReferenceCollectionEnumeration rcEnum = pkg.childReferenceCollections();

						while (rcEnum.hasMoreElements()) {

							ReferenceCollection rc = rcEnum.next();

							// The fallback takes the first child diagram that has
							// "$defaultDiagram" at all, whatever its value.
							if (rc.hasProperty("$defaultDiagram")) {

								diagram = rc;

								break;

							}

						}

					}

				}

			}



			return diagram;

		}



		public static void registerReferenceSearchProvider(ReferenceSearchProvider provider) {

			// Re-registering moves the provider to the end, which makes it the one tried first.
			if (list.Contains(provider)) {

				list.Remove(provider);

			}

			list.Add(provider);

		}



		/// <summary>

		/// 按照 metaclass 搜索，返回所有由该 metaclass 表示的 Entity 所组成的数组

		/// </summary>

		/// <remarks>

		/// 该方法自动进行递归查找，方法为深度优先查找。

		/// </remarks>

		/// <param name="root">开始搜索的根</param>

		/// <param name="childMetaclass">子元素的metaclass</param>

		/// <returns>所有符合条件的子元素，数组的长度大于等于0</returns>

		public static System.Collections.IList FindChildEntitiesByMetaclass(Entity root, string childMetaclass) {

			return FindChildEntitiesByMetaclass(root, childMetaclass, true, false);

		}



		/// <summary>

		/// 按照 metaclass 搜索，返回所有由该 metaclass 表示的 Entity 所组成的数组

		/// </summary>

		/// <remarks>

		/// 指定 deep 时进行递归查找，方法为深度优先查找。

		/// </remarks>

		/// <param name="root">开始搜索的根</param>

		/// <param name="childMetaclass">子元素的metaclass</param>

		/// <param name="deep">指定是否deep</param>

		/// <returns>所有符合条件的子元素，数组的长度大于等于0</returns>

		public static System.Collections.IList FindChildEntitiesByMetaclass(Entity root, string childMetaclass, bool deep) {

			return FindChildEntitiesByMetaclass(root, childMetaclass, deep, false);

		}



		/// <summary>

		/// 按照 metaclass 搜索，返回所有由该 metaclass 表示的 Entity 所组成的数组

		/// </summary>

		/// <remarks>

		/// 指定 deep 时进行递归查找，方法为深度优先查找。

		/// </remarks>

		/// <param name="root">开始搜索的根</param>

		/// <param name="childMetaclass">子元素的metaclass</param>

		/// <param name="deep">指定是否deep</param>

		/// <param name="firstLayer">指定是否不再查找已符合条件的元素的子元素</param>

		/// <returns>所有符合条件的子元素，数组的长度大于等于0</returns>

		public static System.Collections.IList FindChildEntitiesByMetaclass(Entity root, string childMetaclass, bool deep, bool firstLayer) {

			// Null input gives null, not an empty list; the recursion never passes null, because
			// enumerated children are real entities.
			if (root == null || childMetaclass == null) {

				return null;

			} else {

				System.Collections.ArrayList result = new System.Collections.ArrayList();

				EntityEnumeration children = root.childEntities();

				while (children.hasMoreElements()) {

					Entity entity = children.next();

					string entityMetaclass = entity.getUniqueName().getMetaclass();

					bool childrenDeep = false;

					if (childMetaclass.Equals(entityMetaclass)) {

						result.Add(entity);

						childrenDeep = true;

					}

					if (deep) {

						// With firstLayer, matches are not searched further. For example, with
						// root→A(Package)→B(Package) and metaclass "Package", firstLayer true
						// gives [A] and false gives [A, B].
						if ((!firstLayer) || (firstLayer && !childrenDeep)) {

							// Recursion always passes deep=true, and results come in depth-first
							// pre-order.
							result.AddRange(FindChildEntitiesByMetaclass(entity, childMetaclass, true, firstLayer));

						}

					}

				}

				return result;

			}



		}



		/// <summary>

		/// 按照 metaclass 搜索，返回第一个符合该 metaclass 的直接子 Entity

		/// </summary>

		/// <remarks>

		/// 该方法并不自动进行递归查找，仅查找第一层。

		/// 

		/// </remarks>

		/// <param name="parent">开始搜索的根</param>

		/// <param name="childMetaclass">子元素的metaclass</param>

		/// <returns>第一个符合条件的子元素，没有则返回空</returns>

		public static Entity FindFirstChildEntityByMetaclass(Entity parent, string childMetaclass) {

			if (parent == null || childMetaclass == null) {

				return null;

			} else {

				// Only direct children are checked, in enumeration order.
				EntityEnumeration children = parent.childEntities();

				while (children.hasMoreElements()) {

					Entity entity = children.next();

					if (childMetaclass.Equals(entity.getUniqueName().getMetaclass())) {

						return entity;

					}

				}

				return null;

			}



		}



		/// <summary>

		/// 查找父实体指定类型的子实体

		/// </summary>

		/// <param name="parent">父实体</param>

		/// <param name="metas">子实体元类型</param>

		/// <returns>符合要求的子实体列表</returns>

		public static EntityEnumeration Children(Entity parent, params string[] metas) {

			System.Collections.ArrayList elements = new System.Collections.ArrayList();

			// Uses children(), unlike the childEntities() used by the other searches.
			EntityEnumeration children = parent.children();

			while (children.hasMoreElements()) {

				Entity child = children.next();

				string childMetaclass = child.getUniqueName().getMetaclass();

				for (int i = 0; i < metas.Length; i++) {

					if (metas[i].Equals(childMetaclass)) {

						elements.Add(child);

						// The break adds a child once even if metas lists its metaclass twice; an
						// empty metas gives an empty result.
						break;

					}

				}

			}



			return EnumerationConverter.CreateEntityEnumeration(elements);

		}



	}

}
