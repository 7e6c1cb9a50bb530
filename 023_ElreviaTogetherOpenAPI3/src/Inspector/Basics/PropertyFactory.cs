using System;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// Factory class for creating properties.
	/// </summary>
	/// <preliminary/>
	public class PropertyFactory : IPropertyFactory, IPropertyDescriptor
	{
		/// <summary>
		/// Constructs new PropertyFactory
		/// </summary>
		public PropertyFactory()
		{			
		}
		
		/// <summary>
		/// Constructs new PropertyFactory with specified attributes
		/// </summary>
		/// <param name="id">unique factory id</param>
		/// <param name="propertyName">property name in entity</param>
		/// <param name="editorId">editor id</param>
		/// <param name="attributes">property attributes</param>
		/// <param name="categoryId">property category id</param>
		/// <param name="displayNameKey">display name used to derive name shown in property view from resources</param>
		/// <param name="descriptionKey">description of a property ready to show in property view.</param>
		/// <param name="resProvider">resource provider.</param>
		/// <param name="defaultValue">value to use when property is reseted.</param>
		/// <param name="values">possible values for a combo editor.</param>
		public PropertyFactory( string id, string propertyName, string editorId, PropertyAttributes attributes, string categoryId, 
			string displayNameKey, string descriptionKey, IResProvider resProvider, string defaultValue, 
			string[] values ) 
		{
			_id = id;
			_attributes = attributes;
			_categoryId = categoryId;
			_propertyName = propertyName;
			_displayNameKey = displayNameKey;
			_descriptionKey = descriptionKey;
			_displayNameResProvider = resProvider;
			_defaultValue = defaultValue;
			_editorId = editorId;
			_values = values;
		}
		
		/// <summary>
		/// Constructs new PropertyFactory with specified attributes
		/// </summary>
		/// <param name="id">unique factory id</param>
		/// <param name="propertyName">property name in entity</param>
		/// <param name="editorId">editor id</param>
		/// <param name="attributes">property attributes</param>
		/// <param name="categoryId">property category id</param>
		/// <param name="displayName">display name used to derive name shown in property view from resources</param>
		/// <param name="description">description of a property ready to show in property view.</param>
		/// <param name="resProvider">resource provider.</param>
		/// <param name="defaultValue">value to use when property is reseted.</param>
		public PropertyFactory( string id, string propertyName, string editorId, PropertyAttributes attributes, string categoryId, 
			string displayName, string description, IResProvider resProvider,	string defaultValue	)
			: this( id, propertyName, editorId, attributes, categoryId, displayName, description, resProvider, defaultValue, null)
		{}
        
		/// <summary>
		/// Constructs new PropertyFactory with specified attributes
		/// </summary>
		/// <param name="id">unique factory id</param>
		/// <param name="propertyName">property name in entity</param>
		/// <param name="editorId">editor id</param>
		/// <param name="attributes">property attributes</param>
		/// <param name="categoryId">property category id</param>
		/// <param name="displayName">display name used to derive name shown in property view from resources</param>
		/// <param name="description">description of a property ready to show in property view.</param>
		/// <param name="resProvider">resource provider.</param>
		public PropertyFactory( string id, string propertyName, string editorId, PropertyAttributes attributes, string categoryId, 
			string displayName, string description, IResProvider resProvider)
			: this( id, propertyName, editorId, attributes, categoryId, displayName, description, resProvider, null, null)
		{}

		/// <summary>
		/// Constructs new PropertyFactory with the values of following attributes left to default: defaultValue, values.
		/// </summary>
		/// <param name="id">unique factory id</param>
		/// <param name="propertyName">property name in entity</param>
		/// <param name="editorId">editor id</param>
		/// <param name="categoryId">property category id</param>
		/// <param name="displayName">display name used to derive name shown in property view from resources</param>
		/// <param name="description">description of a property ready to show in property view.</param>
		/// <param name="resProvider">resource provider.</param>
		public PropertyFactory( string id, string propertyName, string editorId, string categoryId, 
			string displayName, string description, IResProvider resProvider)
			: this( id, propertyName, editorId, 0, categoryId, displayName, description, resProvider, null, null)
		{}


		/// <summary>
		/// Constructs new PropertyFactory with the values of following attributes left to default: editorId, defaultValue, values.
		/// </summary>
		/// <param name="id">unique factory id</param>
		/// <param name="propertyName">property name in entity</param>
		/// <param name="categoryId">property category id</param>
		/// <param name="displayName">display name used to derive name shown in property view from resources</param>
		/// <param name="description">description of a property ready to show in property view.</param>
		/// <param name="resProvider">resource provider.</param>
		public PropertyFactory( string id, string propertyName, string categoryId, 
			string displayName, string description, IResProvider resProvider)
			: this( id, propertyName, null, 0, categoryId, displayName, description, resProvider, null, null)
		{}

		/// <summary>
		/// Unique id of property
		/// </summary>
		/// <value>
		/// String that uniquely identifies property factory.
		/// This string must not be modified.
		/// </value>
		/// <preliminary/>
		public String Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// Provides human-readable name of a property. This name is shown in 
		/// property view.
		/// </summary>
		/// <returns>human-readable name of a property from resources.</returns>
		/// <preliminary/>
		public String DisplayName
		{
			get
			{
				if ( _displayName == null )
				{
					if ( _displayNameResProvider != null ) 
					{
						_displayName = _displayNameResProvider.GetString( _displayNameKey );
					}
					else 
					{
						_displayName = _displayNameKey;
					}
				}
				return _displayName;
			}
		}
        
		/// <summary>
		/// Provides name of a property in element
		/// </summary>
		/// <value>property name</value>
		/// <preliminary/>
		public String PropertyName
		{
			get
			{
				return _propertyName;
			}
		}
        
		/// <summary>
		/// This property represents human-readable property description that may be
		/// shown in help text area of property view.
		/// </summary>
		/// <value>
		/// human-readable property description that may be
		/// shown in help text area of property view.
		/// </value>
		/// <preliminary/>
		public String Description 
		{
			get 
			{
				// Uses the same provider as the display name. With no provider, the key is used as
				// the description.
				if ( _description == null ) 
				{
					if ( _displayNameResProvider != null ) 
					{
						_description = _displayNameResProvider.GetString( _descriptionKey );
					} 
					else 
					{
						_description = _descriptionKey;
					}
				}
				return _description;
			}
		}
       
		/// <summary>
		/// This operation returns values for combo-box property editor
		/// </summary>
		/// <returns>
		/// list of possible values for property, but only if this property
		/// is represented by combo-box, otherwise returns null.
		/// </returns>
		/// <preliminary/>
		public virtual String[] GetValues()
		{
			return _values;
		}

		/// <summary>
		/// This operation is used to provide a default value for property.
		/// It represents value of a property that is to be set
		/// when property is resetted by user.
		/// </summary>
		/// <value>
		/// default value.
		/// </value>
		/// <preliminary/>
		public String DefaultValue
		{
			get
			{
				return _defaultValue;
			}
		}

		/// <summary>
		/// This operation is used to provide editor for the property.
		/// </summary>
		/// <value>
		/// Editor of a property or null if no editor is available.
		/// </value>
		/// <preliminary/>
		public IPropertyEditor Editor
		{
			get
			{
				// The editor is looked up once by id and then cached. With no id, the result is
				// always null.
				if ( _editor == null && _editorId != null ) 
				{
					_editor = PropertyManagerAccess.PropertyManager.GetEditor( _editorId );
				}
				return _editor;
			}
		}
       
		/// <summary>
		/// Returns category that this property belongs to.
		/// </summary>
		public IPropertyCategory Category
		{
			get
			{
				// The category is not cached and is looked up by id on every read.
				return PropertyManagerAccess.PropertyManager.GetCategory( _categoryId );
			}
		}
        
		/// <summary>
		/// Returns property attribues
		/// </summary>
		/// <value>OR-combination of PropertyAttributes flags</value>
		public PropertyAttributes Attributes 
		{
			get 
			{
				return _attributes;
			}
		}

		/// <summary>
		/// This operation is used to create new property from the factory
		/// </summary>
		/// <param name="element">element to which this property is going to belong</param>
		/// <returns>new property</returns>
		/// <preliminary/>
		public virtual IProperty CreateProperty( Element element ) 
		{
			// The property is bound to the entity of the element, not to the element passed in.
			return new InspectorProperty( this, ModelSearchHelper.GetEntity( element ), _propertyName );
		}

		private String _id;
        
		// property name in entity
		private string _propertyName;
        
		private String _displayName;
		private String _displayNameKey;
        
		private String _description;
		private String _descriptionKey;
       
		// category
		private String _categoryId;
       
		// resource provider;
		private IResProvider _displayNameResProvider;
		private String _defaultValue;
        
		// editor
		private String _editorId;
		private IPropertyEditor _editor;

		// possible values
		private String[] _values;
        
		//attributes
		private PropertyAttributes _attributes;
	}
}
