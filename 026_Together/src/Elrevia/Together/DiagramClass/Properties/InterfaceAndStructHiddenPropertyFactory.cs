using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Class for properties hidden for interfaces and structs.
	/// </summary>
	public class InterfaceAndStructHiddenPropertyFactory : InterfaceHiddenPropertyFactory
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
    public InterfaceAndStructHiddenPropertyFactory(string id, string propertyName, string editorId,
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
      // Works on the enclosing entity so the parent check below sees the member's owner.
      return new InterfaceAndStructHiddenProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }
    /// <summary>
    /// Property that is not visible for an interface nor struct.
    /// </summary>
    internal class InterfaceAndStructHiddenProperty : InterfaceHiddenPropertyFactory.InterfaceHiddenProperty
    {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="descriptor">Property descriptor.</param>
      /// <param name="element">Element.</param>
      /// <param name="propertyName">Property name.</param>
      public InterfaceAndStructHiddenProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) : base(descriptor, element, propertyName)
      {
      }

      /// <summary>
      /// Checks if the property should be hidden.
      /// </summary>
      /// <returns>True if the property should be hidden, false otherwise.</returns>
      protected override bool IsHidden()
      {
        // Hidden when there is no parent entity to judge by.
        bool hidden = true;
        if (ParentEntity != null)
        {
          MetaInfo parentEntityMetaInfo = ModelAccess.getInstance().getMetaInfo(
            ParentEntity.getPropertyValue("$registrationClass"));
          // The element's own meta type is needed so nested classes can be treated apart from
          // members.
          MetaInfo methodEntityMetaInfo = ModelAccess.getInstance().getMetaInfo(
            ModelElement.getPropertyValue("$registrationClass"));

          // A nested class always shows the property; other members hide it inside an interface,
          // struct or module. For example an operation in an mt:Struct is hidden, a class in one
          // is shown.
          hidden = (methodEntityMetaInfo.TheMetaType != "mt:Class" &&
            ("mt:Interface" == parentEntityMetaInfo.TheMetaType ||
            "mt:Struct" == parentEntityMetaInfo.TheMetaType || 
            "mt:Module" == parentEntityMetaInfo.TheMetaType));
        }
        return hidden;
      }
    }
  }
}
