using Elrevia.Together.Model3.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
namespace Elrevia.Together.Model3.Elements.Transaction
{
    /// <summary>
    /// Resolves which reference or collection on a diagram should act as parent for an element, and
    /// gathers diagrams under a subtree.
    /// </summary>
    class ReferenceProcessor
    {
        /// <summary>
        /// Element type codes compared with getElementType(); 3 marks a reference collection and 4
        /// a single reference.
        /// </summary>
        private const int REF_COLLECTION = 3;
        private const int REFERENCE = 4;

        #region Static Methods

        /// <summary>
        /// Searches parent reference collection parent. If parent is collection, collection is returned.
        /// </summary>
        /// <param name="objEntity"> entity to include in reference. </param>
        /// <returns> parent packageExtract of the same kind as parameter </returns>
        public static EntityImpl FindReferableParent(EntityImpl objEntity)
        {
            // Walks up the parent chain and stops at the first reference collection, package or
            // project; null when the entity or every ancestor fails to match.
            EntityImpl retval = null;
            if (objEntity != null)
            {
                EntityImpl objParent = objEntity.getParent() as EntityImpl;
                if (objParent != null)
                {
                    int nParentType = objParent.getElementType();

                    // A reference collection is returned before the metaclass checks, so it wins
                    // even where it is not a package or project.
                    if (nParentType == REF_COLLECTION) //RC is not canonical and could/should include anything; so override all restrictions and return it as separate referable.
                        retval = objParent;
                    else if (Metaclass.IsPackage(objParent.MetaclassName) || Metaclass.IsProject(objParent.MetaclassName))
                        retval = objParent;
                    else
                        retval = FindReferableParent(objParent);
                }
            }
            return retval;
        }

        /// <summary>
        /// Finds diagrams that should reflect autosource addition/removal.
        /// </summary>
        /// <param name="objAutoSource"> autosource to process. </param>
        /// <returns> found diagrams in form of collection of RefData objects. </returns>
        public static System.Collections.ArrayList FindDiagramsForAutosource(EntityImpl objAutoSource)
        {
            System.Collections.ArrayList retval = new System.Collections.ArrayList();
            // A reference collection is itself the target diagram; any other autosource yields its
            // child parent collections restricted to it.
            if (objAutoSource.getElementType() == REF_COLLECTION)
            {
                retval.Add(objAutoSource as ReferenceCollectionImpl); //this collection can become parent diagram
            }
            else //aggregated collection, owned by some shortcut
            {
                // Every matching child collection is added, so the list may hold more than one
                // entry or be empty.
                ReferenceCollectionEnumeration rerefEnum = (objAutoSource.childReferenceCollections()); //generally, only one collection; but...
                while (rerefEnum.hasMoreElements())
                {
                    ReferenceCollectionImpl rcChild = rerefEnum.next() as ReferenceCollectionImpl;
                    // Only parent collections whose restriction is this same autosource, compared
                    // by Id, are taken.
                    if (rcChild.IsParentReferenceCollection() && rcChild.Restriction.Id == objAutoSource.Id)
                        retval.Add(rcChild);
                }
            }
            return retval;
        }

        /// <summary> detect proper parent reference for origin on diagram </summary>
        /// <param name="objDiagram"> target diagram. </param>
        /// <param name="objOrigin"> entity to reference. </param>
        /// <returns> proper restriction </returns>
        public static Reference FindParentReferenceForOrigin(ReferenceCollectionImpl objDiagram, EntityImpl objOrigin)
        {
            // Null when the origin has no entity parent; otherwise the diagram itself or a
            // reference the diagram finds for the parent.
            Reference retval = null;
            EntityImpl objParent = objOrigin.getParent() as EntityImpl;
            if (objParent != null)
            {
                // When the parent is a reference collection, the diagram itself is the parent
                // reference.
                if (objParent.getElementType() == REF_COLLECTION)
                    retval = objDiagram;
                else if (objDiagram.Restriction != null)
                {
                    if (objParent.IsEqual(objDiagram.Restriction))
                        retval = objDiagram;
                    else
                        retval = FindReferenceForOrigin(objDiagram, objParent);
                }
                else
                {
                    if (objParent.IsEqual(objDiagram.getParent() as EntityImpl))
                        retval = objDiagram;
                    else
                        retval = FindReferenceForOrigin(objDiagram, objParent);
                }
            }
            return retval;
        }

