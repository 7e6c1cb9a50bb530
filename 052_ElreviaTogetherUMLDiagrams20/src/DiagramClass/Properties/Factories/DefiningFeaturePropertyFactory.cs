using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories
{
	/// <summary> UML 2.0 definingFeature property factory </summary>
	internal class DefiningFeaturePropertyFactory : Elrevia.Together.OpenAPI3.Inspector.Basics.PropertyFactory
	{
		/// <summary>  Constructor </summary>
		/// <param name="id">unique string identification</param>
		/// <param name="propName">property name</param>
		/// <param name="displayName">resource</param>
		/// <param name="description">resource</param>
		/// <param name="resProvider">resource provider</param>
		public DefiningFeaturePropertyFactory(string id, string propName, string displayName, string description, IResProvider resProvider) : base(id, propName, null, "$property.category.general", displayName, description, resProvider)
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
			// As with the other factories here, no element is rejected; a property is returned for
			// every element passed in.
			return new DefiningFeatureProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}

		private class DefiningFeatureProperty:InspectorProperty
		{
			/// <summary>Constructor</summary>
			/// <param name="descriptor">property descriptor, defines resources and editor names</param>
			/// <param name="element">model element, whose property</param>
			/// <param name="propertyName">name of property </param>
			public DefiningFeatureProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : base(descriptor, element, propertyName)
			{
			}

			/// <summary>Provides a <code>PropertyEditor</code> instance of a associated to property type
			/// </summary>
			/// <value>a property editor instance</value>
			public override IPropertyEditor Editor
			{
				get
				{
					IPropertyEditor editor = null;
					// Assumes the parent is a Container; a parent of another kind makes the cast
					// throw.
					EntityEnumeration ee = ((Container)ModelElement.getParent()).childEntities();
					while (ee.hasMoreElements())
					{
						Entity e = ee.next();
						// Only an InstantiatesLink20 with a destination set counts, so a dangling
						// link does not enable the editor.
						if (e.getUniqueName().getMetaclass() == "InstantiatesLink20" && ((Link)e).Destination != null)
						{
							// The first qualifying sibling link is enough; the loop stops there.
							editor = new DefiningFeatureEditor(ModelElement);
							break;
						}
					}
					// Null when the parent holds no such link, so the defining feature stays
					// uneditable until the owning instance instantiates something.
					return editor;
				}
			}
		}
	}
}
