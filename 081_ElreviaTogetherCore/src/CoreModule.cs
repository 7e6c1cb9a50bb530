/*
 * Plugin whose preload step passes a core action extension provider, named "Module.Core", to the
 * shared extension manager's Load; its load step does nothing.
 */
using System.Resources;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Extensibility; 
using Elrevia.Together.OpenAPI3.Config; 
using Elrevia.Together.OpenAPI3.ModuleManager; 
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Core
{
	#region CoreModule class

	public class CoreModule : TogetherPlugin
	{
		public override void OnPreload()
		{
			ExtensionManagerAccess.Manager.Load(new Elrevia.Together.Core.Actions.CoreActionExtentionProvider(@"Module.Core"));
		}//end of OnPreload

		public override void OnLoad()
		{
		}
	}

	#endregion
}
