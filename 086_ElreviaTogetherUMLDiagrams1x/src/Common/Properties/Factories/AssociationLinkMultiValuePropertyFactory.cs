/*
 * Builds multi-value inspector properties for association links that hide themselves when the link
 * does not join two classifiers. CreateProperty resolves the owning entity first, and the nested
 * property's IsHidden inspects both ends of that link.
 */
using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  public class AssociationLinkMultiValuePropertyFactory : MultiValuePropertyFactory {
    public AssociationLinkMultiValuePropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider) {
    }

    public AssociationLinkMultiValuePropertyFactory(string id, string propertyName, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, categoryId, displayName, description, resProvider) {
    }

    /// <summary>
    /// The property is bound to ModelSearchHelper.GetEntity(element) rather than to element itself,
    /// and IsHidden later casts that result to Link.
    /// </summary>
    public override IProperty CreateProperty(Element element) {
      return new AssociationLinkMultiValueProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    class AssociationLinkMultiValueProperty : MultiValueInspectorProperty {
      public AssociationLinkMultiValueProperty(IPropertyDescriptor descriptor, Element element, string propertyName):base(descriptor, element, propertyName) {
      }

      /// <summary>
      /// The property is hidden only when both ends are entities and at least one is not a
      /// classifier. If either end is not an Entity, the "as" cast gives null and the property
      /// stays visible. For example, class to class is shown, and class to a non-classifier entity
      /// is hidden.
      /// </summary>
      protected override bool IsHidden() {
        Entity destination = ((Link)ModelElement).Destination as Entity;
        Entity source = ((Link)ModelElement).Source as Entity;
        return destination != null && source != null && !(Types.IsClassifier(source) && Types.IsClassifier(destination));
      }
    }
  }
}
