/*
 * Type editor for the "$ExtendsText" property; its title key comes from the caller.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.Properties {
	internal class ClassExtendsEditor : BaseTypeEditor {
		public ClassExtendsEditor(Element element, string dialogTitle)
			: base("$editor.class.extends", element, "$ExtendsText", dialogTitle, "Help.Topic.ClassExtendsDialog") {
		}
	}
}
