/*
 * Supplies the "$ExtendsText" property, in the general category, for class elements. Each created
 * property keeps the title it is given. On its first Editor access it builds a ClassExtendsEditor
 * from that title and reuses the same editor afterwards.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	public class ClassExtendsPropertyFactory : PropertyFactory
	{
		private string _title;

		public ClassExtendsPropertyFactory(string id, string displayName, string description, IResProvider resProvider, string title)
			: base(id, "$ExtendsText", null, "$property.category.general",
			displayName, description, resProvider)
		{
			_title = title;
		}

		public override IProperty CreateProperty(Element element)
		{
			// The property wraps the entity that ModelSearchHelper.GetEntity returns for the
			// element, not the element itself.
			return new ClassExtendsProperty(this, ModelSearchHelper.GetEntity(element), PropertyName, _title);
		}

		internal class ClassExtendsProperty : ClassProperty
		{
			private IPropertyEditor _editor;
			private string _title;
			public ClassExtendsProperty( IPropertyDescriptor descriptor, Element element, string propertyName, string title)
				: base( descriptor, element, propertyName )
			{
				_title = title;
			}

			public override IPropertyEditor Editor
			{
				get
				{
					// Created on first access and then cached, so each property holds at most one
					// editor.
					if (_editor == null)
						_editor = new ClassExtendsEditor(ModelElement, _title);

					return _editor;
				}
			}
		}
	}
}
