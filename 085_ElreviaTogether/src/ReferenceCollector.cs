/*
 * Gathers references from the model's cached reference collections for given origin entities. It
 * also collects the reference collections that belong to deleted elements. Each query method asks
 * every cached collection in turn, so results come grouped by collection and nothing removes
 * duplicates. BuildReferenceTable walks the tracker's deleted elements and puts what it finds into
 * an ElementTable, which keeps one collection per ID.
 */
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;


internal class ReferenceCollector {

    public static ICollection CollectReferences( ExtendedModelAccess objMod,Entity rTo) {
        ArrayList rreturn = new ArrayList();


        IEnumerator refEnum = objMod.GetCachedReferenceCollections();
        while (refEnum.MoveNext()) {
            IUniqueNameSource refc = (refEnum.Current)as IUniqueNameSource;
            ReferenceEnumeration enumr = refc.FindReferencesForOrigin(rTo);
            while (enumr.hasMoreElements()) {
                rreturn.Add(enumr.next());
            }
        }
        return rreturn;
    }

    public static ICollection CollectReferencesFrom(ExtendedModelAccess objMod,EntityEnumeration enumrOrigin) {
        ArrayList rreturn = new ArrayList();

        // The origin enumeration is read once into a list because the loop walks it again for each
        // cached collection. With two collections and three origins, FindReferencesForOrigin runs
        // six times.
        ArrayList origins = new ArrayList();
        while (enumrOrigin.hasMoreElements()) {
            origins.Add(enumrOrigin.next());
        }

        IEnumerator refEnum = objMod.GetCachedReferenceCollections();
        while (refEnum.MoveNext()) {

            IUniqueNameSource refc = refEnum.Current as IUniqueNameSource;
            foreach (Entity rFrom in origins) {

                ReferenceEnumeration enumr = refc.FindReferencesForOrigin(rFrom);
                while (enumr.hasMoreElements()) {
                    rreturn.Add(enumr.next());
                }
            }
        }
        return rreturn;
    }

    public static ElementTable BuildReferenceTable(ModelChangeTracker enumrElements) {
        ElementTable rwc = new ElementTable();
        IElementEnumerator rElementsEnum = enumrElements.DeletedElementEnumerator();
        while (rElementsEnum.MoveNext()) {
            Element elem = rElementsEnum.CurrentElement;

            // A deleted reference collection goes into the table itself. A deleted entity that is
            // not a link contributes the collections found under it.
            if (elem is ReferenceCollection) {
                rwc.AddElement(elem);
            } else if (elem is Entity) {
                Entity rOuter = (Entity) elem;

                if (!LinkHelper.IsLink(rOuter))
                    CollectFromEntity(rOuter, rwc);
            }
        }
        return rwc;
    }

    /// <summary>
    /// Works depth-first: the entity's own reference collections are added before the method
    /// recurses into each non-null child entity.
    /// </summary>
    private static void CollectFromEntity(Entity rOuter, ElementTable rwc) {
        ReferenceCollectionEnumeration enumIter = rOuter.childReferenceCollections();
        while (enumIter.hasMoreElements()) {
            rwc.AddElement(enumIter.next());
        }

        EntityEnumeration enumrChildren = rOuter.childEntities();
        while (enumrChildren.hasMoreElements()) {
            Entity rInner = enumrChildren.next();
            if (rInner != null) {
                CollectFromEntity(rInner, rwc);
            }
        }
    }
}
