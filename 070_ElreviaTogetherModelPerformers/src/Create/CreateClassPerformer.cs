/*
 * Creates classes through the base type path. ClassifierTrait makes CanCreate first test-paste a
 * throw-away class into the parent.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateClassPerformer : NamedElementCreateTier, ClassifierTrait
	{
		protected override SciElementKind GetElementKind()
		{
			return SciElementKind.Class;
		}
	}
}
