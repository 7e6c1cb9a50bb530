using System;
using System.Collections;


using Elrevia.Together.OpenAPI3.Resources;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

using OpenAPI3Category = Elrevia.Together.OpenAPI3.Inspector.IPropertyCategory;
using OpenAPI3Info = Elrevia.Together.OpenAPI3.Inspector.IPropertyInfo;
using OpenAPI3Factory = Elrevia.Together.OpenAPI3.Inspector.IPropertyFactory;
using OpenAPIEditor3 = Elrevia.Together.OpenAPI3.Inspector.IPropertyEditor;

using OpenAPI3BasicPropInfo = Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyInfo;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// The Implementation of the IPropertyExtensionProvider interface.<br/>
	/// 
	/// Provides some utility methods that allow the user to add new IPropertyCategories, IPropertyInfos,
	/// IPropertyFactories and IPropertyEditors to this provider.
	/// </summary>
	public class PropertyExtensionProvider : ExtensionProvider, IPropertyExtensionProvider
	
	{
		#region private members

		/// <summary>
		/// list of IPropertyCategories
		/// </summary>
		private IList cats = new ArrayList();

		/// <summary>
		/// list of IPropertyInfos
		/// </summary>
		private IList infos = new ArrayList();

		/// <summary>
		/// list of IPropertyFactories
		/// </summary>
		private IList factories = new ArrayList();

		/// <summary>
		/// list of IPropertyEditors
		/// </summary>
		private IList editors = new ArrayList();

		#endregion

		#region constructors

		/// <summary>
		/// ctor<br/>
		/// Create a new instance of the property extension provider.
		/// </summary>
		/// <param name="groupName">name for the extension group to which this property extension provider
		/// will be a part of</param>
		/// <tocexclude/>
		public PropertyExtensionProvider(string groupName) 
			: base("Module.ExtType.Property", groupName)
		{
		}

		#endregion
		
		#region IPropertyExtensionProvider implementation

		/// <summary>
		/// Gets an array with the property categories defined for this property extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with IPropertyCategory objects</returns>
		public OpenAPI3Category [] PropertyCategories 
		{
			// This returns a fresh copy, so the result is never null and is empty when no category
			// was added.
			get 
			{
				OpenAPI3Category [] result = 
					new OpenAPI3Category [cats.Count];
				cats.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array with the IPropertyInfo objects defined for this property extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with IPropertyInfo objects</returns>
		public OpenAPI3Info [] PropertyInfos
		{
			// This returns a fresh copy, which includes infos created by the array overloads of
			// AddPropertyInfo.
			get 
			{
				OpenAPI3Info [] result = 
					new OpenAPI3Info [infos.Count];
				infos.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array with the IPropertyFactory objects defined for this property extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with IPropertyFactory objects</returns>
		public OpenAPI3Factory [] PropertyFactories 
		{
			// This returns a fresh copy, empty when no factory was added.
			get 
			{
				OpenAPI3Factory [] result = 
					new OpenAPI3Factory [factories.Count];
				factories.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array with the IPropertyEditor objects defined for this property extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with IPropertyEditor objects</returns>
		public OpenAPIEditor3 [] PropertyEditors 
		{
			// This returns a fresh copy, empty when no editor was added.
			get 
			{
				OpenAPIEditor3 [] result = 
					new OpenAPIEditor3 [editors.Count];
				editors.CopyTo(result, 0);
				return result;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Adds the specified IPropertyEditor object to this property extension provider.
		/// </summary>
		/// <param name="editor">the property editor object that should be added to this property extension provider</param>
		protected void AddPropertyEditor(OpenAPIEditor3 editor) 
		{
			// Order and duplicates are kept as added.
			editors.Add(editor);
		}
		
		/// <summary>
		/// Adds the specified IPropertyCategory object to this property extension provider.
		/// </summary>
		/// <param name="category">the property category object that should be added to this property extension provider</param>
		protected void AddCategory(OpenAPI3Category category) 
		{
			// Order and duplicates are kept as added.
			cats.Add(category);
		}

		/// <summary>
		/// Adds the specified IPropertyInfo object to this property extension provider.
		/// </summary>
		/// <param name="propertyInfo">the property Info object that should be added to this property extension provider</param>
		protected void AddPropertyInfo(OpenAPI3Info propertyInfo) 
		{
			// This is the single-object overload. Both array overloads route every entry through
			// it.
			infos.Add(propertyInfo);
		}

		/// <summary>
		/// Adds the specified IPropertyFactory object to this property extension provider.
		/// </summary>
		/// <param name="factory">the property factory object that should be added to this property extension provider</param>
		protected void AddPropertyFactory(OpenAPI3Factory factory) 
		{
			// Order and duplicates are kept as added.
			factories.Add(factory);
		}
		
		/// <summary>
		/// Adds a number of property infos. Property categories are not required.
		/// </summary>
		/// <param name="properties">string array of property names</param>
		/// <param name="metaclass">the common meta class for all the listed properties</param>
		protected void AddPropertyInfo(string [] properties, string metaclass)
		{
			// A null array throws NullReferenceException, and an empty array adds nothing. Every
			// entry shares the same metaclass.
			for (int idx = 0; idx < properties.Length; idx++) {
				this.AddPropertyInfo(new OpenAPI3BasicPropInfo(properties[idx], metaclass));
			}
		}

		/// <summary>
		/// Adds a number of property infos for a given language Csharp/Java.
		/// </summary>
		/// <param name="properties">string array of property names</param>
		/// <param name="metaclass">the common meta class for all the listed properties</param>
		/// <param name="language">language</param>
		protected void AddPropertyInfo(string [] properties, string metaclass, string language)
		{
			// This is the same as the two-argument overload, but each info also carries the
			// language string.
			for (int idx = 0; idx < properties.Length; idx++) {
				this.AddPropertyInfo(new OpenAPI3BasicPropInfo(properties[idx], metaclass, language));
			}
		}
		#endregion

		#region protected properties

		/// <summary>
		/// Gets the resources needed for this property extension provider
		/// </summary>
		/// <returns>the resources</returns>
		protected IResProvider ResProvider 
		{
			get 
			{ 
				// Unlike the action provider, this delegates caller detection to the resource
				// manager. Which assembly it picks depends on that manager.
				return ResourcesAccess.ResManager.CallerResourceProvider(); 
			}
		}
		#endregion
	}
}
