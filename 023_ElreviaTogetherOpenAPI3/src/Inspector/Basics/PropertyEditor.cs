using System;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// This class is used as a base for the commomn implementation of all property editors
	/// </summary>
	public class PropertyEditor : IPropertyEditor
	{
		/// <summary>
		/// This constructor initializes a property editor
		/// </summary>
		/// <param name="id">unique identifier of editor</param>
		/// <param name="type">type of editor</param>
		public PropertyEditor( String id, PropertyEditorType type )
		{
			_id = id;
			_type = type;
		}
        
		/// <summary>
		/// This property provides unique identifier of editor
		/// </summary>
		public String Id 
		{
			get 
			{
				return _id;
			}
		}

		/// <summary>
		/// This property provides type of this editor
		/// </summary>
		public PropertyEditorType EditorType
		{
			get 
			{
				return _type;
			}
		}

		/// <summary>
		/// This property represents an optional converter that is needed only
		/// if the returned values must be different that actual values 
		/// stored in model.
		/// For example when represent String description as 
		/// Boolean property. In that case true value must be converted to
		/// String description - yes. 
		/// <seealso cref="IPropertyValueConverter"/>
		/// </summary>		
		/// <value>
		/// converter used to convert vales to and from editor.
		/// </value>
		public virtual IPropertyValueConverter Converter 
		{
			get
			{
				return null; 
			}
		}

		/// <summary>
		/// This property represents an optional validator that is needed only
		/// if it is necessary to validate values that user input.
		/// <seealso cref="IPropertyValidator"/>
		/// </summary>		
		/// <value>
		/// validator used to validate values.
		/// </value>
		public virtual IPropertyValidator Validator 
		{
			get
			{
				return null; 
			}
		}
        
		// unique id
		private String _id;
		// editor type: combo or modal
		private PropertyEditorType _type;
	}
}
