using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// The property descriptor used by ModelExtensionProvider's Properties property.
	/// </summary>
	/// <seealso cref="Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider.IPropertyDescriptor "/>
	/// <seealso cref="Elrevia.Together.OpenAPI3.Extension.ExtensionsConstants.PREFERRED_WIDTH"/>
	/// <seealso cref="Elrevia.Together.OpenAPI3.Extension.ExtensionsConstants.PREFERRED_HEIGHT"/>
	/// <seealso cref="Elrevia.Together.OpenAPI3.Extension.ExtensionsConstants.MINIMUM_WIDTH"/>
	/// <seealso cref="Elrevia.Together.OpenAPI3.Extension.ExtensionsConstants.MINIMUM_HEIGHT"/>
	public class PropertyDescriptor : IPropertyDescriptor
	{
		/// <summary>
		/// Creates a new PropertyDescriptor with the given property name and declaration
		/// whether it is cachable or not.
		/// </summary>
		/// <param name="propertyName">the name of the property</param>
		/// <param name="isCachable">flag whether the property is cachable</param>
		public PropertyDescriptor(string propertyName, bool isCachable)
		{
			// A null name is stored as given.
			this.propertyName = propertyName;
			this.isCachable = isCachable;
		}

		private string propertyName;
		/// <summary>
		/// The initializer to true never holds, because the only constructor always overwrites it
		/// with the caller's value.
		/// </summary>
		private bool isCachable = true;
		/// <summary>
		/// Returns the name of this descriptor's property name.
		/// </summary>
		public string PropertyName
		{
			// This is the name exactly as passed to the constructor. Nothing is trimmed or
			// checked.
			get 
			{
				return propertyName;
			}
		}

		/// <summary>
		/// Returns whether this descriptor's property is cachable or not.
		/// </summary>
		public bool IsCachable
		{
			// This is fixed at construction, because there is no setter.
			get 
			{
				return isCachable;
			}
		}
	}
}
