/*
 * String identifiers for class diagram toolbox actions, kept as compile-time constants on a struct
 * with no instance state.
 */
namespace Elrevia.Together.DiagramClass.Actions{
	public struct ClassDiagramToolboxAction
	{
		public const string CREATE_PACKAGE = "$diagram.class.tbx.create_package";
		public const string CREATE_CLASS = "$diagram.class.tbx.create_class";
		public const string CREATE_INTERFACE = "$diagram.class.tbx.create_interface";
		public const string CREATE_OBJECT = "$diagram.class.tbx.create_object";
		/// <summary>
		/// Unlike the node identifiers above, the three link identifiers have no leading dollar
		/// sign, so they must be matched exactly as written.
		/// </summary>
		public const string CREATE_GENERALIZATION_LINK = "diagram.class.tbx.create_generalization_link";
		public const string CREATE_ASSOCIATION_LINK = "diagram.class.tbx.create_association_link";
		public const string CREATE_DEPENDENCY_LINK = "diagram.class.tbx.create_dependency_link";
	}
}
