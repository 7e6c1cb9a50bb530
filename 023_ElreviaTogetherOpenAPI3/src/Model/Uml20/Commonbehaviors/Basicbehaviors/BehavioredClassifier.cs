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
    public class BehavioredClassifier
    {
        /// <summary>
        /// <p>This metaclass captures the BehavioredClassifier concept of the UML 2.0 Superstructure specification.</p>
        /// </summary>
        public const string METACLASS = "BehavioredClassifier";

        /// <summary>
        /// <p>BehavioredClassifier is an abstraction of Classifier that allows Behaviors to be specified for the Classifier. In addition to owning Behaviors, a BehavioredClassifier may also indicate which classifierBehavior describes its behavior as a whole.
        ///</p>
        /// </summary>
        public BehavioredClassifier()
        {
        }
        /// <summary>
        /// Aggregation Data for OWNED_BEHAVIOR
        /// </summary>
        private class OWNEDBEHAVIORAggregationData : ProviderAggregationData
        {
            /// <summary>
            /// Uses Behavior.METACLASS, so the owned child kind follows any change to that constant
            /// automatically.
            /// </summary>
            internal OWNEDBEHAVIORAggregationData() : base(Behavior.METACLASS, "ownedBehavior")
            {
            }
            }

        /// <returns>All Aggregation Data for BehavioredClassifier</returns>
        public class aggregations
        {
            /// <summary>
            /// <p>Behaviors owned by the BehavioredClassifier.</p>
            /// </summary>
            public static readonly ProviderAggregationData OWNED_BEHAVIOR = new OWNEDBEHAVIORAggregationData();
        }

        /// <summary>
        /// Association Data for CLASSIFIER_BEHAVIOR
        /// </summary>
        private class CLASSIFIERBEHAVIORAssociationData : ProviderBinaryAssociationData
        {
            /// <summary>
            /// The same role name is passed twice and the last argument is null, so this link has
            /// no BinaryLink end to map onto.
            /// </summary>
            internal CLASSIFIERBEHAVIORAssociationData() : base(BType, ClientRoleName, ClientRoleName, false, null)
            {
            }

            private static readonly string ClientRoleName = "classifierBehavior";
            /// <summary>
            /// The target is a CLR type, unlike aggregations, which name their child kind by
            /// string.
            /// </summary>
            private static readonly System.Type BType = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Commonbehaviors.Basicbehaviors.Behavior);
        }

        /// <returns>All Association Data for BehavioredClassifier</returns>
        public class associations
        {
            /// <summary>
            /// <p>The Behavior that embodies the BehavioredClassifier as a whole.</p>
            /// </summary>
            public static readonly ProviderBinaryAssociationData CLASSIFIER_BEHAVIOR = new CLASSIFIERBEHAVIORAssociationData();
        }

        /// <returns>Classifier parents for BehavioredClassifier</returns>
        public class generalizations
        {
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
