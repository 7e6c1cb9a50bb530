/*
 * Registers the "Transition" link metadata, passing the same string as both constructor arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class TransitionLinkData : LinkMetaData
	{
		public TransitionLinkData() : base("Transition", "Transition")
		{
		}
	}
}
