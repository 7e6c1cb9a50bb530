namespace Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors
{
    #region User Code Region
    #region Using Directives
    using Elrevia.Together.OpenAPI3.Model.Metainfo;
    using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;
    #endregion
    #endregion
    /// <interfacetype>
    /// <variationpoint>no</variationpoint>
    /// </interfacetype>
    public class Behavior
    {
        /// <summary>
        /// <p>Behavior is an element that specifies a behavior.</p>
        /// </summary>
        public const string METACLASS = "Behavior";

        /// <summary>
        /// <p>If true, an execution instance of this behavior may start a new execution before a previous execution completes. If false, only one execution may Occur at a time.
        ///</p>
        /// </summary>
        public const string IS_REENTRANT = "@isReentrant";

        /// <summary>
        /// <p>A behavioral specification that is redefined by this behavior.</p>
        /// </summary>
        public const string SPECIFICATION = "@specification";

        /// <summary>
        /// <p>Behavior is an element that specifies a behavior.</p>
        /// </summary>
        public Behavior()
        {
        }
        /// <summary>
        /// Property Data for IS_REENTRANT
        /// </summary>
        private class IS_REENTRANTPropertyData : PropertyData
        {
            /// <summary>
            /// The default is passed as the text "false" rather than a bool, so the value stays a
            /// string that the boolean property type has to interpret.
            /// </summary>
            internal IS_REENTRANTPropertyData() : base(IS_REENTRANT, PType, false, false, "false", false)
            {
        }

            /// <summary>
            /// Declared after the constructor but still initialized first, because static field
            /// initializers run before any instance of this nested class is built.
            /// </summary>
            private static readonly PropertyType PType = PropertyType.BOOLEAN_TYPE;
        }

        /// <summary>
        /// Property Data for SPECIFICATION
        /// </summary>
        private class SPECIFICATIONPropertyData : PropertyData
        {
            /// <summary>
            /// The default here is the four-character text "null", not a null reference, so code
            /// that reads the default must compare strings rather than test for null.
            /// </summary>
            internal SPECIFICATIONPropertyData() : base(SPECIFICATION, PType, false, false, "null", false)
            {
        }

            private static readonly PropertyType PType = PropertyType.STRING_TYPE;
        }

        /// <returns>All Property Data for Behavior</returns>
        public class properties
        {
            /// <summary>
            /// <p>If true, an execution instance of this behavior may start a new execution before a previous execution completes. If false, only one execution may Occur at a time.
            ///</p>
            /// </summary>
            public static readonly PropertyData IS_REENTRANT = new IS_REENTRANTPropertyData();

            /// <summary>
            /// <p>A behavioral specification that is redefined by this behavior.</p>
            /// </summary>
            public static readonly PropertyData SPECIFICATION = new SPECIFICATIONPropertyData();
        }

        /// <summary>
        /// Aggregation Data for PRECONDITION
        /// </summary>
        private class PRECONDITIONAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// The child kind is given as the literal "Constraint" instead of a METACLASS constant,
            /// so renaming that kind will not be caught at compile time.
            /// </summary>
            internal PRECONDITIONAggregationData() : base("Constraint", "precondition")
            {
            }
            }

        /// <summary>
        /// Aggregation Data for POSTCONDITION
        /// </summary>
        private class POSTCONDITIONAggregationData : ProviderAggregationData
        {
            internal POSTCONDITIONAggregationData() : base("Constraint", "postcondition")
            {
            }
            }

        /// <returns>All Aggregation Data for Behavior</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>References the Constraints that must be fulfilled when the behavior is invoked.</p>
            /// </summary>
            public static readonly ProviderAggregationData PRECONDITION = new PRECONDITIONAggregationData();

            /// <summary>
            /// <p>References the Constraints that must be fulfilled when the behavior completes.</p>
            /// </summary>
            public static readonly ProviderAggregationData POSTCONDITION = new POSTCONDITIONAggregationData();
        }

        /// <returns>All Association Data for Behavior</returns>
        public class associations
        {
        }

        /// <returns>Classifier parents for Behavior</returns>
        public class generalizations
        {
            /// <summary>
            /// Behavior lists Kernel.Classifier as its only parent, so anything inherited comes
            /// from that type alone.
            /// </summary>
            public static readonly System.Type Classifier = typeof (Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Classifier);

            #region User Code Region
            #region Navigation Methods
            #endregion
            #region Finder Methods
            #endregion
            #region Creation Methods
            #endregion
            #endregion
        }
    }
}
