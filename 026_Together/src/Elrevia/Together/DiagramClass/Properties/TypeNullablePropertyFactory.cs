using System;

using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// Property factory for nullable property.
	/// </summary>
	public class TypeNullablePropertyFactory : PropertyFactory
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">Id.</param>
		/// <param name="propertyName">Property name.</param>
		/// <param name="editorId">Editor id.</param>
		/// <param name="categoryId">Sategory id.</param>
		/// <param name="displayName">Property display name.</param>
		/// <param name="description">Propery description.</param>
		/// <param name="resProvider">Resource provider.</param>
		public TypeNullablePropertyFactory(string id, string propertyName, string editorId, string categoryId,
        string displayName, string description, IResProvider resProvider) : base(id, propertyName,
        editorId, categoryId, displayName, description, resProvider)
    {
    }

		/// <summary>
		/// Gets property.
		/// </summary>
		/// <returns>Property.</returns>
		public override IProperty CreateProperty(Element element)
		{
      // Visibility is decided from the enclosing entity rather than the element passed in.
      return new TypeNullableProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}
    /// <summary>
    /// Specific Visibility property of Entity element. Makes the property visible depending on the type of the entity being edited.
    /// </summary>
    internal class TypeNullableProperty : ClassProperty
		{
      public TypeNullableProperty(IPropertyDescriptor descriptor, Element element, string propertyName)
          :base(descriptor,element, propertyName)
      {
      }

      /// <inheritdoc/>
      protected override bool IsHidden()
      {
        // The meta type comes from the entity's "$registrationClass" value; that entity must be a
        // PropertyMap or the cast throws.
        MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(((PropertyMap)ModelElement).getPropertyValue("$registrationClass"));

        // Hidden by default, so any meta type not listed below keeps the property out of the
        // sheet.
        bool hidden = true;
        switch (metaInfo.TheMetaType)
        {
          // Only operations, attributes and properties show the nullable setting.
          case "mt:Operation":
          case "mt:Attribute":
          case "mt:Property":
            hidden = false;
            break;
          default:
            break;
        }
        return hidden;
      }
    }
  }
}
