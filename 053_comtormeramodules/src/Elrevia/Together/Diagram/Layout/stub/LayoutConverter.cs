/*
 * Translates diagram nodes, links, shape containers and link labels into nlayout engine graph
 * infos, sends them to the engine's layout, prediction and reshape calls, and writes the returned
 * positions, routes, decorations and label boxes back onto the diagram. Two maps tie each diagram
 * object to its engine info and id: elementToInfo and idToElement. The Create* methods add
 * entries, the Update* and Fill* methods refresh infos from the current shapes,
 * selectedGroupDeleted removes entries, and ApplyInfoStore reads the maps to find the target of
 * each returned info. Most public operations build an InfoStore, make one layoutManager call and
 * pass its result to ApplyInfoStore. ApplyInfoStore then sends elements whose bounds still differ
 * back through selectedGroupReshaped, and updateDepth limits how deep that nesting goes. Elements
 * must first be registered through selectedGroupCreated, because many operations skip elements
 * they cannot find in elementToInfo or return early on them.
 */
using com.ms.vjsharp.lang;
using System;
namespace Elrevia.Together.Diagram.Layout.stub
{
    public class LayoutConverter : Elrevia.Together.Diagram.Basics.Diagram.ILayoutConverter
    {
        private TestImpl testImpl;
        /// <summary>
        /// Identifier that getDiagram passes to the model's findElement on every call to reach the
        /// diagram this converter serves.
        /// </summary>
        private string diagramUin;
        /// <summary>
        /// Nesting depth of ApplyInfoStore's feedback step. It is raised before ApplyInfoStore
        /// calls selectedGroupReshaped or selectedGroupUpdated and lowered in a finally block, so
        /// the chain of reshapes stops after three nested rounds.
        /// </summary>
        private int updateDepth;
        /// <summary>
        /// Created with this converter and handed to the layout manager; doLayout and
        /// layoutInnerSubstructure ask it for the current or the default algorithm.
        /// </summary>
        private PropertyManagerImpl propertyManager;
        /// <summary>
        /// Engine created in the constructor for the diagram type that GetDiagramMetaclass chooses;
        /// every layout, prediction, routing and reshape request goes through it.
        /// </summary>
        private com.tormera.modules.nlayout.LayoutManager layoutManager;
        /// <summary>
        /// One shared instance with constraint 1 set to true in the constructor;
        /// selectedGroupReshaped gives it to every edge of the store it sends.
        /// </summary>
        private com.tormera.modules.nlayout.@event.ReshapeInstructions.Edge edgeReshapeInstructions;
        /// <summary>
        /// Source of the white ids given to each new vertex and edge info; the constructor also
        /// sets the same generator on the layout manager.
        /// </summary>
        private com.tormera.modules.nlayout.identification.IdGenerator idGenerator;
        /// <summary>
        /// Maps each registered diagram node, link or non-virtual shape container to its engine
        /// info. Create* methods add entries, ApplyVertexInfo replaces them with the infos the
        /// engine returns, and selectedGroupDeleted removes them.
        /// </summary>
        private java.util.Hashtable elementToInfo;
        /// <summary>
        /// Reverse map from engine id to node, link or shape container, kept in step with
        /// elementToInfo; ApplyInfoStore and ApplyBounds use it to resolve ids that come back from
        /// the engine.
        /// </summary>
        private java.util.Hashtable idToElement;
        /// <summary>
        /// Label descriptors keyed by the hash code of the label shape, or 0 for a missing shape,
        /// so FillEdgeInfo reuses the same descriptor object each time it refills a link's info.
        /// </summary>
        private java.util.Hashtable labelDescriptors;
        /// <summary>
        /// Registration classes whose elements the converter leaves out: such elements get no infos
        /// and are skipped by prediction, routing, creation, reshaping and deletion.
        /// </summary>
        private System.Collections.IList ignoredElements;
        /// <summary>
        /// Registration classes that mark a link for inheritanceLinks when CreateEdgeInfo registers
        /// it.
        /// </summary>
        private System.Collections.IList inheritanceRegistrationClasses;
        /// <summary>
        /// Inheritance links stored as keys in insertion order;
        /// setInheritanceLinksRectilinearRepresentation walks the keys, and selectedGroupDeleted
        /// removes deleted links.
        /// </summary>
        private Elrevia.Together.DrawingSurface.Util.LinkedHashtable inheritanceLinks;
        /// <summary>
        /// Last value passed to setInheritanceLinksRectilinearRepresentation; CreateEdgeInfo
        /// applies it to inheritance links registered later.
        /// </summary>
        private bool inheritanceLinksRectilinear;
        /// <summary>
        /// Sets up empty maps and then builds the engine side. The diagram metaclass is mapped to
        /// an engine diagram type, a layout manager is created for that type with the property
        /// manager, and an id generator from the same factory manager is installed on it. The
        /// property manager must exist before this point because createLayoutManager receives it.
        /// </summary>
        public LayoutConverter(string diagramUin, string diagramMetaclass, System.Collections.IList
                                                                               ignoredElements,
            System.Collections.IList inheritanceRegistrationClasses)
        {
            {
                this.testImpl = null;
                this.updateDepth = 0;
                this.diagramUin = diagramUin;
                this.elementToInfo = new java.util.Hashtable();
                this.idToElement = new java.util.Hashtable();
                this.labelDescriptors = new java.util.Hashtable();
                this.propertyManager = new PropertyManagerImpl(this);
                this.ignoredElements = ignoredElements;
                this.inheritanceRegistrationClasses = inheritanceRegistrationClasses;
                this.inheritanceLinksRectilinear = false;
                this.inheritanceLinks = new Elrevia.Together.DrawingSurface.Util.LinkedHashtable();
                com.tormera.modules.nlayout.LayoutFactory layoutFactory = com.tormera.modules.nlayout.
                                                                                   LayoutAccess.
                                                                                   getLayoutFactoryManager().
                                                                                   getLayoutFactory();
                this.layoutManager = layoutFactory.createLayoutManager(
                    layoutFactory.getDiagramType(GetDiagramMetaclass(diagramMetaclass)), this.propertyManager);
                this.idGenerator = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().
                                getIdentificationFactory().createIdGenerator();
                this.layoutManager.setIdGenerator(this.idGenerator);
                this.edgeReshapeInstructions = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getEventFactory().
                               createEdgeReshapeInstructions();
                // Every edge that selectedGroupReshaped sends carries this one object, so
                // constraint 1 is set for all of them.
                this.edgeReshapeInstructions.setConstraint(1, true);
            }
        }

        /// <summary>
        /// Looks the diagram up again on each call: the model resolves diagramUin, the result is
        /// cast to a ReferenceCollection, and the drawing manager returns its drawing.
        /// ReleaseAllLabels and doPartialLayout depend on this lookup.
        /// </summary>
        public virtual Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing getDiagram()
        {
            return Elrevia.Together.Diagram.Basics.Diagram.DiagramDrawingManagerAccess.Manager.getDiagram(
                (Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection) Elrevia.Together.OpenAPI3.Model.Elements.
                   ModelAccess.getInstance().findElement(this.diagramUin));
        }

        public virtual string getDiagramUin()
        {
            return this.diagramUin;
        }

        /// <summary>
        /// Asks the engine where a side-affixed child would land if it were moved to pt. An ignored
        /// or unknown node returns pt unchanged. Otherwise the node's info is refreshed from its
        /// shape, its position is set to pt, and sideAffixedVertexPositionPredictionUtil adjusts
        /// that same stored info in place, so its x and y become the result. The stored info keeps
        /// the predicted position until the node is refreshed again.
        /// </summary>
        public virtual System.Drawing.Point predictAffixedChild(Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode node,
            System.Drawing.Point pt)
        {
            LayoutConverter currentObject = this;
            if (this.ignoredElements.Contains
                (node.getRegistrationClass()))
            {
                return pt;
            }
            // Passing false leaves constraint 3 as it was, so the prediction does not set it to
            // 8.0.
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo = currentObject.UpdateVertexInfo(node, false);
            if (vertexInfo == null)
            {
                return pt;
            }
            vertexInfo.setPosition(Util.convert(pt));
            this.layoutManager.sideAffixedVertexPositionPredictionUtil(vertexInfo);
            return new System.Drawing.Point(vertexInfo.getX(), vertexInfo.getY());
        }

