using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories
{
	/// <summary> UML 2.0 extends property factory </summary>
	internal class ExtendsPropertyFactory : PropertyFactory
	{
		/// <summary>  Constructor </summary>
		/// <param name="id">unique string identification</param>
		/// <param name="displayName">property display name</param>
		/// <param name="description">property description</param>
		/// <param name="resProvider">resource provider</param>
		public ExtendsPropertyFactory(string id, string displayName, string description, IResProvider resProvider) : base(id, "$ExtendsText", null, "$property.category.general", displayName, description, resProvider)
		{
		}

		/// <summary>  Creates a property instance
		///   The implementation must take care of model elements for which the
		///   inspector property cannot be instantiated. For example if a model
		///   provider must be configured or maintained, then this element should be rejected.
		/// 	 </summary>
		/// <param name="element">for which property should be created.</param>
		/// <returns><code>Property</code> instance or null
		/// </returns>
		public override IProperty CreateProperty(Element element)
		{
			// Built on the entity found for the element, so the meta type test below sees the
			// entity.
			return new ExtendsProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}

		private class ExtendsProperty : InspectorProperty
		{			
			/// <summary>Constructor.</summary>
			/// <param name="element">model element which collection should be showed</param>
			public ExtendsProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : base(descriptor, element, propertyName)
			{
			}
			
			/// <summary> Returns a configured property editor</summary>
			/// <value>one of InterfaceExtendsEditor, ClassExtendsEditor</value>
			public override IPropertyEditor Editor
			{
				get
				{
					// Only the exact "mt:design:Interface" meta type gets the interface editor;
					// every other meta type, including data types, falls through to the class
					// editor.
					if (MetaInfoUtils.GetMetaType(ModelElement) == "mt:design:Interface")
					{
						return new InterfaceExtendsEditor(ModelElement);
					}
					else
					{
						return new ClassExtendsEditor(ModelElement);
					}
				}
			}
			
		}
	}
}
