/*
 * Sets up a link-destination chooser for a classifier's behavior, built the same way as
 * BehaviorChooser: a static constructor fills two shared key sets once, and the overrides return
 * them unchanged. The visible set is the three container keys plus Types20.ClassifierBehavior, and
 * the selectable set is Types20.ClassifierBehavior alone.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

	internal class ClassifierBehaviorChooser : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseLinkDestinationEditor {
		
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;
		
		
		static ClassifierBehaviorChooser() {
		
			ClassifierBehaviorChooser.c_visibleRegClasses = new Hashset();
			ClassifierBehaviorChooser.c_visibleSelectableRegClasses = new Hashset();
			
			ClassifierBehaviorChooser.c_visibleRegClasses.AddRange(new string[] {"Project",
			"rc:design:Namespace20", "Category_Diagram"});
			
			ClassifierBehaviorChooser.c_visibleRegClasses.AddRange(Types20.ClassifierBehavior);
			ClassifierBehaviorChooser.c_visibleSelectableRegClasses.AddRange(Types20.ClassifierBehavior);
		}
		
		/// <summary>
		/// Unlike BehaviorChooser, the base here is ChooseLinkDestinationEditor. It gets a fifth
		/// string, "classifierBehavior", after the same dialog and help strings that
		/// BehaviorChooser passes.
		/// </summary>
		public ClassifierBehaviorChooser(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.classifier_behavior", element, "choosebehavior.dlg.title",
                                  "Help.Topic.ChooseBehaviorDialog", "classifierBehavior") { }
		
		protected override Hashset getVisibleRegClasses() {
			return ClassifierBehaviorChooser.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return ClassifierBehaviorChooser.c_visibleSelectableRegClasses;
		}
	}
}
