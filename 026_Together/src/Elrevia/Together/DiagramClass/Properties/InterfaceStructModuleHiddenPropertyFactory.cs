using System;

using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Class for properties hidden for interfaces, structs and modules.
	/// </summary>
	public class InterfaceStructModuleHiddenPropertyFactory : InterfaceHiddenPropertyFactory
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
    public InterfaceStructModuleHiddenPropertyFactory(string id, string propertyName, string editorId,
      string categoryId, string displayName, string description, IResProvider resProvider) : base(id, propertyName, 
      editorId, categoryId, displayName, description, resProvider)
    {
    }

    /// <summary>
    /// Gets created property.
    /// </summary>
    /// <param name="element">Element.</param>
    /// <returns>Proprety.</returns>
		public override IProperty CreateProperty(Element element)
		{
		  // Uses the enclosing entity so the parent check applies to the member's owner.
		  return new InterfaceStructModuleHiddenProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}
    /// <summary>
    /// Property that is not visible for an interface, struct nor module.
    /// </summary>
    private class InterfaceStructModuleHiddenProperty : InterfaceHiddenPropertyFactory.InterfaceHiddenProperty
    {
      public InterfaceStructModuleHiddenProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
        // Without a parent entity the property stays hidden.
        bool hidden = true;

        if (ParentEntity != null)
        {
          MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(
            ParentEntity.getPropertyValue("$registrationClass"));
          // Shown only when the owner is none of interface, struct or module.
          hidden = ("mt:Interface".Equals(metaInfo.TheMetaType) ||
            "mt:Struct".Equals(metaInfo.TheMetaType) || "mt:Module".Equals(metaInfo.TheMetaType));
        }
        return hidden;
      }
    }
  }
}
