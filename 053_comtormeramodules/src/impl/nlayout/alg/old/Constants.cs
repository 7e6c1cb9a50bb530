/*
 * Holds the string keys, allowed values, numeric ranges and defaults for the options of a layered
 * (Sugiyama) layout and a spring layout, plus three static lookups that turn an option's chosen
 * string value into a byte or boolean code. Each option forms a group: an _ON key, then _OPN and
 * _OD keys made by adding .publicname and .description to it, then its values, or its range and
 * default. The lookups compare the input against the _OV_ strings with case-sensitive
 * String.Equals, and any string that matches no earlier branch, null included, falls through to
 * the code returned last.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.old
{
    /// <summary>
    /// Abstract and holding only constants and static methods, so it cannot be instantiated
    /// directly and its members are read through the class name.
    /// </summary>
    public abstract class Constants
    {
        public const System.String MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.sugiyama";
        /// std option's constants: vertex align strategy
        /// 
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_ON = "option.justification";
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OD = "option.justification.description";
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OPN = "option.justification.publicname";
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_TOP = "Top";
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER = "Center";
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_BOTTOM = "Bottom";
        /// <summary>
        /// The default equals the Center value, so passing it to findVertexAlignCorrespondence
        /// gives CENTER_VERTEX_ALIGNMENT (2).
        /// </summary>
        public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_DF = "Center";
        /// hierarchy representation option's constants
        public const System.String HIERARCHY_REPRESENTATION_ON = "option.inheritance";
        public const System.String HIERARCHY_REPRESENTATION_OPN = "option.inheritance.publicname";
        public const System.String HIERARCHY_REPRESENTATION_OD = "option.inheritance.description";
        public const System.String HIERARCHY_REPRESENTATION_OV_VERTICAL = "Vertical";
        public const System.String HIERARCHY_REPRESENTATION_OV_HORIZONTAL = "Horizontal";
        /// <summary>
        /// The default equals the Vertical value, so findHierarchDirectionCorrespondence returns
        /// true (VERTICAL_HIERARCHY_DIRECTION) for it.
        /// </summary>
        public const System.String HIERARCHY_REPRESENTATION_OV_DF = "Vertical";
        /// layer ordering heuristics 
        public const System.String LAYER_ORDERING_HEURISTICS_ON = "option.layout.sugiyama.layerOrderingHeuristics";
        public const System.String LAYER_ORDERING_HEURISTICS_OPN = "option.layout.sugiyama.layerOrderingHeuristics.publicname";
        public const System.String LAYER_ORDERING_HEURISTICS_OD = "option.layout.sugiyama.layerOrderingHeuristics.description";
        public const System.String LAYER_ORDERING_HEURISTICS_OV_BARYCENTER = "Barycenter";
        public const System.String LAYER_ORDERING_HEURISTICS_OV_MEDIAN = "Median";
        public const System.String LAYER_ORDERING_HEURISTICS_OV_HYBRID = "Hybrid";
        /// hybrid layer ordering heuristics proportion
        public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_ON = "option.layout.sugiyama.hybridProportionParameter";
        public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OPN = "option.layout.sugiyama.hybridProportionParameter.publicname";
        public const System.String HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OD = "option.layout.sugiyama.hybridProportionParameter.description";
        /// <summary>
        /// Bounds 0.0 to 1.0 with default 0.7 only describe the range; nothing in this class clamps
        /// a value into it.
        /// </summary>
        public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_MIN = 0.0;
        public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_MAX = 1.0;
        public const double HYBRID_LAYER_ORDERING_HEURISTICS_PROPORTION_OV_DF = 0.7;
        /// min distance between vertices option's constants 
        public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.sugiyama.minVerticalDistance";
        public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OPN = "option.layout.sugiyama.minVerticalDistance.publicname";
        public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OD = "option.layout.sugiyama.minVerticalDistance.description";
        /// <summary>
        /// Range 20 to 1000 with default 60, MAX declared before MIN; the horizontal group below
        /// repeats the same three numbers.
        /// </summary>
        public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 1000;
        public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 20;
        public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
        
        public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.sugiyama.minHorizontalDistance";
        public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OPN = "option.layout.sugiyama.minHorizontalDistance.publicname";
        public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OD = "option.layout.sugiyama.minHorizontalDistance.description";
        public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 1000;
        public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 20;
        public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
        /// vertex align strategy option's values - reverce order                           
        public const sbyte TOP_VERTEX_ALIGNMENT = 1;
        public const sbyte CENTER_VERTEX_ALIGNMENT = 2;
        public const sbyte BOTTOM_VERTEX_ALIGNMENT = 4;
        
        /// <summary>
        /// Checks Top first, then Center. For example "Top" gives 1 and "Center" gives 2, but
        /// "center" in lower case matches neither and gives 4.
        /// </summary>
        public static sbyte findVertexAlignCorrespondence(System.String stringRepr)
        {
            if (VERTEX_BOX_ALIGN_STRATEGY_OV_TOP.Equals(stringRepr))
            {
                return TOP_VERTEX_ALIGNMENT;
            }
            else if (VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER.Equals(stringRepr))
            {
                return CENTER_VERTEX_ALIGNMENT;
            }
            // Returned for "Bottom" and also for every unmatched or null string, so an unknown
            // value yields bottom alignment rather than the Center default.
            return BOTTOM_VERTEX_ALIGNMENT;
        }

        /// layer ordering heuristics option's values - reverce order  
        public const sbyte BARYCENTER_LAYER_ORDERING_HEURISTICS = 1;
        public const sbyte MEDIAN_LAYER_ORDERING_HEURISTICS = 2;
        public const sbyte HYBRID_LAYER_ORDERING_HEURISTICS = 4;
        
        /// <summary>
        /// Follows the same pattern as the alignment lookup: "Barycenter" gives 1 and "Median"
        /// gives 2.
        /// </summary>
        public static sbyte findLayerOrderingHeuristicsCorrespondence(System.String stringRepr)
        {
            if (LAYER_ORDERING_HEURISTICS_OV_BARYCENTER.Equals(stringRepr))
            {
                return BARYCENTER_LAYER_ORDERING_HEURISTICS;
            }
            else if (LAYER_ORDERING_HEURISTICS_OV_MEDIAN.Equals(stringRepr))
            {
                return MEDIAN_LAYER_ORDERING_HEURISTICS;
            }
            // Reached for "Hybrid" and for any other or null string; this option group has no
            // _OV_DF constant in this class, so the fallback is the only default the lookup
            // applies.
            return HYBRID_LAYER_ORDERING_HEURISTICS;
        }
        
        /// hierarchy direction option's values
        public const bool HORIZONTAL_HIERARCHY_DIRECTION = false;
        public const bool VERTICAL_HIERARCHY_DIRECTION = true;
        
        /// <summary>
        /// Only the exact string "Horizontal" gives false. "Vertical", null or any other text gives
        /// true, which agrees with the Vertical default.
        /// </summary>
        public static bool findHierarchDirectionCorrespondence(System.String stringRepr)
        {
            if (HIERARCHY_REPRESENTATION_OV_HORIZONTAL.Equals(stringRepr))
            {
                return HORIZONTAL_HIERARCHY_DIRECTION;
            }
            return VERTICAL_HIERARCHY_DIRECTION;
        }
        /// option's descriptors for spring algorythm
        // SPRING OPTIONS
        public const System.String REPULSION_CONSTANT_ON = "option.layout.spring.repulstion";
        public const System.String REPULSION_CONSTANT_OPN = "option.layout.spring.repulstion.publicname";
        public const System.String REPULSION_CONSTANT_OD = "option.layout.spring.repulstion.description";
        /// <summary>
        /// Repulsion runs from 0 to 200 with default 3.0; the movement factor below shares that
        /// range but defaults to 10.5.
        /// </summary>
        public const double REPULSION_CONSTANT_MIN = 0.0;
        public const double REPULSION_CONSTANT_MAX = 200;
        public const double REPULSION_CONSTANT_DF = 3.0;
        public const System.String MOVEMENT_FACTOR_ON = "option.layout.spring.movement";
        public const System.String MOVEMENT_FACTOR_OPN = "option.layout.spring.movement.publicname";
        public const System.String MOVEMENT_FACTOR_OD = "option.layout.spring.movement.description";
        public const double MOVEMENT_FACTOR_MIN = 0.0;
        public const double MOVEMENT_FACTOR_MAX = 200;
        public const double MOVEMENT_FACTOR_DF = 10.5;
        public const System.String KIND_OF_SPRING_ON = "option.layout.spring.kind";
        public const System.String KIND_OF_SPRING_OPN = "option.layout.spring.kind.publicname";
        public const System.String KIND_OF_SPRING_OD = "option.layout.spring.kind.description";
        /// <summary>
        /// The spring kind has two string values, with Simple as the default. Unlike the other
        /// string-valued options, no lookup method here maps it to a code, so it stays a string.
        /// </summary>
        public const System.String KIND_OF_SPRING_SIMPLE = "Simple";
        public const System.String KIND_OF_SPRING_FR = "FR";
        public const System.String KIND_OF_SPRING_DF = "Simple";
    }
}
