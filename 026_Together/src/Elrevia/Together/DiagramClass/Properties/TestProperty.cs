/*
 * Builds an inspector property whose children are two general-category properties, bound to
 * "$file" and "$Namespace". Both are created on each GetChildProperties call from factories that
 * are also made fresh each time.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.DiagramClass.Properties
{
    class TestProperty : InspectorProperty
    {
        public TestProperty(IPropertyDescriptor descriptor, Element element, string propertyName) :
            base(descriptor, element, propertyName)
        {
        }

        public override IProperty[] GetChildProperties()
        {
            // These factories live only for this call, so the child properties are rebuilt every
            // time the children are requested.
            PropertyFactory[] factories = { 
                new PropertyFactory("Test1", "$file", null, "$property.category.general",
                "Property.Class.Test1.DisplayName", "Property.Class.Test1.Description", ResourcesAccess.ResManager.CallerResourceProvider()),
                new PropertyFactory("Test2", "$Namespace", null, "$property.category.general",
                "Property.Class.Test2.DisplayName", "Property.Class.Test2.Description", ResourcesAccess.ResManager.CallerResourceProvider()),
            };

            // The array size must match the number of factories. Adding a factory means enlarging
            // this array and adding another assignment below.
            IProperty[] properties = new IProperty[2];

            // The children are created for the same element as this parent property.
            properties[0] = factories[0].CreateProperty(ModelElement);
            properties[1] = factories[1].CreateProperty(ModelElement);

            return properties;
        }
    }
}
