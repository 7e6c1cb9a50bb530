/*
 * Walks a model tree depth-first and calls the visitor on each element before its descendants
 * (pre-order). A diagram yields its child entities and then its references. An entity yields child
 * entities and then child reference collections. A reference yields its nested references.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Model.Enums;



namespace Elrevia.Together.OpenAPI3.Model.Utils {
	public class ModelVisitor {

		public static void visitModelTree(Element rootElement, IElementVisitor visitor) {

			visitor.visit(rootElement);



			// ReferenceCollection must be tested before Entity and Reference, because it would
			// also match those later branches.
			if (rootElement is ReferenceCollection) {

				ReferenceCollection rc = rootElement as ReferenceCollection;



				EntityEnumeration ee = rc.childEntities();

				while (ee.hasMoreElements()) {

					visitModelTree(ee.next(), visitor);

				}



				ReferenceEnumeration refe = rc.references();

				while (refe.hasMoreElements()) {

					visitModelTree(refe.next(), visitor);

				}



			} else if (rootElement is Entity) {

				Entity ent = rootElement as Entity;

				EntityEnumeration ee = ent.childEntities();

				while (ee.hasMoreElements()) {

					visitModelTree(ee.next(), visitor);

				}



				ReferenceCollectionEnumeration rce = ent.childReferenceCollections();

				while (rce.hasMoreElements()) {

					visitModelTree(rce.next(), visitor);

				}

			} else if (rootElement is Reference) {

				Reference r = rootElement as Reference;

				ReferenceEnumeration re = r.references();

				while (re.hasMoreElements()) {

					visitModelTree(re.next(), visitor);

				}

			}



		}

	}

}
