namespace Elrevia.Together.OpenAPI3.Model.Uml14.Deployment
{
    /// <summary>
    /// Node as present in UML model
    /// </summary>
    public class Node
    {
        /// <summary>
        /// The UML metaclass for UML "Node"
        /// </summary>
        public const string METACLASS = "Node";
        /// <summary>
        /// Initializes a new instance of the Node wrapper
        /// </summary>
        public Node()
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
        /// Node carries both plain and self forms for dependency and association links; each pair
        /// shares a target and differs only by key.
        /// </summary>
        private class DEPENDENCYSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// The target must equal the "Dependency Link" metaclass string; the key marks a link
            /// from a Node to itself.
            /// </summary>
            internal DEPENDENCYSELFLINKAggregationData() : base("Dependency Link", "dependencySelfLink")
            {
            }
        }

        /// <summary>
        /// Lets a Node hold Components, the target equal to Component.METACLASS.
        /// </summary>
        private class COMPONENTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal COMPONENTAggregationData() : base("Component", "component")
            {
            }
        }

        /// <summary>
        /// Plain association link; Node is the only descriptor here, besides Object, that lists
        /// both the plain and the self form.
        /// </summary>
        private class ASSOCIATIONLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ASSOCIATIONLINKAggregationData() : base("Association Link", "associationLink")
            {
            }
        }

        /// <summary>
        /// Pairs with the dependency self-link above on the same target.
        /// </summary>
        private class DEPENDENCYLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCYLINKAggregationData() : base("Dependency Link", "dependencyLink")
            {
            }
        }

        /// <summary>
        /// Same target as the plain association link; only the key differs.
        /// </summary>
        private class ASSOCIATIONSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ASSOCIATIONSELFLINKAggregationData() : base("Association Link", "associationSelfLink")
            {
            }
        }

        /// <summary>
        /// The target must equal Object.METACLASS.
        /// </summary>
        private class OBJECTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal OBJECTAggregationData() : base("Object", "object")
            {
            }
        }

        /// <summary>
        /// A Node may nest Nodes, the target equal to Node.METACLASS.
        /// </summary>
        private class NODEAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal NODEAggregationData() : base("Node", "node")
            {
            }
        }

        /// <summary>
        /// Directed aggregation conforming to "Node" metaclass that can be added to the model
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
            /// Directed aggregation named "Dependency Self Link" with source "Node" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_SELF_LINK = new DEPENDENCYSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Component" with source "Node" and target "Component"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData COMPONENT = new COMPONENTAggregationData();
            /// <summary>
            /// Directed aggregation named "Association Link" with source "Node" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_LINK = new ASSOCIATIONLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependency Link" with source "Node" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_LINK = new DEPENDENCYLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Association Self Link" with source "Node" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_SELF_LINK = new ASSOCIATIONSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Object" with source "Node" and target "Object"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OBJECT = new OBJECTAggregationData();
            /// <summary>
            /// Directed aggregation named "Node" with source "Node" and target "Node"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData NODE = new NODEAggregationData();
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
        /// Generalizations for the UML metaclass "Node"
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
            /// "Node" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Node" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            /// <summary>
            /// "Node" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
