namespace Elrevia.Together.OpenAPI3.Model.Utils
{
    using System.Collections;

	/// <summary>
	/// Provides some common model operations for CRUD.
	/// </summary>
	public class ModelActionHelper
	{
        /// <summary>
        /// Both tables are keyed by metaclass name and only their keys are consulted, with
        /// ContainsKey in DetermineRealParentForCreate. Adding the same name twice would make
        /// Hashtable.Add throw and fail the type initializer.
        /// </summary>
        static ModelActionHelper()
        {
            // A diagram of these metaclasses hands child creation to its own parent, unless the
            // child metaclass is in the second table.
            m_parentWithownChildrenMetaclasses.Add("Package Diagram", "Package Diagram");
            m_parentWithownChildrenMetaclasses.Add("Class Diagram", "Class Diagram");
            // Children of these metaclasses stay on the diagram itself even when the diagram
            // belongs to the first table.
            m_graphMetaclassesWithClientForSupplierAsParent.Add("Note Link", "Note Link");
            m_graphMetaclassesWithClientForSupplierAsParent.Add("Note", "Note");
            m_graphMetaclassesWithClientForSupplierAsParent.Add("Object", "Object");
        }


        #region Create

        /// <summary>
        /// Determine if parent can create a child of kind <c>sMetaclass</c>.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <returns>True if parent can create a child of kind <c>sMetaclass</c>.</returns>
        public static bool CanCreate (Elrevia.Together.OpenAPI3.Model.Elements.Element parent, string sMetaclass)
        {
            return CanCreate (parent, sMetaclass, null);
        }

        /// <summary>
        /// Determine if parent can create a child of kind <c>sMetaclass</c> based on the entity template creation parameter.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <param name="template">Template for the child creation.</param>
        /// <returns>True if parent can create a child of kind <c>sMetaclass</c>.</returns>
        public static bool CanCreate (Elrevia.Together.OpenAPI3.Model.Elements.Element parent, string sMetaclass, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            // A null parent, or a parent that gives no real entity, yields false rather than an
            // exception.
            bool bRes = false;

            if (parent == null)
            {
                return false;
            }

            Elrevia.Together.OpenAPI3.Model.Elements.Entity entParent = DetermineRealParentForCreate (parent, sMetaclass);
            if (entParent == null)
            {
                return false;
            }

            // Child entities are tried first. Only if that is refused is the same metaclass tried
            // as a reference collection, with the template cast down, so a template of another
            // type becomes null.
            bRes = entParent.canCreateChildEntity(sMetaclass, template);
            if (!bRes)
            {
                bRes = entParent.canCreateChildReferenceCollection(sMetaclass, template as Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection);
            }

            return bRes;
        }

        /// <summary>
        /// Determined if parent can create a child of kind <c>sMetaclass</c>.
        /// </summary>
        /// <param name="nParentId">Id of parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <returns>True if parent can create a child of kind <c>sMetaclass</c>.</returns>
        public static bool CanCreate (int nParentId, string sMetaclass)
        {
            return CanCreate (nParentId, sMetaclass, null);
        }

        /// <summary>
        /// Determined if parent can create a child of kind <c>sMetaclass</c> based on the entity template creation parameter.
        /// </summary>
        /// <param name="nParentId">Id of parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <param name="template">Template for the child creation.</param>
        /// <returns>True if parent can create a child of kind <c>sMetaclass</c>.</returns>
        public static bool CanCreate (int nParentId, string sMetaclass, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            bool bRes = false;

            // An id not found in the model gives false, the same as a parent that refuses.
            Elrevia.Together.OpenAPI3.Model.Elements.Element parent = getElement (nParentId);
            if (parent != null)
            {
                bRes = CanCreate (parent, sMetaclass, template);
            }

            return bRes;
        }


        /// <summary>
        /// Creates a child of kind <c>sMetaclass</c> under <c>parent</c> element.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <returns>The created child.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity Create (Elrevia.Together.OpenAPI3.Model.Elements.Element parent, string sMetaclass)
        {
            return Create (parent, sMetaclass, null);
        }

        /// <summary>
        /// Creates a child of kind <c>sMetaclass</c> under <c>parent</c> element based on the entity template creation parameter.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <param name="template">Template for the child creation.</param>
        /// <returns>The created child.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity Create (Elrevia.Together.OpenAPI3.Model.Elements.Element parent, string sMetaclass, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            if (parent == null)
            {
                return null;
            }

