namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    /// <summary>
    /// Signal sending as present in UML model
    /// </summary>
    public class Signal_Sending
    {
        /// <summary>
        /// The UML metaclass for UML "Signal Sending"
        /// </summary>
        public const string METACLASS = "Signal Sending";
        /// <summary>
        /// Private subclass so that only this descriptor can build the aggregation data; callers
        /// reach the single shared instance through aggregations.TRANSITION_LINK.
        /// </summary>
        private class TRANSITIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// First argument is the target metaclass name and must match Transition.METACLASS
            /// exactly; the second is the aggregation key as the model knows it, in lower camel
            /// case.
            /// </summary>
            internal TRANSITIONLINKAggregationData() : base("Transition", "transitionLink")
            {
            }
        }

        /// <summary>
        /// Nested private type keeps construction of this descriptor inside Signal_Sending, so
        /// every caller shares the one static instance.
        /// </summary>
        private class OBJECTFLOWLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// Target "Object Flow" has no descriptor class among these files, so this name string
            /// is the only tie to that metaclass and a rename must change it here by hand.
            /// </summary>
            internal OBJECTFLOWLINKAggregationData() : base("Object Flow", "objectFlowLink")
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the Signal_Sending wrapper
        /// </summary>
        public Signal_Sending()
        {
        }

        /// <summary>
        /// Directed aggregation conforming to "Signal Sending" metaclass that can be added to the model
        /// </summary>
        public class aggregations
        {
            /// <summary>
            /// Initializes a new instance of the aggregations wrapper
            /// </summary>
            public aggregations()
            {
            }

            /// <summary>
            /// Directed aggregation named "Transition Link" with source "Signal Sending" and target "Transition"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData TRANSITION_LINK = new TRANSITIONLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Object Flow Link" with source "Signal Sending" and target "Object Flow"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT_FLOW_LINK = new OBJECTFLOWLINKAggregationData();
        }

        /// <summary>
        /// Directed association supported in the UML model
        /// </summary>
        public class associations
        {
            /// <summary>
            /// Initializes a new instance of the associations wrapper
            /// </summary>
            public associations()
            {
            }
        }

        /// <summary>
        /// Generalizations for the UML metaclass "Signal Sending"
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Initializes a new instance of the generalizations wrapper
            /// </summary>
            public generalizations()
            {
            }

            /// <summary>
            /// "Signal Sending" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Signal Sending" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            /// <summary>
            /// "Signal Sending" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
