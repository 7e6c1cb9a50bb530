namespace Elrevia.Together.OpenAPI3.Model.Uml14.Activities
{
    /// <summary>
    /// Swimlane as present in UML model
    /// </summary>
    public class Swimlane
    {
        /// <summary>
        /// The UML metaclass for UML "Swimlane"
        /// </summary>
        public const string METACLASS = "Swimlane";
        /// <summary>
        /// Each nested class below fixes one child kind a Swimlane may hold; the public readonly
        /// fields in aggregations each hold the single instance of one of them.
        /// </summary>
        private class SIGNALSENDINGAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// The target string must equal Signal_Sending.METACLASS, including the space, or the
            /// child kind will not line up with that descriptor.
            /// </summary>
            internal SIGNALSENDINGAggregationData() : base("Signal Sending", "signalSending")
            {
            }
        }

        /// <summary>
        /// The target is "Synchronization Bar" while the key is the short "syncBar"; the two
        /// strings are independent and neither is derived from the other.
        /// </summary>
        private class SYNCBARAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal SYNCBARAggregationData() : base("Synchronization Bar", "syncBar")
            {
            }
        }

        /// <summary>
        /// Target name and key differ only in case here; keep both exactly as the model expects
        /// them.
        /// </summary>
        private class DECISIONAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DECISIONAggregationData() : base("Decision", "decision")
            {
            }
        }

        /// <summary>
        /// Mirrors the signal sending entry above; the two differ in both target name and key.
        /// </summary>
        private class SIGNALRECEIPTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal SIGNALRECEIPTAggregationData() : base("Signal Receipt", "signalReceipt")
            {
            }
        }

        /// <summary>
        /// "AbstractState" has no space, unlike the other targets in this file, so it must not be
        /// normalised to "Abstract State" as in the field's summary.
        /// </summary>
        private class ABSTRACTSTATEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ABSTRACTSTATEAggregationData() : base("AbstractState", "abstractState")
            {
            }
        }

        /// <summary>
        /// The target must equal Note.METACLASS in the kernel namespace.
        /// </summary>
        private class NOTEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal NOTEAggregationData() : base("Note", "note")
            {
            }
        }

        /// <summary>
        /// The "Activity" target is matched by its string alone; no Activity descriptor sits beside
        /// this file.
        /// </summary>
        private class ACTIVITYAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ACTIVITYAggregationData() : base("Activity", "activity")
            {
            }
        }

        /// <summary>
        /// The target must equal Object.METACLASS in the kernel namespace; the same pair is also
        /// declared in Component and Node.
        /// </summary>
        private class OBJECTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal OBJECTAggregationData() : base("Object", "object")
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the Swimlane wrapper
        /// </summary>
        public Swimlane()
        {
        }

        /// <summary>
        /// Directed aggregation conforming to "Swimlane" metaclass that can be added to the model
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
            /// Directed aggregation named "Signal Sending" with source "Swimlane" and target "Signal Sending"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SIGNAL_SENDING = new SIGNALSENDINGAggregationData();
            /// <summary>
            /// Directed aggregation named "Synchronization Bar" with source "Swimlane" and target "Synchronization Bar"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SYNC_BAR = new SYNCBARAggregationData();
            /// <summary>
            /// Directed aggregation named "Decision" with source "Swimlane" and target "Decision"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DECISION = new DECISIONAggregationData();
            /// <summary>
            /// Directed aggregation named "Signal Receipt" with source "Swimlane" and target "Signal Receipt"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SIGNAL_RECEIPT = new SIGNALRECEIPTAggregationData();
            /// <summary>
            /// Directed aggregation named "Abstract State" with source "Swimlane" and target "AbstractState"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ABSTRACT_STATE = new ABSTRACTSTATEAggregationData();
            /// <summary>
            /// Directed aggregation named "Note" with source "Swimlane" and target "Note"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData NOTE = new NOTEAggregationData();
            /// <summary>
            /// Directed aggregation named "Activity" with source "Swimlane" and target "Activity"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ACTIVITY = new ACTIVITYAggregationData();
            /// <summary>
            /// Directed aggregation named "Object" with source "Swimlane" and target "Object"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT = new OBJECTAggregationData();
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
        /// Generalizations for the UML metaclass "Swimlane"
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
            /// "Swimlane" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Swimlane" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            /// <summary>
            /// "Swimlane" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
