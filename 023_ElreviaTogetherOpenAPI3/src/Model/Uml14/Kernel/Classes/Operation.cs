namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Operation as present in UML model
    /// </summary>
    public class Operation
    {
        /// <summary>
        /// The UML metaclass for UML "Operation"
        /// </summary>
        public const string METACLASS = "Operation";
        /// <summary>
        /// Initializes a new instance of the Operation wrapper
        /// </summary>
        public Operation()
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
        /// Generalizations for the UML metaclass "Operation"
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
            /// "Operation" inherits from "NamedElement"
            /// </summary>
            public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
            /// <summary>
            /// "Operation" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
