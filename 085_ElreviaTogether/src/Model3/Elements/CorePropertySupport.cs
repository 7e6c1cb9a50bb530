using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension;

using Elrevia.Together.InternalAPI.Util;



namespace Elrevia.Together.Model3.Elements
{
	internal class CorePropertySupport
	{
		/// <summary>
		/// Set of names defining core properies
		/// </summary>
		private static System.Collections.Hashtable core;
		static CorePropertySupport()
		{
			// Keys are the property names; only key membership is used by IsCoreProperty, so the
			// stored values do not matter.
			core = new System.Collections.Hashtable();
			core.Add("$metaclass",			"$metaclass");
			core.Add("$ReadOnly",			"$ReadOnly");
			core.Add("$language",			"$language");
			core.Add("$rootNamespace",		"$rootNamespace");
			core.Add("$registrationClass",	"$registrationClass");
		}

		public static bool IsCoreProperty(string sName)
		{
			return core.ContainsKey(sName);
		}

		public static string GetPropertyValue(string propName, ElementImpl element)
		{
			string value = null;

			switch (propName)
			{
				case "$metaclass":
					value = element.getUniqueName().getMetaclass();
					break;
				case "$language":
					// Uses the language of the first registry descriptor and falls back to the
					// parent's value, so the lookup climbs parents until one supplies a language.
					value = element.RegistryItem.getDescriptors()[0].getLanguage();	
					if (value == null && element.getParent() != null)
					{
						value = ((PropertyMap)element.getParent()).getPropertyValue("$language");
					}
					break;
				case "$registrationClass":
					value = element._getCachedPropertyValue(propName);
					// Resolution order is the raw stored value, then the overridden default class,
					// then the metaclass of the unique name.
					if (value == null)
					{
						value = element.getOverridenDefaultClassValue();
						if (value == null)
						{
							value = element.getUniqueName().getMetaclass();
						}
					}
					// create properties map and store value in internal property 
					// to avoid registry calls
					element.setRawPropertyValue("$registrationClass",value);
					break;

				default:
					// we need to give a chance to revert to default value
					// but we have to be sure that we don't cache it
					// if property has not been set yet
					element.ClearPropertyCache(propName);
					value = element._getCachedPropertyValue(propName);
					break;
			}

			return value;
		}

		#region INTERNAL API
		internal static void RegisterCoreProperty(string propName)
		{
			// Indexer assignment replaces an existing entry, so registering a name twice does not
			// throw as Add would.
			core[propName]	= core;
		}

		internal static void UnregisterCoreProperty(string propName)
		{
			core.Remove(propName);
		}
		#endregion
	}
}
