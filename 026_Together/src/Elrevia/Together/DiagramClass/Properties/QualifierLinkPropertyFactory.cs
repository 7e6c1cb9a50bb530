using System;

using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
  /// <summary>
  /// Factory for Qualifier-name property for QualifiedAssociation link.
  /// </summary>
  internal class QualifierLinkPropertyFactory : MultiValuePropertyFactory
  {
    /// <summary>
    /// Constructor for the factory.
    /// </summary>
    /// <param name="id">Property id.</param>
    /// <param name="propertyName">Property name.</param>
    /// <param name="editorId">Editor id.</param>
    /// <param name="categoryId">Category id.</param>
    /// <param name="displayName">Display name.</param>
    /// <param name="description">Description.</param>
    /// <param name="resProvider">Resource provider.</param>
    public QualifierLinkPropertyFactory(string id, string propertyName, string editorId,
      string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, editorId, categoryId, 
      displayName, description, resProvider)
    {
    }
    /// <summary>
    /// Constructor for the factory.
    /// </summary>
    /// <param name="id">Property id.</param>
    /// <param name="propertyName">Property name.</param>
    /// <param name="categoryId">Category id.</param>
    /// <param name="displayName">Display name.</param>
    /// <param name="description">Description.</param>
    /// <param name="resProvider">Resource provider.</param>
    public QualifierLinkPropertyFactory(string id, string propertyName,
      string categoryId, string displayName, string description, IResProvider resProvider)
      : base(id, propertyName, categoryId, displayName, description, resProvider)
    {
    }
    /// <summary>
    /// Gets the property instance.
    /// </summary>
    /// <param name="element">Element to crate property instance for.</param>
    /// <returns>Property instance or null if the factory doesnt support the element.</returns>
    public override IProperty CreateProperty(Element element)
    {
      // Works on the enclosing entity, which the check below casts to Link.
      return new QualifierLinkProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }
    /// <summary>
    /// Multi value property instance. 
    /// Applies to qualified association links.
    /// </summary>
    private class QualifierLinkProperty : MultiValueInspectorProperty
    {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="descriptor">Properyu descriptor.</param>
      /// <param name="element">Element.</param>
      /// <param name="propertyName">Property name.</param>
      public QualifierLinkProperty(IPropertyDescriptor descriptor, Element element,
        string propertyName)
        : base(descriptor, element, propertyName)
      {
      }

      /// <inheritdoc/>
      protected override bool IsHidden()
      {
        // The element is assumed to be a Link; any other element makes the cast throw.
        Entity dest = ((Link)ModelElement).Destination as Entity;
        Entity source = ((Link)ModelElement).Source as Entity;
        // Hidden once both ends are entities and the source is not an attribute; missing ends
        // leave it shown.
        return dest != null && source != null && source.getMetaInfo().TheMetaType != "mt:Attribute";
      }
    }
  }
}
