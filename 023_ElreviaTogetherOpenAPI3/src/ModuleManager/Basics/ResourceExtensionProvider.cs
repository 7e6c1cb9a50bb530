using System;
using System.Collections;
using System.Reflection;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// Implementation of the IResourceExtensionProvider interface.<br/>
	/// <br/>
	/// Provides some utility methods that allow the user to add new image and string resources
	/// that the Extension Provider will return.
	/// <example>
	/// <code>
	///	public class MyResourceExtensionProvider : ResourceExtensionProvider
	///	{
	///		public MyResourceExtensionProvider() 
	///		: base(typeof(MyResourceExtensionProvider).Module.Name, typeof(MyResourceExtensionProvider).Assembly)
	///		{
	///			this.addStringResource(
	///				"It's a string",
	///				ResourcesConstants.StringResConstants.RESID,
	///				ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE,
	///				LocalizationRegistryCategories.MAIN_CATEGORY,
	///				"MyObjectId");
	///
	///			this.addImageResource(
	///				new SystemImage(myImage),
	///				ResourcesConstants.StringResConstants.RESID,
	///				ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE,
	///				ImageRegistryRegistryCategories.MAIN_CATEGORY,
	///				"MyObjectIdForImage",
	///				ToolNameConstants.ICON_IMAGE_USAGE);
	///		}
	///	}
	/// </code>
	/// </example>
	/// </summary>
	public class ResourceExtensionProvider : ExtensionProvider, IResourceExtensionProvider
	
		{
		#region private memebers
		
		/// <summary>
		/// callers assembly
		/// </summary>
		private Assembly assembly;

		/// <summary>
		/// list of StringResource objects
		/// </summary>
		private ArrayList strings = new ArrayList();

		/// <summary>
		/// list of ImageResource objects
		/// </summary>
		private ArrayList images = new ArrayList();

		/// <summary>
		/// list of ResourceInfo objects registered by key (BaseModule.registerResource)
		/// </summary>
		private ArrayList resources = new ArrayList();
		#endregion

		#region constructors

		/// <summary>
		/// ctor<br/>
		/// Create a new instance of the resource extension provider.
		/// </summary>
		/// <param name="groupName">name for the extension group to which this resource extension provider
		/// will be a part of</param>
		/// <param name="assembly">the resource assembly; if null, the calling assembly is used</param>
		/// <tocexclude/>
		public ResourceExtensionProvider(string groupName, Assembly assembly) : base("Module.ExtType.Resource", groupName)
		{
			// An explicit assembly always wins.
			if (assembly != null) 
			{
				this.assembly = assembly;
			}
			else 
			{
				// GetCallingAssembly is the assembly that invoked this constructor, normally the
				// plug-in subclass. A base(…, null) call from a subclass therefore picks the
				// plug-in's assembly.
				this.assembly = Assembly.GetCallingAssembly();
			}
		}

		#endregion

		#region IResourceExtensionProvider implementation

		/// <summary>
		/// Gets an array with the StringResources defined for this resource extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with StringResources</returns>
		public IRegistryItemDescriptor [] StringResources
		{
			get 
			{
				// This returns a fresh copy, which is empty, not null, when no string was added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [strings.Count];
				strings.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Gets an array with ImageResource objects defined for this resource extension provider.
		/// May return null.
		/// </summary>
		/// <returns>an array with ImageResource objects</returns>
		public IRegistryItemDescriptor [] ImageResources
		{
			get 
			{
				// This returns a fresh copy, which is empty, not null, when no image was added.
				IRegistryItemDescriptor [] result = 
					new IRegistryItemDescriptor [images.Count];
				images.CopyTo(result, 0);
				return result;
			}
		}
		#endregion

		#region public API methods

		/// <summary>
		/// Gets the assembly of the Resource Extension Provider.
		/// </summary>
		public Assembly Assembly
		{
			get 
			{
				// This is never null after construction, because the constructor falls back to the
				// calling assembly.
				return this.assembly;
			}
		}

		#endregion

		#region helper methods
		/// <summary>
		/// Adds a Image resource to the list of ImageResources of this resource extension provider.
		/// Format: { imageResource, stringResourceType, compositeResourceType, imageCategoryType, imageResourceType, imageUsageType }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the image resource and
		/// additional data needed for its registration at the
		/// images registry; parameters:
		/// <ul>
		/// <li><b>imageResource</b> represents the image data and is constructing SystemImage object from loaded file system image</li>
		/// <li><b>stringResourceType</b> one of the types in ResourcesConstants.StringResConstants that identifies the type of string resource constants object (defines localization in image registry) [required only if you want to localize the image category or type; otherwise you can use null]</li>
		/// <li><b>compositeResourceType</b> always ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE</li>
		/// <li><b>imageCategoryType</b> defines the category for image resource in the image registry; usually you can use the ImageRegistryRegistryCategories.MAIN_CATEGORY</li>
		/// <li><i>imageResourceType</i> defines the type of the image resource in the image registry; this type MUST BE unique for each individual image resource [required if category is not null]</li>
		/// <li><i>imageUsageType</i> defines the standard usage of this image; possible values are in constants from the interface ExtensionImageUsageConstants; if you want to specify your own usage pass NOT_DEFINED_BY_EXTENSION_IMAGE_USAGE; if this is easy icon pass ICON_IMAGE_USAGE, if this is cursor pass CURSOR_IMAGE_USAGE </li>
		/// </ul>
		/// </param>
		/// <example>
		/// <code>
		///	this.addImageResource(
		///		new SystemImage(myImage),
		///		ResourcesConstants.StringResConstants.RESID,
		///		ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE,
		///		ImageRegistryRegistryCategories.MAIN_CATEGORY,
		///		"MyObjectIdForImage",
		///		ToolNameConstants.ICON_IMAGE_USAGE
		///	);
		/// </code>
		/// </example>
		public void addImageResource(params object[] descr)
		{
			// A null array is skipped. With the documented six arguments, the descriptor's item is
			// the usage value, the last one.
			if (descr != null) 
			{
				images.Add(new RegistryItemDescriptor(descr));
			}
		}
		
		/// <summary>
		/// Adds a string resource to the list of strings of this resource extension provider.
		/// Format: { stringValue, stringResourceType, compositeResourceType, localizationRegistryCategoryType, stringResourceId }
		/// </summary>
		/// <param name="descr">
		/// registry item descriptor that contains the string resource and
		/// additional data needed for its registration at the
		/// localization registry; parameters:
		/// <ul>
		/// <li>stringValue - string value for the resource</li>
		/// <li>stringResourceType - one of the types in ResourcesConstants.StringResConstants that identifies the type of string constants object</li>
		/// <li>compositeResourceType - always ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE</li>
		/// <li>localizationRegistryCategoryType - defines the category for string resource in the localization registry; usually you can use the LocalizationRegistryCategories.MAIN_CATEGORY</li>
		/// <li>stringResourceId - unique ID (type) of string resource in localization registry category</li>
		/// </ul>
		/// </param>
		/// <example>
		/// <code>
		///	this.addStringResource(
		///		"It's a string",
		///		ResourcesConstants.StringResConstants.RESID,
		///		ResourcesConstants.CategoryTypeCompositConstants.CATEGORY_TYPE,
		///		LocalizationRegistryCategories.MAIN_CATEGORY,
		///		"MyObjectId"
		///	);
		///	</code>
		/// </example>
		public void addStringResource(params object[] descr) 
		{
			// A null array is skipped. With the documented five arguments, the descriptor's item
			// is the resource id, the last one.
			if (descr != null) 
			{
				strings.Add(new RegistryItemDescriptor(descr));
			}
		}

		/// <summary>
		/// Adds a resource found by its key (metaclass, size, stereotype ...) to this provider.
		/// </summary>
		public void addResource(Elrevia.Together.OpenAPI3.Resources.ResourceInfo info)
		{
			resources.Add(info);
		}
		#endregion
	}
}
