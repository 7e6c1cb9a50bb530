/*
 * Reads the tree layout's options from a property manager into the algorithm's fields. Each
 * option's default is used when there is no manager or the stored value does not parse. Booleans
 * are carried as the strings "true" and "false", and integers as decimal strings.
 */
namespace com.tormera.modules.impl.nlayout.alg.tree
{
	public partial class TreeAlgorithm
	{
		/// <summary>
		/// Reads the tree options (see Parameters) from the property manager; a missing manager or
		/// option gives the option's default.
		/// </summary>
		private void setProperty(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager)
		{
			this.hierarchyIsVertical = Parameters.HIERARCHY_ORIENTATION_OV_VERTICAL.Equals(getValue(propertyManager, Parameters.HIERARCHY_ORIENTATION_ON, Parameters.HIERARCHY_ORIENTATION_OV_DF));
			// The boolean default is turned into its string so that one string lookup serves. Only
			// an exact, case-sensitive "true" gives true, so "TRUE" reads as false.
			this.reverse = "true".Equals(getValue(propertyManager, Parameters.REVERSE_ON, Parameters.REVERSE_OV_DF ? "true" : "false"));
			this.useNonTreeEdges = "true".Equals(getValue(propertyManager, Parameters.NON_TREE_EDGE_ON, Parameters.NON_TREE_EDGE_DF ? "true" : "false"));
			System.String align = getValue(propertyManager, Parameters.VERTEX_BOX_ALIGN_STRATEGY_ON, Parameters.VERTEX_BOX_ALIGN_STRATEGY_OV_DF);
			// Any value other than the top or bottom strategy gives CENTER, including unknown
			// text.
			this.vertexAlign = Parameters.VERTEX_BOX_ALIGN_STRATEGY_OV_TOP.Equals(align) ? TOP : (Parameters.VERTEX_BOX_ALIGN_STRATEGY_OV_BOTTOM.Equals(align) ? BOTTOM : CENTER);
			this.minVertDist = getIntValue(propertyManager, Parameters.MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON, Parameters.MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_DF);
			this.minHorDist = getIntValue(propertyManager, Parameters.MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON, Parameters.MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_DF);
		}

		private static System.String getValue(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager, System.String name, System.String defaultValue)
		{
			return propertyManager == null ? defaultValue : propertyManager.getValue(name, defaultValue);
		}

		private static int getIntValue(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager, System.String name, int defaultValue)
		{
			try
			{
				// The default is passed in as a string, so a missing option parses back to that
				// default. A stored "abc" throws NumberFormatException and also yields the
				// default.
				return java.lang.Integer.parseInt(getValue(propertyManager, name, "" + defaultValue));
			}
			catch (java.lang.NumberFormatException)
			{
				return defaultValue;
			}
		}
	}
}
