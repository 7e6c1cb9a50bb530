/*
 * Name-keyed option store; values are objects that readers must cast.
 */
using System; 

namespace Elrevia.Together.OpenAPI3.Diagram
{
	// Store diagram options.
	public interface IDiagramOptions
	{
		void setOption(System.String opName, System.Object opValue);
		System.Object getOption(System.String opName);
	}
}
