using System;

using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Property factory for properties hidden for Interfaces and Modules, labelled also as 
	/// 'ObjectPascal_only'.
	/// </summary>
	public class InterfaceModuleHiddenPropertyFactory : PropertyFactory
	{
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Id.</param>
    /// <param name="propertyName">Property name.</param>
    /// <param name="editorId">Id of the editor.</param>
    /// <param name="attributes">Property attributes.</param>
    /// <param name="categoryId">Category Id.</param>
    /// <param name="displayName">Property display name.</param>
    /// <param name="description">Property description.</param>
    /// <param name="resProvider">Resource Provider.</param>
    public InterfaceModuleHiddenPropertyFactory(string id, string propertyName, string editorId,
      PropertyAttributes attributes, string categoryId, string displayName, 
      string description, IResProvider resProvider) : base(id, propertyName, editorId, 
      attributes, categoryId, displayName, description, resProvider)
    {
    }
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
    public InterfaceModuleHiddenPropertyFactory(string id, string propertyName, string editorId,
      string categoryId, string displayName, string description, IResProvider resProvider) 
      : base(id, propertyName, editorId, categoryId, displayName, description, resProvider)
    {
    }

    /// <summary>
    /// Gets created property.
    /// </summary>
    /// <param name="element">Element.</param>
    /// <returns>Proprety.</returns>
		public override IProperty CreateProperty(Element element)
		{
		  // Visibility is judged from the owner of the entity the element belongs to.
		  return new InterfaceModuleHiddenProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}
    /// <summary>
    /// Property that is not visible for an interface nor module.
    /// </summary>
    private class InterfaceModuleHiddenProperty : ClassProperty
    {

      /// <summary>
      /// Hides the property when its entity's parent is an interface or module.
      /// </summary>
      public InterfaceModuleHiddenProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
        // With no parent entity the property stays hidden.
        bool hidden = true;

        if (ParentEntity != null)
        {
          MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(
            ParentEntity.getPropertyValue("$registrationClass"));
          // Shown for any owner except an interface or module, for example an attribute inside an
          // mt:Class owner.
          hidden = ("mt:Interface".Equals(metaInfo.TheMetaType) ||
            "mt:Module".Equals(metaInfo.TheMetaType));
        }

        return hidden;
      }
    }
  }
}
