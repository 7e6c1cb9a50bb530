/*
 * Internal menu images, identical to the first three values of ComponentDiagramSmallImages.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Actions {
	internal struct ComponentDiagramMenuItemImages {
		public const string CREATE_COMPONENT = "tb_component16";
		public const string CREATE_SUBSYSTEM = "tb_subsystem16";
		public const string CREATE_COMPONENT_INTERFACE = "tb_component_interface16";
	}
}
