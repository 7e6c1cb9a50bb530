using Elrevia.Together.Diagram.Basics.Properties;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Factories
{
	/// <summary> UML 2.0 view as class property factory </summary>
	internal class ViewAsClassPropertyFactory : DesignPropertyFactory
	{
		/// <summary>  Constructor </summary>
		public ViewAsClassPropertyFactory():base("$property.asClass", "view_as_class", "$editor.boolean", "$property.category.design", 
			 "Property.Interface.ViewAsClass.DisplayName", "Property.Interface.ViewAsClass.Description", ResManager.CallerResourceProvider())		{
		}
		
		/// <summary>  Creates a property instance
		///   The implementation must take care of model elements for which the
		///   inspector property cannot be instantiated. For example if a model
		///   provider must be configured or maintained, then this element should be rejected.
		/// 	 </summary>
		/// <param name="element">for which property should be created.</param>
		/// <returns><code>Property</code> instance or null
		/// </returns>
		public override Elrevia.Together.OpenAPI3.Inspector.IProperty CreateProperty(Element element)
		{
			// Unlike the other factories here, the element is passed through as given, so the
			// Reference check in IsHidden can still see it.
			return new ViewAsClassProperty(this, element, PropertyName);
		}

		private class ViewAsClassProperty : DesignPropertyFactory.DesignProperty
		{
			/// <summary>Constructor.</summary>
			public ViewAsClassProperty(Elrevia.Together.OpenAPI3.Inspector.IPropertyDescriptor descriptor, Element element, string propertyName):base(descriptor, element, propertyName)
			{
			}
			
			/// <summary> Checks if property is isHidden				
			/// </summary>
			/// <returns>true if property isHidden or false else</returns>
			override protected bool IsHidden()
			{
				bool isHidden = false;
				if (base.IsHidden())
				{
					isHidden = true;
				}
				else
				{					
					// A Reference is hidden unless its parent reference is a ReferenceCollection;
					// non-Reference elements stay visible.
					isHidden = (ModelElement is Reference && !(((Reference) ModelElement).getParentReference() is ReferenceCollection));
				}
				return isHidden;
			}
		}
	}
}
