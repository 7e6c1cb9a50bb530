/*
 * Reuses the implements editor for the "$ExtendsText" property. The caller passes the title
 * resource key instead of it being fixed.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	internal class InterfaceExtendsEditor : AbstractImplementsEditor
	{
		public InterfaceExtendsEditor(Element element, string title) : base( "$editor.interface.extends", element, title, "Help.Topic.InterfaceExtendsDialog", "$ExtendsText")
		{
		}
	}
}
