using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	///<summary>
	///Class for '$initial' properties.
	///</summary>
	public class InitialPropertyFactory : PropertyFactory
	{
    ///<summary>
    ///Constructor.
    ///</summary>
    ///<param name="id">Id.</param>
    ///<param name="propertyName">Property name.</param>
    ///<param name="editorId">Id of the editor.</param>
    ///<param name="categoryId">Category id.</param>
    ///<param name="displayName">Property display name.</param>
    ///<param name="description">Property description.</param>
    ///<param name="resProvider">Resource provider.</param>
    public InitialPropertyFactory(string id, string propertyName, string editorId, string categoryId,
      string displayName, string description, IResProvider resProvider) : base(id, propertyName, editorId,
      categoryId, displayName, description, resProvider)
    {
    }
    ///<summary>
    ///Gets property.
    ///</summary>
    ///<param name="element">Element.</param>
    ///<returns>Property.</returns>
		public override IProperty CreateProperty(Element element)
		{
		  return new InitialProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}
    ///<summary>
    ///Property.
    ///</summary>
    protected class InitialProperty : ClassProperty
		{
      ///<summary>
      ///Constructor.
      ///</summary>
      ///<param name="descriptor">Property descriptor.</param>
      ///<param name="element">Element.</param>
      ///<param name="propertyName">Property name.</param>
      public InitialProperty(IPropertyDescriptor descriptor, Element element, string propertyName) 
        : base(descriptor, element, propertyName)
      {
      }

		  /// <summary>
		  /// Adds a struct rule on top of the base read-only state.
		  /// </summary>
		  protected override bool IsReadOnly()
		  {
        bool isReadOnly = base.IsReadOnly();
        // Assumes a parent entity; it is cast without a null check.
        MetaInfo parentMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)ParentEntity).getPropertyValue("$registrationClass"));

		    // In a struct, a field that is neither const nor static cannot be edited here; a const
		    // or static field keeps the base state.
		    if (!isReadOnly && parentMetaInfo.TheMetaType == "mt:Struct"
          && ((PropertyMap)ModelElement).getPropertyValue("$Const") != true.ToString()
          && ((PropertyMap)ModelElement).getPropertyValue("@Static") != true.ToString())
		    {
		      isReadOnly = true;
        }

        return isReadOnly;
		  }

		  protected override bool IsHidden()
		  {
		    bool hidden = base.IsHidden();
        // This value is fetched but the hiding decision below does not use it.
        MetaInfo parentMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)ParentEntity).getPropertyValue("$registrationClass"));

        // A threadvar entity never shows its initial value.
        if (!hidden && ((PropertyMap)ModelSearchHelper.GetEntity(ModelElement)).getPropertyValue("threadvar") == true.ToString())
        {
          hidden = true;
        }

        return hidden;
		  }
		}
	}
}
