/*
 * Defines the file extensions, without a leading dot, used for model diagram and package files,
 * along with a parallel list of metaclass names. ModelSupportFiles pairs the two arrays by index
 * to map extensions to metaclasses and back.
 */
namespace Elrevia.Together.InternalAPI.Util.Persistence
{
	public struct DiagramFileExtension
	{
		/// <summary>
		/// Entry i here belongs with entry i of ALL_DIAGRAM_METACLASSES. For example, CLASS_DIAGRAM
		/// at index 2 pairs with "Class Diagram". Both arrays must keep the same length and order,
		/// and no value may repeat in either, or building ModelSupportFiles throws.
		/// </summary>
		public static string[] ALL_EXTENSIONS = new string[]{PACKAGE, PACKAGE_DIAGRAM, CLASS_DIAGRAM, ACTIVITY_DIAGRAM, INTERACTION_DIAGRAM, COMPONENT_DIAGRAM, DEPLOYMENT_DIAGRAM, STATE_DIAGRAM, USE_CASE_DIAGRAM, STATE_DIAGRAM_20, ACTIVITY_DIAGRAM_20, COMPONENT_DIAGRAM_20, DEPLOYMENT_DIAGRAM_20, USECASE_DIAGRAM_20, COMPOSITE_STRUCTURE_DIAGRAM_20, CLASS_DIAGRAM_20, SEQUENCE_DIAGRAM_20, COMMUNICATION_DIAGRAM_20, ECO_STATE_DIAGRAM};
		public static string[] ALL_DIAGRAM_METACLASSES = new string[]{"Package", "Package Diagram", "Class Diagram", "Activity Diagram", "Interaction Diagram", "Component Diagram", "Deployment Diagram", "State Diagram", "Use Case Diagram", "StateDiagram20", "ActivityDiagram20", "ComponentDiagram20", "DeploymentDiagram20", "UseCaseDiagram20", "CompositeStructureDiagram20", "ClassDiagram20", "SequenceDiagram20", "CommunicationDiagram20", "Eco State Diagram"};
	
		public const string PACKAGE_DIAGRAM = "txvpck";
		public const string CLASS_DIAGRAM = "txvcls";
		public const string ACTIVITY_DIAGRAM = "txvact";
		public const string INTERACTION_DIAGRAM = "txvint";
		public const string COMPONENT_DIAGRAM = "txvcmp";
		public const string DEPLOYMENT_DIAGRAM = "txvdpl";
		public const string STATE_DIAGRAM = "txvstc";
		public const string USE_CASE_DIAGRAM = "txvuse";
		public const string STATE_DIAGRAM_20 = "txvStateDiagram20";
		public const string ACTIVITY_DIAGRAM_20 = "txvActivityDiagram20";
		public const string COMPONENT_DIAGRAM_20 = "txvComponentDiagram20";
		public const string DEPLOYMENT_DIAGRAM_20 = "txvDeploymentDiagram20";
		public const string COMPOSITE_STRUCTURE_DIAGRAM_20 = "txvCompositeStructureDiagram20";
		public const string USECASE_DIAGRAM_20 = "txvUseCaseDiagram20";
		public const string CLASS_DIAGRAM_20 = "txvClassDiagram20";
		public const string SEQUENCE_DIAGRAM_20 = "txvSequenceDiagram20";
		public const string COMMUNICATION_DIAGRAM_20 = "txvCommunicationDiagram20";
		/// <summary>
		/// Unlike the other values, this one starts with "txa" rather than "txv", yet it sits first
		/// in both arrays like the diagram entries.
		/// </summary>
		public const string PACKAGE = "txaPackage";
		public const string ECO_STATE_DIAGRAM = "txvEcoStateDiagram";
	}
}
