/*
 * Publishes the general layout options of the nlayout module as property descriptors: recursive
 * layout, size optimisation, simplified inter-element edges, size offset and compound-shape
 * support. Each option has a name key, a description key and a default, and the int option also
 * has a range. The descriptors are built once into a static map, keyed by option name, that all
 * instances share. The map is built the first time properties or getPropertyDescriptor needs it.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.util;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.impl.nlayout.adjustment.property;
using com.tormera.modules.nlayout.@event;

#endregion

namespace com.tormera.modules.impl.nlayout
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/ModuleProperties;")]
    public class CommonLayoutOptions : ModuleProperties
    {
        /// <summary>
        /// Each group works the same way: the _ON value becomes the descriptor name and map key,
        /// the _OD value is set as its description, and the _DF value is set as its default.
        /// </summary>
        public const String RECURSIVE_ON = "option.layout.recursive";
        public const String RECURSIVE_OD = "optionsEditor.item.Diagram.item.Layout.item.Recursive.view.description";
        public const bool RECURSIVE_OV_DF = false;
        public const String OPTIMIZE_SIZE_ON = "option.layout.optimizesize";
        public const String OPTIMIZE_SIZE_OD = "optionsEditor.item.Diagram.item.Layout.item.OptimizeSize.view.description";
        public const bool OPTIMIZE_SIZE_OV_DF = false;
        public const String SIMPLIFY_INTERELEMENT_EDGES_ON = "option.layout.simplifyedges";
        public const String SIMPLIFY_INTERELEMENT_EDGES_OD = "optionsEditor.item.Diagram.item.Layout.item.SimplifyEdges.view.description";
        public const bool SIMPLIFY_INTERELEMENT_EDGES_OV_DF = true;
        public const String SIZE_OFFSET_ON = "option.layout.sizeoffset";
        public const String SIZE_OFFSET_OD = "optionsEditor.item.Diagram.item.Layout.item.SizeOffset.view.description";
        /// <summary>
        /// The offset defaults to 10 within the inclusive range 3 to 100.
        /// IntPropertyDescriptorImpl.parseValue clamps, so "250" reads as 100 and "1" as 3.
        /// </summary>
        public const int SIZE_OFFSET_OV_DF = 10;
        public const int SIZE_OFFSET_OV_MIN = 3;
        public const int SIZE_OFFSET_OV_MAX = 100;
        public const String SUPPORT_COMPOUND_SHAPES_ON = "option.layout.compoundshapes";
        public const String SUPPORT_COMPOUND_SHAPES_OD = "option.layout.compoundshapes.description";
        public const bool SUPPORT_COMPOUND_SHAPES_DF = true;
        public const String MODULE_NAME = "com.tormera.modules.impl.nlayout";
        public const String HANDLER = "general";

        /// <summary>
        /// Static, so it is built once per process and shared by every CommonLayoutOptions
        /// instance.
        /// </summary>
        private static HashMap propertiesMap = null;
        /// <summary>
        /// Iterates the map's values, so the order of options follows the HashMap rather than the
        /// order they were declared in.
        /// </summary>
        public virtual Iterator properties()
        {
            if (propertiesMap == null)
                buildProperties();
            return propertiesMap.values().iterator();
        }

        public virtual PropertyDescriptor getPropertyDescriptor(String optionName)
        {
            // A null name returns null before any descriptor is built.
            if (optionName == null)
                return null;
            if (propertiesMap == null)
                buildProperties();
            return (PropertyDescriptor)propertiesMap.get(optionName);
        }

        public virtual String getModuleName()
        {
            return MODULE_NAME;
        }

        /// <summary>
        /// All five descriptors are fully set up before the map is created and filled, so lookups
        /// find complete descriptors.
        /// </summary>
        private static void buildProperties()
        {
            BooleanPropertyDescriptor recursiveOption = new BooleanPropertyDescriptorImpl(RECURSIVE_ON);
            recursiveOption.setDescription(RECURSIVE_OD);
            recursiveOption.setDefaultValue(RECURSIVE_OV_DF);
            BooleanPropertyDescriptor optimizeSizeOption = new BooleanPropertyDescriptorImpl(OPTIMIZE_SIZE_ON);
            optimizeSizeOption.setDescription(OPTIMIZE_SIZE_OD);
            optimizeSizeOption.setDefaultValue(OPTIMIZE_SIZE_OV_DF);
            BooleanPropertyDescriptor simplifyInterElementEdgesOption = new BooleanPropertyDescriptorImpl(SIMPLIFY_INTERELEMENT_EDGES_ON);
            simplifyInterElementEdgesOption.setDescription(SIMPLIFY_INTERELEMENT_EDGES_OD);
            simplifyInterElementEdgesOption.setDefaultValue(SIMPLIFY_INTERELEMENT_EDGES_OV_DF);

            IntPropertyDescriptor sizeOffsetOption = new IntPropertyDescriptorImpl(SIZE_OFFSET_ON);
            sizeOffsetOption.setDescription(SIZE_OFFSET_OD);
            // The bounds are set before the default. setDefaultValue does not clamp, so the
            // default is stored exactly as given.
            sizeOffsetOption.setMinValue(SIZE_OFFSET_OV_MIN);
            sizeOffsetOption.setMaxValue(SIZE_OFFSET_OV_MAX);
            sizeOffsetOption.setDefaultValue(SIZE_OFFSET_OV_DF);


			BooleanPropertyDescriptor supportCompoundShapesOption = new BooleanPropertyDescriptorImpl(SUPPORT_COMPOUND_SHAPES_ON);
			supportCompoundShapesOption.setDescription(SUPPORT_COMPOUND_SHAPES_OD);
			supportCompoundShapesOption.setDefaultValue(SUPPORT_COMPOUND_SHAPES_DF);


			// The initial capacity 5 matches the five options put below.
			propertiesMap = new HashMap(5);
			propertiesMap.put(recursiveOption.getName(), recursiveOption);
			propertiesMap.put(optimizeSizeOption.getName(), optimizeSizeOption);
			propertiesMap.put(simplifyInterElementEdgesOption.getName(), simplifyInterElementEdgesOption);
			propertiesMap.put(sizeOffsetOption.getName(), sizeOffsetOption);
			propertiesMap.put(supportCompoundShapesOption.getName(), supportCompoundShapesOption);
        }
    }
}
