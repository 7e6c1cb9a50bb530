/*
 * Registers a general-category "Test" property on "$file" with no editor id. CreateProperty passes
 * the element to TestProperty unchanged, without first resolving its entity, so the child
 * properties see that same element.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;

namespace Elrevia.Together.DiagramClass.Properties
{
    public class TestPropertyFactory : PropertyFactory
    {
        public TestPropertyFactory() :
            base("Test", "$file", null, "$property.category.general",
            "Property.Class.Test.DisplayName", "Property.Class.Test.Description", ResourcesAccess.ResManager.CallerResourceProvider())
        {
        }

        public override IProperty CreateProperty(Element element)
        {
            return new TestProperty(this, element, PropertyName);
        }
    }
}
