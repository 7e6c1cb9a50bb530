/*
 * Wraps one IProperty as a PropertyDescriptor so a property grid can show, read and write it.
 * Plain properties travel as strings through IProperty.Value. An IPropertyEx supplies its own
 * PropertyType and a typed ObjectValue instead. A property with child properties reads as a
 * TypeAdapter, which the grid shows as a nested object. The editor and converter come from
 * PropertyCustomizerFactory and are cached once found. Writes turn off property-manager refresh
 * while they run and synchronize the model before and after the change.
 */
namespace Elrevia.Studio.Together.Property.Adapter {
	
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.InternalAPI.Inspector;
	
	public class PropertyDescriptorAdapter : PropertyDescriptor {
	
		private IProperty property;
		private AttributeCollection attributes;
		private TypeConverter converter;
		private UITypeEditor editor;
		
		/// <summary>
		/// The base descriptor gets a CategoryAttribute holding the category's display name for
		/// this property, or an empty string when the property has no category.
		/// </summary>
		public PropertyDescriptorAdapter(IProperty p) 
		: base(p.DisplayName, new Attribute[] { new CategoryAttribute(p.Category == null ? 
			string.Empty : p.Category.DisplayNameForProperty(p))})
		{	
			this.property = p;
		}

		public override AttributeCollection Attributes { 
			get {
				// The collection is built on first read and reused; it carries the same category
				// attribute the constructor passed to the base class.
				if(attributes == null) {
					attributes = new AttributeCollection( new Attribute[] {new CategoryAttribute(property.Category == null ? 
					string.Empty : property.Category.DisplayNameForProperty(property))});
				}
				return attributes;
			}			
		}
		
		public override bool CanResetValue(object component) {
			return false;
		}
		
		/// <summary>
		/// Mirrors PropertyType: the IPropertyEx's declared type, otherwise string.
		/// </summary>
		public override Type ComponentType { 
			get {
				if (property is IPropertyEx) {
					return ((IPropertyEx)property).PropertyType;
				}
				return typeof(string);
			}
		}
		
		public override string DisplayName { 
			get {
				return property.DisplayName;
			}
		}
		
		public override string Description {
			get { return property.Description;  }
		}
		
		/// <summary>
		/// An expandable check comes first, so a property with children never exposes its own Value
		/// here. It returns a TypeAdapter over its children, whose ToString shows the parent's
		/// Value.
		/// </summary>
		public override object GetValue(object component) {
			// Handle a sample
			if (PropertyUtil.IsPropertyExpandable(property)) {
				return TypeAdapter.GetSampleObject(property);
			}

			try {		
				
				// Handle an object
				if (property.Value == null) {
					return null;
				}
				
				if (property is IPropertyEx) {
					return ((IPropertyEx)property).ObjectValue;
				}
								
				string value = property.Value.ToString();	
				
				return string.Empty.Equals(value) ? string.Empty : value;
				
			} catch {
				return string.Empty;
			}
		}
		
		public override bool IsReadOnly {
			get {
				return PropertyUtil.IsPropertyReadOnly(property);
			}
		}
		
		/// <summary>
		/// Name and DisplayName both return the property's display name.
		/// </summary>
		public override string Name {
			get { return property.DisplayName;  }
		}
		
		public override Type PropertyType { 
			get {				
				if (property is IPropertyEx) {
					return ((IPropertyEx)property).PropertyType;
				}
				
				return typeof(string);
			}	
		}
		
		public override void ResetValue(object component) {
		}
		
		public override bool ShouldSerializeValue(object component) {
			return true;
		}
		
		/// <summary>
		/// Refresh is turned off before anything else and turned back on in the finally block. This
		/// holds on every path, including the early returns and a thrown exception.
		/// </summary>
		public override void SetValue(object component, object value) {
			try {						
				IPropertyManagerEx pm = PropertyManagerAccess.PropertyManager as IPropertyManagerEx;
				if (pm != null) {
					pm.IsRefreshEnabled = false;
				}
        Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().synchronizeExternalChanges();
				
				// A non-null value whose runtime type differs from the IPropertyEx's PropertyType
				// is dropped without error. For example, an int sent to a string-typed property
				// leaves the property unchanged. Null passes this check.
				if (value != null && property is IPropertyEx && value.GetType() != ((IPropertyEx)property).PropertyType) {
					return;
				}			
				
				if (IsReadOnly) {
					return;
				}
				
				// Set data
				object saveValue = value;				
				if (property is IPropertyEx) {
					((IPropertyEx)property).ObjectValue = value;
				} else {
					// For a plain IProperty, null is stored as an empty string; any other value is
					// stored through ToString.
					if (value == null) {
						saveValue = string.Empty;
					}			
					
					property.Value = saveValue.ToString();			
				}					
				
        Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().synchronizeExternalChanges();
			} catch (Exception ex) {
				// Failures are traced and swallowed, so the grid sees no exception from a failed
				// write.
				Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.TraceException(this, ex);
			} finally {
				IPropertyManagerEx pm = PropertyManagerAccess.PropertyManager as IPropertyManagerEx;
				if (pm != null) {
					pm.IsRefreshEnabled = true;
				}
			}
		}		

		#region Converters

		/// <summary>
		/// The editor is asked of the factory only for the UITypeEditor base type. A non-null
		/// result is cached for later calls. A null result falls through to the base lookup and is
		/// asked for again next time.
		/// </summary>
		public override object GetEditor(Type editorBaseType) {
			if (this.editor != null) {
				return this.editor;
			}
			
			if (editorBaseType == typeof(UITypeEditor)) {
				this.editor = Elrevia.Studio.Together.Property.Cusomizer.PropertyCustomizerFactory.Instance.GetEditor(this.property);
			}		
			
			if (this.editor != null) {
				return this.editor;
			}
			
			return base.GetEditor(editorBaseType);
		}
		
		/// <summary>
		/// A factory converter is cached once found. When the factory returns null, the base
		/// converter is returned and the factory is queried again on the next read.
		/// </summary>
		public override TypeConverter Converter {
			get {
				if (this.converter != null) {
					return this.converter;
				}

				this.converter = Elrevia.Studio.Together.Property.Cusomizer.PropertyCustomizerFactory.Instance.GetTypeConverter(this.property);
				if (this.converter != null) {
					return converter;
				}
				
				return base.Converter;
			}
		}
			
		#endregion
	}
}
