using System;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.Actions.Standard;

namespace Elrevia.Together.Actions
{
	/// <summary>
	/// Actions module for standard functionality. Standard functionality comprises actions that
	/// work on elements of the Together model.
	/// </summary>
	public class ActionsModule : BaseModule, ITogetherPlugin
	{
		#region ITogetherPlugin Members
		/// <summary>
		/// Both plug-in loading and installation run Setup and then hand the module to the module
		/// manager, so the extension provider is registered before the manager loads the module.
		/// </summary>
		public void OnLoad()  		
		{
			this.Setup();
			ModuleManagerAccess.Manager.Load(this);
			// The core's action manager takes the action providers the extension manager loads.
			ExtensionManagerAccess.Manager.Load(this.GetExtensionProviders("Module.ExtType.Action"));
		}

		public void OnPreload()
		{
		}

		public void OnPostload()
		{
		}

		public void OnUnload()
		{
		}
		#endregion

		//==========================================
		#region IInstallableItem Members
		public void OnInstall()  
		{
			this.Setup();
			ModuleManagerAccess.Manager.Load(this);
		}

		/// <summary>
		/// Setup only delegates to Startup, so calling either one registers the action extension
		/// provider.
		/// </summary>
		public void Setup()
		{
			this.Startup();
		}

		public void Startup()
		{
			this.registerExtensionProvider("Module.ExtType.Action", new StandardActionExtensionProvider()); 
		}
		#endregion

		//==========================================
		public ActionsModule() : base("Module.Actions")
		{
		}

	}//End Class
}//End Namespace
