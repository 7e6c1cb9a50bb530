/*
 * Supplies a params property with no editor id. It is hidden for constructors that belong to a
 * module or are marked static.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;


namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Class for params properties.
	/// </summary>
	public class ParamsPropertyFactory : PropertyFactory
	{
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Id.</param>
    /// <param name="propertyName">Property name.</param>
    /// <param name="categoryId">Category Id.</param>
    /// <param name="displayName">Property display name.</param>
    /// <param name="description">Property description.</param>
    /// <param name="resProvider">Resource Provider.</param>
    public ParamsPropertyFactory(string id, string propertyName, string categoryId, string displayName, 
      string description, IResProvider resProvider) : base(id, propertyName, null, categoryId, 
      displayName, description, resProvider)
    {
    }

    /// <summary>
    /// Gets created property.
    /// </summary>
    /// <param name="element">Element.</param>
    /// <returns>Property.</returns>
		public override IProperty CreateProperty(Element element)
		{
		  // The property is bound to the entity found for the element.
		  return new ParamsProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}

		internal class ParamsProperty : ClassProperty
		{
      public ParamsProperty(IPropertyDescriptor descriptor, Element element, string propertyName) 
        : base(descriptor, element, propertyName)
      {
      }

		  protected override bool IsHidden()
		  {
		    MetaInfo parentEntityMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)ParentEntity).getPropertyValue("$registrationClass"));
        MetaInfo entityMetaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)ModelElement).getPropertyValue("$registrationClass"));

        // Only constructors can be hidden here. For example, a static constructor in a class
        // ("@Static" equals "True") is hidden, an instance constructor in a class is shown, and
        // every constructor in a module is hidden. Operations and other element types always show
        // the property.
        return entityMetaInfo.TheMetaType == "mt:Constructor" && (parentEntityMetaInfo.TheMetaType == "mt:Module" ||
          ((PropertyMap)ModelElement).getPropertyValue("@Static") == true.ToString());
		  }
		}
	}
}
