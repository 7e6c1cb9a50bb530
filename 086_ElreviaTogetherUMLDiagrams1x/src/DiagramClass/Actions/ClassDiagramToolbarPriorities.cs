/*
 * Internal toolbar priorities from 10 to 45 in steps of 5, except the association end link at 42.
 * Unlike the action priorities, no value repeats.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions {
	internal struct ClassDiagramToolbarPriorities {
		public const int CREATE_PACKAGE = 10;
		public const int CREATE_CLASS = 15;
		public const int CREATE_INTERFACE = 20;
		public const int CREATE_ASSOCIATION_CLASS = 25;
		public const int CREATE_OBJECT = 30;
		public const int CREATE_GENERALIZATION_LINK = 35;
		public const int CREATE_ASSOCIATION_LINK = 40;
		public const int CREATE_ASSOCIATION_END_LINK = 42;
		public const int CREATE_DEPENDENCY_LINK = 45;
	}
}
