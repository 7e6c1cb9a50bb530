/*
 * Presents a set of IProperty objects as a custom type descriptor whose properties are
 * PropertyDescriptorAdapters, so a property grid can show them as one object. It is built either
 * from a property's child properties or from an explicit array with an optional owning property.
 * Only GetProperties with attributes returns the descriptors, and the component itself owns each
 * of them.
 */
namespace Elrevia.Studio.Together.Property.Adapter {
	
	using System;
	using System.ComponentModel;
	using Elrevia.Together.OpenAPI3.Inspector;
	
	public class TypeAdapter : ICustomTypeDescriptor {
	
		private PropertyDescriptorCollection properties;	
		IProperty property;
	
		public static object GetSampleObject(IProperty property){
			return new TypeAdapter(property);
		}

		public static object GetSampleObject(IProperty property, IProperty[] properties){
			return new TypeAdapter(property, properties);
		}
		
		private TypeAdapter(IProperty property) : this(property, property.GetChildProperties()) {									
		}
		
		/// <summary>
		/// One descriptor is made per entry, in array order, so the array must be non-null. Each
		/// child that is itself expandable produces a further nested TypeAdapter when read.
		/// </summary>
		private TypeAdapter(IProperty property, IProperty[] properties) {
			this.property = property;
			PropertyDescriptor[] ps = new PropertyDescriptor[properties.Length];		
			
			for (int i = 0; i < properties.Length; i++) {
				IProperty childProperty = properties[i];
				ps[i] = new PropertyDescriptorAdapter(childProperty);
			}
		
			this.properties = new PropertyDescriptorCollection(ps);
		}

		public TypeConverter GetConverter() {	
			return null;
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes) {
		    return null;
		}

		public EventDescriptorCollection GetEvents() {
		    return null;
		}
		
		public String GetComponentName() {
			return null;
		}
		
		public Object GetPropertyOwner(PropertyDescriptor pd) {
			return this;
		}
		
		public AttributeCollection GetAttributes() {
			return new AttributeCollection(null);
		}
	
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			return properties;
		}
		
		public PropertyDescriptorCollection GetProperties()  {
			return null;
		}
				
		public object GetEditor(Type editorBaseType) {
			return null;
		}
		
		public PropertyDescriptor GetDefaultProperty() {
			return null;
		}
		
		public EventDescriptor GetDefaultEvent() {		
			return null;
		}
		
		public String GetClassName() {
			return "PropertyClass";
		}
		
		/// <summary>
		/// The collapsed display text is the owning property's Value. When built with a null owner,
		/// as SelectionListener does, it falls back to the type name.
		/// </summary>
		public override string ToString() {
			
			if (this.property != null) {
				return this.property.Value.ToString();
			}
			
			return base.ToString();
		}

	}
}
