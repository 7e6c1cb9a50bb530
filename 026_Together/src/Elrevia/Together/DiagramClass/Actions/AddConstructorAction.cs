/*
 * Offers and creates a constructor element, defaulting to the "rc:Constructor" registration class.
 * CanApply adds a DoCustomCheck hook on the subject, and GetRealParent makes the selected subject
 * itself the new element's parent, skipping the base class's diagram-to-parent step.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class AddConstructorAction : BaseCreateCodeElementAction
	{
		public AddConstructorAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, "rc:Constructor")
		{
		}
	
		public AddConstructorAction(AbstractAction.ActionInitializer initializer, string regClass)
			: base(initializer, regClass)
		{
		}
		
		public override bool CanApply(IActionContext context)
		{
			bool bCanApply = false;
			if (base.CanApply(context))
			{
				Entity entity = base.GetRealSubject(context);
				if (entity != null)
				{
					bCanApply = DoCustomCheck( entity );
				}
			}
			return bCanApply;
		}
		
		protected override Entity GetRealParent(IActionContext context)
		{
			// context holds the parent
			return base.GetRealSubject(context);
		}
		
		/// <summary>
		/// Hook for subclasses to refuse the subject; here any non-null subject passes.
		/// </summary>
		protected virtual bool DoCustomCheck( Entity objClass )
		{
			return true;
		}
	}
}
