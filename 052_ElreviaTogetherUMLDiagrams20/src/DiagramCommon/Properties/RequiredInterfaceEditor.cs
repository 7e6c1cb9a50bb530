/*
 * Sets up a multi-destination link editor for required interfaces, passing "RequiredInterface20"
 * to its base. Two static key sets are filled once and returned by the overrides, and
 * CanSelectElement adds an interface meta-type test before the base check. The dialog title and
 * help strings are the same ones ProvidedInterfaceEditor uses.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

	internal class RequiredInterfaceEditor : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseLinkDestinationsEditor {
		
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;

		static RequiredInterfaceEditor() {
			
			RequiredInterfaceEditor.c_visibleRegClasses = new Hashset();
			RequiredInterfaceEditor.c_visibleSelectableRegClasses = new Hashset();
			
			// The selectable set is the single interface key, which is also listed first in the
			// visible set.
			RequiredInterfaceEditor.c_visibleSelectableRegClasses.AddRange(new string[] {"rc:design:Interface20"});
			
			RequiredInterfaceEditor.c_visibleRegClasses.AddRange(new string[] {"rc:design:Interface20", "Project",
			"rc:design:Namespace20", "Category_Diagram"});
		}
		
		public RequiredInterfaceEditor(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.required_interface", element, "property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog", "RequiredInterface20") { }
		
		/// <summary>
		/// An element whose meta type is anything other than exactly "mt:design:Interface" gets
		/// false without the base being called. A matching element gets whatever
		/// base.CanSelectElement returns.
		/// </summary>
		protected override bool CanSelectElement(Elrevia.Together.OpenAPI3.Model.Elements.Element element) {
			bool returnvalue = false;
			
			if (element.getMetaInfo().TheMetaType == "mt:design:Interface") {
				returnvalue = base.CanSelectElement(element);
			}
			
			return returnvalue;
		}

		protected override Hashset getVisibleRegClasses() {
			return RequiredInterfaceEditor.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return RequiredInterfaceEditor.c_visibleSelectableRegClasses;
		}
	}
}
