using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Elrevia.Together.Core.Resources
{
	/// <summary>
	/// representing a class for caching all the resources stored in the assembly
	/// </summary>
	internal class AsmResourcesCache
	{
		private ArrayList _cultureCacheList = new ArrayList();
		
		public AsmResourcesCache(Assembly objAssembly)
		{
			// Each manifest resource becomes one bundle. Lookups search the bundles in the order
			// the assembly reports them.
			String[] _resourceNames = objAssembly.GetManifestResourceNames();
			for(int i = 0; i < _resourceNames.Length; i++)
			{
				AsmResCulturesCache _cultureCache = new AsmResCulturesCache(objAssembly, _resourceNames[i]);
				_cultureCacheList.Add(_cultureCache);
			}
		}
		/// <summary>
		/// Gets a string from all the resources bundles
		/// </summary>
		public string GetString(String sKey, CultureInfo objCultureInfo)
		{
			String _retString = null;
			// The first bundle that returns a non-null value wins. A key missing from every bundle
			// yields null.
			for(int i = 0; i < _cultureCacheList.Count; i++)
			{
				AsmResCulturesCache _cultureCache = _cultureCacheList[i] as AsmResCulturesCache;
				_retString = _cultureCache.GetString(sKey, objCultureInfo);
				if(null != _retString)
				{
					break;
				}
			}
			return _retString;
		}


		/// <summary>
		/// Gets an object from all the resources bundles
		/// </summary>
		public object GetObject(String sKey, CultureInfo objCultureInfo)
		{
			object _retObject = null;
			for(int i = 0; i < _cultureCacheList.Count; i++)
			{
				AsmResCulturesCache _cultureCache = _cultureCacheList[i] as AsmResCulturesCache;
				_retObject = _cultureCache.GetObject(sKey, objCultureInfo);
				if(null != _retObject)
				{
					break;
				}
			}
			return _retObject;
		}
	}


	/// <summary>
	/// Representing an assemly cache holder which one keeps information
	/// in various resources bundles
	/// this class will load lazilly the resources sets
	/// </summary>
	internal class AsmResCulturesCache
	{
		private System.Resources.ResourceManager _resourceManager = null;
		/// <summary>
		/// Hashtable having resoruce set representign the culture name as the key
		/// </summary>
		private Hashtable _resourceSets = new Hashtable();
		
		public AsmResCulturesCache(Assembly objAssembly, String sResourceName)
		{
			// Trims the ".resources" suffix so ResourceManager gets the base name, for example
			// "A.Strings.resources" becomes "A.Strings". A name that starts with the suffix (index
			// 0) is left untouched.
			int iEndIndex = sResourceName.LastIndexOf(".resources");
			if (iEndIndex > 0)
			{
				sResourceName = sResourceName.Substring(0, iEndIndex);
			}

			// create the resource manager of the resource bundle
			_resourceManager = new System.Resources.ResourceManager(sResourceName, objAssembly);
		}
		/// <summary>
		/// Gets a string from a culture info passed as the parameter
		/// </summary>
		public string GetString(string sKey, CultureInfo objCultureInfo)
		{
			string _str = null;

			try
			{
				ResourceSet _resSet = this.GetResourceSet(objCultureInfo);
				if(_resSet != null)
				{
					_str = _resSet.GetString(sKey);
				}
			}
			catch(Exception)
			{
				_str = null;
			}
			return _str;
		}


		/// <summary>
		/// Gets an object from a culture info passed as the parameter
		/// </summary>
		public object GetObject(string sKey, CultureInfo objCultureInfo)
		{
			object _retObj = null;

			try
			{
				ResourceSet _resSet = GetResourceSet(objCultureInfo);
				if(_resSet != null)
				{
					_retObj = _resSet.GetObject(sKey);
				}
			}
			catch(Exception)
			{
				_retObj = null;
			}
			return _retObj;
		}

		/// <summary>
		/// Gets a resource set from the local resource sets based on the culture info passed as parameter
		/// </summary>
		private ResourceSet GetResourceSet(CultureInfo p_CInfo)
		{
			// try fetching it from the local hastable
			ResourceSet _resSet = _resourceSets[p_CInfo.Name] as ResourceSet;

			// if it doesn't exist, but an entyr in the hashtable doesn't exist as well
			// we will create the resource set mapping it to current culture info
			if (null == _resSet && false == _resourceSets.ContainsKey(p_CInfo.Name))//key doesn't exist
			{
				try
				{
					// The arguments are createIfNotExists and tryParents, so the set falls back
					// through parent cultures to the neutral resources.
					_resSet = _resourceManager.GetResourceSet(p_CInfo, true, true);//true - create if not exists, true fallback to default
				}
				catch
				{
				}
				// Exceptions are swallowed above, so a failed load is recorded here as null.
				_resourceSets.Add(p_CInfo.Name, _resSet);
			}

			return _resSet;
		}
	}
}
