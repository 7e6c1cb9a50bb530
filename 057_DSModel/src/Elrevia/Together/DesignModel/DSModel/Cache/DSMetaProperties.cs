using System;
using System.Collections;
namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Holds every value of one property name: a single value until a second distinct value is
	/// added, then a list.
	/// </summary>
	internal class DSMetaProperties : IDSMetaProperties
	{
		#region Data fields.
		private string name;
		private bool isMultiple;
		private DSMetaProperty singleProperty;
		private ArrayList multipleProperties;
		private IDSElement owner;
		#endregion Data fields.
		
		#region contructors
		public DSMetaProperties(string sName, string sValue, IDSElement objOwner)
		{
			name                = sName;
			isMultiple          = false;
			singleProperty      = new DSMetaProperty(sValue, this);
			multipleProperties   = null;
			owner               = objOwner;
		}
		#endregion
		#region implementation of IDSMetaProperties interface
		#region Public members
		/// <summary>
		/// Gets name of the property.
		/// </summary>
		public string Name { get { return name; } }
		
		/// <summary>
		/// Gets or sets the current property value.
		/// </summary>
		public string Value
		{
			get
			{
				// This is not part of the interafec and exists only for internal use
			  	return (isMultiple) ? this[0].Value : singleProperty.Value;
			}
			set
			{
				// Setting replaces every value with this one, dropping the rest.
				this.singleProperty     = setSingleValue(value);
			}
		}
		
		/// <summary>
		/// Gets number of values within this property.
		/// </summary>
		public int Count
		{
			get
			{
				// Never 0: a property always holds at least its single value.
				return (isMultiple) ? multipleProperties.Count : 1;
			}
		}

		/// <summary>
		/// Gets specified value from this property.
		/// </summary>
		/// <param name="nIndex">index of the value</param>
		/// <returns>value of specified index</returns>
		public IDSMetaProperty this[int nIndex]
		{
			get
			{
				DSMetaProperty item = null;
				if (this.isMultiple)
				{
					item = multipleProperties[nIndex] as DSMetaProperty;
				}
				else if (nIndex == 0)
				{
					item = singleProperty;
				}
				return item;
			}
		}
		
		/// <summary>
		/// Checks if the specified value is within this property.
		/// </summary>
		/// <param name="sValue">checking value</param>
		/// <returns>True If value exists within the property, otherwise - False.</returns>
		public bool HasValue(string sValue)
		{
			bool hasValue = false;
			if (sValue != null)
			{
				if (this.isMultiple)
				{
					for (int i = 0; i < multipleProperties.Count; i++)
					{
						DSMetaProperty current = this[i] as DSMetaProperty;
						if (sValue.Equals(current.Value))
						{
							hasValue = true;
							break;
						}
					}
				}
				else
				{
					hasValue = sValue.Equals(singleProperty.Value);
				}
			}
			return hasValue;
		}

		/// <summary>
		/// Adds the specified value into this property.
		/// </summary>
		/// <param name="sValue">value to add</param>
		/// <returns>IDSMetaProperty instance, holding the specified value</returns>
		public IDSMetaProperty Add(string sValue)
		{
			DSMetaProperty item = null;
			// Duplicate values are not added; the call then returns null.
			if (!this.HasValue(sValue))
			{
				item = new DSMetaProperty(sValue, this);
				if (!this.isMultiple)
				{
					this.multipleProperties = new ArrayList();
					this.isMultiple         = true;
					// The current single value becomes entry 0, keeping its order ahead of new
					// values.
					this.multipleProperties.Add(this.singleProperty);
				}
				this.multipleProperties.Add(item);
			}
			return item;
		}
		
		/// <summary>
		/// Removes value from this property.
		/// </summary>
		/// <param name="objProperty">value to remove</param>
		public void Remove(IDSMetaProperty objProperty)
		{
			if (this.isMultiple)
			{
				int index = multipleProperties.IndexOf(objProperty);
				if (index >= 0)
				{
					multipleProperties.RemoveAt(index);
					// Dropping back to one value returns to single mode, so Count and indexing
					// stay consistent.
					if (multipleProperties.Count == 1)
					{
						this.isMultiple     = false;
						this.singleProperty = multipleProperties[0] as DSMetaProperty;
						this.multipleProperties = null;
					}
				}
			}
			else
			{
				// Removing the only value removes the whole property from its owner.
				if (owner != null)
					owner.setProperty(this.name, null);
			}
		}
		#endregion Public members

		private DSMetaProperty setSingleValue(string sValue)
		{
			this.isMultiple              = false;
			this.singleProperty          = new DSMetaProperty(sValue, this);
			this.multipleProperties      = null;
			return this.singleProperty;
		}
		#endregion implementation of IDSMetaProperties interface
	}
}
