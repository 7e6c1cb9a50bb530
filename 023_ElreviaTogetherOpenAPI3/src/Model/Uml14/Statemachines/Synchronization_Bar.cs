/*
 * Describes the Synchronization Bar metaclass, whose name State's SYNC_BAR descriptor repeats,
 * with two aggregations, objectFlowLink and transitionLink, and three supertypes. It lists
 * TogetherNode, UMLElement and PackageableElement directly instead of through AbstractState, so it
 * is not among the metaclasses that name AbstractState as their parent.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class Synchronization_Bar
    {
        public const string METACLASS = "Synchronization Bar";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Aggregations
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT_FLOW_LINK = new OBJECTFLOWLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
            private class OBJECTFLOWLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// This is the only descriptor shown whose metaclass string is "Object Flow"; the
                /// role objectFlowLink adds a Link suffix the string lacks, as "Transition" and
                /// transitionLink do.
                /// </summary>
                internal OBJECTFLOWLINKAggregationData() : base("Object Flow", "objectFlowLink")

                {
                }
            }

            private class TRANSITIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal TRANSITIONLINKAggregationData() : base("Transition", "transitionLink")

                {
                }
            }
        }
        #endregion
        #region Associations
        public class associations
        {
        }
        #endregion
        #region Generalizations
        /// <summary>
        /// Same three supertypes, in the same order, as AbstractState, Actor, System_Boundary and
        /// Use_Case list.
        /// </summary>
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
        #endregion
        #endregion
    }
}
