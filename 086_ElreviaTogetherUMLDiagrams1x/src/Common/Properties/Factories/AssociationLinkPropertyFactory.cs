using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  /// <summary>
  /// Builds single-value inspector properties for association links; the nested property applies
  /// the same hiding rule as the multi-value factory.
  /// </summary>
  public class AssociationLinkPropertyFactory : PropertyFactory {
    public AssociationLinkPropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider) {
    }

    public AssociationLinkPropertyFactory(string id, string propertyName, string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, categoryId, displayName, description, resProvider) {
    }

    /// <summary>
    /// Binds the property to the entity found by ModelSearchHelper.GetEntity, which must be a Link,
    /// because IsHidden casts to Link without a check.
    /// </summary>
    public override IProperty CreateProperty(Element element) {
      return new AssociationLinkProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    class AssociationLinkProperty : InspectorProperty {
      public AssociationLinkProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : base(descriptor, element, propertyName) {
      }

      /// <summary>
      /// The property is hidden when both ends are entities and they are not both classifiers. An
      /// end that is not an Entity turns the test false, so the property shows.
      /// </summary>
      protected override bool IsHidden() {
        Entity destination = ((Link)ModelElement).Destination as Entity;
        Entity source = ((Link)ModelElement).Source as Entity;
        return destination != null && source != null && !(Types.IsClassifier(source) && Types.IsClassifier(destination));
      }
    }
  }
}
