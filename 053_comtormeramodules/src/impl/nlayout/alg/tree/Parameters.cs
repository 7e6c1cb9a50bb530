/*
 * Declares the tree layout's options: each option's name, its public-name and description keys,
 * its allowed values or numeric bounds, and its default. It builds one descriptor per option
 * through the shared property descriptor factory. The descriptors and their lookup map are static,
 * so all instances share them. They are built on the first call to properties or
 * getPropertyDescriptor. Lookups go by the option name the factory received when creating the
 * descriptor.
 */
using System;

namespace com.tormera.modules.impl.nlayout.alg.tree
{
	
	/// <summary> 
	/// Конфигурируемые параметры алгоритма.
	/// 
	/// </summary>
	/// <version>  1.0
	/// 
	/// </version>
	/// <seealso cref="com.tormera.modules.nlayout.adjustment.ModuleProperties">
	/// </seealso>
	public class Parameters : com.tormera.modules.nlayout.adjustment.ModuleProperties
	{
		/// <summary>
		/// Each option groups a name (_ON) passed to the factory, a public-name key (_OPN), a
		/// description key (_OD), and its values or bounds with a default.
		/// </summary>
		public const System.String HIERARCHY_ORIENTATION_ON = "option.layout.tree.hierarchy";
		public const System.String HIERARCHY_ORIENTATION_OPN = "option.layout.tree.hierarchy.publicname";
		public const System.String HIERARCHY_ORIENTATION_OD = "option.layout.tree.hierarchy.description";
		public const System.String HIERARCHY_ORIENTATION_OV_HORIZONTAL = "Horizontal";
		public const System.String HIERARCHY_ORIENTATION_OV_VERTICAL = "Vertical";
		/// <summary>
		/// In the list init builds (Horizontal, Vertical), Vertical sits at index 1, which is what
		/// setDefaultValueIndex(1) selects; reordering that list changes the default unless the
		/// index changes with it.
		/// </summary>
		public const System.String HIERARCHY_ORIENTATION_OV_DF = HIERARCHY_ORIENTATION_OV_VERTICAL;
		
		public const System.String REVERSE_ON = "option.layout.tree.reverse";
		public const System.String REVERSE_OPN = "option.layout.tree.reverse.publicname";
		public const System.String REVERSE_OD = "option.layout.tree.reverse.description";
		public const bool REVERSE_OV_DF = false;

		public const String NON_TREE_EDGE_ON = "option.layout.tree.nontreeedge";
		public const String NON_TREE_EDGE_OPN = "option.layout.tree.nontreeedge.publicname";
		public const String NON_TREE_EDGE_OD = "option.layout.tree.nontreeedge.description";
		public const bool NON_TREE_EDGE_DF = true;

		public const System.String VERTEX_BOX_ALIGN_STRATEGY_ON = "option.layout.tree.justification";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OPN = "option.layout.tree.justification.publicname";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OD = "option.layout.tree.justification.description";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_TOP = "Top";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER = "Center";
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_BOTTOM = "Bottom";
		/// <summary>
		/// Center is index 1 of Top, Center, Bottom as init adds them, matching
		/// setDefaultValueIndex(1) for this option.
		/// </summary>
		public const System.String VERTEX_BOX_ALIGN_STRATEGY_OV_DF = VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER;

		/// <summary>
		/// Concatenation gives "option.layout.tree.minVerticalDistance"; the public-name and
		/// description keys append ".publicname" and ".description" to it.
		/// </summary>
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.tree" + ".minVerticalDistance";
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OPN = MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON + ".publicname";
		public const System.String MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OD = MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON + ".description";
		/// <summary>
		/// The range 7 to 700 with default 60 goes to the descriptor through setMinValue,
		/// setMaxValue and setDefaultValue in init.
		/// </summary>
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 700;
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 7;
		public const int MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
		
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON = "option.layout.tree" + ".minHorizontalDistance";
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OPN = MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON + ".publicname";
		public const System.String MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OD = MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON + ".description";
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MAX = 700;
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MIN = 7;
		public const int MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_DF = 60;
		
		public const String MODULE_NAME = "com.tormera.modules.impl.nlayout.alg.tree";
		/// <summary>
		/// Null until init runs; reading these before the first properties or getPropertyDescriptor
		/// call sees null.
		/// </summary>
		public static com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor ourHierarchyOrientation;
		public static com.tormera.modules.nlayout.adjustment.BooleanPropertyDescriptor ourReverse;
		public static com.tormera.modules.nlayout.adjustment.BooleanPropertyDescriptor ourNonTreeEdge;
		public static com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor ourVertexAlign;
		public static com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor ourMinVerticalDistance;
		public static com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor ourMinHorizontalDistance;

		/// <summary>
		/// Assigned only at the end of init, after all six descriptors are configured; if init
		/// throws earlier, this stays null and the next call runs init again.
		/// </summary>
		private static java.util.HashMap ourDescriptors = null;

        /// <summary>
        /// Builds the descriptors first if needed; HashMap gives no fixed order to the values, so
        /// callers should not rely on option order.
        /// </summary>
        public virtual java.util.Iterator properties()
		{
			if (ourDescriptors == null)
			{
				init();
			}
			return ourDescriptors.values().iterator();
		}
		
