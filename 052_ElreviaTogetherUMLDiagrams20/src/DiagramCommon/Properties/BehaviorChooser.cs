/*
 * Sets up a single-element chooser for a behavior property. The static constructor fills two
 * shared sets of registration-class keys once, and both overrides return those same instances on
 * every call, so all editors of this type see one copy.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils;

	internal class BehaviorChooser : Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors.ChooseSingleElementEditor {
		
		private static Hashset c_visibleRegClasses;
		private static Hashset c_visibleSelectableRegClasses;

		
		static BehaviorChooser() {
		
			BehaviorChooser.c_visibleRegClasses = new Hashset();
			BehaviorChooser.c_visibleSelectableRegClasses = new Hashset();
			
			// Container keys go only into the visible set, while Types20.BehaviorOrAction goes
			// into both, so the selectable set stays a subset of the visible one.
			BehaviorChooser.c_visibleRegClasses.AddRange(new string[] {"Project",
			"rc:design:Namespace20", "Category_Diagram"});
			
			BehaviorChooser.c_visibleRegClasses.AddRange(Types20.BehaviorOrAction);
			BehaviorChooser.c_visibleSelectableRegClasses.AddRange(Types20.BehaviorOrAction);
		}
		
		public BehaviorChooser(Elrevia.Together.OpenAPI3.Model.Elements.Element element) : base("$property.editor.common20.behavior", element, "choosebehavior.dlg.title", "Help.Topic.ChooseBehaviorDialog") { }
		
		protected override Hashset getVisibleRegClasses() {
			return BehaviorChooser.c_visibleRegClasses;
		}
		
		protected override Hashset getSelectableRegClasses() {
			return BehaviorChooser.c_visibleSelectableRegClasses;
		}
		
	}
}
