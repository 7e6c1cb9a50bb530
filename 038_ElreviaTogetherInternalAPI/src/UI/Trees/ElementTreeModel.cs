using System;
using System.Collections;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.InternalAPI.UI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.License;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
    /// <summary>
    /// Main tree model where elements are not from the referenced DLL
    /// </summary>
    public class ElementTreeModel : ITreeModel, INodeUIProvider
    {
        #region constants

        // special values to treat the progress by envelope approach
        // not applicable but it seems to be the only possible way as
        // of today.
        private static int rootLoadStart = 50;

        /// <summary>
        /// Progress runs from 0 to this value; counted roots share the range above rootLoadStart,
        /// so with 50 and 1000 and 19 roots each root adds 50.
        /// </summary>
        private static int rootLoadEnd = 1000;


        #endregion constants

        #region attributes

        /// <summary>
        /// Zero means the step is not yet computed for the current collection; it is reset before
        /// each collection load.
        /// </summary>
        private double progressStep;
        private double actualProgress;
        private ElementTreeView tree;
        /// <summary>
        /// Ids of elements shown at the top level; used by GetRootElementIds to build the root
        /// nodes.
        /// </summary>
        private Hashset roots = new Hashset();
        /// <summary>
        /// Maps element id to its tree node; every inserted node is registered here, so lookups and
        /// duplicate checks depend on it.
        /// </summary>
        private Hashtable nodesById = new Hashtable();

        #endregion attributes

        #region constructor

        /// <summary>
        /// Initialize the model for the given element tree
        /// </summary>
        /// <param name="tree">tree to be associated with this model</param>
        public ElementTreeModel(ElementTreeView tree)
        {
            this.tree = tree;
        }

        /// <summary>
        /// For subclasses that set Tree later; until then Tree is null and most members would fail.
        /// </summary>
        protected ElementTreeModel()
        {
        }

        #endregion constructor

        #region public api

        /// <summary>
        /// Returns the tree node by element id
        /// </summary>
        /// <param name="elementId">id of the element</param>
        /// <returns>The model tree node corresponding to element, or null if the element isn't in the tree</returns>
        public IModelTreeNode GetNode(int elementId)
        {
            // Returns null for ids never inserted or already removed.
            return nodesById[elementId] as ModelTreeNode;
        }

        /// <summary>
        /// Adds a new node to the tree
        /// </summary>
        /// <param name="elementId">id of the element, the corresponding node has to be added</param>
        public void AddNode(int elementId)
        {
            // Ignores ids already present, so repeated add notifications create no duplicate
            // nodes.
            if (nodesById.ContainsKey(elementId))
            {
                // already in tree
                return;
            }

            Element element = ModelAccess.getInstance().findElement(elementId);
            if (element == null || element.isDeleted())
            {
                return;
            }

            // parent would be null If deleted - should not be added to the tree
            Element parent = TreeUtils.GetParent(element);
            // Elements without a tree parent, such as deleted ones, are never added.
            if (parent == null)
            {
                return;
            }
            int parentId = parent.getUniqueName().getID();

            // add to parent node if neccessary
            ModelTreeNode parentNode = GetNode(parentId) as ModelTreeNode;
            // Children are added only under a parent whose element is loaded; otherwise the node
            // appears later when the parent is expanded.
            if (parentNode != null && parentNode.HasBeenExpanded() && CanCreateChildNodeForElement(parentNode, element))
            {
                ModelTreeNode node = createNode(element);
                insertNode(parentNode.Nodes, node);
                Tree.ResortNode(parentNode);
            }
            else
            {
                // If the parent node is not in the tree, the element can still become a root, but
                // only when its parent is the Model itself.
                if (parent.getUniqueName().getMetaclass() == "Model"
                    && CanCreateRootNodeForElement(element))
                {
                    // addNode has to handle creation of the tree node
                    ModelTreeNode node = createNode(element);
                    insertNode(Tree.Nodes, node);
                    Tree.ResortNode(null);
                    // Lets subclasses record the new root; this is called only for roots added
                    // here, not by BuildTree.
                    afterRootElementAdded(elementId);
                }
            }
        }

        /// <summary>
        /// Removes the node from the tree
        /// </summary>
        /// <param name="elementId">id of the element, the corresponding node has to be removed</param>
        public void RemoveNode(int elementId)
        {
            ModelTreeNode node = GetNode(elementId) as ModelTreeNode;
            if (node == null)
            {
                return;
            }

            // has to be taken before node is removed from there
            bool isRoot = (node.Parent == null);

            // Selection is cleared first so it never refers to a node that is no longer in the
            // tree.
            Tree.Selection.RemoveSelection(node.ElementId);

            // Only this node's id is unregistered; ids of its descendants stay in nodesById.
            this.nodesById.Remove(node.ElementId);
            node.Remove();
            if (isRoot)
            {
                afterRootElementRemoved(elementId);
            }
        }

        /// <summary>
        /// Updates the UniqueName and propagates this event to its parent node.
        /// </summary>
        /// <param name="elementId">id of the element, the corresponding node has to be updated</param>
        public void UpdateNode(int elementId)
        {
            // update the node itself
            ModelTreeNode node = GetNode(elementId) as ModelTreeNode;
            if (node != null)
            {
                // Returns true only when the displayed name changed; only then may the parent need
                // re-sorting.
                bool nameChanged = node.CalculateImage();

                // update the parent (first spoiler the knowledge of childrens of the parent, when
                // any changes on will be applied
                if (nameChanged)
                {
                    // pass the buck !
                    Tree.ResortNode(node.Parent);
                }
            }
        }

        /// <summary>
        /// Returns the nodes which are at top in the tree
        /// </summary>
        /// <returns></returns>
        public virtual IIdCollection GetRootElementIds()
        {
            // Wraps the current root set; callers get a collection built from the live set.
            return new IdCollection(this.roots);
        }

        internal virtual ICollection GetRootElementNodes()
        {
            ArrayList rootNodes = new ArrayList();
            foreach (int id in GetRootElementIds())
            {
                Element rootElement = ModelAccess.getInstance().findElement(id);
                if (rootElement != null && !rootElement.isDeleted())
                {
                    // Creates fresh nodes on every call and skips ids whose elements are gone or
                    // deleted.
                    ModelTreeNode mtn = createNode(rootElement);
                    rootNodes.Add(mtn);
                }
            }
            return rootNodes;
        }

        /// <summary>
        /// Remove an element from the entity identified roots list.
        /// </summary>
        /// <param name="root">The root ID</param>
        public virtual void RemoveRoot(int root)
        {
            // The Contains check makes removing an unknown id a no-op.
            if (roots.Contains(root))
            {
                roots.Remove(root);
            }
        }

        /// <summary>
        /// Add an element to the entity identified roots list.
        /// </summary>
        /// <param name="root">The root ID</param>
        public virtual void AddRoot(int root)
        {
            roots.Add(root);
        }

        /// <summary>
        /// Remove all roots.
        /// </summary>
        public virtual void ClearRoots()
        {
            this.roots.Clear();
        }

        /// <summary>
        /// Returns true if that model tree can create a tree node for the given element as a root element
        /// </summary>
        /// <param name="element">element for which it is decided wether a root node can be created or not</param>
        /// <returns>true, if a tree node can be created</returns>
        internal virtual bool CanCreateRootNodeForElement(Element element)
        {
            return true;
        }

        /// <summary>
        /// Checks whether a node can be created for the specified element as the child of the given parent node.
        /// </summary>
        /// <param name="parentNode">the parent node</param>
        /// <param name="element">the element</param>
        /// <returns>true if a node can be created for the given element</returns>
        internal virtual bool CanCreateChildNodeForElement(ModelTreeNode parentNode, Element element)
        {
            return IsElementVisible(element);
        }

        /// <summary>
        /// Gets called when a new RootElement is add to the tree from outside the ElementTreeModel.
        /// </summary>
        /// <param name="elementId"></param>
        protected virtual void afterRootElementAdded(int elementId)
        {
        }

        /// <summary>
        /// Gets called when elementId in a root element got removed from the tree.
        /// </summary>
        /// <param name="elementId"></param>
        protected virtual void afterRootElementRemoved(int elementId)
        {
        }

        /// <summary>
        /// Returns the content of the node as an enumeration of the child elements
        /// to be shown. If the element can't have children, an empty enumeration
        /// is returned.
        /// </summary>
        /// <param name="node">the node in the tree, where the content is needed</param>
        /// <returns>the content of the node or null</returns>
        protected virtual OpenAPI3.Model.Enums.Enumeration getNodeContent
                (OpenAPI3.ModelView.IModelTreeNode node)
        {
            // variable to store the return value
            OpenAPI3.Model.Enums.Enumeration result = null;
            Element element = node.ModelElement;
            ModelTreeNode mtn = node as ModelTreeNode;

            // Links never have children; plain references have children only while the tree shows
            // diagram content.
            if (hasChildren(element))
            {
                // ReferenceCollection is checked before Reference because it is one, and the
                // collection overload adds progress reporting.
                if (element is ReferenceCollection)
                {
                    ReferenceCollection collection = element as ReferenceCollection;
                    result = containedReferences(collection, mtn);
                }
                else
                {
                    if (element is Reference)
                    {
                        Reference reference = element as Reference;
                        result = containedReferences(reference, mtn);
                    }
                    else
                    {
                        if (element is Entity)
                        {
                            Entity entity = element as Entity;
                            result = containedChildren(entity, mtn);
                        }
                    }
                }
            }
            else
            {
                // use an emtpy enumeration
                result = EnumerationConverter.CreateEntityEnumeration(new ArrayList());
            }
            return result;
        }

        /// <summary>
        /// Determines wether an element can have children or not.
        /// </summary>
        /// <param name="element">The element itself.</param>
        /// <returns>True, if the element can have children.</returns>
        private bool hasChildren(Element element)
        {
            // variable to store the result
            bool result = false;

            if (!LinkHelper.IsLink(element))
            {
                // class diagramm references
                if (element is Reference && !(element is ReferenceCollection))
                {
                    // A plain diagram reference only has children when diagram content is shown.
                    result = Tree.ShowDiagramContent;
                }
                else
                {
                    if (element is Entity)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Determines the referenced diagrams of the given reference and collects them
        /// into an enumeration
        /// </summary>
        /// <param name="reference">The model element</param>
        /// <param name="parentNode">current node</param>
        /// <returns>An enumeration of possible diagrams for the given reference</returns>
        private OpenAPI3.Model.Enums.Enumeration containedReferences(Reference reference,
                                                                            ModelTreeNode parentNode)
        {
            // variable to store the result
            OpenAPI3.Model.Enums.Enumeration result;

            // variable to store the valid references
            ArrayList validReferences = new ArrayList();

            ReferenceEnumeration references = reference.references();
            while (references.hasMoreElements())
            {
                Reference currentReference = references.next();
                if (!currentReference.isDeleted())
                {
                    // State diagrams referenced from a package diagram are skipped here; they are
                    // shown under their target class instead.
                    if ((reference.getMetaInfo().TheMetaclass == "Package Diagram"
                         && currentReference.getMetaInfo().TheMetaclass == "Eco State Diagram"))
                    {
                        // ignore
                    }
                    else
                    {
                        // Fix BYG00011655: Crash relating to ReflexionModels. 
                        // Skip referencing diagrams which can't be added to the tree
                        if (CanCreateChildNodeForElement(parentNode, currentReference))
                        {
                            validReferences.Add(currentReference);
                        }
                    }
                }
            }

            // see if there are state diagrams referencing classes of this diagram
            // these state diagrams are stored in a special way in the model, so we
            // have to find them here explicitly
            if (reference.getMetaInfo().TheRegistrationClass == "eco:Class")
            {
                // retrieve the name of the class
                string className = reference.getEntity().getPropertyValue("$name");

                // find all children of the parent
                Reference parent = reference.getParentReference();
                // Assumes a class reference always has a parent reference; a null parent would
                // throw here.
                ReferenceEnumeration children = parent.references();

                while (children.hasMoreElements())
                {
                    Reference currentReference = children.next();

                    if (!currentReference.isDeleted() 
                        && currentReference.getMetaInfo().TheMetaclass == "Eco State Diagram")

                    {
                        // for state diagrams check the $target_class
                        string targetClass = currentReference.getEntity().getPropertyValue("$target_class");
                        if (className == targetClass)
                        {
                            // These entries are added without the visibility check used for
                            // regular children.
                            validReferences.Add(currentReference);
                        }
                    }
                }
            }

            result = EnumerationConverter.CreateReferenceEnumeration(validReferences);
            return result;
        }

        /// <summary>
        /// Determines the children of the given entity and collects them
        /// into an enumeration
        /// </summary>
        /// <param name="parentEntity">The model element</param>
        /// <param name="parentNode">current node</param>
        /// <returns>An enumeration of possible children for the given entity</returns>
        private OpenAPI3.Model.Enums.Enumeration containedChildren(OpenAPI3.Model.Elements.Entity parentEntity,
                                                                            ModelTreeNode parentNode)
        {
            // variable to store the result
            OpenAPI3.Model.Enums.Enumeration result;

            // variable to store the valid references
            ArrayList validReferences = new ArrayList();

            EntityEnumeration children = parentEntity.children();
            while (children.hasMoreElements())
            {
                Entity currentChild = children.next();
                if (!currentChild.isDeleted())
                {
                    // State diagrams directly under a package are hidden there and shown under
                    // their target class instead.
                    if ((parentEntity.getMetaInfo().TheRegistrationClass == "eco:Package"
                        && currentChild.getMetaInfo().TheMetaclass == "Eco State Diagram"))
                    {
                        // ignore
                    }
                    else
                    {
                        // Fix BYG00011655: Crash relating to ReflexionModels. 
                        // Skip referencing diagrams which can't be added to the tree
                        if (CanCreateChildNodeForElement(parentNode, currentChild))
                        {
                            validReferences.Add(currentChild);
                        }
                    }
                }
            }

            // see if there are state diagrams referencing classes of this diagram
            // these state diagrams are stored in a special way in the model, so we
            // have to find them here explicitly
            if (parentEntity.getMetaInfo().TheRegistrationClass == "eco:Class")
            {
                // retrieve the name of the class
                string className = parentEntity.getPropertyValue("$name");

                // find all children of the parent
                Entity parentsParent = parentEntity.getParent();
                // Assumes a class entity always has a parent; a null parent would throw here.
                EntityEnumeration siblings = parentsParent.children();

                while (siblings.hasMoreElements())
                {
                    Entity currentChild = siblings.next();

                    if (!currentChild.isDeleted() 
                        && currentChild.getMetaInfo().TheMetaclass == "Eco State Diagram")
                    {
                        // for state diagrams check the $target_class
                        string targetClass = currentChild.getPropertyValue("$target_class");
                        if (className == targetClass)
                        {
                            validReferences.Add(currentChild);
                        }
                    }
                }
            }

            result = EnumerationConverter.CreateEntityEnumeration(validReferences);
            return result;
        }

        private OpenAPI3.Model.Enums.Enumeration containedReferences(ReferenceCollection collection,
                                                                            ModelTreeNode parentNode)
        {
            OpenAPI3.IDECore.Progress.IIdeProgress progress = null;

            try
            {
                // Resets the progress state so notifyRootCounted computes a new step for this
                // collection.
                actualProgress = 0;
                this.progressStep = 0;

                // get a progress-indicatior for the whole loading operation
                progress = ProgressHelper.getInstance().getProgress(collection);

                // informs Java that the first phase is over (because in the first phase
                // progress is indefinite since 50% should be == 100 (out of 1000)
                // (first step: read the top diagrams)
                progress.SetProgress(ElementTreeModel.rootLoadStart, null);

                // informs .NET that we are complete because we have the contract (==1000/1000)
                progress.SetProgress(ElementTreeModel.rootLoadEnd, null);
            }
            catch (Exception exc)
            {
                DebugMonitor.TraceException(this, exc);
            }
            finally
            {
                // The indicator is stopped and the helper cleared even if setting progress threw,
                // so no progress stays open.
                if (progress != null)
                {
                    // stop the progress indicator
                    progress.Stop();
                    ProgressHelper.getInstance().stopProgress();
                }
            }

            // The actual content is computed after the progress indicator has closed, through the
            // Reference overload.
            return containedReferences((Reference)collection, parentNode);
        }

        private void notifyRootCounted(Reference rootDiagram, int referenceCount)
        {
            if (this.progressStep == 0)
            {
                // The step is computed once per load from the first count; for example (1000 - 50)
                // / 10 roots = 95 per root. A count of 0 gives infinity, and Convert.ToInt32 then
                // throws, which the catch below traces.
                this.progressStep = (double)(ElementTreeModel.rootLoadEnd - ElementTreeModel.rootLoadStart) / referenceCount;
                actualProgress = ElementTreeModel.rootLoadStart;
            }
            // Progress rises by one step per call; calls beyond the first count push it past
            // rootLoadEnd.
            actualProgress += this.progressStep;

            IIdeProgress progress = ProgressHelper.getInstance().getProgress();
            if (progress != null)
            {
                try
                {
                    progress.SetProgress(Convert.ToInt32(actualProgress), null);
                }
                catch (Exception exp)
                {
                    DebugMonitor.TraceException(this, exp);                    
                    DebugMonitor.Trace(this, this.actualProgress.ToString(), "Current Progress");                    
                }
            }
        }

        #endregion public api

        /// <summary>
        /// Determines wether the given element is being shown in the tree or not.
        /// </summary>
        /// <param name="element">the given element</param>
        /// <returns>true, if the specified element should be shown in the tree</returns>
        /// Point (i) of fix 9330.
        public virtual bool IsElementVisible(Element element)
        {
            if (element == null || element.isDeleted())
            {
                return false;
            }

            // fix BYG00011655: Crash relating to ReflexionModels. 
            // the descendant classes fail if they are adding elements
            // to the tree which isn't in the model tree
            Element parent = TreeUtils.GetParent(element);
            // Elements outside the model tree's parent chain are hidden, so subclasses never add
            // nodes that have no parent node.
            if (parent == null)
            {
                return false;
            }
            
            // do not show inside links...
            if (LinkHelper.IsLink(parent))
            {
                return false;
            }

            // When links are hidden, association class link aspects are hidden too.
            if (!Tree.ShowLinks)
            {
                if (LinkHelper.IsLink(element) || element.getUniqueName().getMetaclass() == "AssociationClassLinkAspect")
                {
                    return false;
                }
            }

            Entity entity = ModelSearchHelper.GetEntity(element);
            if (entity == null)
            {
                return false;
            }

            MetaInfo metaInfo = MetaInfoUtils.GetMetaInfo(entity);
			// Internal metaclasses are never shown.
			if(metaInfo == null || metaInfo.IsInternal)
			{
				return false;
			}

            // Remove the relation to the file from the tree
            if (parent is ReferenceCollection && element is Entity)
            {
                return false;
            }

            // Remove the class diagram reference sets from the tree if ShowDiagramContentp property
            // is false
            if (element is Reference && !(element is ReferenceCollection) && !Tree .ShowDiagramContent)
            { 
                return false;
            }

            //remove registration boundaries and meta boundaries
            if (metaInfo.TheMetaclass == "Constraint")
            {
                // Constraints are shown only directly under a project or namespace.
                string desiredParentMetaType = entity.getParent().getMetaInfo().TheMetaType;
                if (!(desiredParentMetaType == "mt:Project" 
                    || desiredParentMetaType == "mt:design:Namespace" 
                    || desiredParentMetaType == "mt:Namespace"))
                {
                    return false;
                }
            }

            // exclude default diagrams only if the "toplevel element" is a project
            if (Tree.ViewType == ModelViewType.DiagramCentric
                && entity is ReferenceCollection
                && entity.hasProperty("$defaultDiagram"))
            {
                return false;
            }

            if (Tree.ViewType == ModelViewType.ModelCentricSimplified)
            {
                if (!(entity is ReferenceCollection))
                {
                    // In UML view, under a package or the model only classes, interfaces and
                    // packages are shown; other kinds are hidden.
                    if (parent.getUniqueName().getMetaclass() == "Package"
                        || parent.getUniqueName().getMetaclass() == "Model")
                    {
                        // Package has clazz children and project has package children
                        // getRootChildren first of all returns the root package
                        // getRootChildren may expect either a project or a model
                        // So return the class children of the root package
                        // Fix for BYG00011950: Blank/Empty packages generate error in ModelExplorer
                        switch (metaInfo.TheMetaclass)
                        {
                            case "Class":
                            case "Interface":
                            case "AssociationClass":
                            case "Package":
                            case "Class20":
                            case "Interface20":
                                break;
                            default:
                                return false;
                        }
                    }
                }
            }

            // Diagrams are also subject to the license check for their registration class.
            return (entity != null)
                && (!(entity is ReferenceCollection) 
                    || LicenseManagerAccess.LicenseManager.IsDiagramAllowed(entity.getPropertyValue("$registrationClass")));
        }

        /// <summary>
        /// Returns the text for the node of the given ModeltreeNode.
        /// </summary>
        /// <param name="node">ModeltreeNode for which the node-text is needed</param>
        /// <returns></returns>
        public virtual string GetNodeText(IModelTreeNode node)
        {
            string nodeText = null;

            Entity currentModelElement = node.ModelElementAsEntity;
            if (currentModelElement != null)
            {
                // Association ends and links show their synthesized effective name instead of
                // $name.
                if (currentModelElement.getMetaInfo().TheRegistrationClass == "eco:AssociationEnd"
                    || currentModelElement.getMetaInfo().TheRegistrationClass == "eco:AssociationLink")
                {
                    // the synthesized name is displayed here
                    nodeText = currentModelElement.getPropertyValue("Eco.EffectiveName");
                }
                else
                {
                    nodeText = currentModelElement.getPropertyValue("$name");
                }
            }

            return nodeText;
        }

        /// <summary>
        /// Returns the image for the node of the given ModeltreeNode.
        /// </summary>
        /// <param name="node">ModeltreeNode for which the node-image is needed</param>
        /// <returns></returns>
        public virtual Bitmap GetNodeImage(IModelTreeNode node)
        {
            Bitmap icon = null;

            Element currentModelElement = node.ModelElement;
            if (currentModelElement != null)
            {
                icon = ResourcesAccess.ResManager.GetImageResource("GreenSmall", node.ModelElement);
                // Imported diagram references inside a diagram collection get a shortcut overlay
                // on their icon.
                if (icon != null
                    && currentModelElement is Reference
                    && (currentModelElement as Reference).getParentReference() is ReferenceCollection
                    && currentModelElement.hasProperty("$imported"))
                {
                    icon = ShortcutImageUtil.createShortcut(icon);
                }
            }

            return icon;
        }

        public void BuildTree()
        {
            // The view, the id map and the profile are cleared first, so stale ids cannot block
            // re-adding roots.
            Tree.Nodes.Clear();
            nodesById.Clear();
            Tree.ResortNode(null);
                       
            //build the root nodes
            foreach (ModelTreeNode node in GetRootElementNodes())
            {
                insertNode(Tree.Nodes, node);
            }
        }

        /// <summary>
        /// Expands the tree node.
        /// </summary>
        /// <param name="mtn">the given model-tree-node</param>
        internal void SetUpBranch(ModelTreeNode mtn, bool expandCurrent)
        {
            if (mtn == null || mtn.ModelElement == null)
            {
                return;
            }

            CompositeEnumerator compEnum = new CompositeEnumerator();
            OpenAPI3.Model.Enums.Enumeration content = getNodeContent(mtn);

            if (content != null)
            {
                compEnum.AddEnumerator(new IEnumeratorAdapter(content));

                // Removes the loading placeholder and any earlier children before reloading the
                // branch.
                mtn.Nodes.Clear();

                // add the content to the tree
                compEnum.Reset();
                while (compEnum.MoveNext())
                {
                    Element currentElement = compEnum.Current as Element;
                    // Content may still contain deleted elements, so each one is checked again
                    // before its node is created.
                    if (!currentElement.isDeleted())
                    {
                        ModelTreeNode subNode = createNode(currentElement);
                        insertNode(mtn.Nodes, subNode);
                        
                        // The profile is updated after each insert, once per child.
                        Tree.ResortNode(mtn);
                    }
                }

                // mark the children of this node as loaded
                mtn.SetHasBeenExpanded(true);
            }

            if (expandCurrent)
            {                
                mtn.Expand();
            }
        }

        /// <summary>
        /// Returns true when the missing parents and that reveal more children should be explored
        /// on a special way.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        protected virtual bool IsContentCountingSkipped(Element element)
        {
            MetaInfo metaInfo = element.getMetaInfo();

            // For the Model, and for metaclasses that declare child nodes, the placeholder is
            // always added without counting the content, so it may lead to an empty branch.
            if ("Model" == metaInfo.TheMetaclass)
            {
                return true;
            }

            // Hard coded Sequence Diagram exception. For performance reason we do not want to
            // display the references to messages
            if ("Operation" == metaInfo.TheMetaclass || "Operation20" == metaInfo.TheMetaclass)
            {
                return false;
            }

            return metaInfo.ChildNodes.Length > 0;
        }

        internal void insertNode(System.Windows.Forms.TreeNodeCollection treeNodeCollection, ModelTreeNode node)
        {            
            // The node is registered before it is added to the collection, so any lookup triggered
            // by the add finds it.
            nodesById[node.ElementId] = node;
            treeNodeCollection.Add(node);

            bool needsLoadingPlaceholder = false;
            if (IsContentCountingSkipped(node.ModelElement))
            {
                needsLoadingPlaceholder = true;
            }
            else
            {
                Enumeration enumerator = getNodeContent(node);
                // Counting the content means enumerating the children, which can be costly for
                // large elements.
                needsLoadingPlaceholder = enumerator != null ? enumerator.getCount() > 0 : false;
            }
            // add dummy node if not loaded
            if (needsLoadingPlaceholder)
            {
                // The placeholder is a plain TreeNode, which the comparers sort before model
                // nodes; it is replaced in SetUpBranch.
                System.Windows.Forms.TreeNode waitNode = new System.Windows.Forms.TreeNode(ResourcesAccess.ResManager.CoreResourceProvider().GetString("ModelTree.Loading"));
                waitNode.SelectedImageIndex = 1;
                waitNode.ImageIndex = 1;
                node.Nodes.Add(waitNode);
            }
        }

        internal ModelTreeNode createNode(Element element)
        {
            return new ModelTreeNode(element, Tree, this);
        }

        private int getParentId(Element element)
        {
            Element parent = TreeUtils.GetParent(element);
            if (parent != null)
            {
                return parent.getUniqueName().getID();
            }
            // -1 stands for no parent; element ids are assumed to be non-negative.
            return -1;
        }

        private int getParentId(int elementId)
        {
            int parentId = -1;
            Element element = ModelAccess.getInstance().findElement(elementId);

            // exclude deleted elements
            if (element != null && !element.isDeleted())
            {
                parentId = getParentId(element);
            }

            return parentId;
        }

        /// <summary>
        /// The tree of the model
        /// </summary>
        protected internal ElementTreeView Tree
        {
            get
            {
                return tree;
            }
            set
            {
                tree = value;
            }
        }

        /// <summary>
        /// Holds the progress indicator used while loading diagram collections
        /// </summary>
        private class ProgressHelper
        {
            /// <summary>
            /// A single instance is shared by all tree models, so only one collection load can be
            /// tracked at a time.
            /// </summary>
            private static ProgressHelper instance;
            private IIdeProgress progress;

            private ProgressHelper()
            {
            }

            /// <summary>
            /// Starts a new progress indicator for loading the given collection
            /// </summary>
            /// <param name="collection">the collection being loaded</param>
            /// <returns>the started progress indicator</returns>
            internal IIdeProgress getProgress(ReferenceCollection collection)
            {
                // Starts a new indicator scaled to rootLoadEnd and replaces any indicator held
                // before.
                progress = IdeCoreAccess.IdeProgressIndicator.Start(false, ElementTreeModel.rootLoadEnd,
                    ResourcesAccess.ResManager.CoreResourceProvider().GetString("explore_node")
                    + "  \"" + ProjectUtils.GetRelativeDiagramName(collection) + "\"  {3}%", 0, true);
                return progress;
            }

            /// <summary>
            /// Returns the current progress indicator
            /// </summary>
            internal IIdeProgress getProgress()
            {
                return progress;
            }

            /// <summary>
            /// Forgets the current progress indicator
            /// </summary>
            internal void stopProgress()
            {
                // Only forgets the indicator; stopping it is the caller's job.
                progress = null;
            }

            internal static ProgressHelper getInstance()
            {
                // Lazy creation without locking; this assumes calls come only from the UI thread.
                if (instance == null)
                {
                    instance = new ProgressHelper();
                }
                return instance;
            }
        }
    }
}
