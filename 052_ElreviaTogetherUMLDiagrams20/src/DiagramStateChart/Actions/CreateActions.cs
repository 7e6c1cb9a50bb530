using System.Drawing;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Actions
{
	/// <summary>
	/// Creates a state machine in a UML 2.0 design project's package or namespace (in no file
	/// before; written from the action provider's three state machine actions), as the other 2.0
	/// modules create their behaviours (CreateUmlNodeAction for the "uml20" profile).
	/// </summary>
	internal class StateMachineCreateAction : CreateUmlNodeAction
	{
		public StateMachineCreateAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, Consts.TYPE_STATE_MACHINE, Consts.Version)
		{
		}
	}

	/// <summary>Creates a state in the selected region.</summary>
	internal class StateCreateAction : BaseCreateNodeAction
	{
		public StateCreateAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, Consts.TYPE_STATE)
		{
		}
	}

	/// <summary>
	/// Creates a fork or a join pseudostate, drawn as a black bar as the initial and the junction
	/// are (the action provider's spec colours).
	/// </summary>
	internal class ForkJoinCreateAction : BaseCreateNodeActionWithSpecColors
	{
		public ForkJoinCreateAction(AbstractAction.ActionInitializer initializer, string metaclassToCreate)
			: base(initializer, metaclassToCreate, Consts.Version, Color.Black, Color.Empty)
		{
		}
	}
}
