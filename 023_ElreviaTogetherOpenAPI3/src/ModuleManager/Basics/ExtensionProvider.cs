using System;

using Elrevia.Together.OpenAPI3.ModuleManager;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// Base class for all ExtensionProviders. 
	/// </summary>
	/// <tocexclude/>
	public class ExtensionProvider : IExtensionProvider
	{
		#region private members

		/// <summary>
		/// extension type
		/// </summary>
		private string myType;

		/// <summary>
		/// extension group
		/// </summary>
		private string myGroup;
		
		#endregion

		#region constructors

		/// <summary>
		/// ctor<br/>
		/// Initializes the extension type and group.
		/// </summary>
		/// <param name="type">extension type</param>
		/// <param name="group">extension group</param>
		protected ExtensionProvider(string type, string group) {
			// The type and group are stored as given. Null is not rejected, so Type and GroupName
			// can return null.
			myType = type;
			myGroup = group;
		}

		#endregion

		#region extension provider methods

		/// <summary>
		/// Gets the type of the IExtensionProvider.
		/// </summary>
		public string Type {
			// Type is fixed at construction. Each subclass passes its own constant, for example
			// "Module.ExtType.Action".
			get {
				return myType;
			}
		}
		
		/// <summary>
		/// Returns the name of the group this IExtensionProvider belongs to.
		/// </summary>
		public string GroupName {
			// GroupName is the group passed by the subclass. The examples use the module name of
			// the plug-in.
			get {
				return myGroup;
			}
		}

		#endregion
	}
}
