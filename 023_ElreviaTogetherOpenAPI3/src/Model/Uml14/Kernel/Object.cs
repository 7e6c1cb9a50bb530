namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// Object as present in UML model
    /// </summary>
    public class Object
    {
        /// <summary>
        /// The UML metaclass for UML "Object"
        /// </summary>
        public const string METACLASS = "Object";
        /// <summary>
        /// Initializes a new instance of the Object wrapper
        /// </summary>
        public Object()
        {
        }

        /// <summary>
        /// Descriptor for properties supported by this UML metaclass
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Initializes a new instance of the properties wrapper
            /// </summary>
            public properties()
            {
            }
        }

        /// <summary>
        /// Object holds both the self and plain forms of association and dependency links; each
        /// pair shares a target string and is set apart only by its key.
        /// </summary>
        private class ASSOCIATIONSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// Key "associationSelfLink" marks an association from an Object to itself.
            /// </summary>
            internal ASSOCIATIONSELFLINKAggregationData() : base("Association Link", "associationSelfLink")
            {
            }
        }

        /// <summary>
        /// Plain association link; its target is the same as the self-link above.
        /// </summary>
        private class ASSOCIATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ASSOCIATIONLINKAggregationData() : base("Association Link", "associationLink")
            {
            }
        }

        /// <summary>
        /// The target must equal Slot.METACLASS; the plural key names the collection.
        /// </summary>
        private class SLOTSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal SLOTSAggregationData() : base("Slot", "slots")
            {
            }
        }

        /// <summary>
        /// Self form of the dependency link, sharing its target with the plain one below.
        /// </summary>
        private class DEPENDENCYSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCYSELFLINKAggregationData() : base("Dependency Link", "dependencySelfLink")
            {
            }
        }

        /// <summary>
        /// Same "Object Flow" target and key as in Signal_Sending; each is a separate private
        /// class, so a change must be made in both.
        /// </summary>
        private class OBJECTFLOWLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal OBJECTFLOWLINKAggregationData() : base("Object Flow", "objectFlowLink")
            {
            }
        }

        /// <summary>
        /// Plain dependency link; the key is all that sets it apart from the self-link above.
        /// </summary>
        private class DEPENDENCYLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCYLINKAggregationData() : base("Dependency Link", "dependencyLink")
            {
            }
        }

        /// <summary>
        /// Directed aggregation conforming to "Object" metaclass that can be added to the model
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
            /// Directed aggregation named "Association Self Link" with source "Object" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_SELF_LINK = new ASSOCIATIONSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Association Link" with source "Object" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_LINK = new ASSOCIATIONLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Slots" with source "Object" and target "Slot"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SLOTS = new SLOTSAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependency Self Link" with source "Object" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_SELF_LINK = new DEPENDENCYSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Object Flow Link" with source "Object" and target "Object Flow"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT_FLOW_LINK = new OBJECTFLOWLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependency Link" with source "Object" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_LINK = new DEPENDENCYLINKAggregationData();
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
        /// Generalizations for the UML metaclass "Object"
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
            /// "Object" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Object" inherits from "emptyname"
            /// </summary>
            public static readonly System.Type emptyname = typeof (emptyname);
            /// <summary>
            /// "Object" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof (UMLElement);
            /// <summary>
            /// "Object" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
