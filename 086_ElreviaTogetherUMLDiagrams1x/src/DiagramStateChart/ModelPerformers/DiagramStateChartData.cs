/*
 * Registers the diagram's metadata under "State Diagram", passing that same string as both
 * constructor arguments.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers
{
	public class DiagramStateChartData : DiagramMetaData
	{
		public DiagramStateChartData() : base("State Diagram", "State Diagram")
		{
		}
	}
}
