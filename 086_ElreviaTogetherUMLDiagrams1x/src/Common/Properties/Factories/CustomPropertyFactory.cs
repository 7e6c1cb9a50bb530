using System.Collections;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories
{
	/// <summary>
	/// An element's custom properties (in no file; written from its callers, the common property
	/// provider and the property lists naming CommonProperties.CUSTOM_PROPERTY): a read-only entry of
	/// the custom category whose children are the entity's properties that are no model properties,
	/// as EditCustomPropertiesAction lists them, each one edited in place.
	/// </summary>
	internal class CustomPropertyFactory : PropertyFactory
	{
		public CustomPropertyFactory()
			: base(CommonProperties.CUSTOM_PROPERTY, null, null, PropertyAttributes.ReadOnly, "$property.category.custom",
				"custom_property_category_name", "custom_property_category_name", ResourcesAccess.ResManager.CallerResourceProvider(), null, null)
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new CustomProperties(this, ModelSearchHelper.GetEntity(element));
		}

		private class CustomProperties : InspectorProperty
		{
			private readonly Entity entity;

			public CustomProperties(IPropertyDescriptor descriptor, Entity entity) : base(descriptor, entity, null)
			{
				this.entity = entity;
			}

			public override IProperty[] GetChildProperties()
			{
				ArrayList children = new ArrayList();
				PropertyEnumeration properties = entity.properties();
				while (properties.hasMoreElements())
				{
					string name = properties.next().getName();
					if (!PropertyUtils.IsModelProperty(name))
						children.Add(new InspectorProperty(new PropertyFactory(name, name, "$property.category.custom", name, name, null), entity, name));
				}
				return (IProperty[])children.ToArray(typeof(IProperty));
			}
		}
	}
}
