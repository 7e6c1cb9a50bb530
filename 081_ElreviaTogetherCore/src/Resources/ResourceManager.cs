/*
 * Serves localized strings and images that extensions register, and hands out per-assembly
 * resource providers bound to the IDE's current culture. The constructor subscribes to
 * extension-provider notifications and builds three registrators. When extensions finish loading,
 * registerExtensions files each resource extension's string and image descriptors into those
 * registrators, paired with a provider for that extension's assembly. Lookups match the caller's
 * data against those descriptors and then read the value through the stored provider and resource
 * id. Setting the culture also clears the assembly cache.
 */
using System;
using System.Globalization;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.InternalAPI.Registrator;
using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.Core.Resources {
	public class ResourceManager: INotificationListener, IDisposable, IResManager {
		/// <summary>The resource kinds the extensions' resource providers register under.</summary>
		public const string IMAGE_TRANSPARENT_LARGE = "TransparentLarge";
		public const string IMAGE_GREEN_SMALL = "GreenSmall";
		public const string IMAGE_TRANSPARENT_SMALL = "TransparentSmall";
		public const string METACLASS_NAME = "MetaclassName";
		AssembliesCache objAssemblies;
		Assembly mCoreResourceAssembly;

		protected OrderedPriorityRegistrator myMetaStringResourceRegistrator;
		protected ComposedSingleOrderedRegistrator myPropStringResourceRegistrator;
		protected ComposedSingleOrderedRegistrator myImageResourceRegistrator;

		public ResourceManager() {
			mCoreResourceAssembly = typeof(AssemblyDetector).Assembly;

			objAssemblies = new AssembliesCache();
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);

			IValueComparator stringComp = ValueComparatorAccess.getStringComparator();
			IValueComparator metaComp = ValueComparatorAccess.getMetaFieldComparator();
			IValueComparator elementPropComp = ValueComparatorAccess.getElementPropertyComparator();

			// Each registrator compares keys position by position with the comparators in its
			// array. Metaclass names match on the metaclass alone, and property names match on the
			// metaclass and then a string.
			myMetaStringResourceRegistrator = new OrderedPriorityRegistrator(new IValueComparator[] { metaComp });
			myPropStringResourceRegistrator = new ComposedSingleOrderedRegistrator(new IValueComparator[] { metaComp, stringComp });
			// The four comparators line up with the data built in GetImageResource(string,
			// Element): registration class, "$language" value, entity and project profile.
			myImageResourceRegistrator = new ComposedSingleOrderedRegistrator(new IValueComparator[] { metaComp, stringComp, elementPropComp, stringComp });
		}

		#region INotificationListener Members

		/// <summary>
		/// Only the ExtensionProvidersLoaded message triggers registration; other
		/// extension-provider messages are ignored.
		/// </summary>
		public void Notify(NotificationEventArgs Args) {
			EVENT_CATEGORY category = Args.Category;
			if (category == EVENT_CATEGORY.EVTCTG_ExtensionProvider) {
				EXTENSION_PROVIDER_EVENTS newExtension = (EXTENSION_PROVIDER_EVENTS)Args.Message;
				if (newExtension == EXTENSION_PROVIDER_EVENTS.ExtensionProvidersLoaded)
					registerExtensions();
			}
		}

		public string Id {
			get { return this.GetType().FullName; }
		}


		#endregion

		#region IDisposable Members

		public void Dispose() {
			NotificationDispatcher.Instance.UnsubscribeToCategory(EVENT_CATEGORY.EVTCTG_ExtensionProvider, this);
		}

		#endregion

		#region IResManager Members

		public IResProvider CoreResourceProvider() {
			return (getCurrentAssemblyResourceProvider(mCoreResourceAssembly));
		}

		public IResProvider AssemblyResourceProvider(Assembly objAssembly) {
			return (getCurrentAssemblyResourceProvider(objAssembly));
		}

		/// <summary>
		/// GetCallingAssembly resolves to the assembly of the method that called this one, so the
		/// provider follows the direct caller.
		/// </summary>
		public IResProvider CallerResourceProvider() {
			return (getCurrentAssemblyResourceProvider(Assembly.GetCallingAssembly()));
		}

		/// <summary>
		/// A Reference is resolved to its entity first. The profile comes from the nearest
		/// "Project" ancestor's "$profile" property and stays null when there is none.
		/// </summary>
		public System.Drawing.Bitmap GetImageResource(string imgType, Element element) {
			Entity entity = element is Reference ? ((Reference)element).getEntity() : element as Entity;
			Element projElem = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string profile = null;
			if (projElem != null)
				profile = projElem.getPropertyValue("$profile");
			object[] data = new object[] { entity.getMetaInfo().TheRegistrationClass, entity.getPropertyValue("$language"), entity, profile };
			return GetImageResource(imgType, data);
		}

		public System.Drawing.Bitmap GetImageResource(string imgType, params object[] data) {
			System.Drawing.Bitmap img = getImageResource(imgType, data) as System.Drawing.Bitmap;
			return img;
		}

		/// <summary>
		/// Only "MetaclassName" and "PropertyName" are looked up. Any other type, no match, or a
		/// non-string value returns null.
		/// </summary>
		public string GetStringResource(string resType, params object[] data) {
			ResourceData resData = null;

			switch (resType) {
			case "MetaclassName":
				resData = getMetaStringResource(data);
				break;
			case "PropertyName":
				resData = getPropStringResource(data);
				break;
			}
			if (resData != null) {
				return resData.getValue() as string;
			}
			return null;
		}

		#endregion

		#region registerExtensions
		/// <summary>
		/// Nothing is registered when the enumerator is null. Items that are not
		/// IResourceExtensionProvider are skipped.
		/// </summary>
		private void registerExtensions() {
			System.Collections.IEnumerator providers = ExtensionManagerAccess.Manager.GetLoadedExtensions("Module.ExtType.Resource");

			if (providers == null)
				return;

			while (providers.MoveNext()) {
				IResourceExtensionProvider provider = providers.Current as IResourceExtensionProvider;
				if (provider != null) {
					IResProvider resProvider = getCurrentAssemblyResourceProvider(provider.Assembly);
					IRegistryItemDescriptor[] regItems = provider.StringResources;
					if (regItems != null) {
						for (int i = 0; i < regItems.Length; i++) {
							registerStringResourceItem(resProvider, regItems[i]);
						}
					}
					regItems = provider.ImageResources;
					if (regItems != null) {
						for (int i = 0; i < regItems.Length; i++) {
							registerImageResourceItem(resProvider, regItems[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Descriptor 0 chooses the registrator. Items whose descriptor 0 is not a string, or is an
		/// unknown kind, are not registered and return false.
		/// </summary>
		private bool registerStringResourceItem(IResProvider resProvider, IRegistryItemDescriptor regItem) {
			bool result = false;
			string descriptor = regItem.getDescriptor(0) as string;
			if (descriptor == null) {
				return result;
			}
			switch (descriptor) {
			case "MetaclassName":
				result = registerMetaStringResourceItem(resProvider, regItem);
				break;
			case "PropertyName":
				result = registerEleStringResourceItem(resProvider, regItem);
				break;
			}
			return result;
		}

		/// <summary>
		/// Every descriptor from index 1 on becomes the lookup key.
		/// </summary>
		private bool registerMetaStringResourceItem(IResProvider resProvider, IRegistryItemDescriptor regItem) {
			if (regItem == null) {
				return false;
			}
			ResourceData resData = new ResourceData(resProvider, (string)regItem.RegistryItem);
			return myMetaStringResourceRegistrator.registerItem(regItem.getDescriptors(1), resData);
		}

		private ResourceData getMetaStringResource(params object[] data) {
			ResourceData resourceData = myMetaStringResourceRegistrator.getRegistryItem(data, true) as ResourceData;
			return resourceData;
		}

		/// <summary>
		/// Descriptor 1 is the primary key and descriptors from index 2 on are the secondary keys.
		/// This mirrors how getPropStringResource splits its data.
		/// </summary>
		private bool registerEleStringResourceItem(IResProvider resProvider, IRegistryItemDescriptor regItem) {
			if (regItem == null || regItem.getDescriptor(1) == null) {
				return false;
			}
			ResourceData resData = new ResourceData(resProvider, (string)regItem.RegistryItem);
			return myPropStringResourceRegistrator.registerItem(new object[]{regItem.getDescriptor(1)}, regItem.getDescriptors(2), resData);
		}

		/// <summary>
		/// Data must hold at least one item. For example, data {m, "name"} gives the primary key
		/// {m} and the secondary keys {"name"}.
		/// </summary>
		private ResourceData getPropStringResource(params object[] data) {
			object[] descriptors = new object[data.Length - 1];
			for (int i = 1; i < data.Length; i++) {
				descriptors[i - 1] = data[i];
			}
			ResourceData resourceData = myPropStringResourceRegistrator.getRegistryItem(new object[] { data[0] }, descriptors) as ResourceData;
			return resourceData;
		}

		/// <summary>
		/// For images, descriptor 0 is the image type and is used as the primary key, matched
		/// against imgType in getImageResource.
		/// </summary>
		private bool registerImageResourceItem(IResProvider resProvider, IRegistryItemDescriptor regItem) {
			if (regItem == null || regItem.getDescriptor(0) == null) {
				return false;
			}
			ResourceData resData = new ResourceData(resProvider, (string)regItem.RegistryItem);

			return myImageResourceRegistrator.registerItem(new object[] { regItem.getDescriptor(0) }, regItem.getDescriptors(1), resData);
		}

		private object getImageResource(string imgType, params object[] data) {
			ResourceData resourceData = myImageResourceRegistrator.getRegistryItem(new object[] { imgType }, data) as ResourceData;
			if (resourceData != null) {
				return resourceData.getValue();
			}
			return null;
		}
		#endregion

		#region utility

		internal CultureInfo getCurrentCulture() {
			IIdeService ide = (IIdeService)ServiceProvider.Instance.GetService(typeof(IIdeService));
			return ide.CurrentCulture;
		}

		/// <summary>
		/// The cache is cleared after the culture is set, so providers built for the old culture
		/// are not handed out again.
		/// </summary>
		internal void setCurrentCulture(CultureInfo value) {
			IIdeService ide = (IIdeService)ServiceProvider.Instance.GetService(typeof(IIdeService));
			ide.CurrentCulture = value;
			objAssemblies.ClearCache();
		}

		/// <summary>
		/// A null assembly yields a null provider and no cache lookup.
		/// </summary>
		internal IResProvider getCurrentAssemblyResourceProvider(Assembly objAssembly) {
			IResProvider ret = null;
			if (objAssembly != null) {
				ret = objAssemblies.GetResourceProvider(objAssembly, getCurrentCulture());
			}
			return ret;
		}

		/// <summary>
		/// Pairs a provider with a resource id. The value is fetched through the provider on every
		/// getValue call rather than being stored.
		/// </summary>
		private class ResourceData {
			string resId;
			IResProvider resProvider;

			internal ResourceData(IResProvider resProvider, string resId) {
				this.resProvider = resProvider;
				this.resId = resId;
			}

			internal object getValue() {
				object objValue = resProvider.GetObject(resId);
				return objValue;
			}
		}

		#endregion
	}
}
