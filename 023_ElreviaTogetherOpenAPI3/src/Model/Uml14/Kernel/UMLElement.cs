namespace Elrevia.Together.OpenAPI3.Model.Uml14.Kernel
{
    /// <summary>
    /// UMLElement as present in UML model
    /// </summary>
    public class UMLElement
    {
        /// <summary>
        /// The UML metaclass for UML "UMLElement"
        /// </summary>
        public const string METACLASS = "UMLElement";
        /// <summary>
        /// Initializes a new instance of the UMLElement wrapper
        /// </summary>
        public UMLElement()
        {
        }

        /// <summary>
        /// Generalizations for the UML metaclass "UMLElement"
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
            /// "UMLElement" inherits from "Hyperlink"
            /// </summary>
            public static readonly System.Type Hyperlink = typeof(Hyperlink);
            /// <summary>
            /// "UMLElement" inherits from "ModelElement"
            /// </summary>
            public static readonly System.Type ModelElement = typeof(ModelElement);
            /// <summary>
            /// "UMLElement" inherits from "NamedElement"
            /// </summary>
            public static readonly System.Type NamedElement = typeof (Elrevia.Together.OpenAPI3.Model.Uml.Kernel.NamedElement);
        }
    }
}
