/*
 * Holds the single editor id for associates, apart from the class and interface groups.
 */
namespace Elrevia.Together.DiagramClass.Properties{
	internal struct PropertyEditors
	{
		public const string ASSOCIATES_EDITOR = "$editor.associates";
	}
}