        /// <summary> detect proper parent reference for origin on diagram </summary>
        /// <param name="diagram"> target diagram. </param>
        /// <param name="origin"> entity to reference. </param>
        /// <returns> proper restriction </returns>
        public static ReferenceEnumeration FindParentReferencesForOrigin(ReferenceCollectionImpl diagram, EntityImpl origin)
        {
            // Plural form of FindParentReferenceForOrigin: yields every matching reference rather
            // than one.
            System.Collections.ArrayList listOut = new System.Collections.ArrayList();
            ReferenceEnumeration refEnum = null;
            EntityImpl parent = origin.getParent() as EntityImpl;
            if (parent != null)
            {
                if (parent.getElementType() == REF_COLLECTION)
                    listOut.Add(diagram);
                else if (diagram.Restriction != null)
                {
                    if (parent.IsEqual(diagram.Restriction))
                        listOut.Add(diagram);
                    else
                        refEnum = diagram.FindReferencesForOrigin(parent, null);
                }
                else
                {
                    if (parent.IsEqual(diagram.getParent() as EntityImpl))
                        listOut.Add(diagram);
                    else
                        refEnum = diagram.FindReferencesForOrigin(parent, null);
                }
            }

            // With no lookup done, the list holding either the diagram or nothing is wrapped, so
            // callers always get an enumeration, possibly empty.
            if (refEnum == null)
                return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateReferenceEnumeration(listOut);
            return refEnum;
        }

        /// <summary> detect proper parent reference for origin on diagram (maybe indirect). </summary>
        /// <param name="objDiagram"> target diagram. </param>
        /// <param name="objOrigin"> entity to reference. </param>
        /// <returns> proper restriction </returns>
        public static Reference FindReferenceForOrigin(ReferenceCollectionImpl objDiagram, EntityImpl objOrigin)
        {
            Reference retval = objDiagram.FindReferenceForOrigin(objOrigin);
            return retval;
        }

        /// <summary> Returns all diagrams in the model . </summary>
        /// <param name="objStartParent"> entity to search from. </param>
        /// <returns> system diagrams. </returns>
        public static ReferenceCollectionEnumeration GetAllDiagrams(Entity objStartParent)
        {
            // Collects depth first: the start entity's own collections first, then those of each
            // cached child entity.
            System.Collections.ArrayList listOut = new System.Collections.ArrayList();
            createFoundDiagramsList(objStartParent, listOut);
            return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateReferenceCollectionEnumeration(listOut);
        }

        /// <summary>
        /// Finds all references for origin (and its subelements) for collections under startparent.
        /// </summary>
        /// <param name="objStartParent"> entity to search from. </param>
        /// <param name="objOrigin"> entity to reference. </param>
        /// <returns> references </returns>
        public static System.Collections.ArrayList FindReferencesOnAllDiagrams(Entity objStartParent, EntityImpl objOrigin)
        {
            // References from each diagram are appended in diagram order; duplicates are not
            // filtered.
            System.Collections.ArrayList listOut = new System.Collections.ArrayList();
            System.Collections.ArrayList listRCs = new System.Collections.ArrayList();
            createFoundDiagramsList(objStartParent, listRCs);

            for (int i = 0; i < listRCs.Count; i++)
            {
                ReferenceCollectionImpl collection = (listRCs[i] as ReferenceCollectionImpl);
                ReferenceEnumeration refEnum = collection.FindReferencesForOrigin(objOrigin, null);
                while (refEnum.hasMoreElements())
                    listOut.Add(refEnum.next());
            }
            return listOut;
        }

        /// <summary>
        /// Recursive; depth equals the entity nesting depth below startParent.
        /// </summary>
        private static void createFoundDiagramsList(Elrevia.Together.OpenAPI3.Model.Elements.Entity startParent, System.Collections.ArrayList listOut)
        {
            ReferenceCollectionEnumeration rcEnum = startParent.childReferenceCollections();
            while (rcEnum.hasMoreElements())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection rc = rcEnum.next();
                listOut.Add(rc);
            }