        /// <summary>
        /// Predicts the points of a link while the user drags a bend, a segment or the whole link,
        /// without writing them to the link. changeType 0, 1 and 2 choose a bend, shift or parallel
        /// translation request, and any other value sends a request with no change set. Returns
        /// null when the link has no entity, is ignored or unknown, or when the engine returns no
        /// edge. Returns a single point (0,0) when the link has no shape. Returns the shape's own
        /// points when the engine keeps the default body and applyDefaultBody is false.
        /// </summary>
        public virtual System.Drawing.Point[] calculateLink(Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink link,
            System.Drawing.Point actPt, int segNo, int changeType,
            bool applyDefaultBody)
        {
            LayoutConverter currentObject = this;
            if (link.ElementEntity == null ||
                this.ignoredElements.Contains
                    (link.getRegistrationClass()))
            {
                return null;
            }
            if (link.LinkShape == null)
            {
                System.Drawing.Point[] pointArray1 = new System.Drawing.Point[1];
                pointArray1[0] = new System.Drawing.Point(0, 0);
                return pointArray1;
            }
            // The stored info is refilled from the current shape with constraint 128 cleared, and
            // the request is then built from its id.
            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo = currentObject.UpdateEdgeInfo(link, false);
            if (edgeInfo == null)
            {
                return null;
            }
            com.tormera.modules.nlayout.@event.BodyPredictionRequest bodyPredictionRequest = com.tormera.
                                                                                                    modules.nlayout.
                                                                                                    LayoutAccess.
                                                                                                    getLayoutFactoryManager()
                                                                                                    .getEventFactory().
                                                                                                    createBodyPredictionRequest
                                                                                                    (edgeInfo.getId());
            // cut1 counts the boxes that FillEdgeInfo puts in front of the first line segment:
            // first the source box, then the start decoration. It is 0, 1 or 2, and it equals the
            // body index of the first line segment.
            int cut1 = 0;
            System.Drawing.Size sourceBoxSize = link.SourceBoxSize;
            if (!sourceBoxSize.IsEmpty)
            {
                ++cut1;
            }
            if (link.LinkShape.LinkStyle.AutomaticStartDecoration != null)
            {
                ++cut1;
            }
            int num2 = changeType;
            switch (num2)
            {
                case 0:
                    // Only the bend change adds cut1 to segNo, which turns the link's point index
                    // into a body index; the shift change passes segNo as given.
                    bodyPredictionRequest.setAcomicBendChange(Util.convert(actPt), segNo + cut1);
                    break;
                case 1:
                    bodyPredictionRequest.setAcomicShiftChange(Util.convert(actPt), segNo);
                    break;
                case 2:
                    bodyPredictionRequest.setParallelTranslationChange(Util.convert(actPt));
                    break;
            }
            // The predicted edge is only read here; this method neither stores it nor changes the
            // link.
            com.tormera.modules.nlayout.graph.Edge.Info edge = this.layoutManager.bodyPredictionUtil(bodyPredictionRequest);
            if (edge == null)
            {
                return null;
            }
            if (edge.isDefaultBody() && !applyDefaultBody)
            {
                return link.LinkShape.getPointArray();
            }
            // num3 starts at the last body index and drops by one for each trailing box (end
            // decoration, destination box), leaving the index of the last line segment. Example: a
            // source box, a start decoration, three lines and an end decoration give a body of 6,
            // so cut1 = 2 and num3 = 4.
            int num3 = edge.getBody().size() - 1;
            if (!link.DestinationBoxSize.IsEmpty)
            {
                --num3;
            }
            if (link.LinkShape.LinkStyle.AutomaticEndDecoration != null)
            {
                --num3;
            }
            // With more than one line segment, or for a parallel translation, the predicted route
            // is read back: the out point of the first line segment, then the in point of each
            // line segment, num3 - cut1 + 2 points in all. In the example above that is 4 - 2 + 2
            // = 4 points, taken from body indices 2 to 4.
            if (changeType == 2 || num3 > cut1)
            {
                int num9 = num3 - cut1 + 2;
                System.Drawing.Point[] pointArray2 = new System.Drawing.Point[num9];
                pointArray2[0] = Util.convert(
                    ((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)
                     edge.getBody().get(cut1)).getOutPoint());
                for (int index = cut1; index <= num3; ++index)
                {
                    pointArray2[index - cut1 + 1] = Util.convert(
                        ((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine)
                         edge.getBody().get(index)).getInPoint());
                }
                return pointArray2;
            }
            // With a single line segment the prediction is not used: the result is the shape's
            // point array with index segNo moved to actPt.
            System.Drawing.Point[] pointArray3 = link.LinkShape.getPointArray();
            pointArray3[segNo] = actPt;
            return pointArray3;
        }

        /// <summary>
        /// Registers newly created elements with the engine and places them. CreateInfoStore makes
        /// infos for elements not yet known and records, for each link, which of its label shapes
        /// were in the input. The engine's selectedGroupCreated returns placements, and
        /// ApplyInfoStore writes them back, moving a link's property-satellite labels only when
        /// they were among the created elements. validCoordinates becomes the position-valid flag
        /// of every new node info.
        /// </summary>
        public virtual void selectedGroupCreated(System.Collections.ICollection createdElements,
            bool avoidNodeOverlapping, bool validCoordinates)
        {
            LayoutConverter currentObject = this;
            java.util.Hashtable hashtable = new java.util.Hashtable();
            com.tormera.modules.nlayout.graph.InfoStore infoStore =
                currentObject.CreateInfoStore(createdElements, true, validCoordinates, false, hashtable);
            com.tormera.modules.nlayout.graph.InfoStore createdInfoStore =
                currentObject.layoutManager.selectedGroupCreated(infoStore, avoidNodeOverlapping);
            currentObject.ApplyInfoStore(createdInfoStore, hashtable, false);
        }

        /// <summary>
        /// Lays out again the insides of the given nodes, each of which must be an IDiagramNode
        /// with an element container. Only the vertex infos of their non-virtual, already known
        /// shape containers go to the engine, and the call returns without contacting it when there
        /// are none. No reshape instructions and no owner table are passed, so ApplyRoute moves
        /// every label on the returned edges.
        /// </summary>
        public virtual void selectedGroupInnerLayout(System.Collections.ICollection reshapedElements)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = currentObject.CreateContainerInfoStore(reshapedElements);
            if (infoStore.thereIsNoEdgeInfo() && infoStore.thereIsNoVertexInfo())
            {
                return;
            }
            com.tormera.modules.nlayout.graph.InfoStore selectedGroupReshaped = this.layoutManager.selectedGroupReshaped(
                                                                                        infoStore, null);
            currentObject.ApplyInfoStore(selectedGroupReshaped,
                null, false);
        }

        /// <summary>
        /// Sends elements that the user moved or resized to the engine and applies its answer.
        /// Known infos are refreshed from their shapes, and nodes get constraint 3 when
        /// setDefaultPositionPrescription is true. ApplyInfoStore may call back into this method,
        /// passing setDefaultPositionPrescription on, for elements whose bounds still differ after
        /// the update.
        /// </summary>
        public virtual void selectedGroupReshaped(System.Collections.ICollection reshapedElements,
            bool setDefaultPositionPrescription)
        {
            LayoutConverter currentObject = this;
            java.util.Hashtable hashtable = new java.util.Hashtable();
            com.tormera.modules.nlayout.graph.InfoStore infoStore =
                currentObject.CreateInfoStore(reshapedElements, false, true, setDefaultPositionPrescription, hashtable);
            java.util.HashMap hashMap = new java.util.HashMap();
            // Every edge in the store is paired with the same instructions object, including edges
            // that were added because one of their property nodes was reshaped.
            java.util.Iterator iterator = infoStore.edgeInfos();
            while (iterator.hasNext())
            {
                hashMap.put(
                    ((com.tormera.modules.nlayout.graph.Edge.Info) iterator.next())
                   .getId(), this.edgeReshapeInstructions);
            }
            com.tormera.modules.nlayout.graph.InfoStore selectedGroupReshaped = this.layoutManager.selectedGroupReshaped(
                                                                                        infoStore, hashMap);
            currentObject.ApplyInfoStore(selectedGroupReshaped, hashtable, setDefaultPositionPrescription);
        }

