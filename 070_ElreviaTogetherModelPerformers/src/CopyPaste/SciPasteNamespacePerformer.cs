/*
 * Pastes a namespace and the model content under it into a container, and refuses to move
 * namespaces. CanPaste checks library and language compatibility, package compatibility, and
 * whether the target may create the source's registered metaclass. After a paste, PostPasteElement
 * rebuilds nested namespaces from the source-code element tree. It then copies child entities and
 * reference collections not yet recorded, pairs old and new elements, and recreates dependency
 * links on default diagrams. The clipboard buffer's created-id map is the shared state: copies
 * skip ids already in it, and link recreation reads it to find the new endpoints. Pairing relies
 * on rewriting the project and package segment of a uin that follows ":src:".
 */
using System;
using Elrevia.Together.InternalAPI.SciService;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.ModelBasics.DesignPerformers;
using System.Text.RegularExpressions;
using Elrevia.SCI;
using System.Collections;
using Elrevia.Together.DesignModel.DSModel;
namespace Elrevia.Together.ModelPerformers.CopyPaste
{
    /// <summary>
    /// Namespace-specific paste rules and post-paste copying on top of the node paste performer.
    /// </summary>
    public class SciPasteNamespacePerformer : SciPasteNodePerformer
    {
        #region Construction and destruction

