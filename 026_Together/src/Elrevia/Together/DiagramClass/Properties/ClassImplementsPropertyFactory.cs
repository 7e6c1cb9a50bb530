using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
  /// <summary>
  /// Property factory for the list of interfaces implemented by a class.
  /// </summary>
  public class ClassImplementsPropertyFactory : PropertyFactory
  {
    /// <summary>
    /// Initializes the factory with the implements property parameters.
    /// </summary>
    public ClassImplementsPropertyFactory() : base("$property.class_implements", "$ImplementsText", null,
      "$property.category.general", "Property.Class.Implements.DisplayName", "Property.Class.Implements.Description", ResourcesAccess.ResManager.CallerResourceProvider())
    {
    }

    /// <summary>
    /// Gets the property with the specified description.
    /// </summary>
    /// <param name="element">The element to get property description from</param>
    /// <returns>Property's description</returns>
    public override IProperty CreateProperty(Element element)
    {
      // The property is built for the enclosing entity found by ModelSearchHelper, not for the
      // element passed in, so the editor works on that entity.
      return new ClassImplementsProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    /// <summary>
    /// Supplies a lazily created ClassImplementsEditor bound to the model element.
    /// </summary>
    private class ClassImplementsProperty : ClassProperty
    {
      private IPropertyEditor pEditor;

      public ClassImplementsProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) :
        base(descriptor, element, propertyName)
      {
      }

      public override IPropertyEditor Editor
      {
        get
        {
          // The editor is created on first use and then reused for the life of this property
          // object.
          if (pEditor == null)
          {
            pEditor = new ClassImplementsEditor(ModelElement);
          }
          return pEditor;
        }
      }
    }
  }
}
