/*
 * Two parallel sets of keys for groups of elements, one set per diagram kind. For each kind the
 * menu text key is the group identifier with its leading dollar sign replaced by menu_text_, for
 * example "$diagram.state.elements" and "menu_text_diagram.state.elements". The constant names
 * differ slightly between the two structs (USECASE against USE_CASE), so entries are best paired
 * by their values. No class diagram group exists in either set.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	public struct DiagramElementsGroup
	{
		public const string ACTIVITY_DIAGRAM_ELEMENTS   = "$diagram.activity.elements";
        public const string DESIGN_CLASS_DIAGRAM_ELEMENTS       = "$diagram.design_class.elements";
        public const string COMPONENET_DIAGRAM_ELEMENTS = "$diagram.component.elements";
		public const string DEPLOYMENT_DIAGRAM_ELEMENTS = "$diagram.deployment.elements";
		public const string SEQUENCE_DIAGRAM_ELEMENTS   = "$diagram.sequence.elements";
		public const string STATE_DIAGRAM_ELEMENTS 		= "$diagram.state.elements";
		public const string USECASE_DIAGRAM_ELEMENTS	= "$diagram.use_case.elements";
	}

	public struct DiagramElementsGroupMenuItemText
	{
		public const string ACTIVITY_DIAGRAM_ELEMENTS   = "menu_text_diagram.activity.elements";
		public const string DESIGN_CLASS_DIAGRAM_ELEMENTS       = "menu_text_diagram.design_class.elements";
		public const string COMPONENT_DIAGRAM_ELEMENTS  = "menu_text_diagram.component.elements";
		public const string DEPLOYMENT_DIAGRAM_ELEMENTS = "menu_text_diagram.deployment.elements";
		public const string SEQUENCE_DIAGRAM_ELEMENTS   = "menu_text_diagram.sequence.elements";
		public const string STATE_DIAGRAM_ELEMENTS      = "menu_text_diagram.state.elements";
		public const string USE_CASE_DIAGRAM_ELEMENTS   = "menu_text_diagram.use_case.elements";
	}
}
