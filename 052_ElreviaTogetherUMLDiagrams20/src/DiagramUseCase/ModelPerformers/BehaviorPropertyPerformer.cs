/*
 * Sets up a LinkedPropertyPerformer for the "classifierBehavior" link under the "$behavior" key.
 */
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.ModelPerformers
{
	internal class BehaviorPropertyPerformer : LinkedPropertyPerformer
	{
		public BehaviorPropertyPerformer()
			:
			base("classifierBehavior", @"$behavior", null, false)
		{
		}
	}
}
