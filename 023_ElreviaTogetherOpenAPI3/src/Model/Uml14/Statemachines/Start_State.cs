/*
 * Describes the Start State metaclass with a single transitionLink aggregation and AbstractState
 * as its only direct supertype; its further supertypes come through AbstractState's own
 * generalizations fields.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class Start_State
    {
        public const string METACLASS = "Start State";
        #region Metaclass properties
        #region Aggregations
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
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
        public class generalizations
        {
            /// <summary>
            /// Points at the AbstractState metadata class, so reaching TogetherNode takes a second
            /// read, of AbstractState.generalizations.
            /// </summary>
            public static readonly System.Type AbstractState = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines.AbstractState);
        }
        #endregion
        #endregion
    }
}
