/*
 * Sets up a multi-destination link editor, passing "Implementation20" to the base, where only the
 * interface key is selectable. A static constructor fills two shared key sets once, and the
 * overrides return them on every call.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;

	internal class ImplementsEditor : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseLinkDestinationsEditor {
		
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;

		
		static ImplementsEditor() {
		
			ImplementsEditor.c_visibleRegClasses = new Hashset();
			ImplementsEditor.c_visibleSelectableRegClasses = new Hashset();
			
			
			// The selectable set holds just this one key.
			ImplementsEditor.c_visibleSelectableRegClasses.Add("rc:design:Interface20");
			
			// The class, component and collaboration keys are visible but not selectable,
			// alongside the containers. The interface key is added on the next line, so the
			// visible set also covers the selectable key.
			ImplementsEditor.c_visibleRegClasses.AddRange(new string[] {"Project",
			"rc:design:Class20", "Component20", "Collaboration20", "rc:design:Namespace20", "Category_Diagram"});
			ImplementsEditor.c_visibleRegClasses.Add("rc:design:Interface20");
			
		}

		public ImplementsEditor(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.implements", element, "property.editor.implementsdlg.title", "Help.Topic.ImplementsEditorDialog", "Implementation20") { }
		
		protected override Hashset getVisibleRegClasses() {
			return ImplementsEditor.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return ImplementsEditor.c_visibleSelectableRegClasses;
		}
		
	}
}
