/*
 * Describes the six options of this layout module and reads their stored values. The descriptors
 * are built once, on first use by any accessor, into a static map keyed by descriptor name and
 * shared by all instances. Justification, inheritance direction and layer-ordering heuristic are
 * select options, the hybrid proportion is a double, and the minimum vertical and horizontal
 * distances are ints. The static getSelectValue and getIntValue look up a descriptor and ask a
 * PropertyManager for the stored value, falling back to the descriptor's default.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.sugiyama {
    
    [JavaInterfaces("1;com/tormera/modules/nlayout/adjustment/ModuleProperties;")]
    public class SugiyamaPropertyProvider : com.tormera.modules.nlayout.adjustment.ModuleProperties {
        
        /// <summary>
        /// Null until initialize runs; only initialize assigns it, and only while it is null.
        /// </summary>
        private static java.util.HashMap ourPropertyMap;
        
        virtual public java.util.Iterator properties() {
            // Builds the map on first use. Values are returned in HashMap order, not in the order
            // initialize adds them.
            if (com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap == null) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.initialize();
            }
            return com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.values().iterator();
        }
        
        virtual public com.tormera.modules.nlayout.adjustment.PropertyDescriptor getPropertyDescriptor(System.String optionName) {
            if (com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap == null) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.initialize();
            }
            // An unknown name returns null.
            return (com.tormera.modules.nlayout.adjustment.PropertyDescriptor)com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.get(optionName);
        }
        
        private static void initialize() {
            // The initial capacity of 6 is only a sizing hint; the map grows as needed.
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap = new java.util.HashMap(6);
            com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory descriptorFactory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getPropertyDescriptorFactory();
            com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor justification = descriptorFactory.createSelectPropertyDescriptor("option.justification");
            justification.setDescription("option.justification.description");
            justification.setPublicName("option.justification.publicname");
            java.util.ArrayList justValues = new java.util.ArrayList(3);
            justValues.add("Top");
            justValues.add("Center");
            justValues.add("Bottom");
            justification.setValues(justValues);
            // Default index 0 selects the first value of each select list: Top, Vertical and
            // Barycenter.
            justification.setDefaultValueIndex(0);
            // Stored under the descriptor's own name, which is the key the getters and
            // getPropertyDescriptor look up.
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(justification.getName(), justification);
            com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor inheritance = descriptorFactory.createSelectPropertyDescriptor("option.inheritance");
            inheritance.setDescription("option.inheritance.description");
            inheritance.setPublicName("option.inheritance.publicname");
            java.util.ArrayList inhValues = new java.util.ArrayList(2);
            inhValues.add("Vertical");
            inhValues.add("Horizontal");
            inheritance.setValues(inhValues);
            inheritance.setDefaultValueIndex(0);
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(inheritance.getName(), inheritance);
            com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor layering = descriptorFactory.createSelectPropertyDescriptor("option.layout.sugiyama.layerOrderingHeuristics");
            layering.setDescription("option.layout.sugiyama.layerOrderingHeuristics.description");
            layering.setPublicName("option.layout.sugiyama.layerOrderingHeuristics.publicname");
            java.util.ArrayList heuristicsValues = new java.util.ArrayList();
            heuristicsValues.add("Barycenter");
            heuristicsValues.add("Median");
            heuristicsValues.add("Hybrid");
            layering.setValues(heuristicsValues);
            layering.setDefaultValueIndex(0);
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(layering.getName(), layering);
            com.tormera.modules.nlayout.adjustment.DoublePropertyDescriptor hybridProportion = descriptorFactory.createDoublePropertyDescriptor("option.layout.sugiyama.hybridProportionParameter");
            hybridProportion.setDescription("option.layout.sugiyama.hybridProportionParameter.description");
            hybridProportion.setPublicName("option.layout.sugiyama.hybridProportionParameter.publicname");
            // The proportion is bounded to 0 through 1 and defaults to 0.7.
            hybridProportion.setMinValue(0d);
            hybridProportion.setMaxValue(1d);
            hybridProportion.setDefaultValue(0.7D);
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(hybridProportion.getName(), hybridProportion);
            com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor vDistance = descriptorFactory.createIntPropertyDescriptor("option.layout.sugiyama.minVerticalDistance");
            vDistance.setDescription("option.layout.sugiyama.minVerticalDistance.description");
            vDistance.setPublicName("option.layout.sugiyama.minVerticalDistance.publicname");
            // Both distance options share the range 20 to 1000 with default 60.
            vDistance.setMinValue(20);
            vDistance.setMaxValue(1000);
            vDistance.setDefaultValue(60);
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(vDistance.getName(), vDistance);
            com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor hDistance = descriptorFactory.createIntPropertyDescriptor("option.layout.sugiyama.minHorizontalDistance");
            hDistance.setDescription("option.layout.sugiyama.minHorizontalDistance.description");
            hDistance.setPublicName("option.layout.sugiyama.minHorizontalDistance.publicname");
            hDistance.setMinValue(20);
            hDistance.setMaxValue(1000);
            hDistance.setDefaultValue(60);
            com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.put(hDistance.getName(), hDistance);
        }
        
        [JavaFlags(8)]
        public static System.String getSelectValue(System.String propertyName, com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager) {
            if (com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap == null) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.initialize();
            }
            // The name must be a select option registered in initialize. An int or double option
            // fails the cast, and an unknown name gives a null descriptor whose default lookup
            // throws.
            com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor description = (com.tormera.modules.nlayout.adjustment.SelectPropertyDescriptor)com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.get(propertyName);
            if (propertyManager == null) {
                return description.getDefaultValue();
            }
            // A stored value wins when present; otherwise the descriptor's default is returned.
            return propertyManager.getValue(propertyName, description.getDefaultValue());
        }
        
        /// <summary>
        /// The stored value of an int option, read through its descriptor (so it is kept in the
        /// descriptor's bounds), or its default when there is no property manager.
        /// </summary>
        [JavaFlags(8)]
        public static int getIntValue(System.String propertyName, com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager) {
            if (com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap == null) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.initialize();
            }
            com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor description = (com.tormera.modules.nlayout.adjustment.IntPropertyDescriptor)com.tormera.modules.impl.nlayout.alg.sugiyama.SugiyamaPropertyProvider.ourPropertyMap.get(propertyName);
            if (propertyManager == null) {
                return description.getDefaultValue();
            }
            // The manager is queried with the default as a string, and the descriptor parses the
            // resulting string back into an Integer.
            return ((java.lang.Integer)description.parseValue(propertyManager.getValue(propertyName, description.getDefaultValueString()))).intValue();
        }
        
        virtual public System.String getModuleName() {
            // Returns the namespace string of this class.
            return "com.tormera.modules.impl.nlayout.alg.sugiyama";
        }
        
        public SugiyamaPropertyProvider() {
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        virtual public object MemberwiseClone() {
            // ObjectImpl.clone is called only for its effect; the .NET shallow member copy is
            // returned.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override System.String ToString() {
            // The text comes from ObjectImpl.jloToString rather than the .NET default.
            return ObjectImpl.jloToString(this);
        }
    }
}
