/*
 * Holds the option keys, allowed values, ranges and defaults for the Sugiyama and spring layout
 * options, plus small codes for the three Sugiyama choices. Each region pairs an option name (ON)
 * with its description (OD) and public-name (OPN) keys and its values (OV). The three find methods
 * turn a selected value string into its code. They use exact, case-sensitive comparison, and any
 * unmatched string falls through to the last choice.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

using IO = System.IO;
using System.Drawing.Drawing2D;
using java.lang;
using java.util;

namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	/// <summary>
	/// Declared abstract, so it cannot be instantiated and serves only as a holder of constants and
	/// static methods.
	/// </summary>
	abstract public class Constants
	{
		#region MODULE_NAME
		/// <summary>
		/// Has the same text as SugiyamaPropertyProvider.MODULE_NAME, but the two are separate
		/// constants, so changing one leaves the other unchanged.
		/// </summary>
		public const System.String MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.sugiyama";
		#endregion

		#region VERTEX_BOX_ALIGN_STRATEGY
		/// <summary>
		/// These texts equal the literals that SugiyamaOptionsContainer registers. That class does
		/// not use these constants, so a lookup there with one of these names finds a descriptor
		/// only while the texts stay equal.
		/// </summary>
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_ON = "option.justification";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OD = "option.justification.description";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OPN = "option.justification.publicname";
		
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_TOP = "Top";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER = "Center";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_BOTTOM = "Bottom";
		/// <summary>
		/// Center matches the container's default index 1.
		/// </summary>
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_DF = VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER;
		#endregion

		#region HIERARCHY_REPRESENTATION		
		public const System.String HIERARCHY_REPRESENTATION_ON = "option.inheritance";
		public const System.String HIERARCHY_REPRESENTATION_OPN = "option.inheritance.publicname";
		public const System.String HIERARCHY_REPRESENTATION_OD = "option.inheritance.description";
		
		public const System.String HIERARCHY_REPRESENTATION_OV_VERTICAL = "Vertical";
		public const System.String HIERARCHY_REPRESENTATION_OV_HORIZONTAL = "Horizontal";
		/// <summary>
		/// Vertical matches the container's default index 0.
		/// </summary>
		public const System.String HIERARCHY_REPRESENTATION_OV_DF = HIERARCHY_REPRESENTATION_OV_VERTICAL;
		#endregion

		#region LAYER_ORDERING_HEURISTICS		
		public const System.String LAYER_ORDERING_HEURISTICS_ON = "option.layout.sugiyama.layerOrderingHeuristics";
		public const System.String LAYER_ORDERING_HEURISTICS_OPN = "option.layout.sugiyama.layerOrderingHeuristics.publicname";
		public const System.String LAYER_ORDERING_HEURISTICS_OD = "option.layout.sugiyama.layerOrderingHeuristics.description";
		
		/// <summary>
		/// No default constant is defined here; the container's default index 0 corresponds to
		/// Barycenter.
		/// </summary>
		public const System.String LAYER_ORDERING_HEURISTICS_OV_BARYCENTER = "Barycenter";
		public const System.String LAYER_ORDERING_HEURISTICS_OV_MEDIAN = "Median";
		public const System.String LAYER_ORDERING_HEURISTICS_OV_HYBRID = "Hybrid";
		#endregion

		#region HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION
		public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_ON = "option.layout.sugiyama.hybridProportionParameter";
		public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OPN = "option.layout.sugiyama.hybridProportionParameter.publicname";
		public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OD = "option.layout.sugiyama.hybridProportionParameter.description";
		
		/// <summary>
		/// These are the same bounds and default of 0.7 that the container sets on its double
		/// descriptor.
		/// </summary>
		public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_MIN = 0.0;
		public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_MAX = 1.0;
		public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_DF = 0.7;
		#endregion

		#region MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.sugiyama.minVerticalDistance";
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OPN = "option.layout.sugiyama.minVerticalDistance.publicname";
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OD = "option.layout.sugiyama.minVerticalDistance.description";
		
		/// <summary>
		/// These match the container's int descriptors: range 20 to 1000, default 60.
		/// </summary>
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 1000;
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 20;
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
		#endregion

		#region MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.sugiyama.minHorizontalDistance";
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OPN = "option.layout.sugiyama.minHorizontalDistance.publicname";
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OD = "option.layout.sugiyama.minHorizontalDistance.description";
		
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 1000;
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 20;
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
		#endregion
		
		#region VERTEX_ALIGN_STRATEGYS
		/// <summary>
		/// Distinct powers of two, 1, 2 and 4; findVertexAlignCorrespondence returns one of them.
		/// </summary>
		public const sbyte TOP_VERTEX_ALIGNMENT = 1;
		public const sbyte CENTER_VERTEX_ALIGNMENT = 2;
		public const sbyte BOTTOM_VERTEX_ALIGNMENT = 4;
		#endregion
		
		#region LAYER_ORDERING_HEURISTICS_STRATEGYS
		/// <summary>
		/// Uses the same 1, 2, 4 scheme; findLayerOrderingHeuristicsCorrespondence returns one of
		/// them.
		/// </summary>
		public const sbyte BARYCENTER_LAYER_ORDERING_HEURISTICS = 1;
		public const sbyte MEDIAN_LAYER_ORDERING_HEURISTICS = 2;
		public const sbyte HYBRID_LAYER_ORDERING_HEURISTICS = 4;
		#endregion
		
		#region HIERARCHY_DIRECTION_STRATEGYS
		/// <summary>
		/// Stored as a bool, so only these two directions can be encoded;
		/// findHierarchDirectionCorrespondence returns one of them.
		/// </summary>
		public const bool HORIZONTAL_HIERARCHY_DIRECTION = false;
		public const bool VERTICAL_HIERARCHY_DIRECTION = true;
		#endregion

		#region REPULSION_CONSTANT
		/// <summary>
		/// The spring keys and ranges from here on are not among the descriptors that
		/// SugiyamaOptionsContainer registers. Repulsion ranges from 0 to 200, with a default of
		/// 3.0.
		/// </summary>
		public const System.String REPULSION_CONSTANT_ON = "option.layout.spring.repulstion";
		public const System.String REPULSION_CONSTANT_OPN = "option.layout.spring.repulstion.publicname";
		public const System.String REPULSION_CONSTANT_OD = "option.layout.spring.repulstion.description";
		
		public const double REPULSION_CONSTANT_MIN = 0.0;
		public const double REPULSION_CONSTANT_MAX = 200.0;
		public const double REPULSION_CONSTANT_DF = 3.0;
		#endregion
		
		#region MOVEMENT_FACTOR
		/// <summary>
		/// Movement ranges from 0 to 200, with a default of 10.5.
		/// </summary>
		public const System.String MOVEMENT_FACTOR_ON = "option.layout.spring.movement";
		public const System.String MOVEMENT_FACTOR_OPN = "option.layout.spring.movement.publicname";
		public const System.String MOVEMENT_FACTOR_OD = "option.layout.spring.movement.description";
		
		public const double MOVEMENT_FACTOR_MIN = 0.0;
		public const double MOVEMENT_FACTOR_MAX = 200.0;
		public const double MOVEMENT_FACTOR_DF = 10.5;
		#endregion
		
		#region KIND OF SPRING
		public const System.String KIND_OF_SPRING_ON = "option.layout.spring.kind";
		public const System.String KIND_OF_SPRING_OPN = "option.layout.spring.kind.publicname";
		public const System.String KIND_OF_SPRING_OD = "option.layout.spring.kind.description";
		
		/// <summary>
		/// Simple is the default kind of spring.
		/// </summary>
		public const System.String KIND_OF_SPRING_SIMPLE = "Simple";
		public const System.String KIND_OF_SPRING_FR = "FR";
		public const System.String KIND_OF_SPRING_DF = KIND_OF_SPRING_SIMPLE;
		#endregion
		
		/// <summary>
		/// Only exact "Top" and "Center" are matched. Any other text, such as null or lowercase
		/// "center", yields BOTTOM_VERTEX_ALIGNMENT (4).
		/// </summary>
		public static sbyte findVertexAlignCorrespondence(System.String stringRepr)
		{
			if (System.String.Equals(VERTEX_BOX_ALIGN_STRATEGY_OV_TOP, stringRepr))
			{
				return TOP_VERTEX_ALIGNMENT;
			}
			else if (System.String.Equals(VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER, stringRepr))
			{
				return CENTER_VERTEX_ALIGNMENT;
			}
			else
			{
				return BOTTOM_VERTEX_ALIGNMENT;
			}
		}
		
		/// <summary>
		/// For example, "Median" gives 2, while "median", an empty string or null falls through to
		/// HYBRID_LAYER_ORDERING_HEURISTICS (4).
		/// </summary>
		public static sbyte findLayerOrderingHeuristicsCorrespondence(System.String stringRepr)
		{
			if (System.String.Equals(LAYER_ORDERING_HEURISTICS_OV_BARYCENTER, stringRepr))
			{
				return BARYCENTER_LAYER_ORDERING_HEURISTICS;
			}
			else if (System.String.Equals(LAYER_ORDERING_HEURISTICS_OV_MEDIAN, stringRepr))
			{
				return MEDIAN_LAYER_ORDERING_HEURISTICS;
			}
			else
			{
				return HYBRID_LAYER_ORDERING_HEURISTICS;
			}
		}
		
		/// <summary>
		/// Only exact "Horizontal" returns false; "Vertical", null or any other string returns
		/// true.
		/// </summary>
		public static bool findHierarchDirectionCorrespondence(System.String stringRepr)
		{
			if (System.String.Equals(HIERARCHY_REPRESENTATION_OV_HORIZONTAL, stringRepr))
			{
				return HORIZONTAL_HIERARCHY_DIRECTION;
			}
			else
			{
				return VERTICAL_HIERARCHY_DIRECTION;
			}
		}
	}
}
