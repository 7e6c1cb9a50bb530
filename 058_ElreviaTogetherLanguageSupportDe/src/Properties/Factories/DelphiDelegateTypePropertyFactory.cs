/*
 * Provides the return-type property for the RETURN_TYPE key. The factory resolves each element
 * through ModelSearchHelper.GetEntity and builds a ClassTypeProperty subclass that hides itself
 * when the element's "$issubroutine" value equals "True".
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.DiagramClass.Properties;

namespace Elrevia.Together.LanguageSupport.Delphi.Properties.Factories
{
	internal class DelphiDelegateTypePropertyFactory : ClassTypePropertyFactory
	{
		public DelphiDelegateTypePropertyFactory(string displayName, string description, IResProvider resProvider)
			: base("$editor.class.delphi.return_type", "$shortType", "$editor.class.delphi.type", "$property.category.general", displayName, description, resProvider)
		{}

		public override IProperty CreateProperty(Element element)
		{
			return new DelphiDelegateTypeProperty(this, ModelSearchHelper.GetEntity(element), this.PropertyName);
		}

		protected class DelphiDelegateTypeProperty : ClassTypePropertyFactory.ClassTypeProperty
		{
			public DelphiDelegateTypeProperty(IPropertyDescriptor descriptor, Element element, string propertyName)
				:base(descriptor, element, propertyName)
			{
			}

			/// <summary>
			/// Compares exactly, case-sensitively, against bool.TrueString ("True"). Any other
			/// returned value, including null or "true", leaves the property shown.
			/// </summary>
			protected override bool IsHidden()
			{
				return ((PropertyMap)this.ModelElement).getPropertyValue("$issubroutine") == bool.TrueString;
			}
		}
	}
}
