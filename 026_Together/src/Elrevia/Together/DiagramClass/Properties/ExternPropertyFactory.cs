/*
 * Supplies an inspector property whose visibility depends on the meta types of the element and of
 * its parent. Both meta types are looked up through the model's registration class on each
 * IsHidden call.
 */
using System;

using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
  ///<summary>
  ///Class for properties hidden for interfaces and structs.
  ///</summary>
  public class ExternPropertyFactory : InterfaceHiddenPropertyFactory
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Id.</param>
    /// <param name="propertyName">Property name.</param>
    /// <param name="editorId">Id of the editor.</param>
    /// <param name="categoryId">Category Id.</param>
    /// <param name="displayName">Property display name.</param>
    /// <param name="description">Property description.</param>
    /// <param name="resProvider">Resource Provider.</param>
    public ExternPropertyFactory(string id, string propertyName, string editorId,
      string categoryId, string displayName, string description, IResProvider resProvider) 
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider)
    {
    }

    /// <summary>
    /// Gets created property.
    /// </summary>
    /// <param name="element">Element.</param>
    /// <returns>Property.</returns>
    public override IProperty CreateProperty(Element element)
    {
      // The property is built on the entity found for the element, not on the element passed in.
      return new ExternProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    internal class ExternProperty : InterfaceHiddenPropertyFactory.InterfaceHiddenProperty
    {
      public ExternProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
        // With no parent entity there is nothing to test, so the property stays hidden.
        bool hidden = true;

        if (ParentEntity != null)
        {
          MetaInfo parentEntityMetaInfo = ModelAccess.getInstance().getMetaInfo(
            ParentEntity.getPropertyValue("$registrationClass"));
          MetaInfo methodEntityMetaInfo = ModelAccess.getInstance().getMetaInfo(
            ModelElement.getPropertyValue("$registrationClass"));

          // An element of type mt:Class always shows the property. For any other element, the
          // property is hidden when the parent is an interface, or when the parent is a struct and
          // the element is not an operation. For example, an operation in a struct is shown, an
          // attribute in a struct is hidden, and any member of an interface is hidden.
          hidden = (methodEntityMetaInfo.TheMetaType != "mt:Class" &&
            ("mt:Interface".Equals(parentEntityMetaInfo.TheMetaType) ||
            ("mt:Struct".Equals(parentEntityMetaInfo.TheMetaType) &&
            methodEntityMetaInfo.TheMetaType != "mt:Operation")));
        }
        return hidden;
      }
    }
  }
}
