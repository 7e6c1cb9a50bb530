/*
 * Creates synchronization bars, drawn black with an empty second colour, each with a fixed
 * orientation. Apply puts "$orientation" as "horizontal" or "vertical" into the context before
 * calling base.Apply to create the element.
 */
using Elrevia.Together.OpenAPI3.Actions;
using static Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction;
using Elrevia.Together.UMLDiagrams1x.Common.Actions;
using System.Drawing;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Actions
{
	class CreateForkAction : BaseCreateNodeActionWithSpecColors
	{
		private bool horizontal;

		public CreateForkAction(ActionInitializer initializer, bool horizontal) : base(initializer, "Synchronization Bar", "uml15", Color.Black, Color.Empty)
		{
			this.horizontal = horizontal;
		}

		public override bool Apply(IActionContext context)
		{
			string orientation = (horizontal) ? "horizontal" : "vertical";
			AddElementPropertyToContext(context, "$orientation", orientation);
			return base.Apply(context);
		}
	}
}
