using System.Collections;
using System.Globalization;
using System.Reflection;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.Core.Resources
{
    /// <summary> class used to cache the loaded assemblies</summary>
    /// \ingroup OpenAPI3_Resource
	internal class AssembliesCache
	{
		Hashtable _containerAssemlies = new Hashtable();

		/// <returns>Returns the current assemblies string values
		/// if no values is found then returns the default assembly values</returns>
		public IResProvider GetResourceProvider(Assembly   objAssembly, CultureInfo objCultureInfo)
		{
			// The cache is keyed by assembly name only. The culture passed on a hit is ignored,
			// and the provider keeps the culture it was first created with.
			IResProvider _provider = _containerAssemlies[objAssembly.FullName] as IResProvider;

			if(null == _provider)
			{
                _provider =new  ResProviderImpl(objAssembly, objCultureInfo);
				// Hashtable.Add throws if another thread inserted the same key between the lookup
				// and this line.
				_containerAssemlies.Add(objAssembly.FullName, _provider);
			}
			return _provider;
		}

		/// <summary>
		/// Clears the local cache on resourc bundles
		/// </summary>
		public void ClearCache()
		{
			_containerAssemlies.Clear();
		}
	}
}