            // The cast needs startParent to be an EntityImpl, and only cached children are
            // visited.
            EntityEnumeration entityEnumeration = ((EntityImpl)startParent).cachedChildEntities();
            while (entityEnumeration.hasMoreElements())
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Entity e = entityEnumeration.next();
                createFoundDiagramsList(e, listOut);
            }
        }

        /// <summary> Selects proper restriction. </summary>
        /// <param name="objDiagram"> flow diagram </param>
        /// <param name="objDraftParentReference"> draft parent reference for originEntity </param>
        /// <param name="objOrigin"> Entity to proceed. </param>
        /// <returns> selected parent restriction. </returns>
        public static Reference SelectProperParentReference(ReferenceCollectionImpl objDiagram, Reference objDraftParentReference, EntityImpl objOrigin)
        {
            // Only interaction diagrams change the draft; every other diagram metaclass returns it
            // unchanged.
            Reference retval = objDraftParentReference;
            string metaclass = objDiagram.MetaclassName;
            if ("Interaction Diagram".Equals(metaclass))
            {
                string viewType = objDiagram.getPropertyValue("ViewType");
                // A missing ViewType is handled as a collaboration view; an unknown value keeps
                // the draft.
                if (viewType == null)
                    viewType = "Collaboration";
                switch (viewType)
                {
                    case "Sequence":
                        retval = ProcessSequence(objDiagram, objDraftParentReference, objOrigin);
                        break;
                    case "Collaboration":
                        retval = ProcessCollaboration(objDiagram, objDraftParentReference, objOrigin);
                        break;
                }
            }

            return retval;
        }

        /// <summary> Selects proper restriction. </summary>
        /// <param name="objDraftParentReference"> draft parent reference for originEntity </param>
        /// <param name="objOrigin"> Entity to proceed. </param>
        /// <returns> selected parent reference. </returns>
        public static Reference SelectProperParentReference(Reference objDraftParentReference, EntityImpl objOrigin)
        {
            // The owning diagram is taken from the draft: itself if it is a collection, or its
            // owner collection if it is a single reference; other types give null.
            Reference retval = null;
            if (objDraftParentReference != null)
            {
                ReferenceCollectionImpl objDiagram = null;
                int nelementType = ((ElementImpl)objDraftParentReference).getElementType();
                ReferenceImpl objParentReference;
                switch (nelementType)
                {
                    case REF_COLLECTION:
                        objDiagram = objDraftParentReference as ReferenceCollectionImpl;
                        break;
                    case REFERENCE:
                        objParentReference = objDraftParentReference as ReferenceImpl;
                        if (objParentReference != null)
                            objDiagram = objParentReference.getParentReferenceCollection();
                        break;
                }
                if (objDiagram != null)
                    retval = SelectProperParentReference(objDiagram, objDraftParentReference, objOrigin);
            }
            return retval;
        }

        /// <summary> process sequence </summary>
        private static Reference ProcessSequence(ReferenceCollectionImpl objDiagram, Reference objDraftParentReference, EntityImpl objOrigin)
        {
            // On sequence views, link elements get no parent reference (null); everything else
            // keeps the draft.
            Reference retval = null;
            string metaclass = objOrigin.MetaclassName;
            switch (metaclass)
            {
                case "Aggregates Link":
                case "Association Link":
                case "Collaboration Link":
                    retval = null;
                    break;
                default:
                    retval = objDraftParentReference;
                    break;
            }
            return retval;
        }



        /// <summary> process collaboration </summary>
        private static Reference ProcessCollaboration(ReferenceCollectionImpl objDiagram, Reference objDraftParentReference, EntityImpl objOrigin)
        {
            // On collaboration views, message links attach to the nearest enclosing "Object"
            // ancestor and activations get null.
            Reference retval = null;
            string metaclass = objOrigin.MetaclassName;
            switch (metaclass)
            {
                case "Message Link":
                    {
                        // may be also between lifelines; look for any object for parent
                        bool blnIsFound = false;
                        EntityImpl originParent = objOrigin.getParent() as EntityImpl;
                        // Climbs the whole ancestor chain; if no "Object" is found the result is
                        // null even if a draft was given.
                        while (originParent != null)
                        {
                            string metaclassParent = originParent.MetaclassName;
                            if ("Object".Equals(metaclassParent))
                            {
                                blnIsFound = true;
                                break;
                            }
                            originParent = originParent.getParent() as EntityImpl;
                        }

                        if (!blnIsFound)
                            retval = null;
                        else
                            retval = FindReferenceForOrigin(objDiagram, originParent);
                    }
                    break;
                case "Activation":
                    retval = null;
                    break;
                default:
                    retval = objDraftParentReference;
                    break;
            }
            return retval;
        }

        #endregion
    }
}
