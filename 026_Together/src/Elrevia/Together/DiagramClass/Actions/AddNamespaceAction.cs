/*
 * Creates a namespace element, defaulting to the "rc:Namespace" registration class; Apply creates
 * it only when the context has a subject and returns false otherwise.
 */
namespace Elrevia.Together.DiagramClass.Actions
{
	using Elrevia.Together.InternalAPI.IDEInterop;
	using Elrevia.Together.OpenAPI3.Actions;
	using Elrevia.Together.OpenAPI3.Actions.Utils;
	using Elrevia.Together.OpenAPI3.ServiceProvider;

	public class AddNamespaceAction : BaseCreateCodeElementAction
	{
		public AddNamespaceAction(AbstractAction.ActionInitializer initializer)
			: base(initializer, "rc:Namespace")
		{
		}
		public AddNamespaceAction(AbstractAction.ActionInitializer initializer, string regClass)
			: base(initializer, regClass)
		{
		}
	
		public override bool Apply(IActionContext context)
		{
			bool applied = false;
			ServiceProvider.Instance.GetService(typeof(IIdeService));
			if ( context.Subject != null )
			{
				applied = base.Apply(context);
			}
			return applied;
		}
	
		/// <summary>
		/// Left empty so Apply creates the namespace without fetching a template or adding public
		/// visibility.
		/// </summary>
		protected override void PrepareContext(IActionContext context)
		{   
		}
	}
}