		/// <summary>
		/// A null name returns null without building the descriptors; a name not registered also
		/// gives null.
		/// </summary>
		public virtual com.tormera.modules.nlayout.adjustment.PropertyDescriptor getPropertyDescriptor(System.String optionName)
		{
			if (optionName == null)
			{
				return null;
			}
			if (ourDescriptors == null)
			{
				init();
			}
			return (com.tormera.modules.nlayout.adjustment.PropertyDescriptor) ourDescriptors.get(optionName);
		}
		
		/// <summary>
		/// Returns the same string as this class's namespace.
		/// </summary>
		public virtual System.String getModuleName()
		{
			return MODULE_NAME;
		}
		/// <summary>
		/// Gets the factory from LayoutAccess, then for each option creates the descriptor by name
		/// and sets its description and public name. It then sets the option's values or bounds and
		/// finally its default.
		/// </summary>
		private static void  init()
		{
			com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory factory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getPropertyDescriptorFactory();
			
			ourHierarchyOrientation = factory.createSelectPropertyDescriptor(HIERARCHY_ORIENTATION_ON);
			ourHierarchyOrientation.setDescription(HIERARCHY_ORIENTATION_OD);
			ourHierarchyOrientation.setPublicName(HIERARCHY_ORIENTATION_OPN);
			java.util.ArrayList orientationValues = new java.util.ArrayList();
			
			orientationValues.add(HIERARCHY_ORIENTATION_OV_HORIZONTAL);
			orientationValues.add(HIERARCHY_ORIENTATION_OV_VERTICAL);
			
			// The values are set before the default index because that index points into this
			// list.
			ourHierarchyOrientation.setValues(orientationValues);
			
			ourHierarchyOrientation.setDefaultValueIndex(1);
			
			ourReverse = factory.createBooleanPropertyDescriptor(REVERSE_ON);
			ourReverse.setDescription(REVERSE_OD);
			ourReverse.setPublicName(REVERSE_OPN);
			ourReverse.setDefaultValue(REVERSE_OV_DF);
			
			ourNonTreeEdge = factory.createBooleanPropertyDescriptor(NON_TREE_EDGE_ON);
			ourNonTreeEdge.setDescription(NON_TREE_EDGE_OD);
			ourNonTreeEdge.setPublicName(NON_TREE_EDGE_OPN);
			ourNonTreeEdge.setDefaultValue(NON_TREE_EDGE_DF);
			
			ourVertexAlign = factory.createSelectPropertyDescriptor(VERTEX_BOX_ALIGN_STRATEGY_ON);
			ourVertexAlign.setDescription(VERTEX_BOX_ALIGN_STRATEGY_OD);
			ourVertexAlign.setPublicName(VERTEX_BOX_ALIGN_STRATEGY_OPN);
			java.util.ArrayList alignValues = new java.util.ArrayList();
			
			alignValues.add(VERTEX_BOX_ALIGN_STRATEGY_OV_TOP);
			alignValues.add(VERTEX_BOX_ALIGN_STRATEGY_OV_CENTER);
			alignValues.add(VERTEX_BOX_ALIGN_STRATEGY_OV_BOTTOM);
			
			ourVertexAlign.setValues(alignValues);
			
			ourVertexAlign.setDefaultValueIndex(1);
			
			// Minimum and maximum are set before the default, so the default of 60 follows the 7
			// to 700 bounds.
			ourMinVerticalDistance = factory.createIntPropertyDescriptor(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_ON);
			ourMinVerticalDistance.setDescription(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OD);
			ourMinVerticalDistance.setPublicName(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OPN);
			ourMinVerticalDistance.setMinValue(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MIN);
			ourMinVerticalDistance.setMaxValue(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_MAX);
			ourMinVerticalDistance.setDefaultValue(MIN_VERTICAL_DISTANCE_BETWEEN_VERTICES_OV_DF);
			
			ourMinHorizontalDistance = factory.createIntPropertyDescriptor(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_ON);
			ourMinHorizontalDistance.setDescription(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OD);
			ourMinHorizontalDistance.setPublicName(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OPN);
			ourMinHorizontalDistance.setMinValue(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MIN);
			ourMinHorizontalDistance.setMaxValue(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_MAX);
			ourMinHorizontalDistance.setDefaultValue(MIN_HORIZONTAL_DISTANCE_BETWEEN_VERTICES_OV_DF);
			
			// Capacity 6 matches the six descriptors put below.
			ourDescriptors = new java.util.HashMap(6);
			ourDescriptors.put(ourHierarchyOrientation.getName(), ourHierarchyOrientation);
			ourDescriptors.put(ourReverse.getName(), ourReverse);
			ourDescriptors.put(ourNonTreeEdge.getName(), ourNonTreeEdge);
			ourDescriptors.put(ourVertexAlign.getName(), ourVertexAlign);
			ourDescriptors.put(ourMinVerticalDistance.getName(), ourMinVerticalDistance);
			ourDescriptors.put(ourMinHorizontalDistance.getName(), ourMinHorizontalDistance);
		}
	}
}
