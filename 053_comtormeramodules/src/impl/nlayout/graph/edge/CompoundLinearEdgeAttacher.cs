/*
 * Computes where a straight edge leaves and enters the shapes of its two end elements, and answers
 * related geometric queries about edge bodies and shapes. attach(Edge) runs initAttach, which
 * takes the pooled object manager, registers the incidence guardians and fills the guide, area,
 * approximation and incidence fields. The parameterless attach() then picks attach points from
 * brother edges, an axis-parallel attempt or plain line-shape intersection, and moves them off
 * crossings with neighbouring edges. checkAttach, getIntersection and isCoveredCompletely follow
 * the same pattern: initialise instance fields, compute once, and end in clear(), which returns
 * every borrowed pooled object and nulls the fields. All work goes through mutable instance
 * fields, so one instance serves one call at a time, and Incidence.init runs its nested
 * checkAttach on a second shared instance from getState.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge {
    using System;
    using com.tormera.modules.nlayout;
    using com.tormera.modules.nlayout.geometry;
    using com.tormera.modules.nlayout.graph;
    using com.tormera.modules.nlayout.graph.edge;
    using com.tormera.modules.nlayout.identification;
    using com.tormera.modules.nlayout.util;
    using com.tormera.modules.impl.nlayout.util;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.util;
    using Point = java.awt.Point;
    using Rectangle = java.awt.Rectangle;
    using List = java.util.List;

    /// <summary>
    /// Stateful EdgeAttacher: each public entry point fills the fields below, computes, and then
    /// clears them, so the fields only hold meaningful values between an init step and clear().
    /// </summary>
    [JavaInterfaces("1;com/tormera/modules/impl/nlayout/graph/edge/EdgeAttacher;")]
    public class CompoundLinearEdgeAttacher : EdgeAttacher {

        /// <summary>
        /// Lazily created shared instance handed out by getInstance; it is a different object from
        /// state, which getState keeps for nested checkAttach calls.
        /// </summary>
        private static CompoundLinearEdgeAttacher instance = null;

        /// <summary>
        /// Pool that supplies reusable Points, Rectangles, lists, lines and incidence objects; set
        /// by initObjectManagement and nulled by clear().
        /// </summary>
        [JavaFlags(4)]
        public ObjectManager myObjectManager;

        /// <summary>
        /// Pooled list recording objects borrowed during one call; clear() gives each of them, and
        /// then the list itself, back to myObjectManager.
        /// </summary>
        [JavaFlags(4)]
        public List myBorrowedObjects;

        /// <summary>
        /// Edge being processed; commonInit stores it and fails only when it is null.
        /// </summary>
        [JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.Edge myEdge;

        /// <summary>
        /// Reference point at the start: the centre of the start vertex's rectangle, the closest
        /// point on a start edge, or an end of a core segment, depending on which init method ran.
        /// </summary>
        [JavaFlags(4)]
        public Point myStartGuide;

        /// <summary>
        /// Reference point at the edge's end element, filled by the same init methods as
        /// myStartGuide.
        /// </summary>
        [JavaFlags(4)]
        public Point myEndGuide;

        /// <summary>
        /// Shape the start attach point must lie on; in checkAttach and getIntersection it holds
        /// the only area examined, whichever end of the edge it belongs to.
        /// </summary>
        [JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.Shape myStartArea;

        /// <summary>
        /// Shape of the end element when that element is a vertex; for an edge end it stays null as
        /// clear() left it.
        /// </summary>
        [JavaFlags(4)]
        public com.tormera.modules.nlayout.graph.Shape myEndArea;

        /// <summary>
        /// Bounding rectangle of the start element, or a zero-size rectangle at myStartGuide when
        /// the start is an edge; zero size is exactly what isDummy tests for.
        /// </summary>
        [JavaFlags(4)]
        public Rectangle myStartApproximation;

        /// <summary>
        /// Bounding rectangle of the end element, built the same way as myStartApproximation.
        /// </summary>
        [JavaFlags(4)]
        public Rectangle myEndApproximation;

        /// <summary>
        /// Incidences of other edges at the start element that passed Incidence.init; filled by
        /// findIncidences and read by avoidIncidencesIntersection.
        /// </summary>
        private List myStartIncidences;

        /// <summary>
        /// Incidences of other edges at the end element, collected the same way as
        /// myStartIncidences.
        /// </summary>
        [JavaFlags(4)]
        public List myEndIncidences;

        /// <summary>
        /// Attach point computed for the start; attach() and its helpers either replace it or move
        /// it in place, and attach(Edge) copies it into the new body.
        /// </summary>
        [JavaFlags(4)]
        public Point myStartAttach;

        /// <summary>
        /// Attach point computed for the end, handled like myStartAttach.
        /// </summary>
        [JavaFlags(4)]
        public Point myEndAttach;

        /// <summary> proximity of two area judged to be equal for attach</summary>
        [JavaFlags(28)]
        public const int ATTACH_PROXIMITY = 1;

        /// <summary> diameter of area that user may to style as small </summary>
        [JavaFlags(28)]
        public const int SMALL_DIAMETER = 21;

        /// <summary> straight edge attach point moving step </summary>
        [JavaFlags(28)]
        public const int STEP_SIZE = 6;

        /// <summary>
        /// Log buffer created anew by checkAttach, isCoveredCompletely and attach(Edge); helpers
        /// and CoverageChecker append to it, and those entry points flush it to the edge-body
        /// logger when they end.
        /// </summary>
        [JavaFlags(4)]
        public java.lang.StringBuffer myLog;

        /// <summary>
        /// Second shared instance, reached only through getState from Incidence.init; its
        /// checkAttach ends in clear(), which on the instance running attach would wipe that
        /// instance's fields mid-way.
        /// </summary>
        private static CompoundLinearEdgeAttacher state = null;

        /// <summary>
        /// Segment visitor used by isCoveredCompletely; it borrows from this instance's pool and
        /// writes to its log, so object management must be initialised before it runs.
        /// </summary>
        private EdgeSegmentActor segmentCoverageChecker;

        /// <summary>
        /// Guardian through which the pool creates and resets Incidence objects; registerGuardians
        /// registers it only if the pool has none for that class yet.
        /// </summary>
        private ObjectManager.Guardian incidenceGuard;

        /// <summary>
        /// Guardian through which the pool creates and resets BrotherIncidence objects, registered
        /// the same way as incidenceGuard.
        /// </summary>
        private ObjectManager.Guardian brotherIncidenceGuard;


        /// <summary>
        /// Binds the coverage checker and both guardians to this instance; every other field stays
        /// null until an entry point initialises it.
        /// </summary>
        [JavaFlags(4)]
        public CompoundLinearEdgeAttacher() {
            this.segmentCoverageChecker = new CoverageChecker(this);
            this.incidenceGuard = new IncidenceManagementGuardian(this);
            this.brotherIncidenceGuard = new IncidenceManagementGuardian2(this);
        }



        /// <summary>
        /// Returns the one lazily created shared instance, which is never the instance getState
        /// returns.
        /// </summary>
        [JavaFlags(8)]
        public static CompoundLinearEdgeAttacher getInstance() {
            if (CompoundLinearEdgeAttacher.instance == null) {
                CompoundLinearEdgeAttacher.instance = new CompoundLinearEdgeAttacher();
            }
            return CompoundLinearEdgeAttacher.instance;
        }

        /// <returns>true if this is possible.</returns>
        public virtual bool checkAttach(com.tormera.modules.nlayout.graph.Edge edge, bool start) {
              // Checks the core segment at the chosen end against the area of the vertex there,
              // with private_checkAttach testing the segment point held in myEndGuide; each call
              // opens its own log buffer.
              myLog=LoggingCenter.createBuffer(LoggingCenter.getEdgeBodyCalculationLogger(),0);
              LoggingCenter.appendToBuffer("\n-----checkAttach---------------------------", myLog);
              LoggingCenter.appendToBuffer("[in] edge = ", edge, myLog);
              LoggingCenter.appendToBuffer("[..] edge.Start = ", edge.getStart(), myLog);
              LoggingCenter.appendToBuffer("[..] edge.End = ", edge.getEnd(), myLog);
              LoggingCenter.appendToBuffer("[in] start = "+start, myLog);

              // A null edge or descriptor, or an absent or invalid end segment, gives false here;
              // the chosen end element is cast to Vertex, so it must be one.
              if (!doInitActions (edge, start)) 
                {
                    return false;
                }

              try
              {
                  // The pool is taken only now because private_checkAttach borrows its check
                  // points through getPointFromOM.
                  initObjectManagement();
                  bool result = private_checkAttach ();
                  LoggingCenter.appendToBuffer(" --> result = "+result, myLog);
                  return result;
              }
              finally 
              {
                  // Returns all pooled objects and nulls the fields before the log is flushed.
                  clear();
                  LoggingCenter.appendToBuffer("-------------------------------------------\n", myLog);
                  LoggingCenter.getEdgeBodyCalculationLogger().log(0, LoggingCenter.clearBuffer(myLog));
              }
        }
        
        /// <summary>
        /// Finds where a segment meets the given shape: a strip kept slightly inside the segment is
        /// cut with a copy of the shape, and hits within 4 units of either segment end are dropped.
        /// startIsGuide true picks the hit nearest the segment's out point, false the one nearest
        /// its in point; null when no hit remains.
        /// </summary>
        public virtual Point getIntersection(com.tormera.modules.nlayout.graph.Shape area, com.tormera.modules.nlayout.graph.edge.EdgeSegmentLine segment, bool startIsGuide) {
                    if (!doInitActions(area, segment)) {
                        return null;
                    }
                    try {
                        // The finally block's clear() hands back everything
                        // private_getIntersection borrowed; the point it returns is not pooled, so
                        // it survives.
                        return private_getIntersection(startIsGuide);
                    } finally {
                        clear();
                    }
        }

        /// <summary>
        /// The method invokes from edge repr at moment, when edge is being attached to changeable target.
        /// </summary>
        public virtual bool isCoveredCompletely(com.tormera.modules.nlayout.graph.Edge edge, bool byStart) {
                    // Reports whether every stepped point of the edge's core segments lies within
                    // the area of the vertex at the chosen end, as tested by CoverageChecker every
                    // 10 units along each segment.
                    myLog = LoggingCenter.createBuffer(LoggingCenter.getEdgeBodyCalculationLogger(), 0);
                    LoggingCenter.appendToBuffer("\n-----isCoveredCompletely---------------------------", myLog);
                    LoggingCenter.appendToBuffer("[in] edge = ", edge, myLog);
                    LoggingCenter.appendToBuffer("[..] edge.Start = ", edge.getStart(), myLog);
                    LoggingCenter.appendToBuffer("[..] edge.End = ", edge.getEnd(), myLog);
                    LoggingCenter.appendToBuffer("[in] byStart = " + byStart, myLog);

                    try {
                        // An edge with an invalid body, or whose chosen end is not a vertex, is
                        // never reported as covered.
                        if (edge == null || !edge.getBody().isValid()) {
                            return false;
                        }
                        if (byStart ? !edge.startIsVertex() : !edge.endIsVertex()) {
                            return false;
                        }
                        com.tormera.modules.nlayout.graph.Vertex.Descriptor descr = ((com.tormera.modules.nlayout.graph.Vertex) 
                                                                                           (byStart ? edge.getStart() : edge.getEnd())).getDescriptor();
                        LoggingCenter.appendToBuffer("[in] target descriptor = ", descr, myLog);

                        // Must come before omForRect and the checker's init, as both borrow from
                        // this instance's pool.
                        initObjectManagement();
                        // A compound vertex is checked against its own area; any other vertex
                        // against a shape built from its descriptor rectangle.
                        com.tormera.modules.nlayout.graph.Shape descrArea =
                            !descr.isCompound()
                            ? LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createShape(omForRect(descr))
                            : descr.getArea();

                        segmentCoverageChecker.init(new object[] { descrArea });
                        // The processor is given the core segments; once one point lies outside,
                        // CoverageChecker.checkCondition turns false for all later segments.
                        EdgeSegmentActor.getProcessor().process(segmentCoverageChecker, edge.getBody().coreSegments(false));
                        // The MutableBoolean belongs to the checker and is reused across calls, so
                        // its value is read here before a later init resets it.
                        bool result = ((MutableBoolean) segmentCoverageChecker.getResult()).getValue();
                        LoggingCenter.appendToBuffer(" --> result = " + result, myLog);
                        return result;
                    } finally {
                        LoggingCenter.appendToBuffer("-------------------------------------------\n", myLog);
                        LoggingCenter.getEdgeBodyCalculationLogger().log(0, LoggingCenter.clearBuffer(myLog));
                        clear();
                    }
                }
        
        /// <summary>
        /// Attaches the edge's ends to the areas of its end elements and makes its body the straight
        /// line between them; the state is cleared and the log flushed afterwards, whatever happens.
        /// </summary>
        public virtual void attach(com.tormera.modules.nlayout.graph.Edge edge) {
                    myLog = LoggingCenter.createBuffer(LoggingCenter.getEdgeBodyCalculationLogger(), 0);
                    LoggingCenter.appendToBuffer("\n--------attach------------------------", myLog);
                    LoggingCenter.appendToBuffer("-->[in]\tedge = ", edge, myLog);
                    try {
                        // initAttach fails on a null edge or end element, and the edge body is
                        // then left unchanged.
                        if (!initAttach(edge)) {
                            LoggingCenter.appendToBuffer("-> in data are not valid. exit.", myLog);
                            return;
                        }
                        // Fills myStartAttach and myEndAttach, which are normally pooled Points.
                        attach();
                        // The body becomes the one straight line between the two attach points.
                        edge.getBody().reset(null);
                        // Copies go into the new segment because clear() in the finally block
                        // gives the pooled attach points back to the manager.
                        edge.getBody().addSegment(new EdgeSegmentLineImpl(new Point(myStartAttach), new Point(myEndAttach)));
                        LoggingCenter.appendToBuffer("<--[out]\tedge.body = ", edge.getBody(), myLog);
                    } finally {
                        LoggingCenter.getEdgeBodyCalculationLogger().log(0, LoggingCenter.clearBuffer(myLog));
                        clear();
                    }
        }

        [JavaFlags(4)]
        virtual public bool commonInit(com.tormera.modules.nlayout.graph.Edge edge) {
                   // Stores the edge; the only validation is the null test.
                   myEdge = edge;
                   return myEdge != null;
        }

        [JavaFlags(4)]
        virtual public void initObjectManagement() {
                   // Takes the pool and borrows a LinkedList from it for recording borrowed
                   // objects; any entry point that touches the pool must call this first and end
                   // with clear().
                   myObjectManager = LayoutAccess.getUtilManager().getObjectManager();
                   myBorrowedObjects = (List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)));
        }

        /// <remarks>
        /// Register guardian for object management
        /// </remarks>
        [JavaFlags(4)]
        virtual public void registerGuardians() {
                    // Registers only when the pool has no guardian for the class yet, so repeated
                    // attach calls leave a guardian already in place untouched.
                    if (!myObjectManager.classIsGuarded(java.lang.Class.FromType(typeof(Incidence)))) {
                        myObjectManager.registerGuardian(incidenceGuard, java.lang.Class.FromType(typeof(Incidence)));
                    }
                    if (!myObjectManager.classIsGuarded(java.lang.Class.FromType(typeof(BrotherIncidence)))) {
                        myObjectManager.registerGuardian(brotherIncidenceGuard, java.lang.Class.FromType(typeof(BrotherIncidence)));
                    }
        }

        [JavaFlags(4)]
        virtual public bool initAttach(com.tormera.modules.nlayout.graph.Edge edge) {
            // Order matters: the pool and the guardians must be ready before doInitActions borrows
            // rectangles and points and findIncidences borrows Incidence objects.
            if (!commonInit(edge)) {
                return false;

            }
            initObjectManagement();
            registerGuardians();
            // Both end elements are read by doInitActions; the test comes after
            // initObjectManagement, so clear() still has a pool to return the borrowed list to.
            if (edge.getStart() == null || edge.getEnd() == null) {
                return false;
            }
            return doInitActions();
        }
        
        /// <summary>
        /// Fills guides, areas and approximations for both ends, then the incidence lists. Vertex
        /// ends are handled first because an end attached to an edge takes as its guide the closest
        /// point on that edge to the other end's guide.
        /// </summary>
        [JavaFlags(4)]
        virtual public bool doInitActions() {
                    myStartGuide = null;
                    GraphElementFactory factory = LayoutAccess.getLayoutFactoryManager().getGraphElementFactory();
                    com.tormera.modules.nlayout.graph.Vertex.Descriptor descr;
                    Rectangle r;
                    if (myEdge.startIsVertex()) {
                        descr = ((com.tormera.modules.nlayout.graph.Vertex) myEdge.getStart()).getDescriptor();
                        myStartArea = descr.getArea();
                        // r is a pooled rectangle: the bounds of the area for a compound vertex,
                        // otherwise the descriptor's x, y, width and height.
                        r = omForRect(descr);
                        myStartApproximation = r;
                        // The guide is the rectangle centre with integer division, e.g. r = (10,
                        // 20, 31, 11) gives (10 + 15, 20 + 5) = (25, 25).
                        myStartGuide = getPointFromOM(r.x + r.width / 2, r.y + r.height / 2);
                        // A vertex with no area of its own is treated as its rectangle.
                        if (myStartArea == null) {
                            myStartArea = factory.createShape(r);
                        }
                    }
                    myEndGuide = null;
                    com.tormera.modules.nlayout.graph.Vertex.Descriptor descr1;
                    Rectangle r1;
                    if (myEdge.endIsVertex()) {
                        descr1 = ((com.tormera.modules.nlayout.graph.Vertex) myEdge.getEnd()).getDescriptor();
                        myEndArea = descr1.getArea();
                        r1 = omForRect(descr1);
                        myEndApproximation = r1;
                        myEndGuide = getPointFromOM(r1.x + r1.width / 2, r1.y + r1.height / 2);
                        if (myEndArea == null) {
                            myEndArea = factory.createShape(r1);
                        }
                    }

                    // The start is not a vertex, so it is cast to an edge; its approximation
                    // becomes a zero-size rectangle at the guide, which isDummy recognises.
                    if (myStartGuide == null) {
                        myStartGuide = EdgeRepresentationAuxiliaryUtils.getClosestPointOnEdge((com.tormera.modules.nlayout.graph.Edge) myEdge.getStart(), myEndGuide);
                        myStartApproximation = (Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), myBorrowedObjects);
                        myStartApproximation.setBounds(myStartGuide.x, myStartGuide.y, 0, 0);
                    }
                    if (myEndGuide == null) {
                        myEndGuide = EdgeRepresentationAuxiliaryUtils.getClosestPointOnEdge((com.tormera.modules.nlayout.graph.Edge) myEdge.getEnd(), myStartGuide);
                        myEndApproximation = (Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), myBorrowedObjects);
                        myEndApproximation.setBounds(myEndGuide.x, myEndGuide.y, 0, 0);
                    }

                    com.tormera.modules.nlayout.graph.Graph graph = myEdge.getParentGraph();


                    // Incidences are gathered only after both guides exist; Incidence.init runs
                    // checkAttach on the separate state instance, so this instance's fields are
                    // left intact.
                    findIncidences(graph, true);
                    LoggingCenter.appendToBuffer( "myStartIncidences = ", CollectionUtil.printList(myStartIncidences, ObjectPrinter.NewLinePrinter.getPrinter()), myLog);

                    findIncidences(graph, false);
                    LoggingCenter.appendToBuffer( "myEndIncidences= ", CollectionUtil.printList(myEndIncidences, ObjectPrinter.NewLinePrinter.getPrinter()), myLog);
                    return true;
        }
        /// <summary>
        /// Borrows a rectangle matching the descriptor; it goes back to the pool on clear(), so
        /// callers must not keep it past the current call.
        /// </summary>
        private Rectangle omForRect(com.tormera.modules.nlayout.graph.Vertex.Descriptor descriptor){
            Rectangle ret = (Rectangle) myObjectManager.getObject(java.lang.Class.FromType(typeof(Rectangle)), myBorrowedObjects);
            if (descriptor.isCompound())
            {
                Rectangle r = descriptor.getArea().getBounds();
                ret.setBounds(r.x, r.y, r.width, r.height);
            }
            else
            {
                ret.setBounds(descriptor.getX(), descriptor.getY(), descriptor.getWidth(), descriptor.getHeight());
            }
            return ret;
        }

        /// <summary>
        /// Prepares checkAttach: myStartArea becomes the area of the vertex at the chosen end, and
        /// the guides become the ends of the core segment at that end, with myEndGuide being the
        /// point private_checkAttach tests.
        /// </summary>
        private bool doInitActions(com.tormera.modules.nlayout.graph.Edge edge, bool start) {
                    if (!commonInit(edge)) {
                        return false;
                    }
                    com.tormera.modules.nlayout.graph.Vertex.Descriptor guide = ((com.tormera.modules.nlayout.graph.Vertex) 
                                                                                          (start ? edge.getStart() : edge.getEnd())).getDescriptor();
                    if (guide == null) {
                        return false;
                    }
                    // A plain new Rectangle is used instead of omForRect because checkAttach takes
                    // the pool only after this method returns.
                    myStartArea = !guide.isCompound() ?
                                  LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createShape(new Rectangle
                                                                                                                  (guide.getX
                                                                                                                       (), guide.getY(), guide.getWidth(), guide.getHeight())) 
                                  : guide.getArea();
                    EdgeSegmentLine segment = start ? edge.getBody().getFirstCoreSegment() : edge.getBody().getLastCoreSegment();
                    if (segment == null || !segment.isValid()) {
                        return false;
                    }

                    myStartGuide = start ? segment.getInPoint() : segment.getOutPoint();
                    myEndGuide = start ? segment.getOutPoint() : segment.getInPoint();
                    // Equal guides would give a zero-length guide line, so myEndGuide is moved
                    // left by SMALL_DIAMETER / 7 = 21 / 7 = 3 units.
                    if (myStartGuide.Equals(myEndGuide)) {
                        myEndGuide.x = myEndGuide.x - SMALL_DIAMETER / 7;
                    }
                    return true;
        }

        /// <summary>
        /// works like commonInit and doInitActions from EdgeActor, but uses the data differently
        /// </summary>
        private bool doInitActions(com.tormera.modules.nlayout.graph.Shape guide, EdgeSegmentLine segment) {
                    // The area must be given and the segment valid; otherwise getIntersection
                    // returns null without having touched the pool.
                    if (guide == null || segment == null || !segment.isValid()) {
                        return false;
                    }
                    // Taken only after validation, so the early return has nothing to give back.
                    initObjectManagement();
                    myStartArea = guide;
                    // The out point becomes myStartGuide and the in point myEndGuide; startIsGuide
                    // in getIntersection chooses between them.
                    myStartGuide = segment.getOutPoint();
                    myEndGuide = segment.getInPoint();
                    return true;
         }
        /// <summary>
        /// The method takes care about attach points of approximations,
        /// which are considered to be dummy, prepares straight attach points
        /// to the further processing and returns the processed approximations.
        ///
        /// This time, areas are considered to be ideal points, which are dims
        /// are exact copies of coordinates. If area isn't rectangular
        /// (circle or rhombus or polygone), then dummy approximation is used.</summary>
        private void initAttachPoints() {
 
        // A dummy end has no real area, so its attach point is its rectangle corner, which in the
        // attach path equals its guide.
        bool startDummy = isDummy(myStartApproximation);
        bool endDummy = isDummy(myEndApproximation);

        if (startDummy) {
               myStartAttach = getPointFromOM(myStartApproximation.x, myStartApproximation.y);
             }


        if (endDummy) {
                myEndAttach = getPointFromOM(myEndApproximation.x, myEndApproximation.y);

             }

        if(startDummy && endDummy)  {
              return; // both approximation are dummy
            }
        // Nested rectangles go to tuneCoveredApproximation, which uses a vertical line through the
        // inner guide; start covering end is tested first.
        if (covers(myStartApproximation, myEndApproximation)) 
               {
                   tuneCoveredApproximation(true, startDummy, endDummy);
              }
        else if(covers(myEndApproximation, myStartApproximation)) 
               {
                   tuneCoveredApproximation(false, startDummy, endDummy);
               }
        else
               {
                   // Otherwise the strip between the guides, stretched past both, is cut with each
                   // real area, keeping for each the hit nearest the opposite guide; with no hit
                   // an end falls back to a copy of its own guide.
                   Shape line = generateLineUtil(myStartGuide, myEndGuide, false);
                   if(!startDummy) 
                   {
                     myStartAttach = getIntersection(myStartArea, line, myEndGuide);
                     if (myStartAttach==null) 
                     {
                         myStartAttach = new Point(myStartGuide);
                     }
                   }

                   if (!endDummy) 
                   {
                      myEndAttach = getIntersection(myEndArea, line, myStartGuide);
                      if (myEndAttach == null) 
                     {
                           myEndAttach = new Point(myEndGuide);
                      }
                   }
              }
        }

        /// <summary>
        /// Checks if the first approximation covers the second.
        /// </summary>
        /// <param name="startApproximation">Start approximation.</param>
        /// <param name="endApproximation">End approximation.</param>
        /// <returns>True, if the first approximation covers the second, otherwise false.</returns>
        private bool covers(Rectangle startApproximation, Rectangle endApproximation) {
                   // gist is the centre of the second rectangle; unless BoxInfo reports the code
                   // 77 for it against the first rectangle, the answer is false at once.
                   Point gist = getPointFromOM(endApproximation.x + endApproximation.width / 2, endApproximation.y + endApproximation.height / 2);
                   if(BoxInfo.getSidePointBelongs(startApproximation, gist)!=77) 
                     {
                       return false;
                     }
                   bool covers;
                   // A dummy second rectangle is covered when its corner lies inside; a real one
                   // needs both (x, y) and (x + width, y + height) inside.
                   // java.awt.Rectangle.contains excludes the right and bottom edges, so (0, 0,
                   // 100, 100) does not cover (10, 10, 90, 90), whose far corner (100, 100) lies
                   // on that edge.
                   if(isDummy(endApproximation)) 
                      {
                       covers = startApproximation.contains(endApproximation.x, endApproximation.y);
                      } 
                   else if (!(startApproximation.contains(endApproximation.x, endApproximation.y) && startApproximation.contains(endApproximation.x + endApproximation.width, endApproximation.y + endApproximation.height))) 
                      {
                       covers = false;
                      } 
                   else 
                      {
                       covers = true;
                      }
          return covers;
      }

        /// <summary>
        /// Borrows a Point recorded in myBorrowedObjects; it serves as the output argument of
        /// GraphicalUtil.inPoint and is recycled by clear().
        /// </summary>
        [JavaFlags(4)]
        virtual public Point getPointFromOM()
        {
            return (Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(Point)), myBorrowedObjects);
        }
        /// <summary>
        /// Borrows a Point and moves it to (x, y); like every borrowed object it is valid only
        /// until clear().
        /// </summary>
        [JavaFlags(4)]
        virtual public Point getPointFromOM(int x, int y)
        {
            Point ret = (Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(Point)), myBorrowedObjects);
            ret.move(x, y);
            return ret;
        }

        /// <summary>
        /// start tells which rectangle covers the other. The line through the inner guide runs one
        /// diagonal of the outer rectangle above and below it, so it reaches past the outer
        /// rectangle's top and bottom: an outer 30 by 40 rectangle has diagonal 50, more than its
        /// height.
        /// </summary>
        private void tuneCoveredApproximation(bool start, bool startDummy, bool endDummy) {
                   LoggingCenter.appendToBuffer("~~~[first approximation covered] ~~~", myLog);
                   int smallDiam = Utilities.doubleToInt(smallEnough(start));

                   Point guide = start ? myEndGuide : myStartGuide;

                   Point startGuide = getPointFromOM(guide.x, guide.y - smallDiam);
                   Point endGuide = getPointFromOM(guide.x, guide.y + smallDiam);

                   LoggingCenter.appendToBuffer("strat guide = ", startGuide, myLog);
                   LoggingCenter.appendToBuffer("end guide = ", endGuide, myLog);
                   Shape line = generateLineUtil(startGuide, endGuide, false);

                   // The outer area is cut first, taking the hit nearest the inner guide; the
                   // inner area, when real, is then cut nearest that new outer attach point. A
                   // miss falls back to the area's own guide.
                   if(start) {
                       myStartAttach = getIntersection(myStartArea, line, guide);
                       LoggingCenter.appendToBuffer("intersection  = ", myStartAttach, myLog);
                    if (myStartAttach == null) {
                           myStartAttach = getPointFromOM(myStartGuide.x, myStartGuide.y);
                       }


                       if (!endDummy) {
                        myEndAttach = getIntersection(myEndArea, line, myStartAttach);
                        if (myEndAttach == null) {
                               myEndAttach = getPointFromOM(myEndGuide.x, myEndGuide.y);                      
                          }
                      }
                   } else {
                       // Mirror case: the end rectangle covers the start one.
                       myEndAttach = getIntersection(myEndArea, line, guide);
                    if (myEndAttach == null) 
                   {
                          myEndAttach = getPointFromOM(myEndGuide.x, myEndGuide.y);
                   }
                      if (!startDummy) 
                   {
                          myStartAttach = getIntersection(myStartArea, line, myEndAttach);
                          if (myStartAttach == null) 
                          {
                             myStartAttach = getPointFromOM(myStartGuide.x, myStartGuide.y);
                           }
                   }
                   }
              }

        /// <param name="roShape">
        /// unmodifable shape, its copying is on the client's responsibility
        /// </param>
        /// <param name="generatedLine">
        /// shape (killer-line) which is used criterion for intersection points retrieval
        /// </param>
        /// <param name="alterGuide">alternative point of intersection</param>
        /// <returns>the closest point to the guide, null if there is no such one</returns>
        [JavaFlags(4)]
        virtual public Point getIntersection(com.tormera.modules.nlayout.graph.Shape roShape, com.tormera.modules.nlayout.graph.Shape generatedLine, Point alterGuide) {
                    if (roShape == null) 
                    {
                        return null;
                    }
                    // MemberwiseClone gives a shallow copy, so getIntersectionPoints runs on a
                    // separate Shape object rather than on the read-only one passed in.
                    com.tormera.modules.nlayout.graph.Shape area = (com.tormera.modules.nlayout.graph.Shape) roShape.MemberwiseClone();
                    com.tormera.modules.nlayout.graph.Shape.PointEnumeration intersectionPoints = area.getIntersectionPoints(generatedLine);
                    // findClosestPointUtil chooses among the hits; the Point it returns is
                    // borrowed from the pool.
                    return findClosestPointUtil(intersectionPoints, alterGuide);
        }

        /// <summary>
        /// Decides whether myEndGuide lies on the border of myStartArea by probing points around
        /// it; equal guides reduce to a plain containment test.
        /// </summary>
        private bool private_checkAttach() {
            LoggingCenter.appendToBuffer("~~~~[check attack]~~~~~", myLog);

            LoggingCenter.appendToBuffer("myEdge = ", myEdge, myLog);
            LoggingCenter.appendToBuffer("myStartGuide = ", myStartGuide, myLog);
            LoggingCenter.appendToBuffer("myEndGuide = ", myEndGuide, myLog);

            if (myStartGuide.Equals(myEndGuide)) {
                return pointBelongsToArea(myStartArea, myStartGuide);
            } else {
                //check more strict condition
                double dist = GraphicalUtil.distance(myStartGuide, myEndGuide);
                // epsilonS keeps the probes about one unit from myEndGuide on long lines and at
                // most 0.05 of the length on short ones: guides 100 apart give min(0.05, 0.01) =
                // 0.01, so the probes sit at fractions 1.01 and 0.99 of the way from myStartGuide,
                // one unit past and one unit short of myEndGuide.
                double epsilonS = Math.Min(.05, 1.0 / dist);
                LoggingCenter.appendToBuffer("epsilonS = " + epsilonS, myLog);

                Point firstCheckPoint = GraphicalUtil.inPoint(myStartGuide, myEndGuide, 1 + epsilonS, getPointFromOM());
                LoggingCenter.appendToBuffer("firstCheckPoint = ", firstCheckPoint, myLog);

                Point secondCheckPoint = GraphicalUtil.inPoint(myStartGuide, myEndGuide, 1 - epsilonS, getPointFromOM());
                LoggingCenter.appendToBuffer("secondCheckPoint = ", secondCheckPoint, myLog);

                bool firsIsContained = pointBelongsToArea(myStartArea, firstCheckPoint);
                LoggingCenter.appendToBuffer("firts is contained = " + firsIsContained, myLog);

                bool secondIsContained = pointBelongsToArea(myStartArea, secondCheckPoint);
                LoggingCenter.appendToBuffer("second is contained = " + secondIsContained, myLog);

                // Exactly one probe inside means the guide line crosses the border at myEndGuide,
                // which counts as success.
                if (( firsIsContained ^ secondIsContained )) {
                    return true;
                }

                // Otherwise the two probes are pushed one unit further apart in x and two more
                // probes are built around myEndGuide.
                firstCheckPoint.x = firstCheckPoint.x + 1;
                secondCheckPoint.x = secondCheckPoint.x - 1;

                firsIsContained = pointBelongsToArea(myStartArea, firstCheckPoint);
                secondIsContained = pointBelongsToArea(myStartArea, secondCheckPoint);

                // The third probe swaps the x and y offsets of the first probe from myEndGuide and
                // adds one to y; the fourth is its reflection through myEndGuide. With myEndGuide
                // (0, 0) and first probe (2, 1) they are (1, 3) and (-1, -3).
                Point thirdCheckPoint =
                    getPointFromOM(myEndGuide.x + ( firstCheckPoint.y - myEndGuide.y ), myEndGuide.y + ( firstCheckPoint.x - myEndGuide.x ) + 1);
                LoggingCenter.appendToBuffer("thirdCheckPoint = ", thirdCheckPoint, myLog);
                Point forthCheckPoint =
                    getPointFromOM(myEndGuide.x - ( firstCheckPoint.y - myEndGuide.y ), myEndGuide.y - ( firstCheckPoint.x - myEndGuide.x ) - 1);
                LoggingCenter.appendToBuffer("forthCheckPoint = ", forthCheckPoint, myLog);

                bool thirdIsContained = pointBelongsToArea(myStartArea, thirdCheckPoint);
                LoggingCenter.appendToBuffer("third is contained = " + thirdIsContained, myLog);

                bool forthIsContained = pointBelongsToArea(myStartArea, forthCheckPoint);
                LoggingCenter.appendToBuffer("fourth is contained = " + forthIsContained, myLog);

                // Success now needs at least one probe inside and at least one outside, so that
                // the probes straddle the border.
                bool distantPoints = firsIsContained || secondIsContained || thirdIsContained || forthIsContained;
                bool nearPoints = !(firsIsContained && secondIsContained && thirdIsContained && forthIsContained);

                return distantPoints && nearPoints;
            }
        }

        /// <summary>
        /// checks if given point belongs to a shape
        /// </summary>
        /// <param name="area">given shape</param>
        /// <param name="point">given point</param>
        [JavaFlags(4)]
        virtual public bool pointBelongsToArea(com.tormera.modules.nlayout.graph.Shape area, Point point) {
                    if (area == null || point == null) {
                        return false;
                    }
                    // A 2 by 2 box around the point is tested, so a point on the border, or within
                    // about one unit of it, counts as belonging.
                    return area.intersects(point.x - 1, point.y - 1, 2, 2);
        }

        private Point private_getIntersection(bool startIsGuide) {
                    // in = true builds the strip slightly inside the guide segment, keeping its
                    // own end points out of the cut.
                    Shape line = generateLineUtil(myStartGuide, myEndGuide, true);
                    Shape area = (Shape) myStartArea.MemberwiseClone();
                    Shape.PointEnumeration intersectionPoints = area.getIntersectionPoints(line);
                    Point response = findClosestPointUtil(intersectionPoints, startIsGuide ? myStartGuide : myEndGuide);

                    // Hits within 4 units of either guide in both x and y (isNear) are rejected,
                    // so only crossings away from the segment ends remain.
                    if (response != null) {
                        if (isNear(myStartGuide, response)) {
                            response = null;
                        } else if (isNear(myEndGuide, response)) {
                            response = null;
                        }
                    }
                    // A new Point is returned instead of the pooled one because getIntersection's
                    // finally block runs clear(), which recycles every borrowed object.
                    return response != null ? new Point(response) : null;
        }

        /// <summary>
        /// Picks one point from the intersection points relative to guide. The consecutive pair
        /// furthest apart forms a chord, a line through guide orthogonal to it splits the plane,
        /// and only points on one side of that line are kept; the two kept points nearest guide are
        /// averaged, or the single nearest is returned, and null comes back when none is kept.
        /// </summary>
        public virtual Point findClosestPointUtil(Shape.PointEnumeration intersectionPoints, Point guide) {
        // The ArrayList and the points copied into it are given back to the pool before returning,
        // so only the returned point outlives this method.
        List points = (List)myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)));
        while (intersectionPoints.hasMoreElements()) 
              {
                  points.add(intersectionPoints.nextPoint());
              }
        PlaneLine orthToIntersectionChord = (PlaneLine)myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));

        #region find most distant points

        // Only neighbours in enumeration order are compared: points (0, 0), (3, 4), (3, 10) give
        // distances 5 and 6, so p1 = (3, 4) and p2 = (3, 10).
        int maxDist = int.MinValue;
        Point p1 = null;
        Point p2 = null;
        for (int i = 0; i < points.size() - 1; i++) 
              {
                  Point curr = (Point)points.get(i);

                  Point nextCurr = (Point)points.get(i + 1);

                  int currDist = Utilities.doubleToInt(GraphicalUtil.distance(curr, nextCurr));

                  if (currDist > maxDist) {
                      maxDist = currDist;
                      p1 = curr;
                      p2 = nextCurr;
                  }
              }

        #endregion


        // The orthogonal line is built in the borrowed orthToIntersectionChord; when it comes back
        // null the side filter below is skipped and every point is considered.
        PlaneLine orthToCenter = PlaneLine.getOrthogonalLineTo(p1, p2, guide, orthToIntersectionChord);
        // int.MinValue marks that no point has been stored yet; despite its name, furthest tracks
        // the second nearest accepted point.
        Point closest = getPointFromOM(int.MinValue, int.MinValue);
        Point furthest = getPointFromOM(int.MinValue, int.MinValue);
        double closestGuideDist = int.MaxValue;
        double furthestGuideDist = int.MaxValue;
        sbyte cachedSign = 0;
        for (int i = 0; i < points.size(); i++) 
              {
                  Point point = (Point)points.get(i);

                  sbyte currentSign;
                  if (orthToCenter != null) 
                  {
                      currentSign = GraphicalUtil.sign(orthToCenter.getValue(point));
                      // The first point with a nonzero side value fixes the side; later points on
                      // the other side are skipped, and points exactly on the line (sign 0) are
                      // always kept.
                      if (cachedSign == 0) 
                      {
                          cachedSign = currentSign;
                      } 
                      else if (( currentSign != 0 && cachedSign != currentSign )) 
                      {
                          continue;
                      }
                  }


                  double currGuideDist = GraphicalUtil.distance(guide, point);
                  // A new nearest point pushes the previous nearest into second place, so furthest
                  // stays at int.MinValue until a second point is accepted.
                  if (currGuideDist < closestGuideDist) 
                  {
                      furthestGuideDist = closestGuideDist;
                      closestGuideDist = currGuideDist;
                      furthest.move(closest.x, closest.y);
                      closest.move(point.x, point.y);
                  } 
                  else if (currGuideDist < furthestGuideDist) 
                  {
                      furthestGuideDist = currGuideDist;
                      furthest.move(point.x, point.y);
                  }
              }

        myObjectManager.addAllObjects(points.iterator());
        myObjectManager.addObject(points);
        points = null;

        myObjectManager.addObject(orthToIntersectionChord);
        orthToIntersectionChord = null;

        orthToCenter = null;

        // With two accepted points the result is their integer midpoint: nearest (10, 0) and
        // second (12, 0) give (11, 0).
        if (furthest.x != int.MinValue) 
              {
                  closest.x = ( closest.x + furthest.x ) / 2;
                  closest.y = ( closest.y + furthest.y ) / 2;

              }

        if (closest.x == int.MinValue) 
              {
                  return null;
              }
        return getPointFromOM(closest.x, closest.y);

        }


        /// <summary>
        /// Builds a thin quadrilateral around the segment from start to end, which serves as a line
        /// that Shape.getIntersectionPoints can cut. The strip is one unit wide on each side; in =
        /// false stretches it past both ends, in = true pulls it inside them.
        /// </summary>
        [JavaFlags(4)]
        virtual public Shape generateLineUtil(Point start, Point end, bool @in) {
        Polygon region = (Polygon)myObjectManager.getObject(java.lang.Class.FromType(typeof(Polygon)), myBorrowedObjects);
        int str = 2;
        double dist = GraphicalUtil.distance(start, end);

        // epsilonS is the fraction added or removed at each end, about 2 units of length but at
        // most a tenth of it. For (0, 0) to (100, 0): dist 100, epsilonS = min(0.1, 0.02) = 0.02,
        // so with in = false the ends become (-2, 0) and (102, 0).
        double epsilonS = Math.Min(.1, str/ dist);
        // Points at most half a unit apart give a 2 by 2 square around start instead.
        if (dist <= 0.5 ){
            region.addPoint(start.x - 1, start.y - 1);
            region.addPoint(start.x - 1, start.y + 1);
            region.addPoint(start.x + 1, start.y + 1);
            region.addPoint(start.x + 1, start.y - 1);
        }else{

            Point in_in = GraphicalUtil.inPoint(start, end, !@in ? -epsilonS : epsilonS, getPointFromOM());

            Point out_out = GraphicalUtil.inPoint(start, end, !@in ? 1 + epsilonS : 1 - epsilonS, getPointFromOM());
           // When the ends differ by at least 2 in y the strip is widened in x, otherwise in y, so
           // a near-horizontal line still has height: the example above yields corners (-2, -1),
           // (-2, 1), (102, 1), (102, -1).
           if (Math.Abs( in_in.y - out_out.y) >= str) {
                region.addPoint(in_in.x - 1, in_in.y);
                region.addPoint(in_in.x + 1, in_in.y);
                region.addPoint(out_out.x + 1, out_out.y);
                region.addPoint(out_out.x - 1, out_out.y);
            } else
            {
                region.addPoint(in_in.x, in_in.y - 1);
                region.addPoint(in_in.x, in_in.y + 1);
                region.addPoint(out_out.x, out_out.y + 1);
                region.addPoint(out_out.x, out_out.y - 1);
            }

        }
        return LayoutAccess.getLayoutFactoryManager().getGraphElementFactory().createShape(region);
        }
        /// <summary>
        /// True when both coordinate differences are at most 4: (10, 10) and (14, 6) are near, (10,
        /// 10) and (15, 10) are not.
        /// </summary>
        private bool isNear(Point start, Point end) {
            int xDiff = Math.Abs(start.x - end.x);
            int yDiff = Math.Abs(start.y - end.y);
            int delta = 4;
            if (xDiff <= delta  && yDiff <= delta)
                return true; else
                 return false;
           }


        /// <summary>
        /// This method checks edge for being straight, if OK - then attaches it.
        /// </summary>
        [JavaFlags(4)]
        virtual public void attach() {
                    LoggingCenter.appendToBuffer("~~~~[attach]~~~~~", myLog);
                    // Brothers are other single-segment edges joining the same two elements;
                    // whether there are any selects between the two strategies below.
                    List brotherIncidences = findBrothers();

                    bool success = false;
                    // No brothers: plain intersections are kept if they already share an x or a y,
                    // otherwise tryStraight attempts an axis-parallel line.
                    if (brotherIncidences.size() == 0) {
                        LoggingCenter.appendToBuffer("the first among brothers.", myLog);
                        initAttachPoints();

                        success = satisfiesStraight(myStartAttach, myEndAttach);
                        if (!success) {
                            success = tryStraight();
                        }
                    } else {
                        LoggingCenter.appendToBuffer("not the first among brothers.", myLog);
                        PlaneLine leftSider = null;
                        PlaneLine rightSider = null;
                        PlaneLine guideLine = (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)), myBorrowedObjects);
                        // Over all brothers, leftSider moves to any brother whose leftBottomAttach
                        // lies on its negative side and rightSider to any on its positive side,
                        // each test made against the line kept so far.
                        for (int i = 0; i < brotherIncidences.size(); i++) {
                            BrotherIncidence curr = (BrotherIncidence) brotherIncidences.get(i);
                            guideLine.setGeneratrixPoints(curr.leftBottomAttach, curr.rightTopAttach);
                            if (leftSider == null) {
                                leftSider =
                                    (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)), myBorrowedObjects);
                                leftSider.setGeneratrixPoints(curr.leftBottomAttach, curr.rightTopAttach);

                            } else if (leftSider.getValue(curr.leftBottomAttach) < 0) {
                                leftSider.setGeneratrixPoints(curr.leftBottomAttach, curr.rightTopAttach);
                            }

                            if (rightSider == null) {
                                rightSider =
                                    (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)), myBorrowedObjects);
                                rightSider.setGeneratrixPoints(curr.leftBottomAttach, curr.rightTopAttach);

                            } else if (rightSider.getValue(curr.leftBottomAttach) > 0) {
                                rightSider.setGeneratrixPoints(curr.leftBottomAttach, curr.rightTopAttach);
                            }
                        }
                        int SIDE_WINDOW = 6;
                        LoggingCenter.appendToBuffer("left brother = ", leftSider, myLog);
                        LoggingCenter.appendToBuffer("right brother = ", rightSider, myLog);

                        // The edge is first tried as a line offset by -6 from leftSider, then by
                        // +6 from rightSider, so it is placed beside the bundle of brothers.
                        success = trySider(leftSider, -SIDE_WINDOW);
                        LoggingCenter.appendToBuffer("left sider succeed = " + success, myLog);
                        if (!success) {
                            success = trySider(rightSider, SIDE_WINDOW);
                            LoggingCenter.appendToBuffer("right sider succeed = " + success, myLog);
                        }
                    }

                    // Any failed strategy, or a null attach point, falls back to the plain
                    // intersections of initAttachPoints.
                    if (myStartAttach == null || myEndAttach == null || !success) {
                        initAttachPoints();
                    }

                    LoggingCenter.appendToBuffer("startAttach [before ..] = ", myStartAttach, myLog);
                    LoggingCenter.appendToBuffer("endAttach [before ..] = ", myEndAttach, myLog);

                    LoggingCenter.appendToBuffer("....intersetion avoiding...", myLog);
                    // Both ends are then moved off crossings with other edges' end segments; the
                    // start goes first, and the end pass already sees the moved start point.
                    avoidIncidencesIntersection(true);
                    avoidIncidencesIntersection(false);

                    LoggingCenter.appendToBuffer("startAttach [after ..] = ", myStartAttach, myLog);
                    LoggingCenter.appendToBuffer("endAttach [after ..] = ", myEndAttach, myLog);
        }



        /// <summary>
        /// We should play with covering bottom borrowed attach relatively
        /// to edges as incidents.
        /// </summary>
        /// <param name="start">Pseudo bottom attach.</param>
        private void avoidIncidencesIntersection(bool start) {
                    // Nothing to do when no other edge ends at this element.
                    List incidentsToIntersected = start ? myStartIncidences : myEndIncidences;
                    if (incidentsToIntersected.size() == 0) {
                        return;
                    }
                    // avoider is the attach Point object itself, so setting its x and y below
                    // moves myStartAttach or myEndAttach in place.
                    Point avoider = start ? myStartAttach : myEndAttach;

                    Point intersectionKiller = null; // the incidence, intersecting with core segment at the far point from avoider
                    // Starting at int.MinValue lets the first accepted incidence always become
                    // intersectionKiller.
                    double currMaxIntDist = int.MinValue;

                    PlaneSegment sweeper =
                        (PlaneSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)), myBorrowedObjects);

                    PlaneLine bottomToTop =
                        (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)), myBorrowedObjects);

                    Point start_ = getPointFromOM(myStartAttach.x, myStartAttach.y);
                    Point end_ = getPointFromOM(myEndAttach.x, myEndAttach.y);
                    // sweeper is the bounded core segment and bottomToTop its unbounded line, both
                    // built on copies of the two attach points.
                    sweeper.setBoundPoints(start_, end_);
                    bottomToTop.setGeneratrixPoints(start_, end_);

                    PlaneSegment curr =
                        (PlaneSegment) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneSegment)), myBorrowedObjects);
                    
                    LoggingCenter.appendToBuffer("------------avoid intersection----------", myLog);
                    LoggingCenter.appendToBuffer("core = ", sweeper, myLog);
                    bool equalToCore = false;
                    for (int i = 0; i < incidentsToIntersected.size(); i++) 
                      {
                          Incidence currII = (Incidence) incidentsToIntersected.get(i);
                          LoggingCenter.appendToBuffer("cur incidence = ", currII, myLog);

                          // The incidence's end segment is compared as a plane segment from its
                          // out point to its in point.
                          curr.setBoundPoints(currII.targetSegment.getOutPoint(), currII.targetSegment.getInPoint());

                          // A segment lying along the core line and overlapping it is not treated
                          // as a crossing; it is only remembered so that the edge can be shifted
                          // sideways afterwards.
                          if (isEqual(sweeper, curr, bottomToTop)) 
                              {
                                  equalToCore = true;
                                  LoggingCenter.appendToBuffer("is equal to core segment", myLog);
                                  continue;
                              }

                          // Segments that do not meet the core segment give null and are skipped.
                          Point intersection = PlaneSegment.getIntersection(sweeper, curr);
                          if (intersection == null) 
                          {
                              continue;
                          }

                          // bottom incidences with neighboring attach aren't taken into attention
                          double distToAvoider = GraphicalUtil.distance(currII.attach, avoider);
                          if (intersection.Equals(myStartAttach) || intersection.Equals(myEndAttach)) 
                          {
                              continue;
                          }
                          // Among the crossing incidences, the one whose attach point is furthest
                          // from avoider is kept.
                          if (distToAvoider > currMaxIntDist) 
                          {
                              intersectionKiller = currII.attach;
                              currMaxIntDist = distToAvoider;
                          }
                      }

                    if (intersectionKiller == null && !equalToCore) 
                      {
                          return;
                      }

                    // A crossing moves avoider onto that incidence's attach point; with only
                    // overlaps, the core line is shifted by 6 one way or, failing that, by 6 the
                    // other way.
                    if (intersectionKiller != null) {
                        avoider.x = intersectionKiller.x;
                        avoider.y = intersectionKiller.y;
                    } else // equal to core == true
                    {
                        if (!trySider(bottomToTop, 6)) 
                        {
                            trySider(bottomToTop, -6);
                        }
                    }
        }


        /// <summary>
        /// Tells whether curr lies along line and overlaps sweeper: both of curr's end points must
        /// be within 2 of line, and then either one of them lies on sweeper within 2, or curr
        /// straddles sweeper's midpoint.
        /// </summary>
        private bool isEqual(PlaneSegment sweeper, PlaneSegment curr, PlaneLine line) {
                    int PROXIMITY = 2;
                    // line is [sweeper.start, sweeper.end] extended
                    // on the left hand end of it always stands sweeper
                    // lets check this statement

                    if (!line.pointBelongToLine(curr.getStartPoint(), PROXIMITY) || !line.pointBelongToLine(curr.getEndPoint(), PROXIMITY)) 
                    {
                        return false;
                    }

                    if (PlaneSegment.pointBelongsToSegment(sweeper.getStartPoint(), sweeper.getEndPoint(), curr.getStartPoint(), PROXIMITY) || PlaneSegment.pointBelongsToSegment(sweeper.getStartPoint(), sweeper.getEndPoint(), curr.getEndPoint(), PROXIMITY)) 
                    {
                        return true;
                    }

                    Point gist = (Point) myObjectManager.getObject(java.lang.Class.FromType(typeof(Point)));

                    // The midpoint test catches a curr that spans sweeper entirely: a cutting line
                    // orthogonal to line through the midpoint separates curr's ends when their
                    // signs differ, and a sign of zero against a nonzero one also counts as
                    // different.
                    GraphicalUtil.centerTo(sweeper.getStartPoint(), sweeper.getEndPoint(), gist);

                    PlaneLine cuttingLine = (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)));
                    PlaneLine.getOrthogonalLineTo(line.getFirstGeneratrixPoint(), line.getSecondGeneratrixPoint(), gist, cuttingLine);

                    double v1 = cuttingLine.getValue(curr.getStartPoint());
                    double v2 = cuttingLine.getValue(curr.getEndPoint());
                    bool ret = GraphicalUtil.sign(v1) != GraphicalUtil.sign(v2);

                    // Both helpers were taken without the borrowed list, so they are handed back
                    // directly here.
                    myObjectManager.addObject(gist);
                    myObjectManager.addObject(cuttingLine);
                    return ret;
        }

        /// <summary>
        /// Tries to put both attach points on a line parallel to guideLine at the given offset,
        /// built by buildSider; the attach fields change only if both ends find an intersection.
        /// </summary>
        private bool trySider(PlaneLine guideLine, int distance) {
                    LoggingCenter.appendToBuffer("~~~~~~~~[try sider]~~~~~", myLog);
                    LoggingCenter.appendToBuffer("[in]guideLine = ", guideLine, myLog);
                    LoggingCenter.appendToBuffer("[in]distance = "+distance, myLog);
                   PlaneLine sider = buildSider(guideLine, distance);
                   LoggingCenter.appendToBuffer("sider = ", sider, myLog);

                   if (sider == null) {
                       return false;
                   }

                   double lineLength = GraphicalUtil.distance(sider.getFirstGeneratrixPoint(), sider.getSecondGeneratrixPoint());
                   if (lineLength < 0.1) {
                       return false;
                   }

                   // areaInterval is the larger approximation diagonal, and the sider is stretched
                   // by it past both generatrix points: points 50 apart with diagonal 100 give
                   // fractions -2 and 3, i.e. 100 units beyond each end.
                   double areaInterval = Math.Max(smallEnough(true), smallEnough(false));

                   Point startLineGuide =
                       GraphicalUtil.inPoint(sider.getFirstGeneratrixPoint(), sider.getSecondGeneratrixPoint(), -areaInterval / lineLength, getPointFromOM());
                   LoggingCenter.appendToBuffer("startLineGuide = ", startLineGuide, myLog);

                   Point endLineGuide =
                        GraphicalUtil.inPoint(sider.getFirstGeneratrixPoint(), sider.getSecondGeneratrixPoint(), 1 + areaInterval / lineLength, getPointFromOM());
                        LoggingCenter.appendToBuffer("endLineGuide = ", endLineGuide, myLog);

                        Shape guide = generateLineUtil(startLineGuide, endLineGuide, false);

                        // When the two rectangles overlap, both ends take the hit nearest
                        // endLineGuide instead of the opposite guide.
                        bool innerEdge = myStartApproximation.intersects(myEndApproximation);
                        LoggingCenter.appendToBuffer("edge is inner = " + innerEdge, myLog);

                        // A dummy end keeps its guide as attach point.
                        Point newStartAttach =
                            (!isDummy(myStartApproximation)) ? getIntersection(myStartArea, guide, !innerEdge ? myEndGuide : endLineGuide) : myStartGuide;
                        LoggingCenter.appendToBuffer("newStartAttach = ", newStartAttach, myLog);
                        if(newStartAttach == null)
                        {
                            return false;
                        }

                        Point newEndAttach =
                            (!isDummy(myEndApproximation)) ? getIntersection(myEndArea, guide, !innerEdge ? myStartGuide : endLineGuide) : myEndGuide;
                        LoggingCenter.appendToBuffer("newEndAttach = ", newEndAttach, myLog);
                        if(newEndAttach == null)
                        {
                            return false;
                        }

                        myStartAttach = newStartAttach;
                        myEndAttach = newEndAttach;
                        return true;

           }
        /// <summary>
        /// Diagonal length of the start or end approximation: a 30 by 40 rectangle gives 50, a
        /// dummy one gives 0.
        /// </summary>
        private double smallEnough(bool start) {
                    Rectangle approximation = start ? myStartApproximation : myEndApproximation;
                    return GraphicalUtil.distance(approximation.x, approximation.y, approximation.x + approximation.width, approximation.y + approximation.height);
        }

        /// <param name="guideLine">line from which we create.</param>
        private PlaneLine buildSider(PlaneLine guideLine, int distance) {
                    // The parallel line passes through a point derived from the first generatrix
                    // point; delta adds 2 more units in the direction of distance, so in the two
                    // near-axis cases distance 6 shifts by 8 and -6 by -8.
                    Point start = guideLine.getFirstGeneratrixPoint();
                    double zero = 0.05;
                    int delta = 2 * GraphicalUtil.sign(distance);
                    Point innerPoint = null;

                    double cosFI = guideLine.cosPHY();
                    double sinFI = guideLine.sinPHY();
                    // With |cosPHY| or |sinPHY| below 0.05, start is shifted along y or x;
                    // otherwise start's x is kept and y is computed from distance and the guide
                    // line's x coefficient, free term and y coefficient.
                    if (Math.Abs(cosFI) < zero) {
                        innerPoint = getPointFromOM(start.x, start.y + distance + delta);
                    } else if (Math.Abs(sinFI) < zero) {
                        innerPoint = getPointFromOM(start.x + distance + delta, start.y);

                    } else {
                        innerPoint = getPointFromOM(start.x, Utilities.doubleToInt(((double) distance * guideLine.getXCoeff() - guideLine.getXCoeff() * start.x - guideLine.getFreeTerm()) / guideLine.getYCoeff()));

                    }

                    // getParallelLineTo writes into a borrowed PlaneLine, which is what gets
                    // returned.
                    PlaneLine ret =
                        guideLine.getParallelLineTo(innerPoint,
                                                    (PlaneLine) myObjectManager.getObject(java.lang.Class.FromType(typeof(PlaneLine)),
                                                                                          myBorrowedObjects));
                    return ret;
        }

        /// <remarks>
        /// only edges, which are connected directly to the corresponding
        /// areas are set in list, and are ordered. Data for such edges
        /// is concentrated in helper objects <see cref="CompoundLinearEdgeAttacher.Incidence">incidences</see>. As 
        /// we are going to process some edges as brothers, a special 
        /// <see cref="CompoundLinearEdgeAttacher.BrotherIncidence">brother-incidences</see> are used.
        /// </remarks>
        private List findBrothers() {
                    // Brothers are the incident edges of the start element, this edge excluded,
                    // whose other end has the id of this edge's end element.
                    com.tormera.modules.nlayout.graph.Graph graph = myEdge.getParentGraph();

                    com.tormera.modules.nlayout.identification.GraphElementId myStartId = myEdge.getStart().getId();
                    List incidentEdges = graph.getIncidentEdges(myStartId);
                    if (CollectionUtil.listIsEmpty(incidentEdges)) {
                        return CollectionUtil.EMPTY_LIST;
                    }

                    com.tormera.modules.nlayout.geometry.ListUtil.remove(incidentEdges, myEdge);

                    com.tormera.modules.nlayout.identification.GraphElementId myEndId = myEdge.getEnd().getId();
                    List edgesToProcess = null;

                    for (int i = 0; i < incidentEdges.size(); i++) 
                      {
                          com.tormera.modules.nlayout.graph.Edge edge =
                              (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(i);
                          if (!( edge.getAnotherEndPoint(myStartId).getId().Equals(myEndId) ))
                            {
                                continue;
                            }
                          // BrotherIncidences are taken without the borrowed list: one that fails
                          // init, such as a brother with more than one core segment, goes straight
                          // back with addObject, and one that succeeds is added to
                          // myBorrowedObjects so that clear() returns it.
                          BrotherIncidence incidenceToSave = (BrotherIncidence) myObjectManager.getObject(java.lang.Class.FromType(typeof(BrotherIncidence)));
                          if (!incidenceToSave.init(edge)) 
                          {
                              myObjectManager.addObject(incidenceToSave);
                              continue;
                          } 
                          
                          myBorrowedObjects.add(incidenceToSave);

                          if (edgesToProcess == null) 
                          {
                              edgesToProcess = (List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)),
                                                                                    myBorrowedObjects);
                          }
                          edgesToProcess.add(incidenceToSave);
                      }
                    return edgesToProcess != null ? edgesToProcess : CollectionUtil.EMPTY_LIST;

        }

        /// <summary>
        /// Checks if two attach points belong to the same stright line so that we can connect
        /// by a single segment - it's cheaper then to allocate a segment in intermediate point.
        /// </summary>
        /// <returns>true in the case of success, false otherwise.</returns>
        private bool satisfiesStraight(Point start, Point end) {
                    if (start == null || end == null) {
                        return false;
                    }
                    // Sharing x or y makes the single segment vertical or horizontal: (5, 0) and
                    // (5, 80) pass, (5, 0) and (6, 80) do not.
                    return start.x == end.x || start.y == end.y;
        }

        /// <summary>
        /// Tries to make edge straight without right-bottom attach restrictions,
        /// considering both approximations. Returns the result in the success.
        /// </summary>
        /// <returns>
        /// true in the case of success, false otherwise. In the case of
        /// false attach closest attach coordinates to initial guide.
        /// </returns>
        private bool tryStraight() {
                    LoggingCenter.appendToBuffer("~~~~[tryStraight]~~~~~", myLog);
                   // xIntersection and yIntersection are the overlaps of the two rectangles' x and
                   // y ranges. For start (0, 0, 40, 20) and end (10, 100, 40, 20) the x ranges [0,
                   // 40] and [10, 50] overlap in [10, 40], while the y ranges [0, 20] and [100,
                   // 120] do not overlap.
                   LineSegment xIntersection =
                       LineSegment.getIntersectionTo(myStartApproximation.x, myStartApproximation.x + myStartApproximation.width, myEndApproximation.x, myEndApproximation.x + myEndApproximation.width, (LineSegment)myObjectManager.getObject(java.lang.Class.FromType(typeof(LineSegment)), myBorrowedObjects));
                    LoggingCenter.appendToBuffer("xIntersection = ", xIntersection, myLog);

                   LineSegment yIntersection =
                       LineSegment.getIntersectionTo(myStartApproximation.y, myStartApproximation.y + myStartApproximation.height, myEndApproximation.y, myEndApproximation.y + myEndApproximation.height, (LineSegment)myObjectManager.getObject(java.lang.Class.FromType(typeof(LineSegment)), myBorrowedObjects));
                    LoggingCenter.appendToBuffer("yIntersection = ", yIntersection, myLog);

                  if (xIntersection == null && yIntersection == null)  {
                      return false;
                  }

                   // Cornered requires both ranges to overlap, which means the rectangles
                   // themselves overlap.
                   bool isCornered = (xIntersection != null && yIntersection != null);
        
        // Each area must also meet the box spanned by the two overlaps; a null area counts as
        // meeting it.
        if(isCornered)
             {
                isCornered = (myStartArea != null ? myStartArea.intersects(Utilities.floatToInt(xIntersection.getMin()), Utilities.floatToInt(yIntersection.getMin()), 
                                                                          Utilities.floatToInt(xIntersection.getLength()), Utilities.floatToInt(yIntersection.getLength())) : 
                                                      true) &&
                              (myEndArea != null ? myEndArea.intersects(Utilities.floatToInt(xIntersection.getMin()), Utilities.floatToInt(yIntersection.getMin()), 
                                                                        Utilities.floatToInt(xIntersection.getLength()), Utilities.floatToInt(yIntersection.getLength())) : 
                                                   true);
            }

        // The x overlap is preferred; its centre, 25 in the example, is written into both
        // pseudo-guides through BoxInfo.setPointCoordinate, with xIsOk choosing the coordinate.
        bool xIsOk = xIntersection != null;

        LineSegment gist = xIntersection != null ? xIntersection : yIntersection;
        LoggingCenter.appendToBuffer("gist = ", gist, myLog);


        int center = Utilities.floatToInt(gist.getCenter());
        // Copies are used so that myStartAttach and myEndAttach stay unchanged unless the whole
        // attempt succeeds.
        Point startGuide = getPointFromOM(myStartAttach.x, myStartAttach.y);
        Point endGuide = getPointFromOM(myEndAttach.x, myEndAttach.y);
        LoggingCenter.appendToBuffer("startGuide [ini] = ", startGuide, myLog);
        LoggingCenter.appendToBuffer("endGuide [ini] = ", endGuide, myLog);
        BoxInfo.setPointCoordinate(endGuide, center, xIsOk);
        BoxInfo.setPointCoordinate(startGuide, center, xIsOk);
           // so we have constucted pseudo-guides with different attach constraints
           LoggingCenter.appendToBuffer("startGuide = ", startGuide, myLog);
           LoggingCenter.appendToBuffer("endGuide = ", endGuide, myLog);

        bool startIsSmall = isSmall(true);
        bool endIsSmall = isSmall(false);

        LoggingCenter.appendToBuffer("start is small = " + startIsSmall, myLog);
        LoggingCenter.appendToBuffer("end is small = " + endIsSmall, myLog);

        double dist = GraphicalUtil.distance(startGuide, endGuide);
        // Pseudo-guides less than 0.1 apart give no direction, so the attempt stops.
        if (dist < 0.1) {
            return false;
        }

        double areaInterval = Math.Max(smallEnough(true), smallEnough(false));

        // An area flagged small by its constraint uses its own guide instead of the pseudo-guide.
        if (startIsSmall) {
               startGuide.move(myStartGuide.x, myStartGuide.y);
        }

        if (endIsSmall) {
               endGuide.move(myEndGuide.x, myEndGuide.y);
        }

        // The line is stretched past both pseudo-guides by the larger diagonal, as in trySider.
        Point correctedStartGuide = GraphicalUtil.inPoint(startGuide, endGuide, -areaInterval / dist, getPointFromOM());
        Point correctedEndGuide = GraphicalUtil.inPoint(startGuide, endGuide, 1 + areaInterval / dist, getPointFromOM());
        LoggingCenter.appendToBuffer("correctedStartGuide = ", correctedStartGuide, myLog);
        LoggingCenter.appendToBuffer("correctedEndGuide = ", correctedEndGuide, myLog);

        Shape line = generateLineUtil(correctedStartGuide, correctedEndGuide, false);

        Point newStartAttach = null;
        // A dummy start keeps myStartGuide itself; a real one takes the hit nearest the stretched
        // end.
        if (isDummy(myStartApproximation)) {
            newStartAttach = myStartGuide;
        } else {
                   newStartAttach = getIntersection(myStartArea, line, correctedEndGuide);
        }
        LoggingCenter.appendToBuffer("startAttach = ", newStartAttach, myLog);

        if (newStartAttach == null) {
            return false;
        }
        Point newEndAttach = null;
        if (isDummy(myEndApproximation)) {
                   newEndAttach = myEndGuide;
        } else {
                   // The end hit is taken nearest the stretched end when cornered, otherwise
                   // nearest the stretched start.
                   newEndAttach = getIntersection(myEndArea, line, isCornered ? correctedEndGuide : correctedStartGuide);
        }
        LoggingCenter.appendToBuffer("endAttach = ", newEndAttach, myLog);

        if (newEndAttach == null) {
            return false;
        }

        // Success moves the existing attach Point objects in place rather than replacing them.
        myStartAttach.move(newStartAttach.x, newStartAttach.y);
        myEndAttach.move(newEndAttach.x, newEndAttach.y);
        return true;
        }


        /// <summary>
        /// Checks out if a given approximation is ideal - it's size is
        /// equal to zero.
        /// </summary>
        /// <param name="approximation">approximation to check.</param>
        /// <returns>true if given rectangle is representative.</returns>
        [JavaFlags(4)]
        virtual public bool isDummy(Rectangle approximation) {
                    // Both sizes must be zero: a rectangle of width 0 and height 5 is not dummy.
                    return approximation.width == 0 && approximation.height == 0;
        }

        /// <summary>
        /// The criterion of area being small, but still a valid start point of
        /// an edge, is the absence of intersection with the area edge.
        /// </summary>
        /// <param name="start">true to check start area otherwise false.</param>
        /// <returns>true whwn this is possible.</returns>
        private bool isSmall(bool start) {
                    com.tormera.modules.nlayout.graph.Vertex area = (com.tormera.modules.nlayout.graph.Vertex) 
                                                                              (start ? ( myEdge.startIsVertex() ? myEdge.getStart() : null ) 
                                                                               : ( myEdge.endIsVertex() ? myEdge.getEnd() : null ));
                    // Only a vertex end can be small, and the answer is its descriptor's boolean
                    // constraint with key 8; an edge end is never small.
                    if (area != null) {
                        return area.getDescriptor().getConstraints().getBoolConstraint(8);
                    }
                    return false;
        }

        /// <summary>
        /// set in list only edges, which are connected directly to the corresponding
        /// areas, and are ordered.
        /// </summary>
        /// <param name="start">attached area  flag</param>
        private void findIncidences(com.tormera.modules.nlayout.graph.Graph graph, bool start) {
                    // Collects the other edges attached at one end element, skipping loops and
                    // edges leading to this edge's other element, which findBrothers deals with
                    // instead.
                    com.tormera.modules.nlayout.graph.GraphElement guide = start ? myEdge.getStart() : myEdge.getEnd();
                    com.tormera.modules.nlayout.identification.GraphElementId guideId = guide.getId();
                    com.tormera.modules.nlayout.identification.GraphElementId anotherGuideId =
                        ( start ? myEdge.getEnd() : myEdge.getStart() ).getId();
                    List incidentEdges = graph.getIncidentEdges(guideId);

                    // This edge is removed so it never counts as its own incidence.
                    com.tormera.modules.nlayout.geometry.ListUtil.remove(incidentEdges, myEdge);
                    if (CollectionUtil.listIsEmpty(incidentEdges)) 
                      {
                          if (start) 
                          {
                              myStartIncidences = CollectionUtil.EMPTY_LIST;
                          }
                          else 
                          {
                              myEndIncidences = CollectionUtil.EMPTY_LIST;
                          }
                          return;
                      }
                    List result = null;

                    for (int i = 0; i < incidentEdges.size(); i++) 
                      {
                          com.tormera.modules.nlayout.graph.Edge edge =
                              (com.tormera.modules.nlayout.graph.Edge) incidentEdges.get(i);
                          if (edge.isLoop()) 
                          {
                              continue;
                          }

                          if ((edge.getAnotherEndPoint(guideId).getId().Equals(anotherGuideId))) 
                          {
                              continue;
                          }

                          // Incidence objects are taken with the borrowed list, so even those that
                          // fail init are returned by clear().
                          Incidence incidenceToSave =
                              (Incidence) myObjectManager.getObject(java.lang.Class.FromType(typeof(Incidence)), myBorrowedObjects);
                          // init runs checkAttach on the state instance; only edges whose end
                          // segment passes that check are kept.
                          if (!incidenceToSave.init(edge, guide)) 
                          {
                              continue;
                          }
                          if (result == null) 
                          {
                              result = (List) myObjectManager.getObject(java.lang.Class.FromType(typeof(java.util.LinkedList)),
                                                                            myBorrowedObjects);
                          }
                          result.add(incidenceToSave);
                      }

                    result = result != null ? result : CollectionUtil.EMPTY_LIST;

                    if (start) {
                        myStartIncidences = result;
                    } else {
                        myEndIncidences = result;
                    }

        }

        /// <summary>
        /// Clear object
        /// </summary>
        [JavaFlags(4)]
        virtual public void clear() {
                    // Pooled objects go back first, then the list itself; dropping the manager
                    // reference makes a second clear() skip this block. myLog is not reset here.
                    if (myObjectManager != null) {
                        myObjectManager.addAllObjects(myBorrowedObjects.iterator());
                        myObjectManager.addObject(myBorrowedObjects);
                        myBorrowedObjects = null;
                        myObjectManager = null;
                    }
                    myEdge = null;
                    myStartGuide = null;
                    myEndGuide = null;
                    myStartArea = null;
                    myEndArea = null;
                    myStartApproximation = null;
                    myEndApproximation = null;
                    myStartIncidences = null;
                    myEndIncidences = null;
                    myStartAttach = null;
                    myEndAttach = null;
        }

        /// <summary>
        /// Lazily creates the separate instance that Incidence.init uses for checkAttach.
        /// </summary>
        private static CompoundLinearEdgeAttacher getState() {
            if (CompoundLinearEdgeAttacher.state == null) {
                CompoundLinearEdgeAttacher.state = new CompoundLinearEdgeAttacher();
            }
            return CompoundLinearEdgeAttacher.state;
        }

        /// <summary>
        /// Pooled record of another edge attached at the same element: its end segment there, and
        /// the point of that segment at the element.
        /// </summary>
        [JavaFlags(42)]
        private class Incidence  {
            public Point attach;
            public EdgeSegmentLine targetSegment;

            public Incidence() {
            }

            virtual public void clear() {
                attach = null;
            }

            virtual public bool init(com.tormera.modules.nlayout.graph.Edge edge, com.tormera.modules.nlayout.graph.GraphElement guide) {
                // start tells whether this edge begins at guide; the matching end of the edge must
                // be a vertex.
                bool start = edge.startsWith(guide.getId());
                if (( start && !edge.startIsVertex() ) || ( !start && !edge.endIsVertex() )) {
                    return false;
                }
                
                CompoundLinearEdgeAttacher state = CompoundLinearEdgeAttacher.getState();
                // The separate state instance is used because the calling instance is in the
                // middle of doInitActions, and checkAttach would clear its fields.
                bool checkPassed = state.checkAttach(edge, start);
                if (!checkPassed) {
                    return false;
                }
                targetSegment = !start ? edge.getBody().getLastCoreSegment() : edge.getBody().getFirstCoreSegment();
                if (targetSegment == null) {
                    return false;
                }

                // For a start end the out point of the first core segment is taken, otherwise the
                // in point of the last one.
                attach = !start ? targetSegment.getInPoint() : targetSegment.getOutPoint();
                return attach != null;
            }

            public override string ToString() {
                return "non-broth[at.p.=" + ( attach != null ? "(" + attach.x + ", " + attach.y : 
                                                               "nl" ) + "),seg=" + targetSegment + "]";
            }
        }

        /// <summary>
        /// Pooled record of a brother edge's single core segment, holding its two end points in a
        /// fixed order.
        /// </summary>
        [JavaFlags(42)]
        private class BrotherIncidence {
            public Point leftBottomAttach;
            public Point rightTopAttach;

            public BrotherIncidence() {
            }

            /// <remarks>
            /// Assumes, that edges being initialized is single - could be drawn as
            /// a simple straight line
            /// </remarks>
            /// <param name="edge">being initialized</param>
            /// <returns>true when it is possible. Initialization might fail, e.g.</returns>
            virtual public bool init(com.tormera.modules.nlayout.graph.Edge edge) {
                // Only brothers drawn as one core segment are accepted.
                if (edge.getBody().getCoreSegmentsAmount() != 1) 
                {
                    return false;
                }
                EdgeSegmentLine segment = edge.getBody().getFirstCoreSegment();
                leftBottomAttach = segment.getOutPoint();
                rightTopAttach = segment.getInPoint();
               if (leftBottomAttach == null || rightTopAttach == null) 
                   {
                       return false;
                   }

               // provides switch of values for consistency
               if (leftBottomAttach.y < rightTopAttach.y || ( leftBottomAttach.y == rightTopAttach.y && leftBottomAttach.x > rightTopAttach.x ))

                   {
                // After the swap leftBottomAttach has the larger y, or on equal y the smaller x:
                // out (5, 10) and in (7, 30) become leftBottom (7, 30) and rightTop (5, 10).
                Point tmp = leftBottomAttach;
                leftBottomAttach = rightTopAttach;
                rightTopAttach = tmp;
                   }
               return true;
           }

        virtual public void clear() {
                   leftBottomAttach = null;
                   rightTopAttach = null;
        }

        public override string ToString() {
                   return "brother (st = " + leftBottomAttach + ", end = " + rightTopAttach + ")";
        }
        }

        /// <summary>
        /// Segment visitor that steps along each line segment and records in a reused
        /// MutableBoolean whether every stepped point lies within the check area, using the
        /// one-unit tolerance of pointBelongsToArea. It borrows through its owner's pool, so the
        /// owner's object management must be active.
        /// </summary>
        [JavaFlags(32)]
        public class CoverageChecker : EdgeSegmentActor {
            private MutableBoolean result;
            private com.tormera.modules.nlayout.graph.Shape myCkeckArea;
            private PlaneSegmentStepper myCoverageStepper;

         /// <summary>
         /// Distance between checked points along a segment; it hides the outer class's STEP_SIZE
         /// inside this class.
         /// </summary>
         [JavaFlags(28)]
            public const int STEP_SIZE = 10;

         private CompoundLinearEdgeAttacher owner;
         
         /// <summary>
         /// Resets the result to true, so a body whose segments are never visited counts as
         /// covered; initObjects[0] must be the Shape to test.
         /// </summary>
         public override void init(object[] initObjects) {
                result.setValue(true);
                myCkeckArea = (com.tormera.modules.nlayout.graph.Shape) initObjects[0];
                // The stepper is reconfigured on every init because initObjectManagement hands the
                // owner a new pool list for each call.
                myCoverageStepper.configure(owner.myObjectManager, owner.myBorrowedObjects);

                LoggingCenter.appendToBuffer("\n\t\t[ coverage checker]~~~~", owner.myLog);
                LoggingCenter.appendToBuffer("\t\t[in] myCkeckArea = ", Test.ShapePrinter.getPrinter().print(myCkeckArea), owner.myLog);
                }

                /// <summary>
                /// Once a point outside has been found, the condition is false for every later
                /// segment.
                /// </summary>
                public override bool checkCondition(com.tormera.modules.nlayout.graph.edge.EdgeSegment segment) {
                    return segment != null && myCkeckArea != null && result.getValue();
                }

                public override void doAction(java.util.Iterator trackedSegmentsIterator, com.tormera.modules.nlayout.graph.edge.EdgeSegment curSegment) {
        EdgeSegmentLine segment = (EdgeSegmentLine) curSegment;
                LoggingCenter.appendToBuffer("\t\t\t cur segment = ", segment, owner.myLog);


        // Steps from the segment's out point to its in point every STEP_SIZE = 10 units; the first
        // point outside ends the loop.
        myCoverageStepper.reset(segment.getOutPoint(), segment.getInPoint(), STEP_SIZE);
                    while ( myCoverageStepper.hasNext() ) {
                        Point corePoint = (Point) myCoverageStepper.next();
                        LoggingCenter.appendToBuffer("\t\t\tpoint ot check = ", corePoint, owner.myLog);

                        if (!owner.pointBelongsToArea(myCkeckArea, corePoint)) {
                            LoggingCenter.appendToBuffer("\t\t\tconteins = false", owner.myLog);
                            result.setValue(false);
                            break;
                        } else {
                            LoggingCenter.appendToBuffer("\t\t\tconteins = true", owner.myLog);

                        }

                    }

                }

                /// <summary>
                /// Returns the same MutableBoolean every time; its value is overwritten by the next
                /// init.
                /// </summary>
                public override object getResult() {
                    LoggingCenter.appendToBuffer("\n", owner.myLog);
                    return result;
                }

        /// <summary>
        /// owner is used on every init and action, so a null owner is refused at once.
        /// </summary>
        public CoverageChecker(CompoundLinearEdgeAttacher owner) {
                    this.owner = owner;
                    if (owner == null) {
                        throw new System.NullReferenceException();
                    }
                    this.result = new MutableBoolean();
                    this.myCoverageStepper = new PlaneSegmentStepper();
        }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/tormera/modules/nlayout/util/ObjectManager+Guardian;")]
        public class IncidenceManagementGuardian : ObjectManager.Guardian {
            private CompoundLinearEdgeAttacher owner;
            public virtual void clear(object o) {
                Incidence incidence = (Incidence) o;
                incidence.clear();
            }

            public virtual void beforeGet(object o) {
                Incidence incidence = (Incidence) o;
                incidence.clear();
            }

            public virtual object create() {
                return new Incidence();
            }
                public IncidenceManagementGuardian(CompoundLinearEdgeAttacher owner) {
                    this.owner = owner;
                    if (owner == null) {
                        throw new System.NullReferenceException();
                    }
                }
        }

        [JavaFlags(32)]
        [JavaInterfaces("1;com/tormera/modules/nlayout/util/ObjectManager+Guardian;")]
        public class IncidenceManagementGuardian2 : ObjectManager.Guardian {
            private CompoundLinearEdgeAttacher owner;
            public virtual void clear(object o) {
                BrotherIncidence incidence = (BrotherIncidence) o;
                incidence.clear();
            }

            public virtual void beforeGet(object o) {
                BrotherIncidence incidence = (BrotherIncidence) o;
                incidence.clear();
            }

            public virtual object create() {
                return new BrotherIncidence();
            }
                public IncidenceManagementGuardian2(CompoundLinearEdgeAttacher owner) {
                    this.owner = owner;
                    if (owner == null) {
                        throw new System.NullReferenceException();
                    }
                }
        }
    }
}
