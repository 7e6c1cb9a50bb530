/*
 * Creates enums through the base type path. ClassifierTrait adds the throw-away paste check to
 * CanCreate.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateEnumPerformer : NamedElementCreateTier, ClassifierTrait
	{
		protected override SciElementKind GetElementKind()
		{
			return SciElementKind.Enum;
		}
	}
}
