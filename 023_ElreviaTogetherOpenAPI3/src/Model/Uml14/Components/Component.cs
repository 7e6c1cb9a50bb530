namespace Elrevia.Together.OpenAPI3.Model.Uml14.Components
{
    /// <summary>
    /// Component as present in UML model
    /// </summary>
    public class Component
    {
        /// <summary>
        /// The UML metaclass for UML "Component"
        /// </summary>
        public const string METACLASS = "Component";
        /// <summary>
        /// Initializes a new instance of the Component wrapper
        /// </summary>
        public Component()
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
        /// The self-link and plain link share the target "Dependency Link" and differ only by key,
        /// so the key alone tells a link to the same Component from one to another element.
        /// </summary>
        private class DEPENDENCYSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// The target name matches both Dependency_Link classes, the one in Kernel and the one
            /// in Kernel.Classes, since both use the same METACLASS string.
            /// </summary>
            internal DEPENDENCYSELFLINKAggregationData() : base("Dependency Link", "dependencySelfLink")
            {
            }
        }

        /// <summary>
        /// Also targets "Association Link" but is keyed "associationSelfLink"; the Component lists
        /// no plain association link beside it.
        /// </summary>
        private class ASSOCIATIONSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ASSOCIATIONSELFLINKAggregationData() : base("Association Link", "associationSelfLink")
            {
            }
        }

        /// <summary>
        /// A Component may nest Components; the target and the key name the same metaclass in
        /// different case.
        /// </summary>
        private class COMPONENTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal COMPONENTAggregationData() : base("Component", "component")
            {
            }
        }

        /// <summary>
        /// Same target as the self-link above; keeping the two keys apart is what tells the two
        /// aggregations apart.
        /// </summary>
        private class DEPENDENCYLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCYLINKAggregationData() : base("Dependency Link", "dependencyLink")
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
        /// Directed aggregation conforming to "Component" metaclass that can be added to the model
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
            /// Directed aggregation named "Dependency Self Link" with source "Component" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_SELF_LINK = new DEPENDENCYSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Association Self Link" with source "Component" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATION_SELF_LINK = new ASSOCIATIONSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Component" with source "Component" and target "Component"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData COMPONENT = new COMPONENTAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependency Link" with source "Component" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_LINK = new DEPENDENCYLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Object" with source "Component" and target "Object"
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
        /// Generalizations for the UML metaclass "Component"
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
            /// "Component" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Component" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            /// <summary>
            /// "Component" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
