/*
 * Sets up a multi-destination link editor for provided interfaces, passing "ProvidedInterface20"
 * to its base. A static constructor fills two shared key sets once, and the overrides return them.
 * CanSelectElement puts a meta-type test in front of the base check. The class matches
 * RequiredInterfaceEditor except for the first and last constructor strings.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

	internal class ProvidedInterfaceEditor : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseLinkDestinationsEditor {
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;

		static ProvidedInterfaceEditor() {
			
			ProvidedInterfaceEditor.c_visibleRegClasses = new Hashset();
			ProvidedInterfaceEditor.c_visibleSelectableRegClasses = new Hashset();
			
			// Only the interface key is selectable, and it also appears in the visible set below
			// along with the three container keys.
			ProvidedInterfaceEditor.c_visibleSelectableRegClasses.AddRange(new string[] {"rc:design:Interface20"});
			
			ProvidedInterfaceEditor.c_visibleRegClasses.AddRange(new string[] {"rc:design:Interface20", "Project",
			"rc:design:Namespace20", "Category_Diagram"});
		}
		
		public ProvidedInterfaceEditor(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.provided_interface", element, "property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog", "ProvidedInterface20") { }
		
		/// <summary>
		/// Returns false at once unless the meta type equals "mt:design:Interface" exactly, by
		/// ordinal string equality. Only then is the base check asked, so an element must pass both
		/// tests.
		/// </summary>
		protected override bool CanSelectElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element) {
			bool returnvalue = false;
			
			if (element.getMetaInfo().TheMetaType == "mt:design:Interface") {
				returnvalue = base.CanSelectElement(element);
			}
			
			return returnvalue;
		}
		
		protected override Hashset getVisibleRegClasses() {
			return ProvidedInterfaceEditor.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return ProvidedInterfaceEditor.c_visibleSelectableRegClasses;
		}
	}
}
