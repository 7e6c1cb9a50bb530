/*
 * Lets an element hold the one class or interface it instantiates, stored as a dependency link
 * among its children and shown as its "Instantiates" property. Drawing the link through the create
 * performer refuses a duplicate of an existing link. After creation it deletes the parent's other
 * class-targeting dependency links and writes the supplier's full name into the property. Setting
 * the property resolves the name and then creates or deletes a link directly. Both paths, and each
 * read of the property, store supplier-to-client id pairs in DependencyCache, which the
 * post-processor uses to find clients to touch when a supplier changes.
 */
using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.ExtensionProvider;
using Elrevia.Together.OpenAPI3.Model.Factory;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.MetaModel.ModelMetaAccess;
using Elrevia.Together.OpenAPI3.Connect;
using Elrevia.Together.OpenAPI3.Model.FullNameUtils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.OpenAPI3.Model.Transaction;
using Elrevia.Together.DiagramClass.PostProcess;
using Elrevia.Together.Core.Util;
using Elrevia.Together.OpenAPI3.Diagram.Labeling;
using Elrevia.Together.OpenAPI3.Model.MetaModel.ModelMetaDescription;
using Elrevia.Together.OpenAPI3.Diagram.Placement;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Tag;
using Elrevia.Together.OpenAPI3.Model.BasePartition.Search;
using Elrevia.Together.OpenAPI3.Util.SearchScope;
using Elrevia.Together.DiagramClass.Util;

