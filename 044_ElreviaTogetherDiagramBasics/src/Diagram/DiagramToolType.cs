/*
 * Tool type names accepted by IDiagramFacilities.getTool, which hands out tools by type. Each
 * value is its constant name with every word capitalized and the words joined by underscores.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    public struct DiagramToolType
    {
        public const string HANDLE_EVENT = "Handle_Event";
        public const string RESIZE_ELEMENT = "Resize_Element";
        public const string MOVE_NODE = "Move_Node";
        public const string MOVE_LINK = "Move_Link";
        public const string CREATE_NODE = "Create_Node";
        public const string CREATE_LINK = "Create_Link";
        /// <summary>
        /// Link routing has separate tool types for the source end and the destination end.
        /// </summary>
        public const string ROUTE_LINK_SOURCE = "Route_Link_Source";
        public const string ROUTE_LINK_DEST = "Route_Link_Dest";
        public const string SELECT_AREA = "Select_Area";
        public const string DRAG_AND_DROP = "Drag_And_Drop";
        public const string DOUBLE_CLICK = "Double_Click";
		public const string INVOKE_INPLACE = "Invoke_Inplace";
    }
}
