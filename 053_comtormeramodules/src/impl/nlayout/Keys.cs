/*
 * Holds the shared property names, the separator, the default graph position and the display
 * colours used by the layout module.
 */
namespace com.tormera.modules.impl.nlayout
{
	public abstract class Keys {
	
	
		public const string AS_LAYTOU_QUALITY_PN = "layoutquality";
		public const string AS_LAYTOU_TYPE_PN = "layouttype";
		public const string AS_ALGORITHM_NAME = "algname";
		public const string AS_ALGORITHM_HANDLER = "handler";
		public const string AS_ALGORITHM_DESCRIPTION = "description";
	
		public const string AS_SEPARATOR = " ";
	
		/// <summary>
		/// This has the same text as AS_LAYTOU_TYPE_PN, so both constants refer to one property.
		/// </summary>
		public const string LMS_DIAGRAM_TYPE_NAME = "layouttype";
	
		/// <summary>
		/// The default x and y position are both 10.
		/// </summary>
		public const int GC_GRAPH_POSITION_X = 10;
		public const int GC_GRAPH_POSITION_Y = 10;
	
		public static readonly com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Color DC_FIXED_CHILDREN_VERTEX_COLOR;
		public static readonly com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Color DC_DISPLAY_BOX_COLOR;
		public static readonly com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Color DC_SHAPE_COLOR;
		public static readonly com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Color DC_STABLE_BOX_FILL_COLOR;
		public static readonly com.tormera.modules.impl.nlayout.graph.GraphicsUtil.Color DC_STABLE_BOX_BOUND_COLOR;
	}
}
