/*
 * Describes the State metaclass, the largest state-machine entry, with thirteen aggregation
 * descriptors, empty properties and associations classes, and AbstractState as its one supertype.
 * Each descriptor pairs a metaclass string with a camelCase role and is built once, by the
 * aggregations class's static initializer, through its own private subclass. Several strings
 * repeat METACLASS constants declared in this namespace, such as "Deferred Event", "History",
 * "Internal Transition", "Synchronization Bar" and "AbstractState". Renaming one of those
 * constants without updating the matching literal here leaves the two out of step.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines
{
    public class State
    {
        public const string METACLASS = "State";
        #region Metaclass properties
        #region Properties
        public class properties
        {
        }
        #endregion
        #region Aggregations
        /// <summary>
        /// Fields are assigned in declaration order, but each constructor passes only literals, so
        /// reordering the declarations changes no value.
        /// </summary>
        public class aggregations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEFERRED_EVENT = new DEFERREDEVENTAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SIGNAL_RECEIPT = new SIGNALRECEIPTAggregationData();
            /// <summary>
            /// The target is the parent string "AbstractState", not End State, Start State or State
            /// one by one, and each of those three names AbstractState as its supertype.
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ABSTRACT_STATE = new ABSTRACTSTATEAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData NOTE = new NOTEAggregationData();
            /// <summary>
            /// The field name is shortened to SYNC_BAR, but the string is the full "Synchronization
            /// Bar", equal to Synchronization_Bar.METACLASS.
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SYNC_BAR = new SYNCBARAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData INTERNAL_TRANSITION = new INTERNALTRANSITIONAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData HISTORY = new HISTORYAggregationData();
            /// <summary>
            /// The metaclass string is "Dependency Link", not "Transition"; only the role,
            /// transitionPropertyLink, names the transition, so this field and TRANSITION_LINK
            /// differ in both arguments.
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_PROPERTY_LINK = new TRANSITIONPROPERTYLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SIGNAL_SENDING = new SIGNALSENDINGAggregationData();
            /// <summary>
            /// Same arguments as the TRANSITION_LINK descriptors of History, Start_State and
            /// Synchronization_Bar, yet built from a separate private class, so it is a distinct
            /// object from each of them.
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DECISION = new DECISIONAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT = new OBJECTAggregationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ACTIVITY = new ACTIVITYAggregationData();
            /// <summary>
            /// Each private subclass holds only a constructor that forwards two literals; nested
            /// and private, it cannot be created outside aggregations, so each public field holds
            /// the only instance.
            /// </summary>
            private class DEFERREDEVENTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal DEFERREDEVENTAggregationData() : base("Deferred Event", "deferredEvent")

                {
                }
            }

            private class SIGNALRECEIPTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal SIGNALRECEIPTAggregationData() : base("Signal Receipt", "signalReceipt")

                {
                }
            }

            private class ABSTRACTSTATEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal ABSTRACTSTATEAggregationData() : base("AbstractState", "abstractState")

                {
                }
            }

            private class NOTEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal NOTEAggregationData() : base("Note", "note")

                {
                }
            }

            private class SYNCBARAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal SYNCBARAggregationData() : base("Synchronization Bar", "syncBar")

                {
                }
            }

            private class INTERNALTRANSITIONAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal INTERNALTRANSITIONAggregationData() : base("Internal Transition", "internalTransition")

                {
                }
            }

            private class HISTORYAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal HISTORYAggregationData() : base("History", "history")

                {
                }
            }

            private class TRANSITIONPROPERTYLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal TRANSITIONPROPERTYLINKAggregationData() : base("Dependency Link", "transitionPropertyLink")

                {
                }
            }

            private class SIGNALSENDINGAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal SIGNALSENDINGAggregationData() : base("Signal Sending", "signalSending")

                {
                }
            }

            private class TRANSITIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal TRANSITIONLINKAggregationData() : base("Transition", "transitionLink")

                {
                }
            }

            private class DECISIONAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal DECISIONAggregationData() : base("Decision", "decision")

                {
                }
            }

            private class OBJECTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                /// <summary>
                /// The role "object" is also a C# keyword, but here it is only string data, so no
                /// escaping is needed.
                /// </summary>
                internal OBJECTAggregationData() : base("Object", "object")

                {
                }
            }

            private class ACTIVITYAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData

            {
                internal ACTIVITYAggregationData() : base("Activity", "activity")

                {
                }
            }
        }
        #endregion
        #region Associations
        /// <summary>
        /// Declared without members; State lists no binary associations, unlike Activation's seven.
        /// </summary>
        public class associations
        {
        }
        #endregion
        #region Generalizations
        public class generalizations
        {
            public static readonly System.Type AbstractState = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Statemachines.AbstractState);
        }
        #endregion
        #endregion
    }
}
