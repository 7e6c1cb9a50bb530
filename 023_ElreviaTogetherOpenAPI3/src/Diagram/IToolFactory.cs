/*
 * Builds an ITool for a tool type name, such as a DiagramToolType key.
 */
using System;
using System.Diagnostics;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IToolFactory
	{
		[DebuggerStepThrough()]
		ITool createTool(String toolType);
	}
}
