namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	using System.Collections;
    using System.Reflection;

    using Elrevia.Together.OpenAPI3.Resources;

	/// <summary>
	/// This class can be a base helper to implement fast a module.
	/// </summary>
	public class BaseModule : IModule
	{
		private System.Collections.Hashtable m_typesProviders;
		string m_name = null;

        protected BaseModule(string name)
        {
            m_name=name;
            m_typesProviders = new System.Collections.Hashtable();
        }


        #region IModule Implementation

        /// <summary>
        /// Accessor of The Module Name.
        /// </summary>
        /// <value>
        /// The Module Name.
        /// </value>
        virtual public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Returns the list of IExtensionProvider implementations for a providers type.
        /// </summary>
        /// <param name="type">The providers type.</param>
        /// <returns>The list of IExtensionProvider implementations.</returns>
        virtual public IExtensionProvider[] GetExtensionProviders(string type)
        {
            IExtensionProvider[] providers = null;
            // This gives null, not an empty array, for a type with no registered providers. The
            // array is a copy.
            System.Collections.IList list = m_typesProviders[type] as System.Collections.IList;
            if(list!=null)
            {
                providers = new IExtensionProvider[list.Count];
                list.CopyTo(providers, 0);
            }
            return providers;
        }

        /// <summary>
        /// The list of provider types managed by the module.
        /// </summary>
        virtual public string[] ProviderTypes
        {
            get
            {
                // This snapshots the keys in hashtable order. A type appears once at least one
                // provider has been registered for it.
                string[] providers = new string[m_typesProviders.Count];
                m_typesProviders.Keys.CopyTo(providers, 0);
                return providers;
            }
        }

        #endregion IModule Implementation

		/// <summary>
		/// Register a provider to a providers type.
		/// </summary>
		/// <param name="type">The providers type.</param>
		/// <param name="provider">The provider implementation..</param>
        protected void registerExtensionProvider(string type, IExtensionProvider provider)
        {
            System.Collections.IList list = getListFromTable(m_typesProviders, type);
            // Duplicates are not checked, so registering the same provider twice returns it twice
            // from GetExtensionProviders.
            list.Add(provider);
        }


        private void register (Assembly pResourceAssembly, string pMetaclass, string pStereoType, string pOrientation, string pShortCuts, string pViewtype, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string sResource, ResourceExtensionProvider p)
        {
            register (pResourceAssembly, pMetaclass, pStereoType, pOrientation, pShortCuts, pViewtype, type, sResource, p, Elrevia.Together.OpenAPI3.Resources.ResourceType.Image);
        }

        private void register (Assembly pResourceAssembly, string pMetaclass, string pStereoType, string pOrientation, string pShortCuts, string pViewtype, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string sResource, ResourceExtensionProvider p, Elrevia.Together.OpenAPI3.Resources.ResourceType rType)
        {
            register (pResourceAssembly, pMetaclass, pStereoType, pOrientation, pShortCuts, pViewtype, type, sResource, p, rType, null);
        }

        private void register (Assembly pResourceAssembly, string pMetaclass, string pStereoType, string pOrientation, string pShortCuts, string pViewtype, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string sResource
                             , ResourceExtensionProvider p, Elrevia.Together.OpenAPI3.Resources.ResourceType rType, string pPropertyName)
        {
            // Each key field not given by an overload is left null, and the size is Undefined for
            // string resources.
            Elrevia.Together.OpenAPI3.Resources.ResourceKey key = new Elrevia.Together.OpenAPI3.Resources.ResourceKey();

            key.Metaclass = pMetaclass;
            key.Size = type;
            key.Stereotype = pStereoType;
            key.Orientation = pOrientation;
            key.Viewtype = pViewtype;
            key.Type = rType;
            key.Shortcut = pShortCuts;
            key.PropertyName = pPropertyName;

            // The resource path binds the resource name to the assembly passed in. Lookup of
            // sResource happens within that assembly.
            p.addResource(new Elrevia.Together.OpenAPI3.Resources.ResourceInfo(key, new Elrevia.Together.OpenAPI3.Resources.ResourcePath(pResourceAssembly, sResource)));
        }

        protected void registerStringResource (string metaclass, string resource, ResourceExtensionProvider rp)
        {
            // GetCallingAssembly is evaluated here, so the resource is looked up in the module
            // subclass assembly that called this protected method. Inlining or a call through
            // another assembly would change which assembly is used.
            register (Assembly.GetCallingAssembly(), metaclass, null, null, null, null, Elrevia.Together.OpenAPI3.Resources.BitmapType.Undefined, resource, rp, Elrevia.Together.OpenAPI3.Resources.ResourceType.String);
        }

        /// <summary>
        /// The assembly is passed explicitly here, so the calling-assembly rule does not apply.
        /// </summary>
        protected void registerStringResource (string metaclass, string resource, ResourceExtensionProvider rp, Assembly asm, string propertyName)
        {
            register (asm, metaclass, null, null, null, null, Elrevia.Together.OpenAPI3.Resources.BitmapType.Undefined, resource, rp, Elrevia.Together.OpenAPI3.Resources.ResourceType.String, propertyName);
        }

        protected void registerStringResource (string metaclass, string viewType, string resource, ResourceExtensionProvider rp)
        {
            register (Assembly.GetCallingAssembly(), metaclass, null, null, null, viewType, Elrevia.Together.OpenAPI3.Resources.BitmapType.Undefined, resource, rp, Elrevia.Together.OpenAPI3.Resources.ResourceType.String);
        }

        protected void registerResource (string metaclass, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string resource, ResourceExtensionProvider rp)
        {
            // This uses ResourceType.Image through the shortest register overload.
            register (Assembly.GetCallingAssembly(), metaclass, null, null, null, null, type, resource, rp);
        }

		/// <summary>
		/// Add a resource whose key is the metaclass to the resources manager.
		/// </summary>
		/// <param name="metaclass">The metaclass which is the resource key.</param>
		/// <param name="stereotype">The stereotype.</param>
		/// <param name="type">The resource size.</param>
		/// <param name="resource">The path of the resource in the module assembly.</param>
        protected void registerResource (string metaclass, string stereotype, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string resource, ResourceExtensionProvider rp)
        {
            register (Assembly.GetCallingAssembly(), metaclass, stereotype, null, null, null, type, resource, rp);
        }

		/// <summary>
		/// Add a resource whose key is the metaclass to the resources manager.
		/// </summary>
		/// <param name="metaclass">The metaclass which is the resource key.</param>
		/// <param name="stereotype">The stereotype.</param>
 		/// <param name="orienation">The metaclass orientation.</param>
		/// <param name="type">The resource size.</param>
		/// <param name="resource">The path of the resource in the module assembly.</param>
        protected void registerResource (string metaclass, string stereotype, string orienation, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string resource, ResourceExtensionProvider rp)
        {
            register (Assembly.GetCallingAssembly(), metaclass, stereotype, orienation, null, null, type, resource, rp);
        }

		/// <summary>
		/// Add a resource whose key is the metaclass to the resources manager.
		/// </summary>
		/// <param name="metaclass">The metaclass which is the resource key.</param>
		/// <param name="stereotype">The stereotype.</param>
 		/// <param name="orienation">The metaclass orientation.</param>
		/// <param name="shortcut">The associated shortcut.</param>
		/// <param name="type">The resource size.</param>
		/// <param name="resource">The path of the resource in the module assembly.</param>
        protected void registerResource (string metaclass, string stereotype, string orienation, string shortcut, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string resource, ResourceExtensionProvider rp)
        {
            register (Assembly.GetCallingAssembly(), metaclass, stereotype, orienation, shortcut, null, type, resource, rp);
        }

		/// <summary>
		/// Add a resource whose key is the metaclass to the resources manager.
		/// </summary>
		/// <param name="metaclass">The metaclass which is the resource key.</param>
		/// <param name="stereotype">The stereotype.</param>
 		/// <param name="orienation">The metaclass orientation.</param>
		/// <param name="shortcut">The associated shortcut.</param>
		/// <param name="viewtype">The viewtype (context) of the resource.</param>
		/// <param name="type">The resource size.</param>
		/// <param name="resource">The path of the resource in the module assembly.</param>
        protected void registerResource (string metaclass, string stereotype, string orienation, string shortcut, string viewtype, Elrevia.Together.OpenAPI3.Resources.BitmapType type, string resource, ResourceExtensionProvider rp)
        {
            register (Assembly.GetCallingAssembly(), metaclass, stereotype, orienation, shortcut, viewtype, type, resource, rp);
        }


        #region Utils

        /// <summary>
        /// A missing or non-IList entry is replaced by a new ArrayList. If the key holds a value of
        /// another type, Add throws because the key already exists.
        /// </summary>
        System.Collections.IList getListFromTable(Hashtable map, object key)
        {
            System.Collections.IList list = map[key] as System.Collections.IList;
            if(list==null)
            {
                list = new System.Collections.ArrayList();
                map.Add(key, list);
            }
            return list;
        }

        #endregion Utils
	}
}