        public SciPasteNamespacePerformer()
        {
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Refuses every move, whatever the element, container or template.
        /// </summary>
        protected override bool CanMove(Element element, Entity container, Entity template)
        {
            return false;
        }

        /// <summary>
        /// Obligatory call from the drag&amp;drop actions.      
        /// </summary>
        protected override UniqueNameDescriptor Move(Element element, ref Entity container, Entity template)
        {
            UniqueNameDescriptor returnToReference = null;
            SciPolicyService policyService = (SciPolicyService)ServiceProvider.Instance.GetService(typeof(SciPolicyService));
            // The policy service stays locked for the whole base move, and the finally block
            // unlocks it even when the move throws.
            policyService.Locked = true;
            try
            {
                returnToReference = base.Move(element, ref container, template);
            }
            finally
            {
                policyService.Locked = false;
            }
            return returnToReference;
        }


        protected override bool CanPaste(Element element, Entity container, Entity template)
        {
            bool result = false;
            // check for libraries, compability with languages
            if (this.CheckForLibraryElement(element, container) && this.CheckForLanguages(element, container))
            {
                // The source entity's "$registrationClass" value names the metaclass that the
                // target container must be able to create.
                string registratedChildName = ModelSearchHelper.GetEntity(element).getPropertyValue("$registrationClass");
                Entity entity = ModelSearchHelper.GetEntity(element);
                // Package compatibility is checked against the container returned by GetContainer,
                // while child creation is checked against the paste target itself.
                Entity containerForClasses = this.GetContainer(container);
                result = this.CheckPackages(entity, containerForClasses)
                         && container.canCreateChildEntity(registratedChildName, null);
            }
            return result;
        }


        protected override void PostPasteElement(Element element, Entity newNamespace, Entity container, IClipboardBuffer buffer)
        {
            // Maps each source default-diagram collection to its destination collection.
            // CopyDependencies fills it and CopyDesignLinks reads it.
            Hashtable defDiagrams = new Hashtable();
            SciNamespace sciNamespace = SciHelper.FindSciElement(newNamespace) as SciNamespace;
            // Nested namespaces are created first, so the later steps can find the pasted children
            // under the new namespace.
            CopySubElements(sciNamespace, newNamespace);
            Entity entity = ModelSearchHelper.GetEntity(element);
            CopyDependencies(entity, newNamespace, buffer, defDiagrams);
            // Records the namespace's own old-to-new id pair in the buffer, so later lookups of
            // the source namespace resolve to the copy.
            buffer.setCreatedId(entity.getUniqueName().getID(), newNamespace.getUniqueName().getID());
            CopyNamespaces(entity, newNamespace, buffer);
            // Links come last because their endpoints are looked up through created ids, which the
            // previous steps have recorded.
            this.CopyDesignLinks(buffer, defDiagrams);
        }

        /// <summary>
        /// Recreates the source namespace's sub-namespaces depth-first under the model parent. A
        /// vetoed creation is skipped together with its whole subtree.
        /// </summary>
        private void CopySubElements(SciNamespace sciElementParent, Entity modelParent)
        {
            foreach (SciNamespace sciChild in sciElementParent.Namespaces)
            {
                // The template carries the source child under "SciElement", so the new
                // "rc:Namespace" entity is bound to that child.
                Entity sciTemplate = ModelAccess.getInstance().createEntityTemplate();
                sciTemplate.setObjectPropertyValue("SciElement", sciChild);
                string metaclassName = "rc:Namespace";
                Entity createdNS = null;
                try
                {
                    createdNS = modelParent.createChildEntity(metaclassName, sciTemplate);
                }
                catch (VetoException)
                {
                    continue;
                }
                if (createdNS != null)
                    CopySubElements(sciChild, createdNS);
            }
        }

        /// <summary>
        /// Only the keys, the source default diagrams, are used. Links are read from each source
        /// diagram and created between the copied endpoints.
        /// </summary>
        protected void CopyDesignLinks(IClipboardBuffer buffer, Hashtable defDiagrams)
        {
            foreach (DictionaryEntry entry in defDiagrams)
            {
                ReferenceCollection refC = (ReferenceCollection)entry.Key;
                this.AddCreatedLinks(refC, buffer);
            }
        }

        /// <summary>
        /// Works in three passes over the source entity. It copies child entities, then copies
        /// reference collections, then recurses into each child "Package" that has a matching
        /// package under the new namespace.
        /// </summary>
        protected void CopyDependencies(Entity entity, Entity newNamespace, IClipboardBuffer buffer, Hashtable defDiagrams)
        {
            EntityEnumeration entities = entity.childEntities();
            while (entities.hasMoreElements())
            {
                Entity curentity = entities.next();
                // A positive created id means the element was already copied, for example during
                // an earlier pass or recursion.
                if (buffer.getCreatedId(curentity.getUniqueName().getID()) > 0)
                    continue;
                // Generated entities are not copied, may be they are created already
                if (curentity.hasProperty("$isSourceCode"))
                    continue;
                try
                {
                    // A veto on one child only skips that child, and the loop carries on with the
                    // rest.
                    ModelAccess.getInstance().getCopyHelper().CopyTo(curentity, newNamespace, buffer, null);
                }
                catch (VetoException)
                {
                    continue;
                }
            }
            ReferenceCollectionEnumeration collections = entity.childReferenceCollections();
            while (collections.hasMoreElements())
            {
                ReferenceCollection referenceCollection = collections.next();
                if (buffer.getCreatedId(referenceCollection.getUniqueName().getID()) > 0)
                    continue;
                // Default-diagram collections are not copied whole. Their references are merged
                // into the destination's existing default diagram instead.
                if (Boolean.TrueString == referenceCollection.getPropertyValue("$defaultDiagram"))
                {
                    this.CopyDesignDependencies(referenceCollection, newNamespace, buffer, defDiagrams);
                    continue;
                }

                try
                {
                    ModelAccess.getInstance().getCopyHelper().CopyTo(referenceCollection, newNamespace, buffer, null);
                }
                catch (VetoException)
                {
                    continue;
                }
            }
            // A fresh enumeration is needed here because the first one has already been used up.
            EntityEnumeration entityElements = entity.childEntities();
            while (entityElements.hasMoreElements())
            {
                Entity ent = entityElements.next();
                string metaclass = ent.getUniqueName().getMetaclass();

                if (metaclass != "Package")
                    continue;
                // When no matching package exists under the new namespace, that package's subtree
                // is left out of the dependency copy.
                Entity referencedElement = SearchPackage(newNamespace, ent);
                if (referencedElement != null)
                    this.CopyDependencies(ent, referencedElement, buffer, defDiagrams);
            }

        }

        /// <summary>
        /// Finds the child "Package" of newParent that corresponds to the given source package, and
        /// returns null if none does. The first pass matches on equal "$name". The second pass
        /// compares the source's "$qualified_name" with the "namespace_origin_qn" user data on each
        /// candidate's source-code element.
        /// </summary>
        private Entity SearchPackage(Entity newParent, Entity entity)
        {
            Entity result = null;
            string pn = entity.getPropertyValue("$name");
            EntityEnumeration packages = newParent.childEntities();
            while (packages.hasMoreElements())
            {
                Entity chlpack = packages.next();
                string cpmetacl = chlpack.getUniqueName().getMetaclass();
                if (cpmetacl != "Package")
                    continue;
                string chlname = chlpack.getPropertyValue("$name");
                if (pn == chlname)
                {
                    result = chlpack;
                    break;
                }
            }
            if (result == null)
            {
                string pqn = entity.getPropertyValue("$qualified_name");
                EntityEnumeration packages2 = newParent.childEntities();
                while (packages2.hasMoreElements())
                {
                    Entity chlpack = packages2.next();
                    string cpmetacl = chlpack.getUniqueName().getMetaclass();
                    if (cpmetacl != "Package")
                        continue;
                    SciElement chlsci = SciHelper.FindSciElement(chlpack);
                    if (chlsci != null)
                    {
                        string chlqn = chlsci.UserData["namespace_origin_qn"] as string;
                        if (chlqn == pqn)
                        {
                            result = chlpack;
                            break;
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Merges the references of a source default diagram into the first default diagram found
        /// under newRoot. It indexes the destination references: packages by entity "$name", other
        /// references by entity uin. Each source reference is then either matched to an existing
        /// destination reference, copied, re-pointed to an already created copy, or added as a
        /// shortcut.
        /// </summary>
        private void CopyDesignDependencies(ReferenceCollection sourceCollection, Entity newRoot, IClipboardBuffer buffer, Hashtable defDiagrams)
        {
            ReferenceCollection destinationCollection = null;
            Entity parentForSearchingRef = sourceCollection.getParent();
            ReferenceCollectionEnumeration collections = newRoot.childReferenceCollections();
            while (collections.hasMoreElements())
            {
                ReferenceCollection referenceCollection = collections.next();
                if (Boolean.TrueString == referenceCollection.getPropertyValue("$defaultDiagram"))
                {
                    destinationCollection = referenceCollection;
                    break;
                }
            }

            // skip design diagram, which should be already copied with package
            if (destinationCollection == null)
                return;

            // This entry is recorded before any reference is handled, so CopyDesignLinks later
            // processes this diagram even if some references fail.
            defDiagrams[sourceCollection] = destinationCollection;

            DMPerformerUtil.CopyMainProperies(destinationCollection, sourceCollection, true);

            Hashtable entityReferences = new Hashtable();
            Hashtable packageReferences = new Hashtable();

            ReferenceEnumeration refs = destinationCollection.references();
            while (refs.hasMoreElements())
            {
                Reference destRef = refs.next();
                string uin = destRef.getUniqueName().getUin();
                if (destRef.getUniqueName().getMetaclass() == "Package")
                {
                    string nsName = destRef.getEntity().getPropertyValue("$name");
                    // Package references are keyed by name. A later package with the same name
                    // replaces an earlier one in the table.
                    packageReferences[nsName] = destRef;
                }
                else
                {
                    string origUin = destRef.getEntity().getUniqueName().getUin();
                    entityReferences[origUin] = destRef;
                }
            }

            refs = sourceCollection.references();

            while (refs.hasMoreElements())
            {
                Reference origRef = refs.next();
                string uin = origRef.getUniqueName().getUin();
                string origEnt = origRef.getEntity().getUniqueName().getUin();
                // Rewrites the entity's uin from the source collection's parent onto newRoot. A
                // match in entityReferences then means the copy already has a reference to it on
                // the destination diagram.
                string newEntUin = this.ConvertNamespaceOrigUin(origEnt, parentForSearchingRef, newRoot);
                // Once the uin converts, the reference is handled here even when no destination
                // reference matches, so it never reaches the branches below.
                if (newEntUin != null)
                {
                    Reference newRef = entityReferences[newEntUin] as Reference;
                    if (newRef != null)
                    {
                        buffer.setCreatedId(origRef.getEntity().getUniqueName().getID(), newRef.getEntity().getUniqueName().getID());
                        DMPerformerUtil.CopyDesignProperies(newRef, origRef);
                    }
                    continue;
                }

                if (origRef.getUniqueName().getMetaclass() == "Package" &&
                    (!Boolean.TrueString.Equals(origRef.getPropertyValue("$imported"))))
                {
                    string nsName = origRef.getEntity().getPropertyValue("$name");
                    Reference nsRef = packageReferences[nsName] as Reference;
                    // The name may differ in the copy. SearchPackage can still find the package
                    // through its origin qualified name, and its name is then looked up again.
                    if (nsRef == null)
                    {
                        // try to serach is main ns exists with same name but different UIn
                        Entity newPack = this.SearchPackage(destinationCollection.getParent(), origRef.getEntity());

                        if (newPack != null)
                        {
                            nsName = newPack.getPropertyValue("$name");
                            nsRef = packageReferences[nsName] as Reference;
                        }
                    }

                    if (nsRef != null)
                    {
                        buffer.setCreatedId(origRef.getEntity().getUniqueName().getID(), nsRef.getEntity().getUniqueName().getID());
                        DMPerformerUtil.CopyDesignProperies(nsRef, origRef);
                    }
                    continue;
                }

                // copy links, related after SciPersistenceService.CopyTo

                    Entity entityToCopyLink = origRef.getEntity();

                    // Only entities placed directly in the source diagram's owner are copied or
                    // re-referenced here. Others fall through to the imported-shortcut branch.
                    if (entityToCopyLink.getParent() == sourceCollection.getParent())
                    {
                        int createdCopyId = buffer.getCreatedId(entityToCopyLink.getUniqueName().getID());
                        Entity createdCopy = ModelAccess.getInstance().findElement(createdCopyId) as Entity;
                        // No created copy is recorded, so the reference itself is copied into the
                        // destination diagram, with the template naming that diagram as the parent
                        // reference.
                        if (createdCopy == null)
                        {
                            Entity entTemplate2 = ModelAccess.getInstance().createEntityTemplate();
                            Reference parentRef = destinationCollection;
                            entTemplate2.setObjectPropertyValue("ParentReference", parentRef);
                            try
                            {
                                ModelAccess.getInstance().getCopyHelper().CopyTo(origRef, destinationCollection, buffer, entTemplate2);
                            }
                            catch (VetoException)
                            {
                                continue;
                            }

                        }
                        else
                        {

                            try
                            {
                                // A copy already exists, so the destination diagram only gets a
                                // new reference to it. Design properties are then copied
                                // recursively from the original reference.
                                Reference refCopy = destinationCollection.addReference(createdCopy, null);

                                if (refCopy != null)
                                {
                                    DMPerformerUtil.CopyDesignProperiesRecursively(refCopy, origRef, buffer);
                                    continue;
                                }
                            }
                            catch (VetoException)
                            {
                                continue;
                            }
                        }
                    }
                    else if (Boolean.TrueString.Equals(origRef.getPropertyValue("$imported")))
                    {
                        // Imported references to elements from elsewhere become shortcuts in the
                        // destination diagram, and the buffer records each one.
                        Reference usage = DMPerformerUtil.AddShortcut(destinationCollection, entityToCopyLink);
                        DMPerformerUtil.CopyShortcutProperies(usage, origRef, true);
                        buffer.addShortcut(usage.getUniqueName().getID());
                    }   
                
            }
        }
        #endregion
        /// <summary>
        /// Rewrites a uin from one location to another by replacing the project name and package
        /// segment that follow ":src:". It returns null when the uin does not match. For example,
        /// with old project "P" and package "a.b", and new project "Q" and package "c", the uin
        /// "x:src:P:a.b.C" splits into prefix "x:src:" and suffix ".C", giving "x:src:Q:c.C".
        /// </summary>
        private string ConvertNamespaceOrigUin(string origUin, Entity prevParent, Entity newParent)
        {
            string result = null;
            string pac = prevParent.getPropertyValue("$Package");
            Entity pacekEntity = ModelSearchHelper.FindParentByMetaclass(prevParent, "Project", true);

            string psrcuin = pacekEntity.getPropertyValue("$name");
            Entity newpacekEntity = ModelSearchHelper.FindParentByMetaclass(newParent, "Project", true);
            string npsrcuin = newpacekEntity.getPropertyValue("$name");
            string npac = newParent.getPropertyValue("$Package");

            // A null project name or package makes Regex.Escape throw, and the empty catch turns
            // any such failure into a null result.
            try
            {
                // Project name and package value are escaped, so they are matched literally, and
                // the package must end at a non-word character.
                string pat = "(?<prefix>(.*:src:))" + Regex.Escape(psrcuin) + ":(?<namespacePart>(" + Regex.Escape(pac) + "))(?!\\w)(?<suffix>(.*))";
                Regex reg = new Regex(pat);
                Match mt = reg.Match(origUin);
                if (mt.Success)
                {

                    // The new package is joined without escaping, since it is plain text in the
                    // result rather than part of a pattern.
                    result = mt.Result("${prefix}") + npsrcuin + ":" + npac + mt.Result("${suffix}");

                }
            }
            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Pairs each pasted child of newParent with the source child it came from, records the id
        /// pair in the buffer, and recurses into paired packages.
        /// </summary>
        private void CopyNamespaces(Entity entity, Entity newParent, IClipboardBuffer buffer)
        {
            // fill hashtable
            Hashtable entTable = new Hashtable();
            EntityEnumeration entities = entity.childEntities();
            while (entities.hasMoreElements())
            {
                Entity curentity = entities.next();
                // hashtable of original uins
                string uin = curentity.getUniqueName().getUin();
                entTable[uin] = curentity;
            }
            EntityEnumeration entitiesPasted = newParent.childEntities();
            while (entitiesPasted.hasMoreElements())
            {
                // copied entities
                // convert uin
                Entity createdNS = entitiesPasted.next();
                string sourceUIn = createdNS.getUniqueName().getUin();
                // loop over entities
                string convUin = this.ConvertNamespaceOrigUin(sourceUIn, newParent, entity);
                if (convUin != null)
                {
                    Entity oldNS = entTable[convUin] as Entity;
                    if (oldNS != null)
                        buffer.setCreatedId(oldNS.getUniqueName().getID(), createdNS.getUniqueName().getID());
                    // Recursion happens only for packages that have a source counterpart. Other
                    // pasted children get only their id pair recorded.
                    if (createdNS.getUniqueName().getMetaclass() == "Package" && oldNS != null)
                        CopyNamespaces(oldNS, createdNS, buffer);
                }
            }
        }
        /// <summary>
        /// Recreates top-level "Dependency Link" elements from the source diagram between the
        /// copied endpoints. Top-level means their diagram parent is the diagram itself or null.
        /// </summary>
        private void AddCreatedLinks(ReferenceCollection source, IClipboardBuffer buffer)
        {
            IDSDiagram dsColl = DMPerformerUtil.FindDSElement(source) as IDSDiagram;
            if (dsColl == null)
                return;
            foreach (IDSDiagramElement dsObject in dsColl.GetChildElements())
            {
                if ((dsObject != null) && dsObject.IsLink)
                {
                    if ((dsObject.Parent == dsColl) || (dsObject.Parent == null))
                    {
                        // link
                        Entity link = ModelAccess.getInstance().findElement(dsObject.Id) as Entity;
                        if (link != null)
                        {

                            if (link.getUniqueName().getMetaclass() != "Dependency Link")
                                continue;
                            // link was inserted to collection. find the endpoints
                            Element source2 = (link as global::Elrevia.Together.OpenAPI3.Model.Elements.Link).Source;
                            Element dest = (link as global::Elrevia.Together.OpenAPI3.Model.Elements.Link).Destination;
                            int id = -1;
                            int idDest = -1;
                            // find source id
                            if (source2 != null)
                            {

                                int sourceId = source2.getUniqueName().getID();
                                int copyId = buffer.getCreatedId(sourceId);
                                // The source endpoint takes only its created id, with no fallback.
                                // If that id finds no element, modelSource is null and the link is
                                // skipped.
                                id = copyId;
                            }
                            // find destination
                            if (dest != null)
                            {
                                int destId = dest.getUniqueName().getID();
                                int copyDestId = buffer.getCreatedId(destId);
                                // The destination falls back to the original element. For example,
                                // original destination id 42 with getCreatedId returning -1 gives
                                // idDest 42, so the new link points to the element outside the
                                // pasted tree.
                                idDest = copyDestId > -1 ? copyDestId : destId;
                            }
                            Entity modelSource = ModelAccess.getInstance().findElement(id) as Entity;
                            Entity modelDest = ModelAccess.getInstance().findElement(idDest) as Entity;

                            if ((modelSource != null) && (modelDest != null))
                            {
                                // The new link is created as a child of the copied source
                                // endpoint.
                                Entity linkParent = modelSource;
                                Entity linkTemplate = ModelAccess.getInstance().createEntityTemplate();
                                TemplateHelper.CreateTemplateForLink(ref linkTemplate, modelSource, modelDest);
                                Entity newLink = null;
                                try
                                {
                                    newLink = linkParent.createChildEntity("rc:design:DependencyLink", linkTemplate);
                                }
                                catch (VetoException)
                                {
                                    continue;
                                }
                                if (newLink != null)
                                {
                                    DMPerformerUtil.CopyMainProperies(newLink, link);
                                    int origUin = link.getUniqueName().getID();
                                    int destUin = newLink.getUniqueName().getID();
                                    // The original link id is registered as an outgoing link, and
                                    // its id pair is recorded in the buffer.
                                    buffer.addOutgoingLink(origUin);
                                    buffer.setCreatedId(origUin, destUin);
                                }

                            }
                        }
                    }
                }
            }
        }
    }
}
