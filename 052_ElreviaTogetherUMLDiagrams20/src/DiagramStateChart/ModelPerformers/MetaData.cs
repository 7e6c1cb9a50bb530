using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers
{
	/// <summary>
	/// The state chart 2.0 node and link data that MDModelProvider registers (in no file before;
	/// written from its callers: the metaclasses and registration classes the module's diagram,
	/// model and resource providers name, as the other 2.0 modules' metadata are written).
	/// </summary>
	internal class StateChart20Kinds
	{
		/// <summary>What a transition may enter: every vertex but an initial pseudostate.</summary>
		internal static readonly string[] TRANSITION_TARGETS = new string[] {
			"State20", "FinalState20", "rc:pseudostate:deephistory", "rc:pseudostate:shallowhistory",
			"rc:pseudostate:join", "rc:pseudostate:fork", "rc:pseudostate:junction", "rc:pseudostate:choice",
			"rc:pseudostate:entryPoint", "rc:pseudostate:exitPoint", "rc:pseudostate:terminate",
			"rc:cpreference:entryPoint", "rc:cpreference:exitPoint" };

		/// <summary>The vertices a region holds.</summary>
		internal static readonly string[] REGION_VERTICES = new string[] {
			"State20", "FinalState20", "rc:pseudostate:initial", "rc:pseudostate:deephistory",
			"rc:pseudostate:shallowhistory", "rc:pseudostate:join", "rc:pseudostate:fork",
			"rc:pseudostate:junction", "rc:pseudostate:choice", "rc:pseudostate:terminate" };
	}

	/// <summary>Projects may directly contain state machines.</summary>
	internal class ProjectData : MetaData
	{
		public ProjectData()
			: base("Category_Project", "mf:Project", "mt:Project", "Project", "Project")
		{
			addChild("StateMachine");
		}
	}

	/// <summary>Metadata for namespace in design hierarchy.</summary>
	internal class DesignPackageData : NodeMetaData
	{
		public DesignPackageData()
			: base("mf:design:Namespace", "mt:design:Namespace", "Package", "rc:design:Namespace20")
		{
			addChild("StateMachine");
			addChild("Note");
		}
	}

	internal class DiagramStateChart20Data : DiagramMetaData
	{
		public DiagramStateChart20Data()
			: base("StateDiagram20")
		{
		}
	}

	/// <summary>A state machine holds its regions and its entry and exit points.</summary>
	internal class StateMachine20Data : NodeMetaData
	{
		public StateMachine20Data()
			: base("StateMachine")
		{
			addChild("Region20");
			addChild("rc:pseudostate:entryPoint");
			addChild("rc:pseudostate:exitPoint");
			addChild("Constraint");
			addChild("Note");
			addOutgoing("SD20_Interaction_LinkToContext", Types20.CLASS_DIAGRAM_TYPES);
			addOutgoing("SD20_Interaction_LinkToSpecification", "rc:design:Operation20");
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>A region holds the states and pseudostates of its machine or state.</summary>
	internal class Region20Data : NodeMetaData
	{
		public Region20Data()
			: base("Region20")
		{
			foreach (string vertex in StateChart20Kinds.REGION_VERTICES)
				addChild(vertex);
			addChild("Note");
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// A state: its regions (composite), its entry and exit points and their references, internal
	/// transitions and invariant; its transitions (to itself too), its do, entry and exit
	/// activities and its submachine.
	/// </summary>
	internal class State20Data : NodeMetaData
	{
		public State20Data()
			: base("State20")
		{
			addChild("Region20");
			addChild("rc:pseudostate:entryPoint");
			addChild("rc:pseudostate:exitPoint");
			addChild("rc:cpreference:entryPoint");
			addChild("rc:cpreference:exitPoint");
			addChild("InternalTransition20");
			addChild("Constraint");
			addChild("Note");
			addOutgoing("TransitionLink20", StateChart20Kinds.TRANSITION_TARGETS);
			addSelfLink("TransitionLink20");
			addOutgoing("DoActivityLink", Types20.VISUALIZE_OWNEDBEHAVIOR);
			addOutgoing("EntryActivityLink", Types20.VISUALIZE_OWNEDBEHAVIOR);
			addOutgoing("ExitActivityLink", Types20.VISUALIZE_OWNEDBEHAVIOR);
			addOutgoing("submachine", "StateMachine");
			addOutgoing("Note Link", "Note");
		}
	}

	internal class Final20Data : NodeMetaData
	{
		/// <summary>A final state is left by no transition.</summary>
		public Final20Data()
			: base("FinalState20")
		{
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>
	/// A pseudostate, stored as PseudoState20 and registered by its kind
	/// (PseudoStateRegPropertyPerformer); all but the terminate may be left by transitions.
	/// </summary>
	internal class PseudoState20Data : NodeMetaData
	{
		protected PseudoState20Data(string registrationClass, bool source)
			: base("PseudoState20", registrationClass)
		{
			if (source)
				addOutgoing("TransitionLink20", StateChart20Kinds.TRANSITION_TARGETS);
			addOutgoing("Note Link", "Note");
		}
	}

	internal class PseudoStateInitial20Data : PseudoState20Data
	{
		public PseudoStateInitial20Data() : base("rc:pseudostate:initial", true) { }
	}

	internal class PseudoStateDeepHistory20Data : PseudoState20Data
	{
		public PseudoStateDeepHistory20Data() : base("rc:pseudostate:deephistory", true) { }
	}

	internal class PseudoStateShallowHistory20Data : PseudoState20Data
	{
		public PseudoStateShallowHistory20Data() : base("rc:pseudostate:shallowhistory", true) { }
	}

	internal class PseudoStateJoin20Data : PseudoState20Data
	{
		public PseudoStateJoin20Data() : base("rc:pseudostate:join", true) { }
	}

	internal class PseudoStateFork20Data : PseudoState20Data
	{
		public PseudoStateFork20Data() : base("rc:pseudostate:fork", true) { }
	}

	internal class PseudoStateJunction20Data : PseudoState20Data
	{
		public PseudoStateJunction20Data() : base("rc:pseudostate:junction", true) { }
	}

	internal class PseudoStateChoice20Data : PseudoState20Data
	{
		public PseudoStateChoice20Data() : base("rc:pseudostate:choice", true) { }
	}

	internal class PseudoStateEntryPoint20Data : PseudoState20Data
	{
		public PseudoStateEntryPoint20Data() : base("rc:pseudostate:entryPoint", true) { }
	}

	internal class PseudoStateExitPoint20Data : PseudoState20Data
	{
		public PseudoStateExitPoint20Data() : base("rc:pseudostate:exitPoint", true) { }
	}

	internal class PseudoStateTerminate20Data : PseudoState20Data
	{
		public PseudoStateTerminate20Data() : base("rc:pseudostate:terminate", false) { }
	}

	/// <summary>
	/// A connection point reference, stored as ConnectionPointReference and registered by the
	/// kind it refers to (ConnectionPointReferenceRegPropertyPerformer); its entry or exit link
	/// names the point it stands for.
	/// </summary>
	internal class EntryPointReference20Data : NodeMetaData
	{
		public EntryPointReference20Data()
			: base("ConnectionPointReference", "rc:cpreference:entryPoint")
		{
			addOutgoing("TransitionLink20", StateChart20Kinds.TRANSITION_TARGETS);
			addOutgoing("entry", "rc:pseudostate:entryPoint");
			addOutgoing("Note Link", "Note");
		}
	}

	internal class ExitPointReference20Data : NodeMetaData
	{
		public ExitPointReference20Data()
			: base("ConnectionPointReference", "rc:cpreference:exitPoint")
		{
			addOutgoing("TransitionLink20", StateChart20Kinds.TRANSITION_TARGETS);
			addOutgoing("exit", "rc:pseudostate:exitPoint");
			addOutgoing("Note Link", "Note");
		}
	}

	/// <summary>An internal transition holds its guard and links its effect.</summary>
	internal class InternalTransition20Data : NodeMetaData
	{
		public InternalTransition20Data()
			: base("InternalTransition20")
		{
			addChild("Constraint");
			addOutgoing("effect", Types20.VISUALIZE_OWNEDBEHAVIOR);
		}
	}

	/// <summary>A transition holds its guard (a Constraint) and links its effect.</summary>
	internal class TransitionLink20Data : LinkMetaData
	{
		public TransitionLink20Data()
			: base("TransitionLink20")
		{
			addChild("Constraint");
			addOutgoing("effect", Types20.VISUALIZE_OWNEDBEHAVIOR);
		}
	}

	internal class EffectLink20Data : LinkMetaData
	{
		public EffectLink20Data() : base("effect", true) { }
	}

	internal class DoActivityLink20Data : LinkMetaData
	{
		public DoActivityLink20Data() : base("DoActivityLink", true) { }
	}

	internal class EntryActivityLink20Data : LinkMetaData
	{
		public EntryActivityLink20Data() : base("EntryActivityLink", true) { }
	}

	internal class ExitActivityLink20Data : LinkMetaData
	{
		public ExitActivityLink20Data() : base("ExitActivityLink", true) { }
	}

	internal class SubmachineLinkData : LinkMetaData
	{
		public SubmachineLinkData() : base("submachine", true) { }
	}

	internal class StatemachineContextLinkData : LinkMetaData
	{
		public StatemachineContextLinkData() : base("SD20_Interaction_LinkToContext", true) { }
	}
}