            // The real parent can differ from the one passed, for example the owner of a package
            // or class diagram, or the entity behind a reference.
            Elrevia.Together.OpenAPI3.Model.Elements.Entity entParent = DetermineRealParentForCreate (parent, sMetaclass);
            if (entParent == null)
            {
                return null;
            }

            // The template is passed through as given. Unlike the id and diagram overload, no
            // ContextID is set here.
            return entParent.createChildEntity(sMetaclass, template);
        }

        /// <summary>
        /// Creates a child of kind <c>sMetaclass</c> under the element identified by <c>nParentId</c>.
        /// </summary>
        /// <param name="nParentId">Id of parent element.</param>
        /// <param name="sMetaclass">Meta class for the new child.</param>
        /// <returns>The created child if success else null.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity Create (int nParentId, string sMetaclass)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity entRes = null;

            Elrevia.Together.OpenAPI3.Model.Elements.Element parent = getElement (nParentId);
            if (parent != null)
            {
                // This overload ends up creating with a null template, so the child gets no
                // diagram context.
                entRes = Create (parent, sMetaclass);
            }

            return entRes;
        }

        /// <summary>
        /// Creates a child element of kind <c>sMetaclass</c> under <c>parent</c> element.
        /// A context diagram for the created child is passed.
        /// </summary>
        /// <param name="nParentId">Id of parent element.</param>
        /// <param name="sMetaclass">Meta class of the new element.</param>
        /// <param name="nDiagramId">Context diagram for the created element.</param>
        /// <returns>The new creaeted element if success else return null.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity Create (int nParentId, string sMetaclass, int nDiagramId)
        {
            return Create (nParentId, sMetaclass, nDiagramId, null);
        }

        /// <summary>
        /// Creates a child element of kind <c>sMetaclass</c> under <c>parent</c> element.
        /// A context diagram for the created child is passed and also
        /// a template with parameters for child creation.
        /// </summary>
        /// <param name="nParentId">Id of parent element.</param>
        /// <param name="sMetaclass">Meta class of the new element.</param>
        /// <param name="nDiagramId">Context diagram for the created element.</param>
        /// <returns>The new creaeted element if success else return null.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity Create (int nParentId, string sMetaclass, int nDiagramId, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Element objParent = getElement (nParentId);
            if (objParent == null)
            {
                return null;
            }

            Elrevia.Together.OpenAPI3.Model.Elements.Entity entParent = ModelActionHelper.DetermineRealParentForCreate (objParent, sMetaclass);
            if (entParent == null)
            {
                return null;
            }

            // When a template is supplied, ContextID is written into that same object, so the
            // caller's template is changed by this call.
            Elrevia.Together.OpenAPI3.Model.Elements.Entity contextTemplate = createContextEntityTemplate (nDiagramId, template);

            return entParent.createChildEntity(sMetaclass, contextTemplate);
        }

        #endregion Create

        #region Delete

        /// <summary>
        /// Determine if element for id <c>nElementid</c> can be deleted.
        /// </summary>
        /// <param name="nElementId">Id of an element.</param>
        /// <returns>True if element for id <c>nElementId</c> can be deleted else false.</returns>
        public static bool CanDelete (int nElementId)
        {
            bool bRes = false;
            // A reference id is resolved to its entity first, so the check and the delete act on
            // the model entity and not on the diagram element.
            Elrevia.Together.OpenAPI3.Model.Elements.Element objElement = getElement (nElementId);
            if (objElement != null)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objDeletable = DetermineRealElement (objElement);
                if (objDeletable != null)
                {
                    bRes = objDeletable.canDelete();
                }
            }

            return bRes;
        }

        /// <summary>
        /// Deletes the element for id <c>nElementId</c> if it is found.
        /// </summary>
        /// <returns>True if the element is deleted else false.</returns>
        public static bool Delete (int nElementId)
        {
            bool bRes = false;
            Elrevia.Together.OpenAPI3.Model.Elements.Element objElement = getElement (nElementId);
            if (objElement != null)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element objDeletable = DetermineRealElement (objElement);
                if (objDeletable != null)
                {
                    // delete is called without first asking canDelete. Callers that need the guard
                    // must call CanDelete themselves. The result is true whenever an element was
                    // found.
                    objDeletable.delete();
                    bRes = true;
                }
            }

            return bRes;
        }

        #endregion Delete

        #region Create Link

        /// <summary>
        /// Determine if <c>nParentId</c> can create a Link of specified metaclass <c>sMetaclass</c>.
        /// The Link should connect between 2 elements speified
        /// by the <c>nClientId</c> and <c>nSupplierId</c>.
        /// The Link should be created under the diagram specified by <c>nDiagramId</c>.
        /// </summary>
        /// <param name="nParentId">Parent id.</param>
        /// <param name="sMetaclass">Meta class of the new Link.</param>
        /// <param name="nClientId">Client element id.</param>
        /// <param name="nSupplierId">Supplier element id.</param>
        /// <param name="nDiagramId">Diagram id.</param>
        /// <returns>True if you can create a Link under the speified parent else false.</returns>
        public static bool CanCreateLink (int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId)
        {
            return CanCreateLink (nParentId, sMetaclass, nClientId, nSupplierId, nDiagramId, null);
        }

        /// <summary>
        /// Determine if <c>nParentId</c> can create a Link of specified metaclass <c>sMetaclass</c>.
        /// The Link should connect between 2 elements speified
        /// by the <c>nClientId</c> and <c>nSupplierId</c>.
        /// The Link should be created under the diagram specified by <c>nDiagramId</c>.
        /// </summary>
        /// <param name="nParentId">Parent id.</param>
        /// <param name="sMetaclass">Meta class of the new Link.</param>
        /// <param name="nClientId">Client element id.</param>
        /// <param name="nSupplierId">Supplier element id.</param>
        /// <param name="nDiagramId">Diagram id.</param>
        /// <param name="template">Template for the child creation.</param>
        /// <returns>True if you can create a Link under the speified parent else false.</returns>
        public static bool CanCreateLink (int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            bool bRes = false;
            // A parent that resolves to anything other than an Entity, or to nothing, gives false.
            Elrevia.Together.OpenAPI3.Model.Elements.Entity parent = DetermineRealElement (nParentId) as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
            if (parent != null)
            {
                // The link template needs both client and supplier to resolve. If either is
                // missing, the template is returned without Client and Supplier set and the parent
                // decides on that template.
                Elrevia.Together.OpenAPI3.Model.Elements.Entity templateLink = createLinkEntityTemplate (nParentId, nClientId, nSupplierId, nDiagramId, template);
                if (templateLink != null)
                {
                    bRes = parent.canCreateChildEntity(sMetaclass, templateLink);
                }
            }

            return bRes;
        }

        /// <summary>
        /// Creates a Link of specified metaclass <c>sMetaclass</c>
        /// under the element specified by <c>nParentId</c>.
        /// The Link connects between 2 elements speified
        /// by the <c>nClientId</c> and <c>nSupplierId</c>.
        /// The Link is created under the diagram <c>nDiagramId</c>.
        /// </summary>
        /// <param name="nParentId">Parent element id.</param>
        /// <param name="sMetaclass">Meta class of the new Link.</param>
        /// <param name="nClientId">Client element id.</param>
        /// <param name="nSupplierId">Supplier element id.</param>
        /// <param name="nDiagramId">Diagram id.</param>
        /// <returns>The created Link if success else null.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity CreateLink (int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId)
        {
            return CreateLink (nParentId, sMetaclass, nClientId, nSupplierId, nDiagramId, null);
        }

        /// <summary>
        /// Creates a Link of specified metaclass <c>sMetaclass</c>
        /// under the element specified by <c>nParentId</c>.
        /// The Link connects between 2 elements speified
        /// by the <c>nClientId</c> and <c>nSupplierId</c>.
        /// The Link is created under the diagram <c>nDiagramId</c> based on the enitty template creation parameter <c>template</c>.
        /// </summary>
        /// <param name="nParentId">Parent element id.</param>
        /// <param name="sMetaclass">Meta class of the new Link.</param>
        /// <param name="nClientId">Client element id.</param>
        /// <param name="nSupplierId">Supplier element id.</param>
        /// <param name="nDiagramId">Diagram id.</param>
        /// <param name="template">Template for the child creation.</param>
        /// <returns>The created Link if success else null.</returns>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity CreateLink (int nParentId, string sMetaclass, int nClientId, int nSupplierId, int nDiagramId, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity link = null;
            Elrevia.Together.OpenAPI3.Model.Elements.Entity parent = DetermineRealElement (nParentId) as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
            if (parent != null)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element supplier = null;
                // For a note link whose supplier is a Note, the link is created under that Note
                // instead of the given parent. Both nParentId and parent are replaced so that the
                // template and the creating entity agree.
                if ("Note Link" == sMetaclass)
                {
                    // change the parent if it is a note link and the supplier metaclass is Note
                    supplier = DetermineRealElement (nSupplierId);
                    if (supplier != null && "Note".Equals(supplier.getUniqueName().getMetaclass()))
                    {
                        nParentId = nSupplierId;
                        // The as cast can give null if the Note is not an Entity.
                        // createChildEntity would then throw on a null parent.
                        parent = (supplier as Elrevia.Together.OpenAPI3.Model.Elements.Entity);
                    }
                }

                // This is built only after the parent swap. A caller's template is changed in
                // place.
                Elrevia.Together.OpenAPI3.Model.Elements.Entity templateLink = createLinkEntityTemplate (nParentId, nClientId, nSupplierId, nDiagramId, template);
                if (templateLink != null)
                {
                    link = parent.createChildEntity(sMetaclass, templateLink);
                }
            }

            return link;
        }

        #endregion Create Link

        #region Utils

        static private Elrevia.Together.OpenAPI3.Model.Elements.Element getElement (int nElementId)
        {
            // Try to find element in the model
            Elrevia.Together.OpenAPI3.Model.Elements.Element ret = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().findElement (nElementId);

            return ret;
        }

        /// <summary>
        /// Because during the creation process if a Diagram have a 
        /// parent too, then this parent can create anythings into
        /// the Diagram !!!
        /// For Instance, Enum can be create on Package diagram.
        /// </summary>
        public static Elrevia.Together.OpenAPI3.Model.Elements.Entity DetermineRealParentForCreate (Elrevia.Together.OpenAPI3.Model.Elements.Element objParent, string sChildMetaclass)
        {
            // Element type codes handled are 3, 2 and 4. Any other code gives null, so creation is
            // refused.
            Elrevia.Together.OpenAPI3.Model.Elements.Entity entity = null;
            if (objParent != null)
            {
                int nType = objParent.getElementType();
                switch (nType)
                {
                    case 3:
                        // Type 3 elements are checked by metaclass name against the two static
                        // tables filled in the static constructor.
                        string sParentMetaclass = objParent.getUniqueName().getMetaclass();
                        // Un diagramm peut etre doubler par utilisation flou des expertalituté.
                        // Afin d'eviter une creation sur le diagramme, il est necessaire de poursuivre la recherche.
                        if (m_parentWithownChildrenMetaclasses.ContainsKey(sParentMetaclass))
                        {
                            if (m_graphMetaclassesWithClientForSupplierAsParent.ContainsKey(sChildMetaclass))
                            {
                                // Meta class of the new Graph Reference
                                entity = objParent as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                            }
                            else
                            {
                                // The diagram's own parent takes the child. If that parent is not
                                // an Entity, the result is null and creation is refused.
                                entity = objParent.getParent() as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                            }
                        }
                        else
                        {
                            entity = objParent as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                        }

                        break;

                    case 2:
                        entity = objParent as Elrevia.Together.OpenAPI3.Model.Elements.Entity;
                        break;

                    case 4:
                        // For type 4, creation goes to the entity the reference points at. A
                        // failed cast leaves null.
                        Elrevia.Together.OpenAPI3.Model.Elements.Reference reference = objParent as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
                        if (reference != null)
                        {
                            entity = reference.getEntity();
                        }

                        break;
                }
            }

            return entity;
        }

        public static Elrevia.Together.OpenAPI3.Model.Elements.Element DetermineRealElement (Elrevia.Together.OpenAPI3.Model.Elements.Element objElement)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Element element = null;
            if (objElement != null)
            {
                int nType = objElement.getElementType();
                // Type 4 elements stand for a reference and are replaced by their entity. All
                // other types pass through unchanged.
                if (nType == 4)
                {
                    // In a diagram may be several diagram element that point to the same entity. The element
                    // that patricipants in NameSpace protocols (such as move ) is a kind of unique Name.
                    // A unique Name for entity is an other entity.
                    // However, differents reference can reference the same entity. Therefor, a diagram element that
                    // arrives here let us to found the real entity.
                    Elrevia.Together.OpenAPI3.Model.Elements.Reference objReference = objElement as Elrevia.Together.OpenAPI3.Model.Elements.Reference;
                    if (objReference != null)
                    {
                        element = objReference.getEntity();
                    }
                }
                else
                {
                    element = objElement;
                }
            }

            return element;
        }

        static private Elrevia.Together.OpenAPI3.Model.Elements.Element DetermineRealElement (int nElementId)
        {
            return DetermineRealElement (getElement (nElementId));
        }

        /// <summary>
        /// This does the same work as createLinkEntityTemplate but always makes a fresh template.
        /// nParentId is not read. It gives null when the client or supplier does not resolve.
        /// </summary>
        static public Elrevia.Together.OpenAPI3.Model.Elements.Entity CreateTemplateForLink (int nParentId, int nClientId, int nSupplierId, int nDiagramId)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity template = null;
            Elrevia.Together.OpenAPI3.Model.Elements.Element client = DetermineRealElement (nClientId);
            if (client != null)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element supplier = DetermineRealElement (nSupplierId);
                if (supplier != null)
                {
                    template = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createEntityTemplate();
                    if (template != null)
                    {
                        // Client and Supplier hold the unique-name ids of the resolved entities,
                        // not the ids passed in. For a reference id 12 pointing at entity 40, "40"
                        // is stored.
                        string sClient = client.getUniqueName().getID().ToString();
                        string sSupplier = supplier.getUniqueName().getID().ToString();
                        template.setPropertyValue("Client", sClient);
                        template.setPropertyValue("Supplier", sSupplier);
                        // ContextID is set only for positive diagram ids. With 0 or a negative id,
                        // the template carries no diagram context.
                        if (nDiagramId > 0)
                        {
                            template.setPropertyValue("ContextID", nDiagramId.ToString());
                        }
                    }
                }
            }

            return template;
        }

        static private Elrevia.Together.OpenAPI3.Model.Elements.Entity createLinkEntityTemplate (int nParentId, int nClientId, int nSupplierId, int nDiagramId, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity templateLink = null;
            if (template == null)
            {
                // A new template is made only when none is given. Otherwise the caller's object is
                // filled in and returned.
                templateLink = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createEntityTemplate();
            }
            else
            {
                templateLink = template;
            }

            if (templateLink != null)
            {
                Elrevia.Together.OpenAPI3.Model.Elements.Element client = DetermineRealElement (nClientId);
                if (client != null)
                {
                    Elrevia.Together.OpenAPI3.Model.Elements.Element supplier = DetermineRealElement (nSupplierId);
                    if (supplier != null)
                    {
                        string sClient = client.getUniqueName().getID().ToString();
                        string sSupplier = supplier.getUniqueName().getID().ToString();
                        templateLink.setPropertyValue("Client", sClient);
                        templateLink.setPropertyValue("Supplier", sSupplier);
                        if (nDiagramId > 0)
                        {
                            templateLink.setPropertyValue("ContextID", nDiagramId.ToString());
                        }
                    }
                }
            }

            return templateLink;
        }

        /// <summary>
        /// This overload makes a fresh template and sets ContextID with no check on the id, so 0 is
        /// written as "0".
        /// </summary>
        static private Elrevia.Together.OpenAPI3.Model.Elements.Entity createContextEntityTemplate (int nDiagramId)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity templateForContext = null;
            templateForContext = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createEntityTemplate();
            if (templateForContext != null)
            {
                templateForContext.setPropertyValue("ContextID", nDiagramId.ToString());
            }

            return templateForContext;
        }

        static private Elrevia.Together.OpenAPI3.Model.Elements.Entity createContextEntityTemplate (int nDiagramId, Elrevia.Together.OpenAPI3.Model.Elements.Entity template)
        {
            Elrevia.Together.OpenAPI3.Model.Elements.Entity templateContext = null;
            if (template == null)
            {
                templateContext = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().createEntityTemplate();
            }
            else
            {
                templateContext = template;
            }

            if (templateContext != null)
            {
                // Unlike the link template, ContextID is written even for 0 or negative ids.
                templateContext.setPropertyValue("ContextID", nDiagramId.ToString());
            }

            return templateContext;
        }

        #endregion Utils

        #region Inner safetyz

        /// <summary>
        /// This table contains the metaclasses whose instances can not create child of same metaclass
        /// beside of instance metaclass itself.
        /// ex : PackageDiagram (can not create child of PackageDiagram)
        /// ex : ClassDiagram (can not create child of ClassDiagram)
        /// ex : JavaSource (can create child of JavaSource)
        /// </summary>
        static Hashtable m_parentWithownChildrenMetaclasses = new Hashtable();

        /// <summary>
        /// This can be Entity, Reference or Diagram
        /// This table contains form which <c>sMetaclass</c>
        /// usefull in <c>DetermineRealParentForCreate()</c> the <c>objParent.getParent()</c> becomes the entity.
        /// ex : [Note, NoteLink] : this notes do not represent a creation on the diagram.
        /// </summary>
        static System.Collections.Hashtable m_graphMetaclassesWithClientForSupplierAsParent = new System.Collections.Hashtable();

        #endregion

	}
}
