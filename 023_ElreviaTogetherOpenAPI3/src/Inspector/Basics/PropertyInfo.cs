using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// Extendable information about a property.
	/// </summary>
	/// <preliminary/>
	public class PropertyInfo : IPropertyInfo
	{
		/// <summary>
		/// Constructs a PropertyInfo
		/// </summary>
		/// <param name="propertyId">Id of the property</param>
		/// <param name="metaclass">Metaclass that associated with a property with propertyId </param>
		/// <param name="language">Language to which may be constrained this metaclass</param>
		public PropertyInfo(  String propertyId, String metaclass, string language )
		{
			_id = propertyId;
			// A null metaclass is not stored. AddMetaclass and the array constructor keep nulls
			// and duplicates.
			if ( metaclass != null )
			{
				_metaclasses.Add( metaclass );
			}
			_language = language;
		}
	
		/// <summary>
		/// Constructs a PropertyInfo 
		/// </summary>
		/// <param name="propertyId">Id of the property</param>
		/// <param name="metaclass">Metaclass that associated with a property with propertyId </param>
		public PropertyInfo(  String propertyId, String metaclass ) : this(propertyId, metaclass, null)
		{}

		/// <summary>
		/// Constructs a PropertyInfo. The user of this constructor should 
		/// call AddMetaclass method in order to set next metaclass for the same property.
		/// </summary>
		/// <param name="propertyId">Id of the property</param>
		/// <param name="metaclasses">Metaclasses that associated with a property with propertyId </param>
		public PropertyInfo(  String propertyId, String[] metaclasses) : this(propertyId, metaclasses, null)
		{}

		/// <summary>
		/// Constructs a PropertyInfo. The user of this constructor should 
		/// call AddMetaclass method in order to set next metaclass for the same property.
		/// </summary>
		/// <param name="propertyId">Id of the property</param>
		/// <param name="language">Language to which may be constrained this metaclass</param>
		/// <param name="metaclasses">Metaclasses that associated with a property with propertyId </param>
		public PropertyInfo(  String propertyId, String[] metaclasses, string language )
		{
			_id = propertyId;
			if (metaclasses != null)
				for (int i=0; i < metaclasses.Length; i++)
				{
					_metaclasses.Add(metaclasses[i]);
				}
			_language = language;
		}
		
		/// <summary>
		/// Id of the property.
		/// </summary>
		/// <returns>id of the property</returns>
		/// <preliminary/>
		public String Id
		{
			get
			{
				return _id; // id of the property
			}
		}

		/// <summary>
		/// Returns an array of metaclasses that can have this property.
		/// </summary>
		/// <returns>an array of metaclasses that can have this property</returns> 
		/// <preliminary/>
		public String[] GetMetaclasses()
		{
			// Returns a new copy each time, so changing the array does not affect this object.
			return (String []) _metaclasses.ToArray(typeof (String));
		}

		/// <summary>
		/// Returns the language to which may be constrained a property.
		/// </summary>
		/// <returns>the language name or null if a property does not constrained to any language</returns>
		/// <preliminary/>
		public string Language
		{
			get
			{
				return _language; 
			}
		}

		/// <summary>
		/// Allows to associate one more metaclass with the property.
		/// </summary>
		/// <param name="metaclass">a metaclass to associate with the property</param> 
		/// <preliminary/>
		public void AddMetaclass(String metaclass)
		{
			_metaclasses.Add(metaclass);
		}

		private String _id;
		private ArrayList _metaclasses = new ArrayList();
		private String _language;
	}
}
