/*
 * Supplies a static entry point that receives an ActionExtensionProvider, and keeps a reference to
 * this class's own assembly.
 */
using System.Reflection;

using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.XMLExport.Actions
{
	/// <summary>Register the XMLEXport Actions</summary>
	abstract class XMLExportActions 
	{
		protected XMLExportActions() {}
		
		/// <summary>
		/// Set once during static initialization and shared by all callers, so it is looked up only
		/// once.
		/// </summary>
		private static Assembly executingAssembly = Assembly.GetExecutingAssembly();

		public static void RegisterActions(ActionExtensionProvider provider)
		{
		}
	}
}
