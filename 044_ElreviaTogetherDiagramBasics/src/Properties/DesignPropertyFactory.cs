/*
 * Property factory whose properties appear in the inspector only for Reference elements.
 * CreateProperty wraps each element in a DesignProperty that uses this factory as its descriptor,
 * together with the factory's property name.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.Diagram.Basics.Properties
{
	/// <summary>
	/// Factory that creates auxiliary properties.
	/// </summary>
	public class DesignPropertyFactory : PropertyFactory
	{
		public DesignPropertyFactory(System.String id, System.String 
			propertyName, System.String editorId, System.String categoryId, 
			System.String displayName, System.String description, IResProvider resProvider)
			: base(id, propertyName, editorId, categoryId, displayName, 
			description, resProvider)
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new DesignProperty(this, element, PropertyName);
		}

		protected class DesignProperty : InspectorProperty
		{
			public DesignProperty(IPropertyDescriptor descriptor, Element element, System.String propertyName)
				: base(descriptor, element, propertyName)
			{
			}


			/// <summary>
			/// The property is shown only when the element is a Reference and not a
			/// ReferenceCollection. Any other element, or a ReferenceCollection, is hidden.
			/// </summary>
			protected override bool IsHidden()
			{
				bool hidden = !(this.ModelElement is Reference);
				hidden = hidden || ((this.ModelElement is ReferenceCollection));
				return hidden;
			}
		}
	}
}
