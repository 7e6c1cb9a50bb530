namespace Elrevia.Together.OpenAPI3.Model.Uml14.Components
{
    /// <summary>
    /// Subsystem as present in UML model
    /// </summary>
    public class Subsystem
    {
        /// <summary>
        /// The UML metaclass for UML "Subsystem"
        /// </summary>
        public const string METACLASS = "Subsystem";
        /// <summary>
        /// Initializes a new instance of the Subsystem wrapper
        /// </summary>
        public Subsystem()
        {
        }

        /// <summary>
        /// The Subsystem descriptor repeats the Component's dependency pair; each copy is a
        /// separate private class, so changing one leaves the other untouched.
        /// </summary>
        private class DEPENDENCYLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// Key "dependencyLink" pairs with the self-link's "dependencySelfLink" below; both
            /// point to "Dependency Link".
            /// </summary>
            internal DEPENDENCYLINKAggregationData() : base("Dependency Link", "dependencyLink")
            {
            }
        }

        /// <summary>
        /// Lets a Subsystem hold Components; the target must equal Component.METACLASS.
        /// </summary>
        private class COMPONENTAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal COMPONENTAggregationData() : base("Component", "component")
            {
            }
        }

        /// <summary>
        /// Same target as the plain dependency link, set apart only by the key.
        /// </summary>
        private class DEPENDENCYSELFLINKAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCYSELFLINKAggregationData() : base("Dependency Link", "dependencySelfLink")
            {
            }
        }

        /// <summary>
        /// A Subsystem may nest Subsystems, with the target equal to Subsystem.METACLASS.
        /// </summary>
        private class SUBSYSTEMAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal SUBSYSTEMAggregationData() : base("Subsystem", "subsystem")
            {
            }
        }

        /// <summary>
        /// Directed aggregation conforming to "Subsystem" metaclass that can be added to the model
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
            /// Directed aggregation named "Dependency Link" with source "Subsystem" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_LINK = new DEPENDENCYLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Component" with source "Subsystem" and target "Component"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData COMPONENT = new COMPONENTAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependency Self Link" with source "Subsystem" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCY_SELF_LINK = new DEPENDENCYSELFLINKAggregationData();
            /// <summary>
            /// Directed aggregation named "Subsystem" with source "Subsystem" and target "Subsystem"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData SUBSYSTEM = new SUBSYSTEMAggregationData();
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
        /// Generalizations for the UML metaclass "Subsystem"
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
            /// "Subsystem" inherits from "TogetherNode"
            /// </summary>
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
            /// <summary>
            /// "Subsystem" inherits from "UMLElement"
            /// </summary>
            public static readonly System.Type UMLElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.UMLElement);
            /// <summary>
            /// "Subsystem" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
        }
    }
}
