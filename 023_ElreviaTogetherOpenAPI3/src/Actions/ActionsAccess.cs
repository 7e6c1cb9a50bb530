using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Actions.Menu;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Actions.Toolbar;


namespace Elrevia.Together.OpenAPI3.Actions
{
	/// <summary>
	/// <code>ActionsAccess</code> is used to provide access to particular <code>Actions</code> services.
	/// </summary>
	public class ActionsAccess
	{
		/// <summary>This property is the standard entry point into IActionRegistry services.</summary>
		/// <value>
		/// Entry point for action registration (sets of actions may be installed as separate plugins). The actions
		/// then may be used also by third-party developers and their plugins (see IAction documentation).
		/// </value>
		public static IActionRegistry ActionRegistry
		{
			// Each call asks the service provider again and nothing is cached, so a plugin that
			// runs before the service is registered gets null. The "as" cast also yields null,
			// rather than throwing, when the registered object does not implement IActionRegistry.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IActionRegistry)) as IActionRegistry); }
		}

		/// <summary>This property is the standard entry point into IToolboxManager services.</summary>
		/// <value>
		/// Entrypoint to the <code>ToolBox</code> management.
		/// </value>
		public static IToolboxManager ToolboxManager
		{
			// The lookup is repeated on every access, and the result is null if no IToolboxManager
			// is registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IToolboxManager)) as IToolboxManager); }
		}
		
		/// <summary>This property is the standard entry point into IActionContextCreator services.</summary>
		/// <value>
		/// Service used for creation specific <code>IActionContext</code> instances.
		/// </value>		
		public static IActionContextCreator ContextCreator
		{
			// Like the other accessors this does not cache, so callers should check for null
			// before creating contexts.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IActionContextCreator)) as IActionContextCreator); }
		}

		/// <summary>This property is the standard entry point into IActionMenuBuilder services.</summary>
		/// <value>
		/// Service used for creation specific menus.
		/// </value>		
		public static IActionMenuBuilder MenuBuilder
		{
			// This returns null when no menu builder service is registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IActionMenuBuilder)) as IActionMenuBuilder); }
		}

		/// <summary>This property is the standard entry point into IActionToolbarBuilder services.</summary>
		/// <value>
		/// Service used for creation specific toolbars.
		/// </value>		
		public static IActionToolbarBuilder ToolbarBuilder
		{
			// This returns null when no toolbar builder service is registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IActionToolbarBuilder)) as IActionToolbarBuilder); }
		}
	}
}
