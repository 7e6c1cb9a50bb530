using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
	/// <summary>
	/// A check box of the general category that is disabled (read-only) while the element's property
	/// performer refuses to turn its value over: @is_stream while @isReentrant is set,
	/// @is_exception unless the parameter's direction is out. A revertable one may be reset to false.
	/// </summary>
	internal class DisablablePropertyFactory : PropertyFactory
	{
		public DisablablePropertyFactory(string id, string propertyName, string displayName, string description, IResProvider resProvider)
			: this(id, propertyName, displayName, description, resProvider, false)
		{
		}

		public DisablablePropertyFactory(string id, string propertyName, string displayName, string description, IResProvider resProvider, bool revertable)
			: base(id, propertyName, "$editor.boolean", revertable ? PropertyAttributes.Revertable : 0, "$property.category.general",
				displayName, description, resProvider, bool.FalseString)
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new DisablableProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
		}

		private class DisablableProperty : InspectorProperty
		{
			public DisablableProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
				: base(descriptor, element, propertyName)
			{
			}

			protected override bool IsReadOnly()
			{
				PropertyMap map = (PropertyMap)ModelElement;
				string other = bool.TrueString == map.getPropertyValue(PropertyName) ? bool.FalseString : bool.TrueString;
				return base.IsReadOnly() || !map.canSetPropertyValue(PropertyName, other);
			}
		}
	}
}
