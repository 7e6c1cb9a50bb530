/*
 * Writes one diagram storage into an XML document whose root element is nodeSet, then saves it.
 * SaveDiagram sets the order: first a view section holding the diagram's uin, its properties and
 * its reference elements, written only when the storage is a DSDiagram. Then come node or link
 * elements for the non-reference children, nested as the elements are nested, and finally Save.
 * Each property is written as a property element with name and value attributes, and native
 * LinkPoints values are split into sourceAnchor, targetAnchor and bendpoints entries. Reference
 * uins and nesting go through overridable methods.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;

namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
    /// <summary>
    /// When class or collaboration diagram moves from one model to another, the new unified document must be written.
    /// </summary>
    internal class UnifiedDiagramDataSaver : XmlStorage
    {
        /// <summary>
        /// Property names left out on reference elements; it holds only "$metaclass".
        /// </summary>
        private static Hashtable skippedDefaultsTable;
        /// <summary>
        /// Used as the skip table for non-reference elements; it is created empty and nothing in
        /// this class adds to it, so every property of such elements is written.
        /// </summary>
        private static Hashtable unsupportedPropTable;

        /// <summary>
        /// Fixed at construction; the DSStorage setter discards whatever is assigned.
        /// </summary>
        private IDSStorage theStorage;

        static UnifiedDiagramDataSaver(){
            skippedDefaultsTable = new Hashtable();
            skippedDefaultsTable.Add("$metaclass", "$metaclass");
            unsupportedPropTable = new Hashtable();
        }

        public UnifiedDiagramDataSaver(IDSStorage storage, String dataFile) : 
            base(dataFile, false)
        { 
            theStorage = storage;
        }

        /// <summary>
        /// createRootElement returns XMLDocument.DocumentElement, and every section is appended
        /// under it.
        /// </summary>
        protected override string GetRootName()
        {
            return "nodeSet";
        }

        public override IDSStorage DSStorage { get { return theStorage; } set { } }

        /// <summary>
        /// Writes the whole diagram into the document and saves it. Any failure is logged and
        /// rethrown, so the caller is told when the file was not written.
        /// </summary>
        public void SaveDiagram()
        {
            // The view section must come before the nodes so references precede the diagram's own
            // elements in the file.
            try
            {
                releaseDocument();
                log(">>> ENTER DIAGRAM SAVE: " + XMLDocument.BaseURI);

                // create the model element where diagram section will be appended
                XmlNode modelElement = createRootElement();

                // create the diagram section itself
                if (DSStorage is DSDiagram)
                    createReferencedDiagrams(modelElement);

                // create the diagram nodes and links
                createDiagramElements(modelElement);

                // Registered just for the save; the finally block unregisters it even when writing
                // fails.
                Watchdog.register(DSStorage);

                Save();

                log("<<< EXIT DIAGRAM SAVE: " + XMLDocument.BaseURI);
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("DSModel/DiagramSaver", this, e);
                // The exception is rethrown after logging, so callers know the file was not
                // written.
                throw;
            }
            finally
            {
                Watchdog.unregister(DSStorage);
            }
        }

        private XmlNode createRootElement()
        {
            XmlNode root = XMLDocument.DocumentElement;
            return root;
        }

        /// <summary>
        /// Adds a view element with uin set to the storage Uid. hackIt is true, so the diagram's
        /// properties get no $shortcutReference marker. Its direct reference children follow.
        /// </summary>
        private void createReferencedDiagrams(XmlNode root)
        {
            XmlNode diagramSection = XMLDocument.CreateElement("view");
            root.AppendChild(diagramSection);

            XmlAttribute uinAttr = XMLDocument.CreateAttribute("uin");
            uinAttr.Value = DSStorage.Uid;            
            diagramSection.Attributes.Append(uinAttr);

            createProperties(diagramSection, DSStorage, false, true);

            createDiagramReferences(diagramSection, DSStorage);
        }

        /// <summary>
        /// Recursive method for DSDiagramElements.
        /// </summary>
        protected virtual void createDiagramReferences(XmlNode root, IDSDiagramElement diagramElement)
        {
            // Writes each direct reference child. createDiagramReference calls back into this
            // overload for that child, so nested references become nested reference elements.
            foreach (IDSDiagramElement child in ((DSBaseElement)diagramElement).GetChildElements())
            {
                if (child.IsReference)
                {
                    createDiagramReference(root, child);
                }
            }
        }

        /// <summary>
        /// Recursive method for IDSStorage.
        /// </summary>
        protected virtual void createDiagramReferences(XmlNode root, IDSStorage diagramElement)
        {
            IDSDiagramElement child;
            // The try covers one element at a time, so a failing reference is logged and skipped
            // while the rest are still written.
            foreach (IDSElement elem in ((DSBaseElement)diagramElement).GetChildElements())
            {
                try
                {
                    if (elem is IDSDiagramElement)
                    {
                        child = (IDSDiagramElement)elem;
                        if (child.IsReference)
                        {
                            createDiagramReference(root, child);
                        }
                    }
                }
                catch (Exception e)
                {
                    GlobalLog.Instance.TraceException("DSModel/DiagramSaver", this, e);
                    GlobalLog.Instance.Trace(90, "Logic error", "DSModel/DiagramSaver", this,
                        "Possibly a broken reference in model", "This is a bad situation. Reference is not saved, its originUid={0}", elem.OriginUid);
                    // don't create, because we won't know how to read it back
                }                
            }
        }

        protected void createDiagramReference(XmlNode parent, IDSDiagramElement reference)
        {
            // Elements whose origin uid is an autodependency runtime uin are not written at all,
            // nor are their children.
            if (notTransientAutogeneratedRT(reference))
            {
                // Is it a kind of regular DSDiagramElement ?
                string referencedUin = getExternalReferencedUin(reference);
                
                // Without a resolved uin nothing is written for this reference or anything below
                // it.
                if (referencedUin != null)
                {
                    XmlNode node = XMLDocument.CreateElement("reference");
                    parent.AppendChild(node);

                    XmlAttribute uinAttr = XMLDocument.CreateAttribute("referencedUin");
                    uinAttr.Value = referencedUin;

                    node.Attributes.Append(uinAttr);

                    // referenceNode is true here, so $metaclass is skipped and $shortcutReference
                    // may be added; the recursive call that follows writes the reference's own
                    // reference children inside this node.
                    createProperties(node, reference, true);

                    // go into children
                    createDiagramReferences(node, reference);
                }
            }
        }

        protected virtual string getExternalReferencedUin(IDSDiagramElement reference)
        {
            String referencedUin = null;
            // For a property reference, the result is the origin uid followed by the
            // colon-separated Uids of the ancestors of the element found by puin, not that element
            // itself. Example: origin "A", element P with parent Q with parent R, where R's parent
            // is not a diagram element, gives "A:Q:R".
            if (reference.getReferencedEntityType() == "property-reference")
            {
                String originUin = reference.OriginUid;
                String puin = DSUtils.UinHelper.getUid(DSUtils.UinHelper.getReferencedUin(reference));
                StringBuilder buf = new StringBuilder(reference.OriginUid);
                IDSDiagramElement refParent = DSModelImpl.Instance.FindByUid(puin) as IDSDiagramElement;
                while (refParent != null)
                {
                    refParent = refParent.Parent as IDSDiagramElement;
                    if (refParent != null)
                    {
                        buf.Append(':');
                        buf.Append(refParent.Uid);
                    }
                }
                referencedUin = buf.ToString();
            }
            else
            {
                IDSElement refEl = DesignModelAccess.Model.FindByUid(reference.OriginUid);
                String originUin = reference.OriginUid;
                String externRef = DSUtils.UinHelper.getExternalizedReferencedUin(reference);
                
                // Falls back to externRef when no package or default diagram is found.
                if (UniqueNameUtil.isUmlPackagePUIN(externRef))
                {
                    /* Try to use a (fiduciary) default subsystem diagram UIN instead of model UIN, if those 
                     * diagrams are else not referenced elsewhere, so the model reference became nonsense
                     * after the load/save cycle. (May be as a result of certain model/diagram refactorings,
                     * which is generally a questionable policy). */
                    DSPackage package = DesignModelAccess.Model.FindByUid(externRef) as DSPackage;
                    if (package != null && package.DefaultDiagram != null)
                    {
                        IDSStorage defDiagram = DesignModelAccess.Model.FindByUid(package.DefaultDiagram.Uid) as IDSStorage;
                        if (defDiagram != null)
                            referencedUin = DSUtils.UinHelper.getExternalizedReferencedUin(defDiagram);
                    }
                    if (referencedUin == null)
                        referencedUin = externRef;
                }
                else
                {
                    referencedUin = externRef;
                }
            }

            return referencedUin;
        }

        private void createDiagramElements(XmlNode root)
        {
            // Only direct non-reference children start top-level elements; references are written
            // in the view section instead.
            foreach (IDSElement elem in DSStorage.GetChildElements())
            {
                // only nodes can be children
                if (elem is IDSDiagramElement)
                {
                    IDSDiagramElement child = (IDSDiagramElement)elem;
                    // if it's a true reference, it is saved by the dominant diagram
                    if (!child.IsReference)
                    {
                        createDiagramNode(root, child);
                    }
                }
            }
        }

        /// <summary>
        /// Tries the element as a link first. createDiagramLink returns 2 after writing a link and
        /// 0 otherwise, so only non-links get a node element here, with their children nested
        /// recursively inside it.
        /// </summary>
        private void createDiagramNode(XmlNode parent, IDSDiagramElement node)
        {
            bool success = 0 == createDiagramLink(parent, node);

            if (success == true)
            {
                XmlNode nodeSection = XMLDocument.CreateElement("node");
                parent.AppendChild(nodeSection);

                XmlAttribute uinAttr = XMLDocument.CreateAttribute("uin");
                uinAttr.Value = node.Uid;
                nodeSection.Attributes.Append(uinAttr);

                createProperties(nodeSection, node, false);

                // check children -> nested in this node
                foreach (IDSDiagramElement childNode in node.GetChildElements())
                {
                    log("createDiagramNode: node has child " + childNode.Uid);
                    createDiagramNode(nodeSection, childNode);
                }
            }
        }

        private int createDiagramLink(XmlNode parent, IDSDiagramElement node)
        {
            // nodes can be links, check this
            int result = 0;

            // Read before the IsLink check, but only used when the element is a link.
            String source = node.getSource();
            String destination = node.getDestination();

            if (node.IsLink)
            {
                XmlNode link = XMLDocument.CreateElement("link");
                parent.AppendChild(link);

                XmlAttribute uinAttr = XMLDocument.CreateAttribute("uin");
                uinAttr.Value = node.Uid;
                link.Attributes.Append(uinAttr);
                // A missing $name is generated and stored on the model element before the
                // properties are written, so both the model and the file carry it.
                if (node.getProperty("$name") == null)
                {
                    String genName = DSUtils.GenerateNewDSElementName(node.Parent, node.getProperty("$metaclass"));
                    node.setProperty("$name", genName);
                }
                createProperties(link, node, false);

                // Each end is written only when present and, inside createParticipant, only when
                // it resolves to a model element.
                if (source != null)
                {
                    createParticipant(link, source, "Client");
                }

                if (destination != null)
                {
                    createParticipant(link, destination, "Supplier");
                }

                // This nonzero result tells createDiagramNode the element was already written as a
                // link, so no node element is added.
                result = 2;

                // check children -> should be a label
                foreach (IDSDiagramElement childNode in node.GetChildElements())
                {
                    createDiagramNode(link, childNode);
                }
            }

            return result;
        }

        private void createParticipant(XmlNode linkParent, string connector, string role)
        {
            // If the connector's element cannot be found, no participant is written for this end.
            Element elem = ModelAccess.getInstance().findElement(DSUtils.UinHelper.getUin(connector));
            if (elem == null)
            {   // diagram may not be yet loaded
                return;
            }
            IDSElement elem2 = DesignModelAccess.Model.FindByUid(connector);
            // Prefers the externalized uin of the matching DS element and otherwise uses the model
            // element's unique-name uin.
            string connectorUin = (elem2 != null) ? DSUtils.UinHelper.getExternalizedReferencedUin(elem2) : elem.getUniqueName().getUin();
            
            XmlAttribute uin = XMLDocument.CreateAttribute("referencedUin");
            uin.Value = connectorUin;

            XmlAttribute roleAttr = XMLDocument.CreateAttribute("role");
            roleAttr.Value = role;

            XmlNode participant = XMLDocument.CreateElement("participant");

            participant.Attributes.Append(uin);
            participant.Attributes.Append(roleAttr);

            linkParent.AppendChild(participant);
        }

        private void createProperties(XmlNode parent, IDSElement node, bool referenceNode)
        {
            createProperties(parent, node, referenceNode, false);
        }

        /// <summary>
        /// Picks the skip table, optionally adds the $shortcutReference marker, then writes each
        /// property that is not skipped. LinkPoints values are split into three external
        /// properties, and every other property goes through
        /// PropertyTranslator.externalizeProperty.
        /// </summary>
        private void createProperties(XmlNode parent, IDSElement node, bool referenceNode, bool hackIt) 
        {
                        
            bool metaReady = hackIt;

            Hashtable skippedDefaults = null;
            
            if (!referenceNode)
            {   // metaclass may be null on DSDiagram, Hack it
                // In all real cases save the metaclass
                if ( node.getProperty("$metaclass") == null )
                {
                    String propVal = node.getProperty("$metaclass");    // get the metaclass
                    String[] p = PropertyTranslator.externalizeProperty("$metaclass", propVal, node);
                    createProperty(parent, p[0], p[1]);
                }

                skippedDefaults = unsupportedPropTable;
            
            } else {   // referenceNode
                skippedDefaults = skippedDefaultsTable;
            }

            if (!hackIt)
            {
                // marking of "shortcut" references during saving is essential for proper
                // handling duplicity issues during cyclic loading
                if (referenceNode && (node is IDSDiagramElement) && ((IDSDiagramElement) node).Parent is IDSDiagram)
                {
                    // must not be present in input properties, right?
                    if (node.getProperty("$shortcutReference") == null)
                        createProperty(parent, "$shortcutReference", "true");
                }
            }

            IDictionaryEnumerator propEnum = node.getProperties();
            while (propEnum.MoveNext())
            {
                // certain properties are not supported, skip them
                if (!skippedDefaults.ContainsKey((propEnum.Key as string)))
                {
                    // Example: "seq_LinkPoints" = "10,20,30,40,50,60" is written as
                    // seq_sourceAnchor "10,20", seq_targetAnchor "50,60" and seq_bendpoints
                    // "30,40".
                    if (LinkPositions.isNativeLinkPositionsProperty(propEnum.Key as string))
                    {
                        LinkPositions positions = LinkPositions.parseNativePositions(propEnum.Key as string, propEnum.Value as string);
                        createProperty(parent, positions.getPrefixedPropertyName("sourceAnchor"), positions.getSourceAnchor());
                        createProperty(parent, positions.getPrefixedPropertyName("targetAnchor"), positions.getTargetAnchor());
                        createProperty(parent, positions.getPrefixedPropertyName("bendpoints"), positions.getBendingPoints());
                    }
                    else
                    {
                        string[] pvpair = PropertyTranslator.externalizeProperty(propEnum.Key as string, propEnum.Value as string, node);
                        bool nameProperty = "$name".Equals(pvpair[0]);
                        createProperty(parent, pvpair[0], pvpair[1]);

                        if (!metaReady)
                        {
                            if (nameProperty)
                                metaReady = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a property element in no namespace, with name and value attributes, appends it
        /// to parent and logs the pair.
        /// </summary>
        private XmlNode createProperty(XmlNode parent, string name, string value)
        {
            XmlNode property = XMLDocument.CreateNode(XmlNodeType.Element, "property", "");

            log("    " + name + " = " + value);

            XmlAttribute nameAttr = XMLDocument.CreateAttribute("name");
            nameAttr.Value = name;

            XmlAttribute valueAttr = XMLDocument.CreateAttribute("value");
            valueAttr.Value = value;
            
            XmlAttributeCollection atc = property.Attributes;
            atc.Append(nameAttr);
            atc.Append(valueAttr);

            return parent.AppendChild(property);
        }


        /// <summary>
        /// True unless the origin uid is an autodependency runtime uin.
        /// </summary>
        private bool notTransientAutogeneratedRT(IDSDiagramElement de)
        {
            bool not = !UniqueNameUtil.isAutodependencyRuntimeUin(de.OriginUid);
            return not;
        }

        #region Log
        /// <summary>
        /// Traces at level 5 through GlobalLog under the fixed category shown.
        /// </summary>
        private void log(string info)
        {
            GlobalLog.Instance.Trace(5, "Info", "DSModel/DiagramLoader",
                this, info);
        }
        #endregion Log
    }
}
