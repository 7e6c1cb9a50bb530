using System;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.Inspector.Basics
{
	/// <summary>
	/// Implementation of IPropertyEx interface for a property of a model element
	/// </summary>
	public class InspectorProperty : IPropertyEx, IModelProperty
	{
		/// <summary>
		/// This constructor constructs new <code>InspectorProperty</code>
		/// </summary>
		/// <param name="descriptor">property descriptor</param>
		/// <param name="element">model element to which this property belongs</param>
		/// <param name="propertyName">name of property in element</param>
		public InspectorProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
		{
			_descriptor = descriptor;
			// Only the element id is kept. ModelElement looks the element up again on every
			// access, so it returns null once the element has left the model.
			_elementId = element.getUniqueName().getID();
			_propertyName = propertyName;
		}    	

		/// <summary>
		/// This property provides display name of a property. 
		/// </summary>
		/// <value>
		/// Display name of a property.
		/// </value>
		/// <preliminary/>
		public virtual String DisplayName 
		{
			get 
			{
				return _descriptor.DisplayName;
			}
		}
       
		/// <summary>
		/// This property represents human-readable property description
		/// </summary>
		/// <value>
		/// human-readable property description that may be
		/// shown in help text area of property view.
		/// </value>
		/// <preliminary/>
		public virtual String Description 
		{
			get 
			{
				return _descriptor.Description;
			}
		}
        
		/// <summary>
		/// This property is used for accessing property value
		/// </summary>
		/// <value>
		/// value of property.
		/// </value>
		/// <preliminary/>
		public String Value 
		{
			get 
			{
				return GetValue();
			}
       
			set 
			{
				// The finally block means OnPropertySet fires even when a handler or SetValue
				// throws, and even when the value was rejected.
				try 
				{
					if ( settingProperty != null ) 
					{
						settingProperty( this );
					}
					SetValue( value );
				} 
				finally 
				{
					if ( propertySet != null ) 
					{
						propertySet( this );
					}
				}
			}
		}

		/// <summary>
		/// This property provides property category to which this property is
		/// assigned.
		/// </summary>
		/// <value>
		/// Property category
		/// </value>
		/// <preliminary/>
		public IPropertyCategory Category 
		{
			get 
			{
				return _descriptor.Category;
			}
		}
        
		/// <summary>
		/// This property provides property attributes
		/// </summary>
		/// <value>
		/// OR-combination of PropertyAttributes flags
		/// </value>
		/// <preliminary/>
		public PropertyAttributes Attributes
		{
			get 
			{
				// The flags are built from editor and descriptor queries each time they are read,
				// so subclasses that override those checks change the result.
				PropertyAttributes attributes = 0; // default
				if ( IsValueList() ) 
				{
					attributes |= PropertyAttributes.ValueList;
				}
				if ( HasExtendedEditor() ) 
				{
					attributes |= PropertyAttributes.ExtendedEditor;
				}
				if ( HasExclusiveValues() ) 
				{
					attributes |= PropertyAttributes.ExclusiveValues;
				}
				if ( CanReset() ) 
				{
					attributes |= PropertyAttributes.Revertable;
				}
				if ( IsHidden() ) 
				{
					attributes |= PropertyAttributes.Hidden;
				}
				if ( IsReadOnly() ) 
				{
					attributes |= PropertyAttributes.ReadOnly;
				}
				return attributes;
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
			String[] values = _descriptor.GetValues();
			// The descriptor's own values take priority. The combo editor's list is used only when
			// the descriptor gives null or an empty array.
			if ( values == null || values.Length == 0) 
			{
				if ( this.Editor is IComboBoxPropertyEditor ) 
				{
					values = ((IComboBoxPropertyEditor) this.Editor).GetValues();
				}
			}
			return values;
		}

		/// <summary>
		/// This operation provides default value that may be used
		/// when new object is created (as an initial value) or resetting property.
		/// </summary>
		/// <value>
		/// default property value
		/// </value>
		/// <preliminary/>
		public virtual String DefaultValue
		{
			get
			{
				return _descriptor.DefaultValue;
			}
		}
      
		/// <summary>
		/// Returns editor associated with this property 
		/// </summary>
		public virtual IPropertyEditor Editor
		{
			get
			{
				return _descriptor.Editor;
			}
		}
       
		/// <summary>
		/// This operation returns child properties
		/// </summary>
		/// <returns>array of child properties</returns>
		/// <preliminary/>
		public virtual IProperty[] GetChildProperties()
		{
			return new IProperty[ 0 ];
		}

		/// <summary>
		/// Returns type of property
		/// </summary>
		/// <value>type of property</value>
		/// <preliminary/>
		public virtual System.Type PropertyType 
		{
			get
			{
				return typeof( String );
			}
		}

		/// <summary>
		/// Returns property as object
		/// </summary>
		/// <value>property value as object</value>
		/// <preliminary/>
		public virtual object ObjectValue
		{
			get
			{
				return this.Value;
			}

			set
			{
				this.Value = (( value != null ) ? value.ToString() : null );
			}
		}
        
		/// <summary>
		/// Occurs when property is about to set.
		/// Fired by Value property setter before setting.
		/// </summary>
		public event PropertySetEventHandler OnPropertySetting
		{
			add 
			{
				settingProperty += value;
			}
			remove 
			{
				settingProperty -= value;
			}
		}

		/// <summary>
		/// Occurs after property was successfuly set.
		/// Fired by Value property setter after setting.
		/// </summary>
		public event PropertySetEventHandler OnPropertySet
		{
			add 
			{
				propertySet += value;
			}
			remove 
			{
				propertySet -= value;
			}
		}
        
		/// <summary>
		/// Gets value from model
		/// </summary>
		/// <returns>value from model</returns>
		protected virtual String GetValue()
		{
			String val = null;
			Element element = ModelElement;
			if ( element != null ) 
			{
				val = element.getPropertyValue( _propertyName );
				// Reading Converter on a ComboBoxEditor for the first time loads its value tables.
				if ( Editor != null && Editor.Converter != null ) 
				{
					val = Editor.Converter.ConvertToDisplayValue( val );
				}
			}
			return val;
		}
        
		/// <summary>
		/// sets value in model
		/// </summary>
		/// <param name="val">value to set</param>
		protected virtual void SetValue( String val )
		{
			Element element = ModelElement;
			if ( element != null ) 
			{
				if ( Editor != null && Editor.Converter != null ) 
				{
					// The display value is converted back before validation and before the model
					// check, so both see the internal value.
					val = Editor.Converter.ConvertFromDisplayValue( val );
				}
				if ( Editor != null && Editor.Validator != null ) 
				{
					// A value the validator rejects is dropped without any message and without an
					// undo entry.
					if ( !Editor.Validator.CanSetValue( val ) ) return;
				}
				try 
				{
					PropertyMap elt = element;
					// Setting goes through the command processor so that the change can be undone.
					// A veto from the model is reported in a message box and is not thrown to the
					// caller.
					if ( elt.canSetPropertyValue( _propertyName, val ) ) 
					{
						CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand( 
							new SetPropertyCommand( this, val ) );
					}
					else 
					{
						throw new VetoException( _vetoMessage );
					}
				} 
				catch (VetoException e) 
				{
					MessageBox.Show( e.Message, c_validationErrorTitle );
				}
			}
		}

		/// <summary>
		/// This undoable command that is used to set property
		/// </summary>
		private class SetPropertyCommand : IUndoableCommand
		{
			/// <summary>
			/// This constructor initializes SetProperty command.
			/// </summary>
			/// <param name="property">property to set</param>
			/// <param name="propertyValue">new property value</param>
			public SetPropertyCommand( InspectorProperty property, String propertyValue )
			{
				_property = property;
				_propertyValue = propertyValue;
				// calc display name of element
				String resMsg1 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.SetProperty.Text1");
				String resMsg2 = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.SetProperty.Text2");
				// The command text is built once, at creation, from the entity's "$name" property.
				// For example: Text1 + " \"Name\" " + Text2 + " Foo".
				String name = ModelSearchHelper.GetEntity( _property.ModelElement ).getPropertyValue( "$name" );
				_displayName = resMsg1 +  " \"" + 
					_property.DisplayName + "\" " + resMsg2 + " " + name;
			}
      
			/// <summary>
			/// Provides description
			/// </summary>
			/// <value>description of what command does</value>
			public String Description
			{
				get
				{
					return _displayName; // command description
				}
			}
      
			/// <summary>
			/// Provides undo contexts associated with this command
			/// </summary>
			/// <returns>array of undo contexts</returns>
			public IUndoContext[] GetUndoContexts()
			{
				return EmptyUndoContexts;
			}
        
			/// <summary>
			/// Provides execution implementation
			/// </summary>
			public void Execute()
			{
				// The element is looked up again when the command runs, using the stored id.
				PropertyMap propMap = _property.ModelElement;
				propMap.setPropertyValue( _property._propertyName, _propertyValue );
			}
        
			// undoable command that has property name and elementId
			private InspectorProperty _property;
			// new property value
			private String _propertyValue;    	
			// display name of this command
			private String _displayName;    	
			private static readonly IUndoContext[] EmptyUndoContexts = new IUndoContext[0];
		}
        
		/// <summary>
		/// tells if property is hidden
		/// </summary>
		/// <returns>
		/// true if property is hidden: do not show it in property view 
		/// to the user
		/// </returns>
		protected virtual bool IsHidden()
		{
			return ( ( _descriptor.Attributes & PropertyAttributes.Hidden ) != 0 );
		}

		/// <summary>
		/// tells whether property may be resetted to the default value
		/// </summary>
		/// <returns>
		/// true if property may be resetted to the default value
		/// </returns>
		protected virtual bool CanReset()
		{
			return ( ( _descriptor.Attributes & PropertyAttributes.Revertable ) != 0 );
		}

		/// <summary>
		/// tells if property is read-only one. 
		/// </summary>
		/// <returns>
		/// true if property is read-only. If property is read-only the
		/// editor must not be provided for it.
		/// </returns>
		protected virtual bool IsReadOnly()
		{
			return ( ( _descriptor.Attributes & PropertyAttributes.ReadOnly ) != 0 );
		}

		/// <summary>
		/// Tells is property represented as a list of values
		/// </summary>
		/// <returns>true if only valueList</returns>
		protected virtual bool IsValueList()
		{
			bool valueList = false;
			// When an editor exists, its type decides the result and the descriptor's ValueList
			// flag is ignored. HasExclusiveValues and HasExtendedEditor follow the same rule.
			if ( Editor != null ) 
			{
				valueList = Editor.EditorType == PropertyEditorType.Combo;
			}
			else 
			{
				valueList = ( ( _descriptor.Attributes & PropertyAttributes.ValueList ) != 0 );
			}
			return valueList;
		}

		/// <summary>
		/// Tells is property is has exclusive values
		/// </summary>
		/// <returns>true if value is exclusive</returns>
		protected virtual bool HasExclusiveValues()
		{
			bool exclusive = false;
			IComboBoxPropertyEditor editor = Editor as IComboBoxPropertyEditor;
			if ( editor != null ) 
			{
				exclusive = editor.ExclusiveValues;
			}
			else 
			{
				exclusive = ( ( _descriptor.Attributes & PropertyAttributes.ExclusiveValues ) != 0 );
			}
			return exclusive;
		}

		/// <summary>
		/// Tells is property is has extended editor
		/// </summary>
		/// <returns>tells if property has an extended editor</returns>
		protected virtual bool HasExtendedEditor()
		{
			bool exEditor = false;
			if ( Editor != null ) 
			{
				exEditor = Editor.EditorType == PropertyEditorType.Modal;
			}
			else 
			{
				exEditor = ( ( _descriptor.Attributes & PropertyAttributes.ExtendedEditor ) != 0 );
			}
			return exEditor;
		}

		/// <summary>
		/// This field holds the error message shown when property
		/// setting is vetoed
		/// </summary>
		private static readonly String _vetoMessage = ResourcesAccess.ResManager.CoreResourceProvider().GetString("PropertiesImpl.Error.Text");
		/// <summary>
		/// This field holds the title of a message box that is shown
		/// when property setting is vetoed
		/// </summary>
		private static readonly String c_validationErrorTitle = ResourcesAccess.ResManager.CoreResourceProvider().GetString("PropertiesImpl.Error.Caption");

		/// <summary>
		/// This field represents descriptor of this property
		/// </summary>
		private IPropertyDescriptor _descriptor = null;

		/// <summary>
		/// Provides Element this property belongs to.
		/// </summary>
		public Element ModelElement
		{
			get
			{
				return ModelAccess.getInstance().findElement( _elementId );
			}
		}
        
		/// <summary>
		/// Provides name of a property
		/// </summary>
		public string PropertyName
		{
			get
			{
				return _propertyName;
			}
		}
        
		private int _elementId;
		private string _propertyName;

		// handlers fired before property is set
		private PropertySetEventHandler settingProperty;
		// handlers fired after property is set
		private PropertySetEventHandler propertySet;
	}
}
