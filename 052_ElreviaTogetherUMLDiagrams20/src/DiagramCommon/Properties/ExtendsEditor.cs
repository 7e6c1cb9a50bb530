/*
 * Sets up a multi-destination link editor whose candidates are the Types20.ExtendsableClassifier
 * keys, passing "Generalization20" to the base as its last argument. A static constructor fills
 * two shared sets once, and the overrides return those same instances on every call.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

	internal class ExtendsEditor : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseLinkDestinationsEditor {
		
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;

		
		static ExtendsEditor() {
			
			ExtendsEditor.c_visibleRegClasses = new Hashset();
			ExtendsEditor.c_visibleSelectableRegClasses = new Hashset();
			
			
			// The selectable set is filled before the visible one, but each set is built on its
			// own, so the order has no effect. Both sets end up holding all of
			// Types20.ExtendsableClassifier.
			ExtendsEditor.c_visibleSelectableRegClasses.AddRange(Types20.ExtendsableClassifier);
			
			ExtendsEditor.c_visibleRegClasses.AddRange(new string[] {"Project",
			"rc:design:Namespace20", "Category_Diagram"});
			ExtendsEditor.c_visibleRegClasses.AddRange(Types20.ExtendsableClassifier);
		}

		public ExtendsEditor(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.extends", element, "property.editor.classifierextendsdlg.title", "Help.Topic.ExtendsEditorDialog", "Generalization20") { }
		
		protected override Hashset getVisibleRegClasses() {
			return ExtendsEditor.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return ExtendsEditor.c_visibleSelectableRegClasses;
		}
	}
}