namespace Elrevia.Together.DiagramClass.ModelPerformers {
    /// <summary>
    /// Create performer for a dependency link under Parent; after a successful create, only the new
    /// class-targeting dependency link is left there.
    /// </summary>
    public class ObjectCreateDependencyLinkPerformer : DMCreateLinkPerformer {
        /// <summary>
        /// Creation needs the base check to pass. Once a supplier is chosen, it is also refused if
        /// any live, class-targeting dependency link under Parent already joins this client and
        /// supplier. With no supplier yet, the base result stands.
        /// </summary>
        protected override bool DoCanCreate() {
            bool canCreate = false;
            if (base.DoCanCreate()) {
                canCreate = true;
                if (Supplier != null) {
                    EntityEnumeration entryEnum = Parent.children();
                    while (entryEnum.hasMoreElements()) {
                        Entity child = entryEnum.next();
                        if (!child.isDeleted() && "Dependency Link".Equals(child.getUniqueName().getMetaclass()) && IsValidLink(child)) {
                            // Both ids start at -1 and are passed by reference. If afterwards they
                            // equal Client's and Supplier's ids, say 5 and 9, the scan stops and
                            // creation is refused; a pair of 5 and 12 would not block it.
                            int client = -1;
                            int supplier = -1;
                            ActionUtils.a(child, ref client, ref supplier);
                            if (client == Client.getUniqueName().getID() && supplier == Supplier.getUniqueName().getID()) {
                                canCreate = false;
                                break;
                            }
                        }
                    }
                }
            }
            return canCreate;
        }
        /// <summary>
        /// Runs after the base has created the link with id nId.
        /// </summary>
        protected override void DoAfterPerform(UniqueName objUniqueName, int nId) {
            base.DoAfterPerform(objUniqueName, nId);
            // The new link is looked up again by its unique name. If it is missing, or its
            // supplier is not a class or interface, nothing below runs.
            Entity entity = ModelAccess.getInstance().findElement(objUniqueName) as Entity;
            if (IsValidLink(entity)) {
                Element client = GetParticipantedElement("Client", entity);
                Element supplier = GetParticipantedElement("Supplier", entity);
                if (client != null && supplier != null) {
                    // The key is the supplier id and the value is the client id, the same
                    // orientation ObjectPropertyPerformer uses when it reads "Instantiates".
                    DependencyCache.Instance.Put(supplier.getUniqueName().getID(), client.getUniqueName().getID());
                }
                // Drawing a link to class B while a link to class A exists leaves only the B link.
                // The new link is spared because its id equals nId.
                IdemptotentLink(Parent, nId);
                // Keeps the property text in step with the link that remains.
                Parent.setPropertyValue("Instantiates", FQNameUtils.GetElementFQN(Supplier));
            }
        }
        /// <summary>
        /// A link counts only if at least one Supplier participant has metaclass "Class" or
        /// "Interface"; a null link gives false. The link's own metaclass is not tested here, so
        /// the loops below check for "Dependency Link" before calling.
        /// </summary>
        private bool IsValidLink(Link link) {
            bool isValid = false;
            if (link != null) {
                ElementEnumeration supplierEnum = link.participants("Supplier");
                while (supplierEnum.hasMoreElements()) {
                    Element supplier = supplierEnum.next();
                    string supplierMetaclass = supplier.getUniqueName().getMetaclass();
                    if ("Class".Equals(supplierMetaclass) || "Interface".Equals(supplierMetaclass)) {
                        isValid = true;
                        break;
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// Does nothing for a null parent. Children already deleted are skipped, so each stale link
        /// is deleted once.
        /// </summary>
        private void IdemptotentLink(Entity parent, int nId) {
            if (parent != null) {
                EntityEnumeration entryEnum = parent.children();
                while (entryEnum.hasMoreElements()) {
                    Entity child = entryEnum.next();
                    if (!child.isDeleted() && child.getUniqueName().getID() != nId && "Dependency Link".Equals(child.getUniqueName().getMetaclass()) && IsValidLink(child)) {
                        child.delete();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the first participant in the given role, or null when the role has none; any
        /// further participants are ignored.
        /// </summary>
        private Element GetParticipantedElement(string aParticipant, Entity aLink) {
            Element participateElement = null;
            ElementEnumeration participantsEnum = aLink.participants(aParticipant);
            while (participantsEnum.hasMoreElements()) {
                participateElement = participantsEnum.next();
                break;
            }
            return participateElement;
        }
    }
    /// <summary>
    /// Hands out a new ObjectPropertyPerformer on each call.
    /// </summary>
    public class ObjectPropertyPerformerFactory : PerformerFactory {
        public Performer createPerformer() {
            return new ObjectPropertyPerformer();
        }
    }
    /// <summary>
    /// Property performer that derives "Instantiates" from the element's child dependency link and
    /// checks new names.
    /// </summary>
    public class ObjectPropertyPerformer : DMPropertyPerformer {
        /// <summary>
        /// Reading "Instantiates" yields the full name of the class found by GetParticipatedClass,
        /// or "" when there is none. Each successful read also records the pair in DependencyCache.
        /// </summary>
        protected override string DoGetValue(Element objElement, string sPropName) {
            string result = "";
            switch (sPropName) {
                case "Instantiates":
                    Element participatedClass = GetParticipatedClass(objElement as Entity);
                    if (participatedClass != null) {
                        result = FQNameUtils.GetElementFQN(participatedClass);
                        DependencyCache.Instance.Put(participatedClass.getUniqueName().getID(), objElement.getUniqueName().getID());
                    }
                    break;
                default:
                    result = base.DoGetValue(objElement, sPropName);
                    break;
            }
            return result;
        }
        protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement) {
            bool canSet = false;
            switch (sPropertyName) {
                case "$name":
                    // A name containing a colon, such as "a:B", is refused; any name without one
                    // passes, and base is not consulted for "$name".
                    canSet = sPropValue.IndexOf(':') == -1;
                    break;
                case "Instantiates":
                    // A blank or whitespace-only value is accepted because setting it removes the
                    // link. Any other text must resolve to a class or interface.
                    if (sPropValue == null || sPropValue.Trim().Length < 1) {
                        canSet = true;
                    } else {
                        canSet = IsValidFQName(sPropValue, objElement);
                    }
                    break;
                default:
                    canSet = base.DoCanSetValue(sPropertyName, sPropValue, objElement);
                    break;
            }
            return canSet;
        }
        protected override bool DoSetValue(string sPropName, string sPropValue, Element objElement) {
            bool isSet = false;
            switch (sPropName) {
                case "Instantiates":
                    // A blank value deletes the first live class-targeting dependency link among
                    // the element's children and reports success.
                    if (sPropValue == null || sPropValue.Trim().Length < 1) {
                        DeleteLink(objElement as Entity);
                        isSet = true;
                    } else {
                        Entity destinationClass = FQNameUtils.FindClassByFQName(sPropValue, objElement);
                        Entity oldClass = GetParticipatedClass(objElement);
                        // With "Instantiates" at "pkg.A", setting "pkg.A" again reports success
                        // without creating anything, while "pkg.B" creates a link to B and returns
                        // whether one came back.
                        if (ShouldChangeInstantiates(destinationClass, oldClass)) {
                            isSet = CreateLink(sPropValue, objElement);
                        } else {
                            isSet = true;
                        }
                    }
                    break;
                default:
                    isSet = base.DoSetValue(sPropName, sPropValue, objElement);
                    break;
            }
            return isSet;
        }
        /// <summary>
        /// Walks the children in order and returns the supplier of the first live dependency link
        /// whose supplier is a Class or Interface. It gives null when the element is not an Entity,
        /// when no link is found, or when that supplier is not an Entity.
        /// </summary>
        private Entity GetParticipatedClass(Element element) {
            Element destinationElement = null;
            Entity elementEntity = element as Entity;
            if (elementEntity != null) {
                EntityEnumeration entryEnum = elementEntity.children();
                while (entryEnum.hasMoreElements() && destinationElement == null) {
                    Entity child = entryEnum.next();
                    if (!child.isDeleted() && "Dependency Link".Equals(child.getUniqueName().getMetaclass())) {
                        ElementEnumeration supplierEnum = child.participants("Supplier");
                        while (supplierEnum.hasMoreElements() && destinationElement == null) {
                            Element supplier = supplierEnum.next();
                            string supplierMetaclass = supplier.getUniqueName().getMetaclass();
                            if ("Class".Equals(supplierMetaclass) || "Interface".Equals(supplierMetaclass)) {
                                destinationElement = supplier;
                            }
                        }
                    }
                }
            }
            return destinationElement as Entity;
        }
        /// <summary>
        /// True only when the name resolves, relative to actionElement, to an element whose
        /// metaclass is Class or Interface.
        /// </summary>
        private bool IsValidFQName(string valueToCheck, Element actionElement) {
            bool isValidFQName = false;
            Entity destinationClass = FQNameUtils.FindClassByFQName(valueToCheck, actionElement);
            if (destinationClass != null) {
                string destinationMetaclass = destinationClass.getUniqueName().getMetaclass();
                if ("Class".Equals(destinationMetaclass) || "Interface".Equals(destinationMetaclass)) {
                    isValidFQName = true;
                }
            }
            return isValidFQName;
        }
        /// <summary>
        /// The element is both client and parent, so the new link becomes one of its children,
        /// which is where GetParticipatedClass and DeleteLink look.
        /// </summary>
        private bool CreateLink(string destinationFQName, Element actionElement) {
            bool isCreated = false;
            Entity destinationClass = FQNameUtils.FindClassByFQName(destinationFQName, actionElement);
            if (destinationClass != null) {
                int clientID = actionElement.getUniqueName().getID();
                int parentID = clientID;
                int targetID = destinationClass.getUniqueName().getID();
                Entity newLink = ModelActionHelper.CreateLink(clientID, "Dependency Link", parentID, targetID, -1, null);
                isCreated = (newLink != null);
            }
            return isCreated;
        }
        /// <summary>
        /// Stops after the first deletion, so at most one link is removed per call.
        /// </summary>
        private void DeleteLink(Entity actionElement) {
            if (actionElement != null) {
                EntityEnumeration entryEnum = actionElement.children();
                while (entryEnum.hasMoreElements()) {
                    Entity child = entryEnum.next();
                    if (!child.isDeleted() && IsValidLink(child)) {
                        child.delete();
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Same supplier test as the create performer's, but this one also requires the link's
        /// metaclass to be "Dependency Link".
        /// </summary>
        private bool IsValidLink(Entity link) {
            bool isValid = false;
            if (link != null && "Dependency Link".Equals(link.getUniqueName().getMetaclass())) {
                ElementEnumeration supplierEnum = link.participants("Supplier");
                while (supplierEnum.hasMoreElements()) {
                    Element supplier = supplierEnum.next();
                    string supplierMetaclass = supplier.getUniqueName().getMetaclass();
                    if ("Class".Equals(supplierMetaclass) || "Interface".Equals(supplierMetaclass)) {
                        isValid = true;
                        break;
                    }
                }
            }
            return isValid;
        }
        /// <summary>
        /// True when a target exists and either there is no current class or the two full names
        /// differ. A null destination always gives false, so DoSetValue then reports success with
        /// no link created.
        /// </summary>
        private bool ShouldChangeInstantiates(Entity destinationClass, Entity oldClass) {
            bool changeName = false;
            if (oldClass != null && destinationClass != null) {
                string destinationName = FQNameUtils.GetElementFQN(destinationClass);
                string actionName = FQNameUtils.GetElementFQN(oldClass);
                if (destinationName != null && !destinationName.Equals(actionName)) {
                    changeName = true;
                }
            } else if (destinationClass != null && oldClass == null) {
                changeName = true;
            }
            return changeName;
        }
    }
    /// <summary>
    /// Hands out a new PastePerformer on each call.
    /// </summary>
    public class PastePerformerFactory : PerformerFactory {
        public Performer createPerformer() {
            return new PastePerformer();
        }
    }
}
