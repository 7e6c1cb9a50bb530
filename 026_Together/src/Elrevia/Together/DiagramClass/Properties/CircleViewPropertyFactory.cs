/*
 * Supplies the design-category boolean property that shows interfaces as circles. The property
 * created for each element hides itself in one additional case beyond what the base class hides.
 */
using Elrevia.Together.Diagram.Basics.Properties;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Property factory for View as Circle of Interfaces in diagrams.
	/// </summary>
	internal class CircleViewPropertyFactory : DesignPropertyFactory
	{
		public CircleViewPropertyFactory() : 
      base("$property.asCircle", "$circleView", "$editor.boolean", 
      "$property.category.design", "Property.Interface.AsCircle.DisplayName",
      "Property.Interface.AsCircle.Description", ResourcesAccess.ResManager.CallerResourceProvider())
		{
		}
		///<summary>
		///Gets the creates property.
		///</summary>
		///<param name="element">element.</param>
		///<returns>Created property.</returns>
		public override IProperty CreateProperty(Element element)
		{
			return new CircleViewProperty(this, element, PropertyName);
		}
    private class CircleViewProperty : DesignProperty
    {
      public CircleViewProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : 
        base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
        bool hidden = false;

        if (base.IsHidden())
        {
          hidden = true;
        }
        else
        {
          // The property is hidden when the element is a Reference whose parent reference is not a
          // ReferenceCollection. A non-Reference element always shows it unless the base class
          // hides it.
          hidden = ModelElement is Reference && 
            !(((Reference)ModelElement).getParentReference() is ReferenceCollection);
        }

        return hidden;
      }
    }
	}
}
