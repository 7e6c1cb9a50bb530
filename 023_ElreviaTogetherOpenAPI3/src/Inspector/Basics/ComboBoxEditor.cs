using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// This class is used as a base for the commomn implementation of all
	/// combo box property editors
	/// </summary>
	public abstract class ComboBoxEditor : PropertyEditor, IComboBoxPropertyEditor
	{
		/// <summary>
		/// This constructor initializes a combo box property editor
		/// </summary>
		/// <param name="id">unique identifier of editor</param>
		/// <param name="exclusive">
		/// if true property may have only one of values from provided array
		/// </param>
		public ComboBoxEditor( string id, bool exclusive )
			: base( id, PropertyEditorType.Combo )
		{
			_bExclusive = exclusive;
		}
        
		/// <summary>
		/// This property represents an optional converter that is needed only
		/// if the returned values must be different than actual values 
		/// stored in model.
		/// </summary>		
		/// <preliminary/>
		public override IPropertyValueConverter Converter 
		{
			get 
			{
				if ( _converter == null )
				{
					// Creating the converter also loads the value tables, so the internal/display
					// maps are filled before the first conversion. The converter is stored first,
					// so it is created only once.
					_converter = createConverter();
					// trigger loading of data
					SetValues( GetData(), GetResourceProvider() );
				}
				return _converter; 
			}
		}
        
		/// <summary>
		/// Creates new converter. You can also override this method in order to
		/// provide your own converter.
		/// </summary>
		/// <returns>new converter</returns>
		protected virtual IPropertyValueConverter createConverter()
		{
			return new ComboBoxConverter( this );
		}

		/// <summary>
		/// converter used to convert from model values to property editor values
		/// </summary>
		private class ComboBoxConverter : IPropertyValueConverter
		{
			/// <summary>
			/// Converter constructor
			/// </summary>
			/// <param name="editor">property editor</param>
			public ComboBoxConverter( ComboBoxEditor editor )
			{
				_editor = editor;
			}
      
			/// <summary>
			/// Converts property value to display value
			/// </summary>
			/// <param name="val">property value</param>
			/// <returns>display value</returns>
			public String ConvertToDisplayValue( String val )
			{
				String displayValue = null;
				if ( val != null )
				{
					// If a value has no mapping, it is shown as it is. This lets values that are
					// not in the list pass through.
					String displayVal = (String)_editor.myInternal2Display[ val // internal value
						];
					displayValue = ( displayVal != null ? displayVal : val );
				}
				return displayValue;
			}

			/// <summary>
			/// Converts display value to property value
			/// </summary>
			/// <param name="displayValue">display value</param>
			/// <returns>property value</returns>
			public String ConvertFromDisplayValue( String displayValue )
			{
				String propertyValue = null;
				if ( displayValue != null )
				{
					// Display text with no mapping is taken as the internal value. This is what
					// allows free text when the editor is not exclusive.
					String internalVal = (String)_editor.myDisplay2Internal[ displayValue // display value
						];
					propertyValue = ( internalVal != null ? internalVal : displayValue );
				}
				return propertyValue;
			}
      
			private ComboBoxEditor _editor;
		}

		/// <summary>
		/// Returns all possible values for the property.
		/// </summary>
		/// <returns>all possible values</returns>
		/// <preliminary/>
		public virtual String[] GetValues()
		{
			// The values are loaded lazily. If GetData returns null, _values stays null and every
			// call tries to load them again.
			if ( _values == null )
			{
				// trigger values initialization
				SetValues( GetData(), GetResourceProvider() );
			}
			return _values;
		}

		/// <summary>
		/// Tells is it allowed to have other values besides ones provided
		/// by <code>GetValues()</code> method.
		/// </summary>
		/// <value>
		/// true - if only listed values are allowed, false - otherwise
		/// </value>
		/// <preliminary/>
		public bool ExclusiveValues
		{
			get
			{
				return _bExclusive; // exclusive flag
			}
		}

		/// <summary>
		/// Provides data used for implementing internal/display name mapping
		/// </summary>
		/// <returns>
		/// Array containing mapping from internal values to display names
		/// </returns>
		protected abstract String[,] GetData();

		/// <summary>
		/// Provides resource provider for localizing display names
		/// </summary>
		/// <returns>Resource provider that provides display names</returns>
		protected abstract IResProvider GetResourceProvider();

		/// <summary>
		/// Initializes display names
		/// </summary>
		/// <param name="data">
		/// Array containing provides data used for implementing 
		/// internal/display name mapping
		/// </param>
		/// <param name="resProvider">
		/// Resource provider that provides display names
		/// </param>
		protected virtual void SetValues( String[,] data, IResProvider resProvider )
		{
			if ( resProvider != null )
			{
				// localize values
				String[,] displayData = new String[ data.GetLength( 0 ), 2 ];
				// Each display name is a resource key passed to the provider. The internal values
				// in column 0 are copied unchanged. data must not be null on this path.
				for ( int i = 0; i < data.GetLength( 0 ); i++ )
				{
					displayData[ i, 0 ] = data[ i, 0 ];
					displayData[ i, 1 ] = resProvider.GetString( data[ i, 1 ] );
				}
				// set localized values
				setValues( displayData );
			} 
			else
			{
				// set values directly
				setValues( data );
			}
		}

		/// <summary>
		/// Internal method for initializing display names
		/// </summary>
		/// <param name="data">
		/// Array containing provides data used for implementing 
		/// internal/display name mapping
		/// </param>
		private void setValues( String[,] data )
		{
			if ( data != null )
			{
				// This array keeps the order of the rows in data, which the hashtables do not. For
				// example, rows {{"a","A"},{"b",null}} give the values ["A","b"].
				_values = new String[ data.GetLength( 0 ) ];
				for ( int i = 0; i < data.GetLength( 0 ); i++ )
				{
					String internalName = data[ i, 0 ];
					String displayName = data[ i, 1 ];
					// A row with no display name shows its internal value instead.
					if ( displayName == null )
					{
						displayName = internalName;
					}
					// If a name appears twice, the later row overwrites the earlier one in the
					// maps but still adds its own entry to _values. Calling this again adds to the
					// maps and never clears them.
					myInternal2Display[ internalName ] = displayName;
					myDisplay2Internal[ displayName ] = internalName;
					_values[ i ] = displayName;
				}
			}
		}

		/// <summary>
		/// This field is used to store pairs of (internal value, display value)
		/// </summary>
		protected Hashtable myInternal2Display = new Hashtable();
		/// <summary>
		/// This field is used to store pairs of (display value, internal value)
		/// </summary>
		protected Hashtable myDisplay2Internal = new Hashtable();
		/// <summary>
		/// Stores all possible values received from the <code>GetData()</code>
		/// method.
		/// We need this as a separate field, because we are using hashtables
		/// for accessing internal values or displays names and hashtables do not
		/// preserve original order in which elements are added to the hashtable.
		/// </summary>
		private String[] _values = null;
		/// <summary>
		/// guard to prevent outsiders from having other values
		/// </summary>
		private bool _bExclusive = false;
		/// <summary>
		/// converter used to convert from model values to property editor values
		/// </summary>
		private IPropertyValueConverter _converter = null;
	}
}
