using System;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Represents single property value.
	/// </summary>
	internal class DSProperty : Elrevia.Together.OpenAPI3.Model.Elements.Property
	{
		IDSMetaProperty property;
		bool notWritable;
		private Element owner;

		public DSProperty(IDSMetaProperty objSource, Elrevia.Together.OpenAPI3.Model.Elements.MetaInfo objMetainfo, Element objElement)
		{
			property    = objSource;
			owner       = objElement;
			notWritable = false;
			System.Collections.IDictionary properties = objMetainfo.Properties;
			if (properties != null)
			{
				// A property missing from the metainfo is writable; a stored value must be a bool,
				// or the cast throws.
				object value = properties[objSource.Name];
				if (value != null)
				{
					notWritable = (bool) value;
				}
			}
		}
		#region Property members

		/// <summary>
		/// Gets property name.
		/// </summary>
		public string getName() 
		{ 
			return property.Name; 
		}

		/// <summary>
		/// Gets property value as a string.
		/// </summary>
		public string getValue()
		{
			return property.Value;
		}
		
		/// <summary>
		/// Tells if the property is writable or not.
		/// </summary>
		/// <returns>True if this property can be set, otherwise returns false.</returns>
		public bool isWritable()
		{
			return !notWritable;
		}
		
		/// <summary>
		/// Tells if you can set new property value.
		/// </summary>
		/// <param name="newValue">new value of the property</param>
		/// <returns>True if this property can be set to the specified value, otherwise returns false.</returns>
		public bool canSetValue(string newValue)
		{
			bool canSet = false;
			if (!this.notWritable)
			{
				// Rejects values the property already holds, so setting the current value again is
				// a no-op.
				canSet = !property.Owner.HasValue(newValue);
			}
			return canSet;
		}
		
		/// <summary>
		/// Sets the value into property.
		/// </summary>
		/// <param name="newValue">the value of the property or null.</param>
		public void setValue(String newValue)
		{
			if (this.canSetValue(newValue))
			{
				// Stored before the model is notified, so the model sees the new value when it
				// reads the property.
				property.Value = newValue;
				
				if ( this.owner != null )
				{
					// The owner's unique name Id tells the model which element changed.
					int ownerId = this.owner.getUniqueName().getID();
					Elrevia.Together.OpenAPI3.Model.Elements.Model model = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance();
					if ( model != null )
						model.ProcessExternalPropertyChange(ownerId, getName(), newValue);
				}
			}
		}
		
		/// <summary>
		/// Returns null, since  there is no subproperties implemenation.
		/// </summary>
		public PropertyMap getSubproperties()
		{
			return null;
		}
		
		/// <summary>
		/// Returns owner Element for this property.
		/// </summary>
		public Element getElement()
		{
			return owner;
		}

		#endregion Property members
	}
}
