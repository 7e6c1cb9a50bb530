namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Class as present in UML model
    /// </summary>
    public class Class
    {
        /// <summary>
        /// The UML metaclass for UML "Class"
        /// </summary>
        public const string METACLASS = "Class";
        /// <summary>
        /// Initializes a new instance of the Class wrapper
        /// </summary>
        public Class()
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
        /// Unlike the diagram descriptors, the Class keys are plural collection names while the
        /// targets stay singular metaclass names.
        /// </summary>
        private class OPERATIONSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// The target must equal Operation.METACLASS in Kernel.Classes.
            /// </summary>
            internal OPERATIONSAggregationData() : base("Operation", "operations")
            {
            }
        }

        /// <summary>
        /// The target must equal Attribute.METACLASS in Kernel.Classes.
        /// </summary>
        private class ATTRIBUTESAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ATTRIBUTESAggregationData() : base("Attribute", "attributes")
            {
            }
        }

        /// <summary>
        /// Key "generalizations" matches the name of the nested generalizations class only by
        /// chance of wording; this one is model data, not a list of base types.
        /// </summary>
        private class GENERALIZATIONSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// The target must equal Generalization_Link.METACLASS.
            /// </summary>
            internal GENERALIZATIONSAggregationData() : base("Generalization Link", "generalizations")
            {
            }
        }

        /// <summary>
        /// The target must equal Implementation_Link.METACLASS.
        /// </summary>
        private class IMPLEMENTATIONSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal IMPLEMENTATIONSAggregationData() : base("Implementation Link", "implementations")
            {
            }
        }

        /// <summary>
        /// The target must equal the "Dependency Link" metaclass string.
        /// </summary>
        private class DEPENDENCIESAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal DEPENDENCIESAggregationData() : base("Dependency Link", "dependencies")
            {
            }
        }

        /// <summary>
        /// The key "associations" is a model key; it is unrelated to the nested associations class,
        /// which is empty for Class.
        /// </summary>
        private class ASSOCIATIONSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            internal ASSOCIATIONSAggregationData() : base("Association Link", "associations")
            {
            }
        }

        /// <summary>
        /// The target is "Class" itself, so a Class may hold Classes through the key
        /// "aggregations", again apart from the nested class of that name.
        /// </summary>
        private class AGGREGATIONSAggregationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData
        {
            /// <summary>
            /// Keep "Class" equal to Class.METACLASS, or the self-aggregation no longer points back
            /// to this metaclass.
            /// </summary>
            internal AGGREGATIONSAggregationData() : base("Class", "aggregations")
            {
            }
        }

        /// <summary>
        /// Directed aggregation conforming to "Class" metaclass that can be added to the model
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
            /// Directed aggregation named "Operations" with source "Class" and target "Operation"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData OPERATIONS = new OPERATIONSAggregationData();
            /// <summary>
            /// Directed aggregation named "Attributes" with source "Class" and target "Attribute"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ATTRIBUTES = new ATTRIBUTESAggregationData();
            /// <summary>
            /// Directed aggregation named "Generalizations" with source "Class" and target "Generalization Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData GENERALIZATIONS = new GENERALIZATIONSAggregationData();
            /// <summary>
            /// Directed aggregation named "Implementations" with source "Class" and target "Implementation Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData IMPLEMENTATIONS = new IMPLEMENTATIONSAggregationData();
            /// <summary>
            /// Directed aggregation named "Dependencies" with source "Class" and target "Dependency Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData DEPENDENCIES = new DEPENDENCIESAggregationData();
            /// <summary>
            /// Directed aggregation named "Associations" with source "Class" and target "Association Link"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData ASSOCIATIONS = new ASSOCIATIONSAggregationData();
            /// <summary>
            /// Directed aggregation named "Aggregations" with source "Class" and target "Class"
            /// </summary>
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderAggregationData AGGREGATIONS = new AGGREGATIONSAggregationData();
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
        /// Generalizations for the UML metaclass "Class"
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
            /// "Class" inherits from "PackageableElement"
            /// </summary>
            public static readonly System.Type PackageableElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.PackageableElement);
            /// <summary>
            /// "Class" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
