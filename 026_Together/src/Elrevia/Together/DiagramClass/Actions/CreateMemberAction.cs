/*
 * Creates members with @visibility set to public in the element properties before the base
 * creation runs.
 */
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;


namespace Elrevia.Together.DiagramClass.Actions
{
	/// <summary>
	/// an action for creating public members in class diagrams
	/// </summary>
	public class CreateMemberAction : BaseCreateMemberAction
	{
		public CreateMemberAction(AbstractAction.ActionInitializer initializer, string metaclass)
            : base(initializer, metaclass)
		{
		}

        #region prepare context execution
		/// <summary>
		/// The property must be in the context before base.Apply so that the created member is
		/// built with public visibility.
		/// </summary>
		public override bool Apply(IActionContext context)
		{
			AddElementPropertyToContext(context, "@visibility", "public");
			return base.Apply(context);
		}
		#endregion

	}
}
