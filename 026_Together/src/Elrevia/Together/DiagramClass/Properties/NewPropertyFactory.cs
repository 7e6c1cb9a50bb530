using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Property class for hiding a 'new' property for meta types class, interface, struct.
	/// </summary>
	public class NewPropertyFactory : PropertyFactory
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
    public NewPropertyFactory(string id, string propertyName, string editorId,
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
		  // Uses the enclosing entity so the owner test below applies to a member.
		  return new NewProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}

    internal class NewProperty : ClassProperty
    {
      public NewProperty(IPropertyDescriptor descriptor, Element element, string propertyName) 
        : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
        bool hidden = true;

        // The base rule is checked first; the owner test only applies when the base would show the
        // property and there is a parent.
        if (!base.IsHidden() && ParentEntity != null)
        {
          MetaInfo ownerMetaInfo = ModelAccess.getInstance().getMetaInfo(
            ParentEntity.getPropertyValue("$registrationClass"));

          // Only members of a class, struct or interface show the property; any other owner keeps
          // it hidden.
          if (ownerMetaInfo.TheMetaType == "mt:Class" || ownerMetaInfo.TheMetaType == "mt:Struct"
            || ownerMetaInfo.TheMetaType == "mt:Interface")
          {
            hidden = false;
          }
        }
        return hidden;
      }
    }
	}
}
