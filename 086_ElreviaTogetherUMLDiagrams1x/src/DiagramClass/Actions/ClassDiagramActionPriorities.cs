/*
 * Internal action priorities. Values repeat (25 twice, 30 twice), so a priority alone does not
 * identify an entry.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions {
	internal struct ClassDiagramActionPriorities {
		public const int CREATE_CLASS = 15;
		public const int CREATE_INTERFACE = 20;
		public const int CREATE_ATTRIBUTE = 25;
		public const int CREATE_OPERATION = 30;
		public const int CREATE_ASSOCIATION_CLASS = 25;
		public const int CREATE_PACKAGE = 27;
		public const int CREATE_OBJECT = 30;
	}
}
