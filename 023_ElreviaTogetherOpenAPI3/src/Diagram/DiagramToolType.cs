/*
 * String keys naming diagram tools; they have the same String type as ITool.ToolType and the
 * argument of IToolFactory.createTool, so they can be passed wherever a tool type is asked for.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	/// <summary>
	/// tool types
	/// </summary>
	public struct DiagramToolType
	{
		public const String HANDLE_EVENT = "Handle_Event";

		public const String RESIZE_ELEMENT = "Resize_Element";

		public const String MOVE_NODE_ELEMENT = "Move_Node_Element";
		public const String MOVE_LINK_ELEMENT = "Move_Link_Element";

		public const String CREATE_NODE = "Create_Node";
		public const String CREATE_LINK = "Create_Link";

		public const String ROUTE_LINK = "Route_Link";

		public const String SELECT_AREA = "Select_Area";
	}
}