        /// <summary>
        /// Forgets deleted elements and then tells the engine about them in a single call with all
        /// their ids. For each element that is not ignored, its inheritance entry and both map
        /// entries are dropped, and an element with no info adds no id. A deleted node also drops
        /// the infos of its real shape containers, because those were registered under the
        /// container rather than the node.
        /// </summary>
        public virtual void selectedGroupDeleted(System.Collections.ICollection deletedElements)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            System.Collections.IEnumerator enumerator = deletedElements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement) enumerator.Current;
                if (this.ignoredElements.Contains(diagramElement.getRegistrationClass()))
                {
                    continue;
                }
                // Removing the link here keeps setInheritanceLinksRectilinearRepresentation from
                // visiting it later.
                if (this.inheritanceLinks.Contains(diagramElement))
                {
                    this.inheritanceLinks.Remove(diagramElement);
                }
                com.tormera.modules.nlayout.graph.GraphElement.Info graphElementInfo =
                    (com.tormera.modules.nlayout.graph.GraphElement.Info) this.elementToInfo.get(diagramElement);
                if (graphElementInfo != null)
                {
                    this.elementToInfo.remove(diagramElement);
                    arrayList.add(graphElementInfo.getId());
                    this.idToElement.remove(graphElementInfo.getId());
                    if (diagramElement is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                    {
                        Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode =
                            (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) diagramElement;
                        if (diagramNode.ElementContainer !=
                            null)
                        {
                            System.Collections.IEnumerator enumerator2 = diagramNode.ElementContainer.getDiagramElementContainers().GetEnumerator();
                            while (enumerator2.MoveNext())
                            {
                                Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer
                                    layoutableDiagramElementContainer =
                                    (Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer)
                                    enumerator2.Current;
                                // Virtual containers have no info of their own, since
                                // CreateNodeInfos parents children of a virtual container straight
                                // to the node.
                                if (
                                    !layoutableDiagramElementContainer.ShapeContainer.IsVirtualContainer
                                    &&
                                    this.elementToInfo.containsKey(layoutableDiagramElementContainer.ShapeContainer)
                                )
                                {
                                    com.tormera.modules.nlayout.graph.GraphElement.Info graphElementInfo2 =
                                        (com.tormera.modules.nlayout.graph.GraphElement.Info)this.elementToInfo.get(
                                            layoutableDiagramElementContainer.ShapeContainer);
                                    this.elementToInfo.remove(layoutableDiagramElementContainer.ShapeContainer);
                                    arrayList.add(graphElementInfo2.getId());
                                    this.idToElement.remove(graphElementInfo2.getId());
                                }
                            }
                        }
                    }
                }
            }
            // An input made only of ignored or unknown elements still reaches the engine, as an
            // empty list.
            this.layoutManager.selectedGroupDeleted(arrayList);
        }

        /// <summary>
        /// Refreshes the engine's infos from the current shapes without asking for new positions,
        /// and nothing is applied back. ApplyInfoStore calls it once updateDepth passes 3, which
        /// ends its reshape feedback.
        /// </summary>
        public virtual void selectedGroupUpdated(System.Collections.ICollection updatedElements)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = currentObject.CreateInfoStore(updatedElements, false, true,
                false,
                null);
            this.layoutManager.selectedGroupUpdated(infoStore);
        }

        /// <summary>
        /// Reroutes the given links, or every edge when diagramLinks is null. Labels are released
        /// first so the engine may place them again. Links without info are left out of the
        /// request and their labels stay as they are.
        /// </summary>
        public virtual void routeLinks(System.Collections.ICollection diagramLinks)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = null;
            if (diagramLinks != null)
            {
                java.util.List list = new java.util.ArrayList();
                System.Collections.IEnumerator enumerator = diagramLinks.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink =
                        (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) enumerator.Current;
                    if (this.ignoredElements.Contains(diagramLink.getRegistrationClass()))
                    {
                        continue;
                    }
                    // ReleaseLabels skips a link that has no edge info in elementToInfo.
                    currentObject.ReleaseLabels(diagramLink);
                    com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                        (com.tormera.modules.nlayout.graph.Edge.Info) currentObject.elementToInfo.get(diagramLink);
                    if (edgeInfo != null)
                    {
                        list.add(edgeInfo.getId());
                    }
                }
                // orderEdges gets only the ids of known links; the else branch below releases all
                // labels and passes null instead.
                infoStore = this.layoutManager.orderEdges(list, false);
            }
            else
            {
                currentObject.ReleaseAllLabels();
                infoStore = this.layoutManager.orderEdges(null, false);
            }
            currentObject.ApplyInfoStore(infoStore,
                null, false);
        }

        /// <summary>
        /// Lays out the given nodes again while the rest of the diagram stays in place. Links and
        /// ignored nodes in the input are skipped. Each node that remains must already have an
        /// info: its id goes to the engine, and its info, together with the infos of its referenced
        /// property elements, is kept so that constraint 3 can be reset afterwards. The labels of
        /// every link connected to such a node are released first.
        /// </summary>
        public virtual void doPartialLayout(System.Collections.ICollection elements)
        {
            LayoutConverter currentObject = this;
            java.util.ArrayList arrayList = new java.util.ArrayList();
            java.util.ArrayList arrayList2 = new java.util.ArrayList();
            System.Collections.IEnumerator enumerator = elements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement) enumerator.Current;
                if (!(diagramElement is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode))
                    continue;
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) diagramElement;
                if (this.ignoredElements.Contains(diagramNode.
                                         getRegistrationClass()))
                {
                    continue;
                }
                com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                    (com.tormera.modules.nlayout.graph.Vertex.Info) currentObject.elementToInfo.get(diagramNode);
                arrayList2.add(vertexInfo.getId());
                arrayList.add(vertexInfo);
                System.Collections.ICollection referencedPropertyElements =
                    Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetReferencedPropertyElements(
                        diagramNode);
                System.Collections.IEnumerator enumerator2 = referencedPropertyElements.GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    object obj = currentObject.elementToInfo.get(enumerator2.Current);
                    if (obj != null)
                    {
                        arrayList.add(obj);
                    }
                }
                System.Collections.ICollection diagramLinks = currentObject.getDiagram().getConnectedLinks(
                                                                  (Elrevia.Together.Diagram.Basics.Diagram.
                                                                   IDiagramElement) diagramNode);
                System.Collections.IEnumerator enumerator3 = diagramLinks.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink =
                        (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) enumerator3.Current;
                    currentObject.ReleaseLabels(diagramLink);
                }
            }
            com.tormera.modules.nlayout.graph.InfoStore infoStore =
                currentObject.layoutManager.doPartialLayout(arrayList2);
            currentObject.ApplyInfoStore(infoStore,
                null, false);
            // The reset runs after ApplyInfoStore, so it affects the next request rather than this
            // layout.
            currentObject.ReleaseFixedVertices(arrayList.iterator());
        }

        /// <summary>
        /// Lays out the whole diagram after releasing every label. With print options, the request
        /// carries the page and field sizes and uses the property manager's default algorithm;
        /// without them it uses the current algorithm. The result is applied, and then every
        /// registered info passes through ReleaseFixedVertices.
        /// </summary>
        public virtual void doLayout(Elrevia.Together.Diagram.Basics.Diagram.IPrintOptions po)
        {
            LayoutConverter currentObject = this;
            currentObject.ReleaseAllLabels();
            com.tormera.modules.nlayout.@event.LayoutRequest layoutRequest = com.tormera.modules.nlayout.
                                                                                     LayoutAccess.
                                                                                     getLayoutFactoryManager().
                                                                                     getEventFactory().
                                                                                     createLayoutRequest();
            if (po != null)
            {
                com.tormera.modules.nlayout.@event.PrintOptions printOptions =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getEventFactory()
                       .createPrintOptions(new java.awt.Dimension(po.getPageWidth(), po.getPageHeight()),
                                           new java.awt.Dimension(po.getFieldWidth(), po.getFieldHeight()));
                layoutRequest.setPrintOptions(printOptions);
            }
            if (po == null)
            {
                layoutRequest.setAlgorithmHandler(currentObject.propertyManager.getCurrentAlgorithm());
            }
            else
            {
                layoutRequest.setAlgorithmHandler(currentObject.propertyManager.getDefaultAlgorithm());
            }
            com.tormera.modules.nlayout.graph.InfoStore infoStore =
                currentObject.layoutManager.doLayout(layoutRequest);
            currentObject.ApplyInfoStore(infoStore,
                null, false);
            currentObject.ReleaseFixedVertices(
                new Util.HashtableValuesIterator(currentObject.elementToInfo));
        }

        /// <summary>
        /// Sets constraint 3 to 4.0 on each vertex info whose bool constraint 1 is set, and passes
        /// over edge infos. CreateNodeInfos sets constraint 1 on referenced children and gives
        /// constraint 3 the same 4.0 when their position is not valid, while FillVertexInfo sets it
        /// to 8.0 whenever attachmentShouldBeLayouted is true.
        /// </summary>
        private void ReleaseFixedVertices(java.util.Iterator iterator)
        {
            while (iterator.hasNext())
            {
                com.tormera.modules.nlayout.graph.GraphElement.Info graphElement =
                    (com.tormera.modules.nlayout.graph.GraphElement.Info) iterator.next();
                if (graphElement is com.tormera.modules.nlayout.graph.Vertex.Info)
                {
                    com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                        (com.tormera.modules.nlayout.graph.Vertex.Info) graphElement;
                    if (vertexInfo.getConstraints().getBoolConstraint(1))
                    {
                        vertexInfo.getConstraints().
                           setConstraint(3, 4.0f);
                    }
                }
            }
        }

        /// <summary>
        /// The stored flag is set to the argument. Each inheritance
        /// link then gets constraint 1 equal to the flag and constraint 64 equal to its inverse,
        /// and is reshaped through the engine.
        /// </summary>
        public virtual void setInheritanceLinksRectilinearRepresentation(bool rectilinear)
        {
            bool flag = true;
            LayoutConverter layoutConverter = this;
            this.inheritanceLinksRectilinear = rectilinear;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = com.tormera.modules.nlayout.LayoutAccess.
                                                                            getLayoutFactoryManager().
                                                                            getGraphElementFactory().createInfoStore();
            // A link that is no longer registered yields a null info and is skipped, so it stays
            // out of the reshape request.
            System.Collections.IDictionaryEnumerator enumerator = this.inheritanceLinks.
                                                                     GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) enumerator.Key;
                com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                    layoutConverter.UpdateEdgeInfo(diagramLink, false);
                if (edgeInfo == null)
                {
                    continue;
                }
                com.tormera.modules.nlayout.graph.Edge.Constraints constraints = edgeInfo.getConstraints();
                com.tormera.modules.nlayout.util.ConstraintSet constraintSet1 =
                    constraints;
                constraintSet1.setConstraint(1, this.inheritanceLinksRectilinear);
                constraintSet1.setConstraint(64, this.inheritanceLinksRectilinear ^ flag);
                java.util.List list = new java.util.ArrayList();
                java.util.List list2 = edgeInfo.getBody();
                // The body is rebuilt: all segments of type 5 collapse into the first one, whose
                // points are set to zero, and every other segment keeps its relative place.
                // Example: segment types [A, 5, 5, 5, B] become [A, the first type-5 segment at
                // (0,0)-(0,0), B].
                bool flag2 = true;
                int num = 0;
                while (num < list2.size())
                {
                    com.tormera.modules.nlayout.graph.edge.EdgeSegment edgeSegment =
                        (com.tormera.modules.nlayout.graph.edge.EdgeSegment) list2.get(
                            num);
                    if (edgeSegment.getType() == 5)
                    {
                        if (flag2)
                        {
                            com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine edgeSegmentLine =
                                (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) edgeSegment;
                            edgeSegmentLine.setInPoint(0, 0);
                            edgeSegmentLine.setOutPoint(0, 0);
                            list.add(edgeSegmentLine);
                            flag2 = false;
                        }
                    }
                    else
                    {
                        list.add(edgeSegment);
                    }
                    ++num;
                }
                edgeInfo.setBody(list);
                infoStore.addEdgeInfo(edgeInfo);
            }
            // One reshape call covers every inheritance link. With no links the store is empty,
            // and its result is still applied.
            com.tormera.modules.nlayout.graph.InfoStore infoStore2 =
                this.layoutManager.selectedGroupReshaped(
                    infoStore, null);
            layoutConverter.ApplyInfoStore(infoStore2,
                null, false);
        }

        /// <summary>
        /// Lays out the contents of one node: the request is rooted at the node's id and uses the
        /// current algorithm. A node without an info is left untouched.
        /// </summary>
        public virtual void layoutInnerSubstructure(Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagnode)
        {
            LayoutConverter layoutConverter = this;
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                (com.tormera.modules.nlayout.graph.Vertex.Info) layoutConverter.elementToInfo.get(diagnode);
            if (vertexInfo == null)
            {
                return;
            }
            com.tormera.modules.nlayout.@event.LayoutRequest layoutRequest = com.tormera.modules.nlayout.
                                                                                     LayoutAccess.
                                                                                     getLayoutFactoryManager().
                                                                                     getEventFactory().
                                                                                     createLayoutRequest();
            layoutRequest.setRootId(vertexInfo.getId());
            layoutRequest.setAlgorithmHandler(this.propertyManager.getCurrentAlgorithm());
            com.tormera.modules.nlayout.graph.InfoStore infoStore2 =
                this.layoutManager.doInnerLayout(layoutRequest);
            layoutConverter.ApplyInfoStore(infoStore2,
                null, false);
        }

        /// <summary>
        /// Copies the engine's algorithm names into a .NET list, casting each entry to string, and
        /// returns an enumerator over that copy rather than over the engine's list.
        /// </summary>
        public virtual System.Collections.IEnumerator getAlgorithmsNames()
        {
            java.util.List algorithmsNames = this.layoutManager.getAlgorithmsNames();
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            for (int index = 0; index < algorithmsNames.size(); ++index)
            {
                arrayList.Add(
                    (string) algorithmsNames.get(index));
            }
            return arrayList.GetEnumerator();
        }

        /// <summary>
        /// Writes an engine result back to the diagram in three passes over the store, then sends
        /// back the elements that did not settle. A null store does nothing. hashtable maps links
        /// to the label shapes that may move, as ApplyRoute reads it, and defaultPosition is handed
        /// to the feedback reshape.
        /// </summary>
        private void ApplyInfoStore(com.tormera.modules.nlayout.graph.InfoStore infoStore, java.util.Hashtable hashtable,
            bool defaultPosition)
        {
            LayoutConverter layoutConverter = this;
            if (infoStore == null)
            {
                return;
            }
            // First pass: each vertex id is resolved through idToElement to a node or a shape
            // container, and its bounds are applied; ids with no element are skipped. ApplyBounds
            // for a child reads its parent's current bounds, so the order this iterator yields
            // decides which parent position a child sees.
            java.util.Iterator verticesInfosAccordingToHierarchy =
                infoStore.getVerticesInfosAccordingToHierarchy();
            if (verticesInfosAccordingToHierarchy != null)
            {
                while (verticesInfosAccordingToHierarchy.hasNext())
                {
                    com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                        (com.tormera.modules.nlayout.graph.Vertex.Info)
                        verticesInfosAccordingToHierarchy.next();
                    // A node is tested first, because the two ApplyVertexInfo overloads treat
                    // constraints and bounds differently.
                    object obj = this.idToElement.get(vertexInfo.getId());
                    if (obj != null && obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                    {
                        layoutConverter.ApplyVertexInfo(vertexInfo, (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) obj);
                        continue;
                    }
                    if (obj != null && obj is Elrevia.Together.DrawingSurface.ILayoutableShapeContainer)
                    {
                        layoutConverter.ApplyVertexInfo(vertexInfo, (Elrevia.Together.DrawingSurface.ILayoutableShapeContainer) obj);
                    }
                }
            }
            // Second pass: routes, decorations and labels are written for each edge whose id maps
            // to a link.
            java.util.Iterator iterator2 = infoStore.edgeInfos();
            if (iterator2 != null)
            {
                while (iterator2.hasNext())
                {
                    com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                        (com.tormera.modules.nlayout.graph.Edge.Info)
                        iterator2.next();
                    Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink link =
                        (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink)
                        this.idToElement.get(edgeInfo.getId());
                    if (link != null)
                    {
                        layoutConverter.ApplyEdgeInfo(edgeInfo, link, hashtable);
                    }
                }
            }
            // Third pass: a fresh iterator over the same vertices compares each element's current
            // bounds with the engine's rectangle, taken without removing the shape margin, and
            // collects every element where the two differ.
            System.Collections.ArrayList enumeration = new System.Collections.ArrayList();
            verticesInfosAccordingToHierarchy = infoStore.getVerticesInfosAccordingToHierarchy();
            if (verticesInfosAccordingToHierarchy != null)
            {
                while (verticesInfosAccordingToHierarchy.hasNext())
                {
                    com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                        (com.tormera.modules.nlayout.graph.Vertex.Info)
                        verticesInfosAccordingToHierarchy.next();
                    object obj = this.idToElement.get(vertexInfo.getId());
                    System.Drawing.Rectangle rectangle = Util.convert(new java.awt.Rectangle(vertexInfo.getX(),
                                                                                             vertexInfo.getY(),
                                                                                             vertexInfo.getWidth(),
                                                                                             vertexInfo.getHeight()));
                    if (obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                    {
                        System.Drawing.Rectangle bounds =
                            (((Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) obj).LayoutItem).getBounds();
                        if (!bounds.Equals(rectangle))
                        {
                            enumeration.Add(obj);
                        }
                    }
                    else
                    {
                        if (obj is Elrevia.Together.DrawingSurface.ILayoutableShapeContainer &&
                            !((Elrevia.Together.DrawingSurface.IShapeCollection) obj).
                                getBounds().Equals(rectangle))
                        {
                            enumeration.Add(obj);
                        }
                    }
                }
            }
            // Feedback: the collected elements are reshaped again, which re-enters this method one
            // level deeper. At depth 4, after three nested reshapes, selectedGroupUpdated runs
            // instead; it does not come back here, so the chain ends. Below depth 4 an empty list
            // ends it at once. The finally block restores the depth even if a call throws.
            ++layoutConverter.updateDepth;
            try
            {
                if (layoutConverter.updateDepth > 3)
                {
                    layoutConverter.selectedGroupUpdated(enumeration);
                }
                else
                {
                    if (enumeration.Count > 0)
                    {
                        layoutConverter.selectedGroupReshaped(enumeration, defaultPosition);
                    }
                }
            }
            finally
            {
                --layoutConverter.updateDepth;
            }
        }

        /// <summary>
        /// Builds a store that holds only the refreshed vertex infos of the non-virtual, already
        /// known shape containers of the given nodes; the nodes' own infos and all edges are left
        /// out. Each element must be an IDiagramNode with an element container.
        /// </summary>
        private com.tormera.modules.nlayout.graph.InfoStore CreateContainerInfoStore(System.Collections.ICollection diagElements)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = com.tormera.modules.nlayout.LayoutAccess.
                                                                            getLayoutFactoryManager().
                                                                            getGraphElementFactory().createInfoStore();
            System.Collections.IEnumerator enumerator = diagElements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) enumerator.Current;
                System.Collections.IEnumerator enumerator2 =
                    diagramNode.
                       ElementContainer.getDiagramElementContainers().GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer elementContainer =
                        (Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer)
                        enumerator2.Current;
                    if (
                        !elementContainer.ShapeContainer.IsVirtualContainer
                        &&
                        currentObject.elementToInfo.containsKey(elementContainer.ShapeContainer)
                    )
                    {
                        // UpdateVertexInfo refills each container from its current bounds before
                        // the info is added.
                        com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                            currentObject.UpdateVertexInfo(elementContainer.ShapeContainer);
                        infoStore.addVertexInfo(
                            vertexInfo);
                    }
                }
            }
            return infoStore;
        }

        /// <summary>
        /// Builds the InfoStore for one request from a mix of nodes, links and shape containers,
        /// skipping ignored registration classes. With newInfoCreation it creates infos for
        /// elements not yet known; without it, it refreshes stored infos and leaves unknown
        /// elements out. When ownerComponents is given, it collects for each affected link the
        /// label shapes that were part of the input, and ApplyRoute later reads this to decide
        /// which property satellites to move.
        /// </summary>
        private com.tormera.modules.nlayout.graph.InfoStore CreateInfoStore(System.Collections.ICollection diagElements,
            bool newInfoCreation, bool validCoordinates,
            bool setDefaultPositionPrescription,
            java.util.Hashtable ownerComponents)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.InfoStore infoStore = com.tormera.modules.nlayout.LayoutAccess.
                                                                            getLayoutFactoryManager().
                                                                            getGraphElementFactory().createInfoStore();
            System.Collections.IEnumerator enumerator = diagElements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object obj = enumerator.Current;
                // A link that also implements IDiagramNode is kept out of this branch, so it
                // reaches the link branch below.
                if (obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode &&
                    obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink == false)
                {
                    Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode =
                        (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) obj;
                    if (!this.ignoredElements.Contains(diagramNode.
                                              getRegistrationClass()))
                    {
                        // A node that shows a referenced property of a link stands for part of
                        // that link: only the link's edge info is refilled and sent, and the
                        // node's shape is recorded as a label of that link that may move.
                        if ((((Elrevia.Together.
                                                                                          Diagram.Basics.Diagram.
                                                                                          IDiagramElement)
                                                                                         diagramNode).
                                ElementReference).hasProperty("referenced_property") == true &&
                            Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetParentOfReferencedPropertyElement(
                                diagramNode) is
                            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink)
                        {
                            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink =
                                (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink)
                                Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.
                                   GetParentOfReferencedPropertyElement(
                                       diagramNode);
                            // A link that is not yet registered is skipped; this branch never
                            // creates an edge info.
                            if (!currentObject.elementToInfo.containsKey(diagramLink))
                            {
                                continue;
                            }
                            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                                (com.tormera.modules.nlayout.graph.Edge.Info)
                                currentObject.elementToInfo.get(diagramLink);
                            if (ownerComponents != null)
                            {
                                java.util.Hashtable hashtable1;
                                if (ownerComponents.containsKey(diagramLink))
                                {
                                    hashtable1 =
                                        (java.util.Hashtable)
                                        ownerComponents.get(diagramLink);
                                }
                                else
                                {
                                    hashtable1 = new java.util.Hashtable();
                                    ownerComponents.put(diagramLink, hashtable1);
                                }
                                hashtable1
                                   .put(diagramNode.NodeShape, diagramNode.NodeShape);
                            }
                            // FillEdgeInfo refills the link from its current shape with constraint
                            // 128 set.
                            currentObject.FillEdgeInfo(diagramLink, edgeInfo, true);
                            infoStore.addEdgeInfo(edgeInfo);
                        }
                        else
                        {
                            if (newInfoCreation)
                            {
                                // CreateNodeInfos returns the new infos of the node and of any
                                // ancestors or containers it had to create first, or null when the
                                // node is already known; the list can hold both vertex and edge
                                // infos.
                                java.util.List list = currentObject.CreateNodeInfos(diagramNode,
                                                                                validCoordinates,
                                                                                validCoordinates);
                                if (list != null)
                                {
                                    java.util.Iterator iterator3 = list.iterator();
                                    while (iterator3.hasNext())
                                    {
                                        com.tormera.modules.nlayout.graph.GraphElement.Info graphElement =
                                            (com.tormera.modules.nlayout.graph.GraphElement.Info)
                                            iterator3.next();
                                        if (graphElement != null)
                                        {
                                            if (graphElement is com.tormera.modules.nlayout.graph.Vertex.Info)
                                            {
                                                infoStore.addVertexInfo(
                                                    (com.tormera.modules.nlayout.graph.Vertex.Info) graphElement);
                                            }
                                            else
                                            {
                                                infoStore.addEdgeInfo(
                                                    (com.tormera.modules.nlayout.graph.Edge.Info) graphElement);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                continue;
                            }
                            // Update path: the node's info is refreshed, with constraint 3 set
                            // when setDefaultPositionPrescription is true, and the refreshed infos
                            // of its known real containers follow it, since those were registered
                            // separately.
                            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                                currentObject.UpdateVertexInfo(diagramNode, setDefaultPositionPrescription);
                            if (vertexInfo != null)
                            {
                                infoStore.addVertexInfo(
                                    vertexInfo);
                                System.Collections.IEnumerator enumerator2 =
                                    diagramNode.
                                       ElementContainer.getDiagramElementContainers().GetEnumerator();
                                while (enumerator2.MoveNext())
                                {
                                    Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer
                                        elementContainer =
                                        (Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer)
                                        enumerator2.Current;
                                    if (
                                        !elementContainer.ShapeContainer.IsVirtualContainer
                                        &&
                                        currentObject.elementToInfo.containsKey(
                                            elementContainer.
                                               ShapeContainer) == true)
                                    {
                                        com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo2 =
                                            currentObject.UpdateVertexInfo(elementContainer.ShapeContainer);
                                        infoStore.addVertexInfo(
                                            vertexInfo2);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A shape container given directly is handled only when refreshing; on the
                    // creation path, container infos come from CreateNodeInfos.
                    if (!newInfoCreation)
                    {
                        if (obj is Elrevia.Together.DrawingSurface.ILayoutableShapeContainer &&
                            obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink == false)
                        {
                            Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer =
                                (Elrevia.Together.DrawingSurface.ILayoutableShapeContainer) obj;
                            infoStore.addVertexInfo(
                                currentObject.UpdateVertexInfo(shapeContainer));
                            continue;
                        }
                    }
                    if (obj is Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink)
                    {
                        Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink2 =
                            (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) obj;
                        if (!this.ignoredElements.Contains(diagramLink2.
                                                  getRegistrationClass()))
                        {
                            // For a link given directly, every label shape on it is recorded, so
                            // ApplyRoute may move all of its labels, property satellites included.
                            if (ownerComponents != null)
                            {
                                java.util.Hashtable hashtable2;
                                if (ownerComponents.containsKey(diagramLink2))
                                {
                                    hashtable2 =
                                        (java.util.Hashtable)
                                        ownerComponents.get(diagramLink2);
                                }
                                else
                                {
                                    hashtable2 = new java.util.Hashtable();
                                    ownerComponents.put(diagramLink2, hashtable2);
                                }
                                System.Collections.IEnumerator enumerator4 =
                                    diagramLink2.LinkShape.GetLabelsInfos().GetEnumerator();
                                while (enumerator4.MoveNext())
                                {
                                    Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo linkLabelInfo =
                                        (Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo)
                                        enumerator4.Current;
                                    Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape nodeShape =
                                        linkLabelInfo.getLabel();
                                    hashtable2.put(nodeShape, nodeShape);
                                }
                            }
                            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo2 = null;
                            if (newInfoCreation)
                            {
                                // CreateEdgeInfo returns null for a link that is already
                                // registered or whose ends have no infos.
                                edgeInfo2 = currentObject.CreateEdgeInfo(diagramLink2);
                                infoStore.addEdgeInfo(
                                    edgeInfo2);
                            }
                            else
                            {
                                edgeInfo2 =
                                    (com.tormera.modules.nlayout.graph.Edge.Info)
                                    currentObject.elementToInfo.get(diagramLink2);
                                if (edgeInfo2 != null)
                                {
                                    currentObject.FillEdgeInfo(diagramLink2, edgeInfo2, true);
                                    infoStore.addEdgeInfo(
                                        edgeInfo2);
                                }
                            }
                        }
                    }
                }
            }
            return infoStore;
        }

        /// <summary>
        /// Maps the diagram's metaclass name to an engine diagram type name. Package and class
        /// diagrams, null and any name not listed map to CLASS; Activity, Component, State, Use
        /// Case and Interaction diagrams map to ACTIVITY, COMPONENT, STATE, USECASE and
        /// COLLABORATION.
        /// </summary>
        private string GetDiagramMetaclass(string diagramMetaclass)
        {
            if (diagramMetaclass == null || (diagramMetaclass.Equals("Package Diagram") || diagramMetaclass.Equals(
                                                                                               "Class Diagram")))
            {
                return "CLASS";
            }
            if (diagramMetaclass.Equals("Activity Diagram"))
            {
                return "ACTIVITY";
            }
            if (diagramMetaclass.Equals("Component Diagram"))
            {
                return "COMPONENT";
            }
            if (diagramMetaclass.Equals("State Diagram"))
            {
                return "STATE";
            }
            if (diagramMetaclass.Equals("Use Case Diagram"))
            {
                return "USECASE";
            }
            return diagramMetaclass.Equals("Interaction Diagram") ? "COLLABORATION" : "CLASS";
        }

        /// <summary>
        /// Makes the engine's returned info the node's stored info and applies its bounds. The
        /// constraints of the previous stored info are moved onto the new one, so constraints set
        /// on this side survive the round trip; this requires the node to be registered already.
        /// After the node is placed, the infos of its non-virtual known containers are refilled
        /// from their current bounds. Returns the result of ApplyBounds.
        /// </summary>
        private bool ApplyVertexInfo(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo,
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.Vertex.Constraints constraints =
                ((com.tormera.modules.nlayout.graph.Vertex.Info) currentObject.elementToInfo.get(diagramNode)).
                    getConstraints();
            currentObject.elementToInfo.put(diagramNode, vertexInfo);
            vertexInfo.setConstraints(constraints);
            bool flag1 = currentObject.ApplyBounds(vertexInfo, diagramNode);
            if (diagramNode.ElementContainer != null)
            {
                System.Collections.IEnumerator enumerator = ((Elrevia.Together.Diagram.Basics.Diagram.
                                                                  IDiagramElement) diagramNode).ElementContainer.
                                                               getDiagramElementContainers().GetEnumerator();
                while (enumerator.MoveNext())
                {
                    Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer elementContainer =
                        (Elrevia.Together.Diagram.Basics.Diagram.ILayoutableDiagramElementContainer)
                        enumerator.Current;
                    Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer =
                        elementContainer.ShapeContainer;
                    bool flag2 = shapeContainer.IsVirtualContainer;
                    if (!flag2 &&
                        currentObject.elementToInfo.containsKey(shapeContainer))
                    {
                        currentObject.FillVertexInfo(elementContainer.ShapeContainer,
                                        (com.tormera.modules.nlayout.graph.Vertex.Info)
                                        currentObject.elementToInfo.get(
                                            shapeContainer));
                    }
                }
            }
            return flag1;
        }

        private bool ApplyEdgeInfo(com.tormera.modules.nlayout.graph.Edge.Info edgeInfo,
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink, java.util.Hashtable ownerComponents)
        {
            LayoutConverter currentObject = this;
            return currentObject.ApplyRoute(edgeInfo, diagramLink, ownerComponents);
        }

        /// <summary>
        /// Stores the engine's info for a shape container. Unlike the node overload, it keeps the
        /// returned info's own constraints, and the bounds call below does not write the
        /// container's bounds.
        /// </summary>
        private bool ApplyVertexInfo(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo,
            Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer)
        {
            LayoutConverter currentObject = this;
            currentObject.elementToInfo.put(shapeContainer, vertexInfo);
            return currentObject.ApplyBounds(vertexInfo, shapeContainer);
        }

        /// <summary>
        /// Creates the vertex info of a real shape container inside containerView and parents it to
        /// the view's info, which must already exist. Returns null for a container that is already
        /// known, otherwise a one-element list. Constraints 4 and 32 are set on every container
        /// info made here.
        /// </summary>
        private java.util.List CreateContainerInfos(Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer,
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode containerView,
            bool positionIsValid)
        {
            LayoutConverter currentObject = this;
            java.util.List list = new java.util.ArrayList();
            if (currentObject.elementToInfo.containsKey(shapeContainer))
            {
                return null;
            }
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                   createVertexInfo(currentObject.idGenerator.getWhiteId());
            vertexInfo.setParentId(
                ((com.tormera.modules.nlayout.graph.GraphElement.Info)
                 currentObject.elementToInfo.get(containerView)).getId());
            currentObject.FillVertexInfo(shapeContainer, vertexInfo);
            currentObject.elementToInfo.put(shapeContainer, vertexInfo);
            currentObject.idToElement.put(vertexInfo.getId(), shapeContainer);
            com.tormera.modules.nlayout.graph.Vertex.Constraints constraints = vertexInfo.getConstraints();
            com.tormera.modules.nlayout.util.ConstraintSet constraintSet =
                constraints;
            constraintSet.setConstraint(4, true);
            constraintSet.setConstraint(32, true);
            list.add(vertexInfo);
            return list;
        }

        /// <summary>
        /// Finds the element whose info should parent this one. When the direct parent has no
        /// parent of its own, the parent is the owner of the referenced property the element shows,
        /// marked as a referenced child, or null when it shows none. Otherwise the direct parent is
        /// returned, unmarked.
        /// </summary>
        private LayoutConverter.DiagramElementParent GetParent(
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement)
        {
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent =
                diagramElement.Parent;
            if (parent.Parent == null)
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement
                    referencedPropertyElement =
                    Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetParentOfReferencedPropertyElement(
                        diagramElement);
                return referencedPropertyElement != null
                          ? new LayoutConverter.DiagramElementParent(referencedPropertyElement, true)
                          : null;
            }
            return new LayoutConverter.DiagramElementParent(parent, false);
        }

        /// <summary>
        /// Creates a node's vertex info after first creating the infos of any missing part of its
        /// parent chain, and returns them all with ancestors before the node. Returns null when the
        /// node is already known. Every info created on the way is entered in both maps, so later
        /// steps of the same request can look it up.
        /// </summary>
        private java.util.List CreateNodeInfos(Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode,
            bool positionIsValid, bool referencedChildIsValid)
        {
            LayoutConverter currentObject = this;
            java.util.List list = new java.util.ArrayList();
            if (currentObject.elementToInfo.containsKey(diagramNode))
            {
                return null;
            }
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                   createVertexInfo(currentObject.idGenerator.getWhiteId());
            LayoutConverter.DiagramElementParent diagramElementParent =
                currentObject.GetParent(diagramNode);
            if (diagramElementParent != null)
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement myParent =
                    diagramElementParent.myParent;
                // A missing parent info is created first: recursively for a parent node, or
                // through CreateEdgeInfo for a link that owns a referenced property. The
                // setParentId calls below read the parent's info, so this order is required.
                if (currentObject.elementToInfo.get(myParent) == null)
                {
                    if (myParent is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                    {
                        java.util.List list2 = currentObject.CreateNodeInfos(
                                                            (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                                                            myParent, positionIsValid, referencedChildIsValid);
                        if (list2 != null)
                        {
                            list.addAll(
                                list2);
                        }
                    }
                    else
                    {
                        list.add(currentObject.CreateEdgeInfo(
                                     (Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) myParent));
                    }
                }
                // For an ordinary child, the parent id depends on the container that holds the
                // node inside the parent: a virtual container passes on the parent node's id,
                // while a real container gets its own vertex info, created here if needed, and
                // becomes the parent.
                if (!diagramElementParent.isReferencedChild)
                {
                    Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode nodeView =
                        (Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) myParent;
                    Elrevia.Together.DrawingSurface.ILayoutableShapeContainer realContainerView =
                        nodeView.ElementContainer.
                           getDiagramElementContainer(
                               diagramNode).ShapeContainer;
                    if (realContainerView.IsVirtualContainer)
                    {
                        vertexInfo.setParentId(
                            ((com.tormera.modules.nlayout.graph.GraphElement.Info)
                             currentObject.elementToInfo.get(nodeView)).getId());
                    }
                    else
                    {
                        if (currentObject.elementToInfo.get(realContainerView) == null)
                        {
                            java.util.List list2 = currentObject.CreateContainerInfos(
                                                                realContainerView, nodeView, positionIsValid);
                            if (list2 != null)
                            {
                                list.addAll(
                                    list2);
                            }
                        }
                        vertexInfo.setParentId(
                            ((com.tormera.modules.nlayout.graph.Vertex.Info)
                             currentObject.elementToInfo.
                                get(realContainerView)).getId());
                    }
                }
                else
                {
                    // A referenced child is parented directly to the node or link that owns the
                    // property.
                    vertexInfo.setParentId(
                        ((com.tormera.modules.nlayout.graph.GraphElement.Info)
                         currentObject.elementToInfo.get(myParent)).getId());
                }
            }
            currentObject.FillVertexInfo(diagramNode, vertexInfo, referencedChildIsValid);
            // The position-valid flag equals positionIsValid, except for an ordinary child with a
            // parent, which is always marked valid. Example: with positionIsValid false, a
            // top-level node or a referenced child gets false, but a node nested in another node
            // gets true.
            vertexInfo.setPositionisValid(
                (positionIsValid || diagramElementParent == null || (diagramElementParent.isReferencedChild)
                ) ? positionIsValid : true);
            currentObject.elementToInfo.put(diagramNode, vertexInfo);
            currentObject.idToElement.put(vertexInfo.getId(), diagramNode);
            com.tormera.modules.nlayout.graph.Vertex.Constraints constraints = vertexInfo.getConstraints();
            com.tormera.modules.nlayout.util.ConstraintSet constraintSet1 =
                constraints;
            // Constraint 4 starts false and is overwritten below with the value of bool constraint
            // 2.
            constraintSet1.setConstraint(4, false);
            // Constraint 8 is set when the element's $circleView property reads true, ignoring
            // case.
            if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase("true",
                                                                ((Elrevia.Together.OpenAPI3.Model.Elements.
                                                                    PropertyMap)
                                                                 ((Elrevia.Together.Diagram.Basics.Diagram.
                                                                     IDiagramElement) diagramNode).ElementReference).
                                                                   getPropertyValue("$circleView")))
            {
                constraintSet1.setConstraint(8, true);
            }
            // Referenced children get constraint 1, and also constraint 3 at 4.0 when their
            // position is not valid; ReleaseFixedVertices later finds these vertices by constraint
            // 1.
            if (diagramElementParent != null && diagramElementParent.isReferencedChild)
            {
                constraintSet1.setConstraint(1, true);
                if (!positionIsValid)
                {
                    constraintSet1.setConstraint(3, 4.0f);
                }
            }
            else
            {
                // Other nodes get constraint 2 and a float value for constraint 1 chosen by
                // metaclass: 0.5 for ActivityParameterNode20, Port20, and PseudoState20 or
                // ConnectionPointReference whose kind is entryPoint or exitPoint; 1.0 for
                // InputPin20, OutputPin20 and ValuePin20. The two kind checks read properties of
                // the element entity. Any other metaclass sets neither constraint.
                string metaclass = diagramNode.
                                      getMetaclass();
                if (com.ms.vjsharp.lang.StringImpl.equals(metaclass, "ActivityParameterNode20"))
                {
                    constraintSet1.setConstraint(2, true);
                    constraintSet1.setConstraint(1,
                        java.lang.Float.valueOf("0.5").floatValue());
                }
                else if (com.ms.vjsharp.lang.StringImpl.equals(metaclass, "InputPin20") ||
                         com.ms.vjsharp.lang.StringImpl.equals(metaclass, "OutputPin20") ||
                         com.ms.vjsharp.lang.StringImpl.equals(metaclass, "ValuePin20"))
                {
                    constraintSet1.setConstraint(2, true);
                    constraintSet1.setConstraint(1,
                        java.lang.Float.valueOf("1.0").floatValue());
                }
                else if (com.ms.vjsharp.lang.StringImpl.equals(metaclass, "Port20"))
                {
                    constraintSet1.setConstraint(2, true);
                    constraintSet1.setConstraint(1,
                        java.lang.Float.valueOf("0.5").floatValue());
                }
                else if (com.ms.vjsharp.lang.StringImpl.equals(metaclass, "PseudoState20"))
                {
                    string value = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)
                                    diagramNode.
                                       ElementEntity).getPropertyValue("@$kind");
                    if ("entryPoint".Equals(value) ||
                        "exitPoint".Equals(value))
                    {
                        constraintSet1.setConstraint(2, true);
                        constraintSet1.setConstraint(1,
                            java.lang.Float.valueOf("0.5").floatValue());
                    }
                }
                else if (com.ms.vjsharp.lang.StringImpl.equals(metaclass, "ConnectionPointReference"))
                {
                    string propertyValue = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)
                                            diagramNode.
                                               ElementEntity).getPropertyValue("@referenced_pseudostate_kind");
                    if ("entryPoint".Equals(propertyValue) ||
                        "exitPoint".Equals(propertyValue))
                    {
                        constraintSet1.setConstraint(2, true);
                        constraintSet1.setConstraint(1,
                            java.lang.Float.valueOf("0.5").floatValue());
                    }
                }
            }
            // Constraint 4 ends with the same value as constraint 2, so it follows whatever the
            // metaclass cases above set.
            bool boolConstraint =
                constraints.getBoolConstraint(2);
            constraintSet1.setConstraint(4, boolConstraint);
            list.add(vertexInfo);
            return list;
        }

        /// <summary>
        /// Refreshes a known node's info from its layout item and returns it; for an unknown node
        /// it returns null and does nothing. attachmentShouldBeLayouted is passed through to
        /// FillVertexInfo.
        /// </summary>
        private com.tormera.modules.nlayout.graph.Vertex.Info UpdateVertexInfo(
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode, bool attachmentShouldBeLayouted)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                (com.tormera.modules.nlayout.graph.Vertex.Info) currentObject.elementToInfo.
                                                                        get(diagramNode);
            if (vertexInfo != null)
            {
                currentObject.FillVertexInfo(diagramNode, vertexInfo, attachmentShouldBeLayouted);
            }
            return vertexInfo;
        }

        private com.tormera.modules.nlayout.graph.Vertex.Info UpdateVertexInfo(
            Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo =
                (com.tormera.modules.nlayout.graph.Vertex.Info) currentObject.elementToInfo.get(shapeContainer);
            if (vertexInfo != null)
            {
                currentObject.FillVertexInfo(shapeContainer, vertexInfo);
            }
            return vertexInfo;
        }

        /// <summary>
        /// Creates and registers the edge info of a link whose two ends both have infos. Returns
        /// null, leaving both maps unchanged, when the link is already known or either end has no
        /// info. Body and labels come from FillEdgeInfo with constraint 128 set. Inheritance links
        /// are recorded, and when the rectilinear flag is on they get the same constraint pair that
        /// setInheritanceLinksRectilinearRepresentation would give them.
        /// </summary>
        private com.tormera.modules.nlayout.graph.Edge.Info CreateEdgeInfo(
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink)
        {
            LayoutConverter currentObject = this;
            if (currentObject.elementToInfo.containsKey(diagramLink))
            {
                return null;
            }
            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                   createEdgeInfo(currentObject.idGenerator.getWhiteId());
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement1 = diagramLink.Source;
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement2 = diagramLink.Destination;
            com.tormera.modules.nlayout.graph.GraphElement.Info graphElementInfo1 =
                (com.tormera.modules.nlayout.graph.GraphElement.Info) currentObject.elementToInfo.get(
                                                                              diagramElement1);
            com.tormera.modules.nlayout.graph.GraphElement.Info graphElementInfo2 =
                (com.tormera.modules.nlayout.graph.GraphElement.Info) currentObject.elementToInfo.get(
                                                                              diagramElement2);
            if (graphElementInfo1 == null || graphElementInfo2 == null)
            {
                return null;
            }
            edgeInfo.setStartElementId(graphElementInfo1.getId());
            edgeInfo.setEndElementId(graphElementInfo2.getId());
            currentObject.FillEdgeInfo(diagramLink, edgeInfo, true);
            if (currentObject.inheritanceRegistrationClasses.Contains(diagramLink.getRegistrationClass()) == true)
            {
                currentObject.inheritanceLinks.Add(diagramLink);
                if (currentObject.inheritanceLinksRectilinear)
                {
                    com.tormera.modules.nlayout.graph.Edge.Constraints constraints =
                        edgeInfo.getConstraints();
                    com.tormera.modules.nlayout.util.ConstraintSet constraintSet =
                        constraints;
                    constraintSet.setConstraint(1, true);
                    constraintSet.setConstraint(64, false);
                }
            }
            // Both maps are written only once the info is complete and both ends were found.
            currentObject.elementToInfo.put(diagramLink, edgeInfo);
            currentObject.idToElement.put(edgeInfo.getId(), diagramLink);
            return edgeInfo;
        }

        /// <summary>
        /// Refills a known link's info from its current shape and returns it, or returns null for
        /// an unknown link.
        /// </summary>
        private com.tormera.modules.nlayout.graph.Edge.Info UpdateEdgeInfo(
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink, bool attachmentShouldBeLayouted)
        {
            LayoutConverter currentObject = this;
            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                (com.tormera.modules.nlayout.graph.Edge.Info) currentObject.elementToInfo.get(diagramLink);
            if (edgeInfo != null)
            {
                currentObject.FillEdgeInfo(diagramLink, edgeInfo, attachmentShouldBeLayouted);
            }
            return edgeInfo;
        }

        /// <summary>
        /// Copies the node's layout item into the info. A non-rectangular item also passes its
        /// outline, with the margin, as the area. The box is enlarged by the shape margin on every
        /// side, which ApplyBounds undoes: bounds (10,20,100,50) with margin 5 become position
        /// (5,15), width 110 and height 60. Constraint 3 is set to 8.0 only when
        /// attachmentShouldBeLayouted is true; otherwise it keeps its earlier value.
        /// </summary>
        private void FillVertexInfo(Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode,
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo,
            bool attachmentShouldBeLayouted)
        {
            Elrevia.Together.Diagram.Basics.Diagram.ILayoutItem layoutItem = diagramNode.LayoutItem;
            if (!layoutItem.isRectangular())
            {
                vertexInfo.setArea(new ShapeImpl(layoutItem, layoutItem.getShapeMargin()));
            }
            else
            {
                vertexInfo.setArea(null);
            }
            java.awt.Rectangle rectangle = Util.convert(layoutItem.getBounds());
            rectangle.grow(layoutItem.getShapeMargin(), layoutItem.getShapeMargin());
            vertexInfo.setPosition(
                rectangle.getLocation());
            vertexInfo.setWidth(rectangle.width);
            vertexInfo.setHeight(rectangle.height);
            com.tormera.modules.nlayout.graph.Vertex.Constraints constraints = vertexInfo.getConstraints();
            if (attachmentShouldBeLayouted)
            {
                com.tormera.modules.nlayout.util.ConstraintSet constraintSet =
                    constraints;
                constraintSet.setConstraint(3, 8.0f);
            }
        }

        /// <summary>
        /// Containers carry no area and no margin, so their bounds are copied unchanged.
        /// </summary>
        private void FillVertexInfo(Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer,
            com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo)
        {
            vertexInfo.setArea(null);
            java.awt.Rectangle rectangle = Util.convert(shapeContainer.getBounds());
            vertexInfo.setPosition(
                rectangle.getLocation());
            vertexInfo.setSize(
                rectangle.getSize());
        }

        /// <summary>
        /// Leaves the container's bounds as they are and reports true.
        /// </summary>
        private bool ApplyBounds(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo,
            Elrevia.Together.DrawingSurface.ILayoutableShapeContainer shapeContainer)
        {
            return true;
        }

        /// <summary>
        /// Writes an engine vertex back to the node's layout item. The engine box, or for a
        /// compound vertex the bounds of its area, is shrunk by the node's shape margin. When the
        /// parent is known, the box is then placed at the vertex position, shifted by the
        /// difference between the parent's real bounds and its engine box less the parent's margin
        /// (zero for a container). Example: a parent drawn at x 300 whose engine box less margin
        /// starts at 200 puts a child at engine x 250 at 350. Returns true only when the layout
        /// item ends up with bounds other than those written.
        /// </summary>
        private bool ApplyBounds(com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo,
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode diagramNode)
        {
            bool flag = true;
            java.awt.Rectangle area = null;
            int shapeMargin = diagramNode.LayoutItem.getShapeMargin();
            if (vertexInfo.isCompound())
            {
                area = vertexInfo.getArea().getBounds();
            }
            else
            {
                area = new java.awt.Rectangle(vertexInfo.getX(), vertexInfo.getY(), vertexInfo.getWidth(),
                                              vertexInfo.getHeight());
            }
            area.grow(-shapeMargin, -shapeMargin);
            if (vertexInfo.getParentId() != null && this.idToElement.containsKey(vertexInfo.getParentId()))
            {
                java.awt.Rectangle realParentBounds = null;
                int num = 0;
                object enclosingShapeContainer =
                    this.idToElement.get(vertexInfo.getParentId());
                if (enclosingShapeContainer is Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode)
                {
                    realParentBounds =
                        Util.convert(
                            (((Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) enclosingShapeContainer).
                                LayoutItem).getBounds());
                    num = (((Elrevia.Together.Diagram.Basics.Diagram.IDiagramNode) enclosingShapeContainer).LayoutItem.
                            getShapeMargin());
                }
                else
                {
                    realParentBounds =
                        Util.convert(
                            (((Elrevia.Together.DrawingSurface.IShapeCollection) enclosingShapeContainer).
                                getBounds()));
                }
                com.tormera.modules.nlayout.graph.Vertex.Info vertexInfo2 =
                    (com.tormera.modules.nlayout.graph.Vertex.Info) this.elementToInfo.get(
                                                                       enclosingShapeContainer);
                java.awt.Rectangle proxyParentBounds = new java.awt.Rectangle(vertexInfo2.getX(), vertexInfo2.getY(),
                                                                              vertexInfo2.getWidth(),
                                                                              vertexInfo2.getHeight());
                proxyParentBounds.grow(-num, -num);
                area.move(realParentBounds.x + vertexInfo.getX() - proxyParentBounds.x,
                          realParentBounds.y + vertexInfo.getY() - proxyParentBounds.y);
            }
            diagramNode.LayoutItem.setBounds(Util.convert(area));
            ((com.tormera.modules.nlayout.graph.Vertex.Descriptor)
             this.elementToInfo.get(diagramNode)).readFrom(vertexInfo);
            return !diagramNode.LayoutItem.getBounds().Equals(Util.convert(area)) ? flag : false;
        }

        /// <summary>
        /// Rebuilds the edge body and label descriptors from the link's current shape; a link
        /// without a shape is left unchanged. Each pair of consecutive shape points becomes one
        /// line segment, so n points give n - 1 segments. Boxes are then placed around the lines in
        /// a fixed order, source box first, start decoration second, end decoration and destination
        /// box last, and calculateLink and ApplyRoute count and strip boxes in this order.
        /// </summary>
        private void FillEdgeInfo(Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink,
            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo,
            bool attachmentShouldBeLayouted)
        {
            java.util.ArrayList arrayList = new java.util.ArrayList();
            Elrevia.Together.DrawingSurface.Shapes.Link.ILinkShape linkShape = diagramLink.LinkShape;
            if (linkShape == null)
            {
                return;
            }
            for (int index = 1; index < linkShape.PointCount; ++index)
            {
                System.Drawing.Point pointAt1 = linkShape.getPointAt(index - 1);
                System.Drawing.Point pointAt2 = linkShape.getPointAt(index);
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine edgeSegmentLine =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                       createEdgeSegmentLine(Util.convert(pointAt1), Util.convert(pointAt2));
                arrayList.add(edgeSegmentLine);
            }
            com.tormera.modules.nlayout.graph.Edge.Constraints constraints = edgeInfo.getConstraints();
            com.tormera.modules.nlayout.util.ConstraintSet constraintSet1 =
                constraints;
            // Constraint 128 follows attachmentShouldBeLayouted on every refill.
            constraintSet1.setConstraint(128,
                attachmentShouldBeLayouted);
            if (linkShape.LinkStyle.AutomaticStartDecoration != null)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox edgeSegmentRotatedBox =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                       createEdgeSegmentRotatedBox();
                edgeSegmentRotatedBox.setSize(Util.convert(linkShape.LinkStyle.AutomaticStartDecoration.getOriginalSize()));
                edgeSegmentRotatedBox.setAffixment(1);
                // The start decoration is inserted at index 0 and the source box at index 0 after
                // it, so the body begins [source box, start decoration, lines...].
                arrayList.add(0, edgeSegmentRotatedBox);
            }
            System.Drawing.Size sourceBoxSize = diagramLink.SourceBoxSize;
            if (!sourceBoxSize.IsEmpty)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox edgeSegmentStableBox =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                       createEdgeSegmentStableBox();
                edgeSegmentStableBox.setSize(Util.convert(diagramLink.SourceBoxSize));
                arrayList.add(0, edgeSegmentStableBox);
            }
            if (linkShape.LinkStyle.AutomaticEndDecoration != null)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox edgeSegmentRotatedBox =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                       createEdgeSegmentRotatedBox();
                edgeSegmentRotatedBox.setSize(Util.convert(linkShape.LinkStyle.AutomaticEndDecoration.getOriginalSize()));
                edgeSegmentRotatedBox.setAffixment(2);
                // The end decoration is appended before the destination box, so the body ends
                // [...lines, end decoration, destination box].
                arrayList.add(edgeSegmentRotatedBox);
            }
            if (!diagramLink.DestinationBoxSize.IsEmpty)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox edgeSegmentStableBox =
                    com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().
                       createEdgeSegmentStableBox();
                edgeSegmentStableBox.setSize(Util.convert(diagramLink.DestinationBoxSize));
                arrayList.add(edgeSegmentStableBox);
            }
            edgeInfo.setBody(arrayList);
            // There is one descriptor per label, in the shape's label order; ApplyRoute pairs
            // descriptors back with labels by that same order.
            java.util.List list = new java.util.ArrayList();
            System.Collections.IEnumerator enumerator = diagramLink.LinkShape.GetLabelsInfos().
                                                           GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo linkLabelInfo =
                    (Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo)
                    enumerator.Current;
                com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelDescriptor;
                java.util.Hashtable hashtable = this.labelDescriptors;
                Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape2 = linkLabelInfo.getLabel();
                // A descriptor is reused through labelDescriptors under the label shape's hash
                // code, so a label keeps the same descriptor object each time its link is
                // refilled.
                int num = shape2 == null ? 0 : shape2.GetHashCode();
                if (hashtable.containsKey(new java.lang.Integer(num)))
                {
                    java.util.Hashtable hashtable2 = this.labelDescriptors;
                    Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape =
                        linkLabelInfo.getLabel();
                    int intValue = shape == null ? 0 : shape.GetHashCode();
                    labelDescriptor =
                        (com.tormera.modules.nlayout.graph.edge.Label.Descriptor)
                        hashtable2.get(new java.lang.Integer(intValue));
                }
                else
                {
                    labelDescriptor =
                        com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().
                           getGraphElementFactory().createLabelInfo();
                    java.util.Hashtable hashtable3 = this.labelDescriptors;
                    Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape shape =
                        linkLabelInfo.getLabel();
                    int hashCode =
                        shape != null ? shape.GetHashCode() : 0;
                    hashtable3.put(new java.lang.Integer(hashCode), labelDescriptor);
                }
                labelDescriptor.setPosition(Util.convert(linkLabelInfo.getLabel().DisplayBox.Location));
                labelDescriptor.setSize(Util.convert(linkLabelInfo.getLabel().DisplayBox.Size));
                com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints2 =
                    labelDescriptor.getConstraints();
                // Constraint 1 is 8.0 for a label whose UserLocation is set and 4.0 otherwise.
                if (linkLabelInfo.getLabel().UserLocation)
                {
                    com.tormera.modules.nlayout.util.ConstraintSet constraintSet2 =
                        constraints2;
                    constraintSet2.setConstraint(1, 8.0f);
                }
                else
                {
                    com.tormera.modules.nlayout.util.ConstraintSet constraintSet3 =
                        constraints2;
                    constraintSet3.setConstraint(1, 4.0f);
                }
                // The label position sets constraints 0 and 4: positions 0 and 1 give 3.0,
                // positions 2 and 3 give 16.0, positions 4 and 5 give 6.0, and constraint 4 is
                // true for even positions and false for odd ones. Any other position leaves both
                // constraints as they were.
                switch (linkLabelInfo.getPosition())
                {
                    case 0:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet4 =
                            constraints2;
                        constraintSet4.setConstraint(0, 3.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet5 =
                            constraints2;
                        constraintSet5.setConstraint(4, true);
                        break;

                    case 1:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet6 =
                            constraints2;
                        constraintSet6.setConstraint(0, 3.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet7 =
                            constraints2;
                        constraintSet7.setConstraint(4, false);
                        break;

                    case 2:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet8 =
                            constraints2;
                        constraintSet8.setConstraint(0, 16.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet9 =
                            constraints2;
                        constraintSet9.setConstraint(4, true);
                        break;

                    case 3:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet10 =
                            constraints2;
                        constraintSet10.setConstraint(0, 16.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet11 =
                            constraints2;
                        constraintSet11.setConstraint(4, false);
                        break;

                    case 4:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet12 =
                            constraints2;
                        constraintSet12.setConstraint(0, 6.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet13 =
                            constraints2;
                        constraintSet13.setConstraint(4, true);
                        break;

                    case 5:
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet14 =
                            constraints2;
                        constraintSet14.setConstraint(0, 6.0f);
                        com.tormera.modules.nlayout.util.ConstraintSet constraintSet15 =
                            constraints2;
                        constraintSet15.setConstraint(4, false);
                        break;
                }
                list.add(labelDescriptor);
            }
            edgeInfo.setLabelDescriptors(list);
        }

        /// <summary>
        /// Writes an engine route back to a link: box locations, decoration centres and angles, the
        /// link points and the label boxes. The body is read in the order FillEdgeInfo builds it,
        /// stripping up to two boxes from each end before the lines are read. Events stay locked
        /// while the changes are made and are unlocked on every exit, and changed(512) is raised
        /// only when the route was applied. Returns false for a link without a shape or with an
        /// empty body.
        /// </summary>
        private bool ApplyRoute(com.tormera.modules.nlayout.graph.Edge.Info edgeInfo,
            Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink, java.util.Hashtable ownerComponents)
        {
            int num = 0;
            int length = edgeInfo.getBody().size() - 1;
            diagramLink.willChange();
            diagramLink.EventsLocked = true;
            Elrevia.Together.DrawingSurface.Shapes.Link.ILinkShape linkShape = diagramLink.LinkShape;
            if (linkShape == null)
            {
                diagramLink.EventsLocked = false;
                return false;
            }
            if (edgeInfo.getBody().size() == 0)
            {
                // An empty body is traced together with the info, the link and its two ends, and
                // the link is left as it was.
                Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.Trace(this,
                                                                            (Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceCategory) 7,
                                                                            "Edge.Info body is empty",
                                                                            new java.lang.StringBuffer().append(
                                                                                    "Edge.Info body is empty. srcInfo: ").
                                                                                append(
                                                                                    edgeInfo.ToString()).append(
                                                                                    ", dstLink: ").append(
                                                                                        diagramLink.
                                                                                            ToString()).append(
                                                                                            "link src=").append(
                                                                                                (diagramLink.
                                                                                                                    Source.
                                                                                                                    ElementEntity).
                                                                                                    ToString()).append(
                                                                                                        ", link dest=").
                                                                                                        append(
                                                                                                            ((System.
                                                                                                              Object)
                                                                                                             diagramLink.
                                                                                                                    Destination.
                                                                                                                    ElementEntity).
                                                                                                                ToString()).
                                                                                                        ToString());
                diagramLink.EventsLocked = false;
                return false;
            }
            // Each box is consumed only when it has the expected type, and its value is applied
            // only when the link still has that box or decoration; either way the index moves past
            // it.
            if (edgeInfo.getBody().get(num) is com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox edgeSegmentStableBox =
                    (com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox) edgeInfo.getBody().get(
                                                                                           num);
                if (!diagramLink.SourceBoxSize.IsEmpty)
                {
                    diagramLink.SourceBoxLocation = Util.convert(edgeSegmentStableBox.getBoundsTo(null).getLocation());
                }
                ++num;
            }
            if (edgeInfo.getBody().get(num) is com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox edgeSegmentRotatedBox =
                    (com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox) edgeInfo.getBody().get(num);
                if (linkShape.LinkStyle.AutomaticStartDecoration != null)
                {
                    linkShape.LinkStyle.AutomaticStartDecoration.setCenter(
                        edgeSegmentRotatedBox.getCenterX(), edgeSegmentRotatedBox.getCenterY());
                    linkShape.LinkStyle.AutomaticStartDecoration.setRotationAngle(
                        (float) Util.getAngleDegrees(edgeSegmentRotatedBox.getSinRA(), edgeSegmentRotatedBox.getCosRA()));
                }
                ++num;
            }
            // The end is checked in reverse, destination box before end decoration, which matches
            // the order FillEdgeInfo appends them in.
            if (edgeInfo.getBody().get(length) is
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox edgeSegmentStableBox =
                    (com.tormera.modules.nlayout.graph.edge.EdgeSegmentStableBox) edgeInfo.getBody().get(
                                                                                           length);
                if (!diagramLink.DestinationBoxSize.IsEmpty)
                {
                    diagramLink.DestinationBoxLocation = Util.convert(
                                                            edgeSegmentStableBox.getBoundsTo(null).getLocation());
                }
                --length;
            }
            if (edgeInfo.getBody().get(length) is
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox edgeSegmentRotatedBox =
                    (com.tormera.modules.nlayout.graph.edge.EdgeSegmentRotatedBox) edgeInfo.getBody().get(length);
                if (linkShape.LinkStyle.AutomaticEndDecoration != null)
                {
                    linkShape.LinkStyle.AutomaticEndDecoration.setCenter(
                        edgeSegmentRotatedBox.getCenterX(), edgeSegmentRotatedBox.getCenterY());
                    linkShape.LinkStyle.AutomaticEndDecoration.setRotationAngle(
                        (float) Util.getAngleDegrees(edgeSegmentRotatedBox.getSinRA(), edgeSegmentRotatedBox.getCosRA()));
                }
                --length;
            }
            // The points are rebuilt as the out point of the first line segment followed by the in
            // point of each line segment, the reverse of FillEdgeInfo's split: lines at indices 1
            // to 3 give four points.
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
            arrayList.Add(
                Util.convert(
                    ((com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) edgeInfo.getBody().get(
                                                                                        num)).getOutPoint()));
            for (int index = num; index <= length; ++index)
            {
                com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine edgeSegmentLine =
                    (com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine) edgeInfo.getBody().get(
                                                                                     index);
                arrayList.Add(
                    Util.convert(edgeSegmentLine.getInPoint()));
            }
            linkShape.setPoints(
                arrayList);
            // Descriptors and labels are walked together by position, so both must list the labels
            // in the same order and there must be at least as many descriptors as labels.
            if (edgeInfo.getLabelDescriptors() != null)
            {
                java.util.Iterator iterator = edgeInfo.getLabelDescriptors().iterator();
                System.Collections.IEnumerator enumerator2 = diagramLink.LinkShape.GetLabelsInfos().
                                                                GetEnumerator();
                while (enumerator2.MoveNext())
                {
                    Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo linkLabelInfo =
                        (Elrevia.Together.DrawingSurface.Shapes.Link.ILinkLabelInfo)
                        enumerator2.Current;
                    com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelDescriptor =
                        (com.tormera.modules.nlayout.graph.edge.Label.Descriptor)iterator.next();
                    Elrevia.Together.DrawingSurface.Shapes.Node.INodeShape label = linkLabelInfo.getLabel();
                    // A label moves unless it is a PropertySatelliteShape and ownerComponents has
                    // an entry for this link that does not list it. With no table, or for a link
                    // given directly, every label moves; when a request named only one property
                    // node of the link, only that label moves.
                    if (!(label is Elrevia.Together.Diagram.Basics.Diagram.Shapes.PropertySatelliteShape) ||
                        ownerComponents == null ||
                        !ownerComponents.containsKey(diagramLink) ||
                        ((java.util.Hashtable) ownerComponents.get(diagramLink)).containsKey(label))
                    {
                        linkLabelInfo.getLabel().Location = new System.Drawing.Point(labelDescriptor.getX(),
                                                                                     labelDescriptor.getY());
                        linkLabelInfo.getLabel().Size = new System.Drawing.Size(labelDescriptor.getWidth(),
                                                                                labelDescriptor.getHeight());
                    }
                }
            }
            diagramLink.EventsLocked = false;
            diagramLink.changed(512);
            return true;
        }

        /// <summary>
        /// Resets constraint 1 of every engine label on the link to 4.0, the value FillEdgeInfo
        /// uses for labels the user has not placed, so the next routing may move them. A link
        /// without edge info is skipped.
        /// </summary>
        private void ReleaseLabels(Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink diagramLink)
        {
            com.tormera.modules.nlayout.graph.Edge.Info edgeInfo =
                (com.tormera.modules.nlayout.graph.Edge.Info) this.elementToInfo.get(diagramLink);
            if (edgeInfo == null)
            {
                return;
            }
            // The labels come from the edge that the layout manager holds for this info.
            com.tormera.modules.nlayout.graph.Edge edge = this.layoutManager.getEdge(edgeInfo);
            java.util.List list = edge.getLabels();
            if (list != null)
            {
                java.util.Iterator iterator = list.iterator();
                while (iterator.hasNext())
                {
                    com.tormera.modules.nlayout.graph.edge.Label infoLabel =
                        (com.tormera.modules.nlayout.graph.edge.Label) iterator.next();
                    com.tormera.modules.nlayout.graph.edge.Label.Descriptor descriptor =
                        infoLabel.getDescriptor();
                    com.tormera.modules.nlayout.util.ConstraintSet constraintSet =
                        descriptor.getConstraints();
                    constraintSet.setConstraint(1, 4.0f);
                }
            }
        }

        /// <summary>
        /// Releases the labels of every link on the diagram. Links without edge info are skipped.
        /// </summary>
        private void ReleaseAllLabels()
        {
            LayoutConverter currentObject = this;
            System.Collections.IEnumerator enumerator =
                currentObject.getDiagram().Elements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement diagramElement =
                    (Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement) enumerator.Current;
                if (diagramElement is Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink)
                {
                    currentObject.ReleaseLabels((Elrevia.Together.Diagram.Basics.Diagram.IDiagramLink) diagramElement);
                }
            }
        }

        public virtual void toggleLayoutDebugWindow()
        {
        }

        /// <summary>
        /// Result of GetParent: the element whose info parents a node, and whether that element
        /// owns a referenced property rather than being the direct parent. CreateNodeInfos uses the
        /// flag to choose how the parent id is set and which constraints the node gets.
        /// </summary>
        private class DiagramElementParent
        {
            public bool isReferencedChild;

            public Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement myParent;

            public DiagramElementParent(Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent,
                bool referencedChild)
            {
                this.myParent = parent;
                this.isReferencedChild = referencedChild;
            }
        }
    }
}
