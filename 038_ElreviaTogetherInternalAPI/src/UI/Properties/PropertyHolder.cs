using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.InternalAPI.UI.Properties
{
	/// <summary>
	/// Implements IInspectableObject and allows storying classwise defined properties.
	/// </summary>
	public class PropertyHolder : IInspectableObject
	{
		/// <summary>
		/// Properties grouped by their Category, filled alongside m_array by AddProperty.
		/// </summary>
		private MultivalueHashtable m_ht = new MultivalueHashtable();
		/// <summary>
		/// Keeps properties in the order they were added; GetProperties reads only this list.
		/// </summary>
		private ArrayList m_array = new ArrayList();
		
		/// <summary>
		/// Initializes an instance of PropertyHolder class
		/// </summary>
		public PropertyHolder()
		{
		}

		#region IInspectableObject interface implementation

		/// <summary>
		/// Returns the name of the object.
		/// </summary>
		/// <returns>The object name.</returns>
		public string Name
		{
			get {return null;}
		}

		/// <summary>
		/// Returns the type of the object.
		/// </summary>
		/// <returns>The object type.</returns>
		public string Type
		{
			get {return null;}
		}

		/// <summary>
		/// Returns the properties of the object.
		/// </summary>
		/// <returns>The object properties.</returns>
		public IProperty[] GetProperties()
		{
			// Returns a new array on each call; an empty holder gives a zero-length array, not
			// null.
			return (IProperty[])m_array.ToArray(typeof(IProperty));
		}

		/// <summary>
		/// Adds a property to this holder.
		/// </summary>
		/// <param name="property">Property to add.</param>
		public void AddProperty(IProperty property)
		{
			// Duplicates are not checked, so adding the same property twice lists it twice.
			m_array.Add(property);
			m_ht.addValue(property.Category, property);
		}

		/// <summary>
		/// Removes the given category's properties from this holder.
		/// </summary>
		public void RemoveProperties(string category)
		{
			m_ht.removeKey(category);
			for (int i = m_array.Count - 1; i >= 0; i--)
			{
				if (object.Equals(((IProperty)m_array[i]).Category, category))
					m_array.RemoveAt(i);
			}
		}

		/// <summary>
		/// Copies all properties to the new PropertyHolder object.
		/// </summary>
		/// <returns>An exact copy of the current object.</returns>
		public virtual object Copy()
		{
			// Shallow copy: the new holder shares the same IProperty instances, in the same order.
			PropertyHolder holder = new PropertyHolder();
			IProperty[] properties = GetProperties();
			foreach(IProperty p in properties)
			{
				holder.AddProperty(p);
			}
			return holder;
		}
		#endregion
	}
}
