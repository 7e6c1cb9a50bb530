/*
 * Describes the History metaclass, whose name State repeats in its HISTORY aggregation, with one
 * aggregation descriptor, two supertypes, and empty properties and associations classes.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class History
    {
        public const string METACLASS = "History";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Aggregations
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
            private class TRANSITIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// The same pair, "Transition" and "transitionLink", appears in Start_State, State
                /// and Synchronization_Bar, each through its own private subclass, so all four must
                /// be edited together to stay alike.
                /// </summary>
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
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
        }
        #endregion
        #endregion
    }
}
