namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel.Classes
{
    /// <summary>
    /// Attribute as present in UML model
    /// </summary>
    public class Attribute
    {
        /// <summary>
        /// The UML metaclass for UML "Attribute"
        /// </summary>
        public const string METACLASS = "Attribute";
        /// <summary>
        /// Initializes a new instance of the Attribute wrapper
        /// </summary>
        public Attribute()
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
        /// Generalizations for the UML metaclass "Attribute"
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
            /// "Attribute" inherits from "NamedElement"
            /// </summary>
            public static readonly System.Type NamedElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
            /// <summary>
            /// "Attribute" inherits from "LanguageDependentElement"
            /// </summary>
            public static readonly System.Type LanguageDependentElement = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Kernel.LanguageDependentElement);
        }
    }
}
