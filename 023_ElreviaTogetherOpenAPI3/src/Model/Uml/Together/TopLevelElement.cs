/*
 * Holds only the metaclass name "TopLevelElement", which Package and Comment refer to.
 */
namespace Elrevia.Together.OpenAPI3.Model.Uml.Together
{
    public class TopLevelElement
	{
		public const string METACLASS = "TopLevelElement";
	}
}
