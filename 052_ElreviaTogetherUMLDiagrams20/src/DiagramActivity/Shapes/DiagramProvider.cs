/*
 * Registers the activity diagram extension. It maps each element type name to a viewmap, adds
 * satellite viewmaps for link labels and for the names of pins and some nodes, and adds tool
 * factories for moving and creating nodes. Several type names share a viewmap class: merge and
 * decision both use DecisionViewmap, and fork and join both use ForkJoinViewmap. Other viewmaps
 * come from the 1x namespaces. All registration happens in the constructor.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes
{
	using Elrevia.Together.Diagram.Basics.Diagram;
	using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
	using Elrevia.Together.Diagram.Basics.Diagram.Tools;
	using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
	using Elrevia.Together.Diagram.Basics.Diagram.Util;
	using Elrevia.Together.DrawingSurface;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
	using Elrevia.Together.UMLDiagrams1x.DiagramActivity.Shapes;
	using Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes;
	using Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools;

	public class DiagramProvider : DiagramExtensionProvider
	{
		//Constructors
		public DiagramProvider(string group)
			: base(group)
		{
			// The type-name keys used here are the same strings used by the satellite and tool
			// registrations below.
			this.addViewmap("ActivityDiagram20", new DiagramViewmap());
			this.addViewmap("Activity20", new ActivityViewmap());
			this.addViewmap("ActivityPartition", new ActivityPartitionViewmap());
			this.addViewmap("Action20", new ActionViewmap());
			this.addViewmap("ActivityParameterNode20", new ActivityParameterViewmap());
			this.addViewmap("InitialNode20", new StartViewmap());
			this.addViewmap("ActivityFinalNode20", new EndViewmap());
			this.addViewmap("FlowFinalNode20", new FlowFinalViewmap());
			this.addViewmap("MergeNode20", new DecisionViewmap());
			this.addViewmap("DecisionNode20", new DecisionViewmap());
			this.addViewmap("ForkNode20", new ForkJoinViewmap());
			this.addViewmap("JoinNode20", new ForkJoinViewmap());
			this.addViewmap("AnonymousObjectNode20", new ObjectNodeViewmap());
			this.addViewmap("OutputPin20", new PinViewmap());
			this.addViewmap("InputPin20", new PinViewmap());
			this.addViewmap("ValuePin20", new PinViewmap());
			this.addViewmap("DataStoreNode20", new DataStoreViewmap());
			this.addViewmap("CentralBufferNode20", new CentralBufferViewmap());
			this.addViewmap("AcceptEventAction20", new AcceptEventActionViewmap());
			this.addViewmap("SendSignalAction20", new SendSignalActionViewmap());
			this.addViewmap("AcceptTimeEventAction20", new AcceptTimeEventActionViewmap());
			this.addViewmap("ControlFlow20", new ControlFlowLinkViewmap());
			this.addViewmap("ObjectFlow20", new ObjectFlowLinkViewmap());

			//add label satellite propertyprovider
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "ControlFlow20", ControlFlowLinkViewmap.getSatelliteViewmapDescriptors());
			ViewmapRegistrationUtil.addSatelliteViewmaps(this, "ObjectFlow20", ObjectFlowLinkViewmap.getSatelliteViewmapDescriptors());

			// These pins and nodes show their $name property as a separate satellite.
			this.addSatelliteViewmap("$name", "OutputPin20", new PropertySatelliteViewmap("$name"));
			this.addSatelliteViewmap("$name", "InputPin20", new PropertySatelliteViewmap("$name"));
			this.addSatelliteViewmap("$name", "ValuePin20", new PropertySatelliteViewmap("$name"));

			this.addSatelliteViewmap("$name", "AcceptTimeEventAction20", new PropertySatelliteViewmap("$name"));
			this.addSatelliteViewmap("$name", "MergeNode20", new PropertySatelliteViewmap("$name"));
			this.addSatelliteViewmap("$name", "DecisionNode20", new PropertySatelliteViewmap("$name"));

			// Parameter nodes and the three pin types get PerimeterDragToolFactory for Move_Node
			// inside activity diagrams.
			this.addToolFactory("Move_Node", "ActivityParameterNode20", "ActivityDiagram20",
							new PerimeterDragToolFactory());
			this.addToolFactory("Move_Node", "OutputPin20", "ActivityDiagram20",
							new PerimeterDragToolFactory());
			this.addToolFactory("Move_Node", "InputPin20", "ActivityDiagram20",
							new PerimeterDragToolFactory());
			this.addToolFactory("Move_Node", "ValuePin20", "ActivityDiagram20",
							new PerimeterDragToolFactory());

			//override label drag tool
			this.addToolFactory("Move_Node", null, "ActivityDiagram20", new ActivityChildDragToolFactory());

			// One factory instance serves all the listed types. Types not listed here, such as
			// DecisionNode20 or the pins, get no Create_Node factory from this provider.
			ActivityChildCreateToolFactory createToolFactory = new ActivityChildCreateToolFactory();
			this.addToolFactory("Create_Node", "Action20", createToolFactory);
			this.addToolFactory("Create_Node", "InitialNode20", createToolFactory);
			this.addToolFactory("Create_Node", "MergeNode20", createToolFactory);
			this.addToolFactory("Create_Node", "ForkNode20", createToolFactory);
			this.addToolFactory("Create_Node", "JoinNode20", createToolFactory);
			this.addToolFactory("Create_Node", "CentralBufferNode20", createToolFactory);
			this.addToolFactory("Create_Node", "AnonymousObjectNode20", createToolFactory);
			this.addToolFactory("Create_Node", "AcceptEventAction20", createToolFactory);
			this.addToolFactory("Create_Node", "AcceptTimeEventAction20", createToolFactory);
		}
	}
}
