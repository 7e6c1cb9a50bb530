/*
 * Registers the UML 2.0 state chart pieces with the diagram framework when an instance is built.
 * It adds a viewmap for each element key, a "$name" label satellite for entry, exit and choice
 * nodes, the transition link's satellites, and a perimeter drag tool for entry and exit nodes.
 * Keys are plain strings and match the keys ResourceProvider uses for icons and names. The aliases
 * bind StateViewmap, TransitionLinkViewmap and InternalTransitionViewmap to the UMLDiagrams20
 * Shapes types, even though other Shapes namespaces stay imported.
 */
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes;
using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;
using StateViewmap = Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes.StateViewmap;
using TransitionLinkViewmap = Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes.TransitionLinkViewmap;
using InternalTransitionViewmap = Elrevia.Together.UMLDiagrams20.DiagramStateChart.Shapes.InternalTransitionViewmap;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart {
  /// <summary>
  /// All registration happens in the constructor; nothing is overridden.
  /// </summary>
  internal class DiagramProvider : DiagramExtensionProvider {
    public DiagramProvider(string group) : base(group){
      // StateDiagram20 is the diagram key itself, and the same string later scopes the Move_Node
      // tool factories.
      addViewmap(
        "StateDiagram20",
        new DiagramViewmap());

      addViewmap(
        "State20",
        new StateViewmap());

      addViewmap(
        "StateMachine",
        new StateMachineViewmap());

      // Each pseudostate kind gets its own rc:pseudostate:<kind> key, even where two kinds share a
      // shape class, as fork and join do.
      addViewmap(
        "rc:pseudostate:initial", 
        new InitialViewmap());

      addViewmap(
        "rc:pseudostate:deephistory",
        new DeepHistoryViewmap());

      addViewmap(
        "rc:pseudostate:shallowhistory",
        new ShallowHistoryViewmap());

      addViewmap(
        "rc:pseudostate:join",
        new JoinViewmap());

      addViewmap(
        "rc:pseudostate:fork",
        new ForkViewmap());

      addViewmap(
        "rc:pseudostate:entryPoint",
        new EntryViewmap());

      addViewmap(
        "rc:pseudostate:exitPoint",
        new ExitViewmap());

      addViewmap(
        "rc:pseudostate:terminate",
        new TerminateViewmap());

      addViewmap(
        "rc:pseudostate:junction",
        new JunctionViewmap());

      addViewmap(
        "rc:pseudostate:choice",
        new DecisionViewmap());

      // Connection point references to entry and exit points reuse the EntryViewmap and
      // ExitViewmap types, each with a new instance.
      addViewmap(
        "rc:cpreference:entryPoint",
        new EntryViewmap());

      addViewmap(
        "rc:cpreference:exitPoint",
        new ExitViewmap());

      addViewmap(
        "Region20", 
        new RegionViewmap());

      addViewmap(
        "FinalState20", 
        new FinalViewmap());

      addViewmap(
        "TransitionLink20", 
        new TransitionLinkViewmap());

      addViewmap(
        "InternalTransition20",
        new InternalTransitionViewmap());

      // Each satellite pairs the "$name" key with a host element key and a
      // PropertySatelliteViewmap reading that same "$name" property.
      addSatelliteViewmap(
        "$name",
        "rc:pseudostate:entryPoint",
        new PropertySatelliteViewmap(
          "$name"));

      addSatelliteViewmap(
        "$name",
        "rc:pseudostate:exitPoint",
        new PropertySatelliteViewmap(
          "$name"));

      addSatelliteViewmap(
        "$name",
        "rc:cpreference:entryPoint",
        new PropertySatelliteViewmap(
          "$name"));

      addSatelliteViewmap(
        "$name",
        "rc:cpreference:exitPoint",
        new PropertySatelliteViewmap(
          "$name"));

      // Choice is the only pseudostate besides entry and exit points that gets a name satellite;
      // the call after it adds the satellites TransitionLinkViewmap describes for
      // TransitionLink20.
      addSatelliteViewmap(
        "$name",
        "rc:pseudostate:choice",
        new PropertySatelliteViewmap(
          "$name"));

      // Add satellites that are annotating link
      ViewmapRegistrationUtil.addSatelliteViewmaps(
      this,
        "TransitionLink20",
        TransitionLinkViewmap.getSatelliteViewmapDescriptors());

      //Add tool factories
      addToolFactory(
        "Move_Node",
        "rc:pseudostate:entryPoint",
        "StateDiagram20",
        new PerimeterDragToolFactory());

      // The same PerimeterDragToolFactory is registered for Move_Node on all four entry and exit
      // keys, each limited to StateDiagram20 diagrams.
      addToolFactory(
        "Move_Node",
        "rc:pseudostate:exitPoint",
        "StateDiagram20",
        new PerimeterDragToolFactory());

      addToolFactory(
        "Move_Node",
        "rc:cpreference:entryPoint",
        "StateDiagram20",
        new PerimeterDragToolFactory());

      addToolFactory(
        "Move_Node",
        "rc:cpreference:exitPoint",
        "StateDiagram20",
        new PerimeterDragToolFactory());
    }
  }
  
}
