/*
 * Declares the model metadata for activity elements. For each metaclass it lists which child
 * metaclasses it may contain and which link metaclasses it may start, with the allowed destination
 * metaclasses. Rules build up through constructor chaining: each base constructor adds its entries
 * before the derived one. For example, an InputPin20 gets Note Link from ActivityNode, plus
 * SelectionBehaviorLink and TypeLink from ObjectNode20Data. Membership in a partition is a
 * containedNode link rather than containment, which is why Activity20, not the partition, lists
 * every node metaclass as a child.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	/// <summary>
	/// Metadata used in project model.
	/// </summary>
	internal class ProjectData : MetaData
	{
		public ProjectData()
			: base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			// Activity20 can sit directly under a project as well as under a design package.
			addChild("Activity20");
		}
	}

	/// <summary>
	/// Metadata for namespace in design hierarchy.
	/// </summary>
	internal class DesignPackageData : NodeMetaData
	{
		public DesignPackageData()
			: base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20")
		{
			addChild("Activity20");
			addChild("Note");
		}
	}

	/// <summary>
	/// Metadata for Activity element in design hierarchy.
	/// </summary>
	internal class Activity20Data : NodeMetaData
	{
		public Activity20Data()
			: base("Activity20", "Activity20")
		{
			// Every node metaclass of the diagram is a child of the activity, including pins,
			// which are also children of actions.
			addChild("Action20");
			addChild("ActivityPartition");
			addChild("ActivityParameterNode20");
			addChild("InitialNode20");
			addChild("ActivityFinalNode20");
			addChild("DecisionNode20");
			addChild("MergeNode20");
			addChild("ForkNode20");
			addChild("JoinNode20");
			addChild("FlowFinalNode20");
			addChild("OutputPin20");
			addChild("InputPin20");
			addChild("ValuePin20");
			addChild("CentralBufferNode20");
			addChild("DataStoreNode20");
			addChild("AnonymousObjectNode20");
			addChild("AcceptEventAction20");
			addChild("AcceptTimeEventAction20");
			addChild("SendSignalAction20");

			addChild("Constraint");
			addChild("Note");

			// KernelAssociation20 is registered both toward Types20.c and as a self link on the
			// activity.
			addOutgoing("Generalization20", Types20.f);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Types20.c);
			addSelfLink("KernelAssociation20");
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// Activity Partition
	/// </summary>
	internal class ActivityPartition20Data : NodeMetaData
	{
		public ActivityPartition20Data()
			: base("ActivityPartition", "ActivityPartition")
		{
			// A partition's only child metaclass is another partition. Nodes join a partition
			// through the containedNode link instead, whose destinations are listed next.
			addChild("ActivityPartition");
			addOutgoing("containedNode", "Action20", "InitialNode20", "ActivityFinalNode20", "FlowFinalNode20", "DecisionNode20",
			"MergeNode20", "ForkNode20", "JoinNode20", "DataStoreNode20", "CentralBufferNode20", "AnonymousObjectNode20",
			"AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20", "Constraint", "Note");
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// Metadata for UML Activity node.
	/// </summary>
	internal class ActivityNode : NodeMetaData
	{
		/// <summary>
		/// Base for all node metadata; every derived node gets a Note Link to Note from here.
		/// </summary>
		public ActivityNode(String metaclass) 
			: base(metaclass)
		{
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// Metadata for UML Activity Control Node.
	/// </summary>
	internal class ControlNode : ActivityNode
	{
		public ControlNode(String metaclass)
			: this(metaclass, false)
		{
		}

		/// <summary>
		/// With final set to true, no ControlFlow20 or ObjectFlow20 rules are added. So
		/// ActivityFinalNode20 and FlowFinalNode20 appear only as edge destinations.
		/// </summary>
		public ControlNode(String metaclass, bool final)
			: base(metaclass)
		{
			if (!final)
			{
				// InitialNode20 is in none of the destination lists in this file, so it can start
				// edges but no rule here lets an edge end on it.
				addOutgoing("ControlFlow20", "Action20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
				addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
			}
		}
	}

	/// <summary>
	/// Metadata for UML Activity Object Node. This node is used as base class for other Object Nodes.
	/// </summary>
	internal class ObjectNode20Data : ActivityNode
	{
		/// <summary>
		/// Shared object-node rules. This protected constructor adds no ObjectFlow20, so each
		/// subclass that may start object flows adds its own list; InputPin20 and ValuePin20 do
		/// not.
		/// </summary>
		protected ObjectNode20Data(String metaclass) : base(metaclass)
		{
			addOutgoing("SelectionBehaviorLink", "Activity20");
			addOutgoing("TypeLink", Types20.h);
		}

		/// <summary>
		/// The parameterless form describes AnonymousObjectNode20.
		/// </summary>
		public ObjectNode20Data()
			: this("AnonymousObjectNode20")
		{
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
		}
	}


	/// <summary>
	/// Metadata for UML Activity Executable Node. This node is used as base class for some activity nodes.
	/// </summary>
	internal class ExecutableNode : ActivityNode
	{
		/// <summary>
		/// Executable nodes start control flows to actions and control nodes; object flows come
		/// from the subclass.
		/// </summary>
		public ExecutableNode(String metaclass)
			: base(metaclass)
		{
			addOutgoing("ControlFlow20", "Action20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
		}
	}

	/// <summary>
	/// Metadata for UML Activity Parameter Node.
	/// </summary>
	internal class ActivityParameter20Data : ObjectNode20Data
	{
		public ActivityParameter20Data()
			: base("ActivityParameterNode20")
		{
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
			// An activity parameter node may also carry an ObjectFlow20 to itself.
			addSelfLink("ObjectFlow20");
		}
	}

	/// <summary>
	/// Metadata for UML Activity Action.
	/// </summary>
	internal class Action20Data : ExecutableNode
	{
		/// <summary>
		/// Shared by Action20 and the three event and signal action metaclasses. All of them
		/// therefore own pins and constraints and take a ControlFlow20 self link.
		/// </summary>
		protected Action20Data(String metaclass)
			: base(metaclass)
		{
			addChild("InputPin20");
			addChild("OutputPin20");
			addChild("ValuePin20");
			addSelfLink("ControlFlow20");
			addChild("Constraint");
			// Unlike the object-node lists, this ObjectFlow20 list omits Action20 and the event
			// and signal actions as destinations.
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "FlowFinalNode20", "ActivityFinalNode20", "MergeNode20", "DecisionNode20", "ForkNode20", "JoinNode20");
		}

		public Action20Data()
			: this("Action20")
		{
		}
	}

	// Control Nodes for Activity Diagram
	internal class ActivityFinal20Data : ControlNode
	{
		public ActivityFinal20Data()
			: base("ActivityFinalNode20", true)
		{
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// Initial nodes are non-final, so they get both flow lists from ControlNode.
	/// </summary>
	internal class ActivityInitial20Data : ControlNode
	{
		public ActivityInitial20Data()
			: base("InitialNode20")
		{}
	}

	internal class ActivityDecision20Data : ControlNode
	{
		public ActivityDecision20Data()
			: base("DecisionNode20")
		{}
	}

	internal class ActivityMerge20Data : ControlNode
	{
		public ActivityMerge20Data()
			: base("MergeNode20")
		{}
	}

	internal class ActivityFork20Data : ControlNode
	{
		public ActivityFork20Data()
			: base("ForkNode20")
		{}
	}

	internal class ActivityJoin20Data : ControlNode
	{
		public ActivityJoin20Data()
			: base("JoinNode20")
		{}
	}

	internal class ActivityFlowFinal20Data : ControlNode
	{
		/// <summary>
		/// Flow final nodes are also final, so like ActivityFinalNode20 they start no flows.
		/// </summary>
		public ActivityFlowFinal20Data()
			: base("FlowFinalNode20", true)
		{}
	}

	// Object Nodes for Activity Diagram
	internal class InputPin20Data : ObjectNode20Data
	{
		/// <summary>
		/// Input pins keep only the inherited object-node links and start no ObjectFlow20;
		/// ValuePin20 below is the same.
		/// </summary>
		public InputPin20Data()
			: base("InputPin20")
		{}
	}

	internal class OutputPin20Data : ObjectNode20Data
	{
		public OutputPin20Data()
			: base("OutputPin20")
		{
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
		}
	}

	internal class ValuePin20Data : ObjectNode20Data
	{
		public ValuePin20Data()
			: base("ValuePin20")
		{}
	}

	internal class Datastore20Data : ObjectNode20Data
	{
		public Datastore20Data()
			: base("DataStoreNode20")
		{
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
		}
	}

	internal class CentralBuffer20Data : ObjectNode20Data
	{
		public CentralBuffer20Data()
			: base("CentralBufferNode20")
		{
			addOutgoing("ObjectFlow20", "ActivityParameterNode20", "InputPin20", "CentralBufferNode20", "DataStoreNode20", "AnonymousObjectNode20", "ActivityFinalNode20", "DecisionNode20", "MergeNode20", "ForkNode20", "JoinNode20", "FlowFinalNode20", "Action20", "AcceptEventAction20", "AcceptTimeEventAction20", "SendSignalAction20");
		}
	}

	internal class AcceptEventAction20Data : Action20Data
	{
		public AcceptEventAction20Data()
			: base("AcceptEventAction20")
		{}
	}

	internal class AcceptTimeEventAction20Data : Action20Data
	{
		public AcceptTimeEventAction20Data()
			: base("AcceptTimeEventAction20")
		{}
	}

	internal class SendSignalAction20Data : Action20Data
	{
		public SendSignalAction20Data()
			: base("SendSignalAction20")
		{}
	}

	//Links for Activity Diagram class
	internal class ControlFlowLink20Data : LinkMetaData
	{
		public ControlFlowLink20Data()
			: base("ControlFlow20")
		{}
	}

	internal class ObjectFlowLink20Data : LinkMetaData
	{
		public ObjectFlowLink20Data()
			: base("ObjectFlow20")
		{
			// An object flow may itself start behavior links to an activity or an activity
			// diagram.
			addOutgoing("TransformationBehaviorLink", "Activity20", "ActivityDiagram20");
			addOutgoing("SelectionBehaviorLink", "Activity20", "ActivityDiagram20");
		}
	}

	internal class SelectionBehaviorLink20Data : LinkMetaData
	{
		/// <summary>
		/// SelectionBehaviorLink is the link that ObjectNode20Data and ObjectFlowLink20Data
		/// register toward Activity20.
		/// </summary>
		public SelectionBehaviorLink20Data()
			: base("SelectionBehaviorLink", true)
		{}
	}

	internal class TransformationBehaviorLink20Data : LinkMetaData
	{
		public TransformationBehaviorLink20Data()
			: base("TransformationBehaviorLink", true)
		{}
	}

	internal class ContainedNodeLink20Data : LinkMetaData
	{
		/// <summary>
		/// The link metaclass that ActivityPartition20Data registers from a partition to its member
		/// nodes.
		/// </summary>
		public ContainedNodeLink20Data()
			: base("containedNode", true, "containedNode")
		{}
	}
	/// <summary>
	/// Activity Diagram metaclass.
	/// </summary>
	internal class DiagramActivity20Data : DiagramMetaData
	{
		/// <summary>
		/// Registers the ActivityDiagram20 diagram metaclass with no extra rules.
		/// </summary>
		public DiagramActivity20Data()
			: base("ActivityDiagram20")
		{
		}
	}

}
