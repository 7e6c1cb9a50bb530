/*
 * Describes the InvocationAction metaclass in the Uml20 namespace, with one aggregation of input
 * pins under the role argument, an empty associations class and two supertypes, Action and
 * TopLevelElement. Like its sibling Uml20 classes, its METACLASS value and the metaclass string it
 * aggregates both end in 20.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Actions
{
    /// <summary>
    /// InvocationAction metaclass.
    /// </summary>
    public class InvocationAction
    {
        #pragma warning disable 1591
        public const string METACLASS = "InvocationAction20";
        #pragma warning restore 1591
        #region Metaclass properties
        #region Aggregations
        /// <summary>
        /// InvocationAction metaclass aggregations.
        /// </summary>
        public class aggregations
        {
            #pragma warning disable 1591
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ARGUMENT = new ARGUMENTAggregationData();
            #pragma warning restore 1591
            /// <summary>
            /// A private subclass that fixes the two constructor strings; no code outside
            /// aggregations can create another instance.
            /// </summary>
            private class ARGUMENTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// "InputPin20" is the element metaclass string and "argument" the role; its 20
                /// suffix matches Uml20 METACLASS values such as "InvocationAction20".
                /// </summary>
                internal ARGUMENTAggregationData() : base("InputPin20", "argument")

                {
                }
            }
        }
        #endregion
        #region Associations
        /// <summary>
        /// InvocationAction metaclass associations.
        /// </summary>
        public class associations
        {
        }
        #endregion
        #region Generalizations
        /// <summary>
        /// InvocationAction metaclass super generalizations.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Generalization for Action metaclass.
            /// </summary>
            public static readonly System.Type Action = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Activities.Action);
            /// <summary>
            /// Generalization for TopLevelElement metaclass.
            /// </summary>
            public static readonly System.Type TopLevelElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TopLevelElement);
        }
        #endregion
        #endregion
    }
}
