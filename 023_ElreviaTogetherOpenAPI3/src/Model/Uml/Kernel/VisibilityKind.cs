/*
 * String constants for the four visibility values, which NamedElement uses as the allowed values
 * of its visibility property.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml.Kernel
{
    public class VisibilityKind
	{
		public const string PUBLIC = "public";
		public const string PRIVATE = "private";
		public const string PROTECTED = "protected";
		public const string PACKAGE = "package";
	}
}
