/*
 * Stores an element's properties as a Hashtable from property name to an ArrayList of
 * PropertyAdapter objects, so one name can carry several values. Single-value reads and
 * setPropertyValue work on the first entry of a name's list, while the enumeration methods flatten
 * the lists into one PropertyEnumeration. A null value in setPropertyValue removes the name
 * together with all its entries. The permission checks here allow every add, set and write.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Utils;

namespace Elrevia.Together.Model3.Elements
{
	
	internal class PropertyMapImpl:PropertyMap
	{
		private Element _pOwner = null;
		/// <summary>
		/// Key is the property name; value is the ArrayList of properties added under that name, in
		/// insertion order.
		/// </summary>
		private System.Collections.Hashtable _autopropertyList = null;
		
		public PropertyMapImpl(Element objElement)
		{
			this._pOwner = objElement;
			_autopropertyList = new System.Collections.Hashtable();
		}
		
		public virtual string getPropertyValue(string propertyName)
		{
			String sPropertyValue = null;
			Property prop = getProperty(propertyName);
			if (prop != null)
			{
				sPropertyValue = prop.getValue();
			}
			return sPropertyValue;
		}
		
		public virtual Property getProperty(string propertyName)
		{
			return GetPropertyImpl(propertyName);
		}
		
		public virtual bool hasProperty(string propertyName)
		{
			bool bHasProp = false;
			// Only checks whether the name is a key; the values stored under it are not examined.
			if (_autopropertyList.ContainsKey(propertyName))
			{
				bHasProp = true;
			}
			return bHasProp;
		}
		
		public virtual bool hasPropertyValue(string propertyName, string propertyValue)
		{
			bool bHasPropValue = false;
			PropertyEnumeration rProps = properties(propertyName);
			// Compares every value under the name, not just the first. For example, a name holding
			// "a" and "b" matches "b". Null stored values are skipped, so a null propertyValue
			// never matches.
			while (rProps.hasMoreElements())
			{
				Property prop = rProps.next();
				String value_Renamed = prop.getValue();
				if ((value_Renamed!=null)&&(value_Renamed.Equals(propertyValue)))
				{
					bHasPropValue = true;
					break;
				}
            }
			return bHasPropValue;
		}
		
		public virtual PropertyEnumeration properties()
		{
			ArrayList lstProps = new ArrayList();
			// Hashtable enumeration order is unspecified, so the order across names is not stable,
			// though each name's entries keep insertion order.
			IDictionaryEnumerator iPropList = _autopropertyList.GetEnumerator();
			while (iPropList.MoveNext())
			{
				ArrayList singlePropList = iPropList.Value as ArrayList;
				if (singlePropList != null)
				{
					for (int i = 0; i < singlePropList.Count; i++)
					{
						lstProps.Add(singlePropList[i]);
					}
				}
			}
			return EnumerationConverter.CreatePropertyEnumeration(lstProps);
		}
		
		public virtual ICollection propertyNames()
		{
			// Returns the table's live key collection, which reflects later additions and
			// removals.
			return _autopropertyList.Keys;
		}

		public virtual PropertyEnumeration properties(string propertyName)
		{
			ArrayList lstProps = new ArrayList();
			// Scans every entry rather than indexing by key; a null propertyName matches nothing
			// and yields an empty enumeration.
			IDictionaryEnumerator iPropList = _autopropertyList.GetEnumerator();
			while (iPropList.MoveNext())
			{
				String propName = iPropList.Key as string;
				ArrayList singlePropList = iPropList.Value as ArrayList;
				if (propName.Equals(propertyName) && singlePropList != null)
				{
					for (int i = 0; i < singlePropList.Count; i++)
					{
						lstProps.Add(singlePropList[i]);
					}
				}
			}
			return EnumerationConverter.CreatePropertyEnumeration(lstProps);
		}
		
		public virtual bool canSetPropertyValue(string propertyName, string propertyValue)
		{
			return true;
		}
		
		public virtual Property setPropertyValue(string propertyName, string propertyValue)
		{
			Property prop = null;
			// A null value means delete: the name and every entry under it are removed, and null
			// is returned.
			if (propertyValue != null)
			{
				prop = GetPropertyImpl(propertyName);
				if (prop == null)
				{
					prop = addProperty(propertyName, propertyValue);
				}
				else
				{
					// Only the first entry changes; any further entries added through addProperty
					// keep their values.
					prop.setValue(propertyValue);
				}
			}
			else
			{
				_autopropertyList.Remove(propertyName);
			}
			return prop;
		}
		
		public virtual bool canAddProperty(string propertyName, string propertyValue)
		{
			return true;
		}
		
		public virtual Property addProperty(string propertyName, string propertyValue)
		{
			Property prop = null;
			if (canAddProperty(propertyName, propertyValue))
			{
				// Repeated calls with one name append. For example, adding "x"="1" then "x"="2"
				// gives a list of two, and getPropertyValue("x") still returns "1".
				ArrayList singlePropList = this._autopropertyList[propertyName] as ArrayList;
				if (singlePropList == null)
				{
					singlePropList = new ArrayList();
					this._autopropertyList.Add(propertyName, singlePropList);
				}
				prop = new PropertyAdapter(propertyName, propertyValue, _pOwner);
				singlePropList.Add(prop);
			}
			return prop;
		}
		
		public virtual bool IsPropertyReadOnly(string propertyName)
		{
			return false;
		}
		
		private Property GetPropertyImpl(string sName)
		{
			Property property = null;
			// A null name yields null instead of reaching the Hashtable indexer, which throws on a
			// null key.
			if (sName != null)
			{
				ArrayList lstSingleProps = this._autopropertyList[sName] as ArrayList;
				if (lstSingleProps != null && lstSingleProps.Count > 0)
				{
					property = (Property)lstSingleProps[0];
				}
			}
			return property;
		}
	}
}
